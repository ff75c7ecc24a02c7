using OMSpWrapper = OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
	/// <summary>
	/// A type info whose members sit directly in a block: the base of SharedDataBlock and
	/// FunctionBlockInterface.
	/// </summary>
	[System.Serializable]
	public class FirstLevelTypeInfo : TypeInfo
	{
		/// <summary>
		/// Creates no wrapper: the derived class sets its own.
		/// </summary>
		protected FirstLevelTypeInfo() : base((OMSpWrapper.TypeInfo)null)
		{
		}

		internal FirstLevelTypeInfo(OMSpWrapper.FirstLevelTypeInfo fl) : base(fl)
		{
		}
	}
}
