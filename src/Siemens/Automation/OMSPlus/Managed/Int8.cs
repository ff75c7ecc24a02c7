/*
 * Mutable value holder for one signed byte.
 */
namespace Siemens.Automation.OMSPlus.Managed
{
	public struct Int8
	{
		private sbyte m_value;

		public Int8(sbyte value)
		{
			m_value = value;
		}

		public sbyte Int8Value
		{
			get { return m_value; }
			set { m_value = value; }
		}
	}
}
