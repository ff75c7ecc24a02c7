using OMSpWrapper = OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
	/// <summary>
	/// Managed code representation of Variant_sp.
	/// </summary>
	public class Variant_sp : Value
	{ 
		/// <summary>
		/// Default Constructor
		/// </summary>
		public Variant_sp()
		{
			// A variant is typed as a sparse array of OMS_VARIANT elements, so each element can
			// carry its own value type.
			ValueType vt = new ValueType(ScalarValueType.ScalarVT_OMS_VARIANT, ArrayValueType.ArrayVTSparseArray);
			// Starts with zero elements; elements are added later rather than preallocated.
			SetEmptyArrayValue(vt, 0);
		}
		/// <summary>
		/// Wraps a value that already exists on the wrapper side instead of building a new empty
		/// one.
		/// </summary>
		internal Variant_sp(OMSpWrapper.Value wvalue)
			: base(wvalue)
		{
		}
	}

	/// <summary>
	/// Value type structure telling the type combination with additional stuff, as internal value representation with C++ layout
	/// </summary>
	public struct ValueType
	{
		/// <summary>
		/// Holds the combined scalar and array bits exactly as the native side expects; every
		/// constructor except the uint one builds it through GetCompleteVT.
		/// </summary>
		private uint m_vt;

		/// <summary>
		/// Constructor based on the given scalar value type.
		/// </summary>
		/// <param name="scalarValueType">ScalarValueType enum-member as wanted basis (31 bit).</param>
		public ValueType(ScalarValueType scalarValueType)
		{
			// The enum is cast to uint so that the wrapper does the bit packing; the scalar part
			// is documented as 31 bits.
			m_vt = OMSpWrapper.ValueType.GetCompleteVT((uint)scalarValueType);
		}
		/// <summary>
		/// Constructor based on the given scalar value type.
		/// </summary>
		/// <param name="scalarValueType">ScalarValueTypeV2 enum-member as wanted basis (31 bit).</param>
		public ValueType(ScalarValueTypeV2 scalarValueType)
		{
			m_vt = OMSpWrapper.ValueType.GetCompleteVT((uint)scalarValueType);
		}
		/// <summary>
		/// Constructor based on the given scalar value type.
		/// </summary>
		/// <param name="scalarValueType">Scalar value type as basis (31 bit).</param>
		public ValueType(int scalarValueType)
		{
			// A negative int turns into a large uint through this cast, so only values in the
			// 31-bit range give a meaningful type.
			m_vt = OMSpWrapper.ValueType.GetCompleteVT((uint)scalarValueType);
		}
		/// <summary>
		/// Construtor based on given integer value
		/// </summary>
		/// <param name="scalarValueType">ScalarValueType enum-member as wanted basis (31 bit).</param>
		/// <param name="arrayValueType">ArrayValueType enum-member as wanted addition.</param>
		public ValueType(ScalarValueType scalarValueType, ArrayValueType arrayValueType)
		{
			// Scalar and array parts are packed together by the wrapper, so no bit layout is
			// assumed on the managed side.
			m_vt = OMSpWrapper.ValueType.GetCompleteVT((uint)scalarValueType, (uint)arrayValueType);
		}
		/// <summary>
		/// Construtor based on given integer value
		/// </summary>
		/// <param name="scalarValueType">ScalarValueTypeV2 enum-member as wanted basis (31 bit).</param>
		/// <param name="arrayValueType">ArrayValueType enum-member as wanted addition.</param>
		public ValueType(ScalarValueTypeV2 scalarValueType, ArrayValueType arrayValueType)
		{
			m_vt = OMSpWrapper.ValueType.GetCompleteVT((uint)scalarValueType, (uint)arrayValueType);
		}
		/// <summary>
		/// Construtor based on given integer value
		/// </summary>
		/// <param name="scalarValueType">Scalar value type as wanted basis (31 bit).</param>
		/// <param name="arrayValueType">ArrayValueType enum-member as wanted addition.</param>
		public ValueType(int scalarValueType, ArrayValueType arrayValueType)
		{
			m_vt = OMSpWrapper.ValueType.GetCompleteVT((uint)scalarValueType, (uint)arrayValueType);
		}
		/// <summary>
		/// Constructer to set the value type to the given integer value
		/// </summary>
		/// <param name="vt">The integer value type to use.</param>
		public ValueType(uint vt)
		{
			// Takes the packed value unchanged, so it has to be one that GetCompleteVT or
			// CompleteVT produced.
			m_vt = vt;
		}
		/// <summary>
		/// Getting the type of the value as a basis. Will lead to problems when being forwarded to OMS unmanaged code.
		/// </summary>
		public ScalarValueType ScalarVT
		{
			// A scalar code missing from ScalarValueType still casts without an error and gives an
			// unnamed enum value.
			get { return (ScalarValueType)OMSpWrapper.ValueType.GetScalarVT(m_vt); }
		}
		/// <summary>
		/// Getting the type of the value as a basis. Will lead to problems when being forwarded to OMS unmanaged code.
		/// </summary>
		public ScalarValueTypeV2 ScalarVT_V2
		{
			get { return (ScalarValueTypeV2)OMSpWrapper.ValueType.GetScalarVT(m_vt); }
		}
		/// <summary>
		/// Getting the type of the value as a basis. Using that one ensures forwarding to OMS unmanaged code.
		/// </summary>
		public int ScalarVT_INT
		{
			// The raw int keeps codes that neither enum defines, which is why this is the form to
			// pass back to native code.
			get { return (int)OMSpWrapper.ValueType.GetScalarVT(m_vt); }
		}
		/// <summary>
		/// Returns the vt of the value additional to the basis.
		/// </summary>
		public ArrayValueType ArrayVT
		{
			get { return (ArrayValueType)OMSpWrapper.ValueType.GetArrayVT(m_vt); }
		}
		/// <summary>
		/// Getting the complete value type as unsigned integer value. This is NOT usable for setting new values! For that, use the other constructors!
		/// </summary>
		public uint CompleteVT
		{
			get { return m_vt; }
		}
		/// <summary>
		/// Returns element size associated to value type (length which would be needed for allocation).
		/// </summary>
		public uint ElementSize
		{
			// The size comes from the native type table, per element, with no array count applied.
			get { return OMSpWrapper.ValueType.GetElementSize(m_vt); }
		}
		/// <summary>
		/// Returns true if length of individual arrays/strings can be set in the data frame
		/// </summary>
		public bool HasIndividualLength
		{
			get { return OMSpWrapper.ValueType.HasIndividualLength(m_vt); }
		}
		/// <summary>
		/// Comparision between this instance and the given object
		/// </summary>
		/// <param name="vtRef">Object to compare</param>
		/// <returns>true if equal</returns>
		public bool Equals(System.ValueType vtRef)
		{
			// The cast throws InvalidCastException for any boxed value type other than ValueType,
			// and NullReferenceException for null.
			ValueType vt = (ValueType)vtRef;
			// Two instances are equal only when every packed bit matches, array part included.
			if (m_vt == vt.m_vt)
				return true;
			return false;
		}
	}
}
