/*
 * Serializable data holders for variable access. AnyVariableValue bundles an object RID, a CRC, an
 * address list, a value and a per-variable result; AnyVariableList carries an array of them.
 */
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
	[Serializable]
	public class AnyVariableValue
	{
		private UInt32 m_CRC;
		private Rid m_RID;
		private UInt32[] m_AddressList;
		private Value m_Value;
		private Error m_Result;

		public AnyVariableValue()
		{
			m_CRC = 0;
			m_RID = new Rid(0);
			m_AddressList = null;
			m_Value = null;
			// A result code of 0 reads as succeeded, because the error bit is clear.
			m_Result = new Error(0L);
		}

		public Rid ObjectRID
		{
			get { return m_RID; }
			set { m_RID = value; }
		}

		public UInt32 CRC
		{
			get { return m_CRC; }
			set { m_CRC = value; }
		}

		public UInt32[] AddressList
		{
			get { return m_AddressList; }
			set { m_AddressList = value; }
		}

		public Value VariableValue
		{
			get { return m_Value; }
			set { m_Value = value; }
		}

		public Error Result
		{
			get { return m_Result; }
			set { m_Result = value; }
		}

		public void SetResult(long result)
		{
			// m_Result is a struct field, so this assignment changes the stored Error in place
			// rather than a copy.
			m_Result.CompleteCode = result;
		}

		public long GetResult()
		{
			return m_Result.CompleteCode;
		}
	}

	[Serializable]
	public class AnyVariableList
	{
		public AnyVariableValue[] VariableValueList;

		public AnyVariableList()
		{
			VariableValueList = null;
		}
	}

}
