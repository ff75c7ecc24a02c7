namespace Siemens.Automation.OMSPlus.Managed
{
	/// <summary>
	/// Callback object of an asynchronous object service; the synchronous overloads pass none.
	/// </summary>
	public class OCB
	{
		private OMSp_managed_linux.OMSpWrapper.OCB m_ocb_ptr;

		public OCB()
		{
			m_ocb_ptr = new OMSp_managed_linux.OMSpWrapper.OCB();
		}

		internal OMSp_managed_linux.OMSpWrapper.OCB UnmanagedObject
		{
			get { return m_ocb_ptr; }
		}
	}
}
