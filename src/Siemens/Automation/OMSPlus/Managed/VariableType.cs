using OMSpWrapper = OMSp_managed_linux.OMSpWrapper;
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
	/// <summary>
	/// Managed code implementation of VariableType.
	/// </summary>
	public class VariableType : Object
	{
		#region "Life time management"
		/// <summary>
		/// Default constructor
		/// </summary>
		public VariableType()
			: base((OMSpWrapper.Object) null)
		{
			// Base is built with null, then the native object is created here, so m_obj_ptr is
			// never left null after this constructor.
			m_obj_ptr = new OMSpWrapper.VariableType();
		}

		/// <summary>
		/// Takes a wrapper object that already exists; the native type is not copied.
		/// </summary>
		internal VariableType(OMSpWrapper.VariableType @var)
			: base(@var)
		{
		}

		internal OMSpWrapper.VariableType UnmanagedVarType
		{
			get { return (OMSpWrapper.VariableType)m_obj_ptr; }
		}

		/// <summary>
		/// Initializes type according to the type of the given object - the name remains unchanged.
		/// </summary>
		/// <param name="obj">Type object to copy.</param>
		/// <returns>Standard error object.</returns>
		public override Error SetObject(Object obj)
		{
			// Both the managed object and its native part are needed; otherwise an
			// InvalidArgumentValue error is returned rather than an exception thrown.
			if (obj != null && obj.UnmanagedObject != null)
				return new Error(WrapperObject.SetObject(obj.UnmanagedObject));
            return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_variable_type.cs", 55);
		}

		/// <summary>
		/// Destructor releases unmanaged part of object.
		/// </summary>
		~VariableType()
		{
			// The finalizer still releases the native part if Dispose was never called.
			Dispose();
		}
		#endregion

		/// <summary>
		/// Gets or sets name. Valid only on response object. For a new VariableTypeRequestObject and a VariableIterator the name is always empty.
		/// Results in an undefined default prefix name when empty.
		/// The maximum length of variable type names is limited to 4096 characters.
		/// </summary>
		/// <pre>nul !@#$%^&amp;*()_+-=[]{};,/\"`~.</pre>
		/// <post>Function called successfully</post>
		/// <returns>[out]	String value containing object path as array of slash separated names.</returns>
		/// <param name="name">[in]	String value containing object path as array of slash separated names.</param>
		public override String Name
		{
			get { return base.Name; }
			set { base.Name = value; }
		}

		/// <summary>
		/// Gets ValueType of the VariableType object.
		/// </summary>
		/// <pre>Function called on object with type of VariableType</pre>
		/// <post>ValueType successfully written into out-parameter</post>
		/// <returns>[out]	ValueType object containing the ValueType of the type</returns>
		public ValueType ValType
		{
			get { return new ValueType(WrapperObject.ValType); }
		}
		/// <summary>
		/// Gets AID of the object.
		/// </summary>
		/// <pre>Function called on object with type of VariableType</pre>
		/// <post>AID successfully written into out-parameter</post>
		/// <returns>[out]	AID object containing the AID of the variable type</returns>
		public Aid AID
		{
			get { return new Aid(WrapperObject.AID); }
		}

		/// <summary>
		/// Returns true, if the variable is persistent.
		/// </summary>
		public bool FlagVariablePersistent
		{
			// Each flag reads one bit mask, its FlagsVariable value, from the native instance flags.
			get { return WrapperObject.GetFlag((long)FlagsVariable.FlagVariablePersistent); }
		}

		/// <summary>
		/// Returns true, if variable can be changed while the program is running.
		/// </summary>
		public bool FlagVariableChangableInRun
		{
			get { return WrapperObject.GetFlag((long)FlagsVariable.FlagVariableChangeableInRun); }	/* OMSFCT_DEV_VAR_INSTANCE_VALUE_CHANGABLE_IN_RUN */
		}

		/// <summary>
		/// Returns true, if variable is assigned to OS or web.
		/// </summary>
		public bool FlagVariableCore
		{
			get { return WrapperObject.GetFlag((long)FlagsVariable.FlagVariableCore); }
		}

		/// <summary>
		/// Returns true, if the variable is encrypted.
		/// </summary>
		public bool FlagEncryption
		{
			// Negative arguments are passed to GetFlag unchanged; they are not bit masks like the
			// positive ones.
			get { return WrapperObject.GetFlag(-1); }
		}

		/// <summary>
		/// Returns true, if variable is read-only.
		/// </summary>
		public bool FlagVariableClientReadOnly
		{
			get { return WrapperObject.GetFlag((long)FlagsVariable.FlagVariableClientReadonly); }	/* OMSFCT_DEV_VAR_INSTANCE_VALUE_CLIENT_READONLY */
		}

		/// <summary>
		/// Returns true, if the variable is available for communication.
		/// </summary>
		public bool FlagVariableApplicationReadable
		{
			get { return WrapperObject.GetFlag((long)FlagsVariable.FlagVariableApplicationReadable); }	/* OMSFCT_DEV_VAR_INSTANCE_READABLE */
		}

		/// <summary>
		/// Returns true, if variable must be downloaded at least once.
		/// </summary>
		public bool FlagVariableDownloadOnly
		{
			get { return WrapperObject.GetFlag(-2); }
		}

		/// <summary>
		/// Returns true, if variable is assigned to a block (BL).
		/// </summary>
		public bool FlagVariableBL
		{
			get { return WrapperObject.GetFlag((long)FlagsVariable.FlagVariableBL); }
		}

		/// <summary>
		/// Returns true, if the variable can be written.
		/// </summary>
		public bool FlagVariableApplicationWritable
		{
			get { return WrapperObject.GetFlag((long)FlagsVariable.FlagVariableApplicationWritable); }	/* OMSFCT_DEV_VAR_INSTANCE_WRITABLE */
		}

		/// <summary>
		/// Returns true, if variable is protected and needs legitimization from client for read and write access.
		/// </summary>
		public bool FlagVariableProtectionNeedsLegitimization
		{
			get { return WrapperObject.GetFlag((long)FlagsVariable.FlagVariableNeedsLegitimzation); }
		}

		/// <summary>
		/// Returns true, if variable is protected and contains normal access rights.
		/// </summary>
		public bool FlagVariableProtectionNormalAccess
		{
			get { return WrapperObject.GetFlag((long)FlagsVariable.FlagVariableNormalAccess); }
		}

		/// <summary>
		/// Returns true, if variable value shall be saved in separated file.
		/// </summary>
		public bool FlagVariableSavedInSeparatedFile
		{
			get { return WrapperObject.GetFlag((long)FlagsVariable.FlagVariableSeparateLoadMemoryFileAllowed); }
		}

		/// <summary>
		/// Returns true, if the variable need to be evaluated by AccessSequence.
		/// </summary>
		public bool FlagVariableASEvaluationRequired
		{
			get { return WrapperObject.GetFlag((long)FlagsVariable.FlagVariableASEvaluationRequired); }
		}

		/// <summary>
		/// Returns true, if variable is on server only.
		/// </summary>
		public bool FlagVariableServerOnly
		{
			get { return WrapperObject.GetFlag((long)FlagsVariable.FlagVariableServerOnly); }
		}

		/// <summary>
		/// Returns true, if variable contain streaming data - fast enough writable to deliver with program cycle (~ms base rate).
		/// </summary>
		public bool FlagVariableStreaming
		{
			get { return WrapperObject.GetFlag((long)FlagsVariable.FlagVariableStreaming); }
		}

		/// <summary>
		/// Returns true, if variable is a qualifier variable.
		/// </summary>
		public bool FlagVariableIsQualifier
		{
			get { return WrapperObject.GetFlag((long)FlagsVariable.FlagVariableIsQualifier); }
		}

		/// <summary>
		/// Returns true, if variable is changeable in error state (CTS 52).
		/// </summary>
		public bool FlagVariableChangableInErrorState
		{
			get { return WrapperObject.GetFlag(-3); }
		}

		/// <summary>
		/// Returns true, if the variable is relevant for the host.
		/// </summary>
		public bool FlagVariableIsHostRelevant
		{
			get { return WrapperObject.GetFlag((long)FlagsVariable.FlagVariableIsHostRelevant); }
		}

		/// <summary>
		/// Returns true, if variable is HMI accessible
		/// </summary>
		[Obsolete("FlagHMIAccessible is deprecated and will be removed in a future release.")]
		public bool FlagHMIAccessible
		{
			// Always false whatever the native flags hold.
			get { return false; }
		}

		/// <summary>
		/// Returns true, if variable is cached on HMI
		/// </summary>
		[Obsolete("FlagHMICached is deprecated and will be removed in a future release.")]
		public bool FlagHMICached
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true, if variable is HMI read only
		/// </summary>
		[Obsolete("FlagHMIReadOnly is deprecated and will be removed in a future release.")]
		public bool FlagHMIReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true, if variable is visible on HMI
		/// </summary>
		[Obsolete("FlagHMIVisible is deprecated and will be removed in a future release.")]
		public bool FlagHMIVisible
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true, if the variable is of plain member classic.
		/// </summary>
		[Obsolete("FlagPlainMemberClassic is deprecated and will be removed in a future release.")]
		public bool FlagPlainMemberClassic
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true, if the variable is of plain member retain.
		/// </summary>
		[Obsolete("FlagPlainMemberRetain is deprecated and will be removed in a future release.")]
		public bool FlagPlainMemberRetain
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true, if the variable is a transactional variable.
		/// </summary>
		public bool FlagTransactional
		{
			get { return WrapperObject.GetFlag(-4); }
		}

		/// <summary>
		/// Gets the number of configured bits of a VariableType object in a struct (only if IsStructMember is true).
		/// </summary>
		/// <pre>VariableType object is a member of a struct.</pre>
		/// <post>Function successfully returned the number of configured bits.</post>
		/// <returns>Returns the number of configured bits of the struct member.</returns>
		public int NumberOfConfiguredBit
		{
			get { return WrapperObject.NumberOfConfiguredBit; }
		}

		/// <summary>
		/// Gets the complete element size including Padding of the Object.
		/// </summary>
		public uint CompleteElementSize
		{
			get { return WrapperObject.CompleteElementSize; }
		}

		/// <summary>
		/// Gets the element size of the VariableType object.
		/// </summary>
		/// <pre>Function called on object with type of VariableType</pre>
		/// <post>Element size successfully written into out-parameter</post>
		/// <returns>[out]	This is the element size of the type object</returns>
		public uint ElementSize
		{
			get { return WrapperObject.ElementSize; }
		}

		/// <summary>
		/// Gets RID of the structural declaration, the properties are taken from. 
		/// </summary>
		/// <pre>Function called on object with type of VariableType</pre>
		/// <post>RID successfully written into out-parameter</post>
		/// <returns>[out]	the RID of the structural declaration</returns>
		public Rid GetStructRID()
		{
			return new Rid(WrapperObject.StructRID);
		}

		/// <summary>
		/// Gets array of enum values for all elements in ascending order by element LID.
		/// </summary>
		/// <pre>Defined value table in ascending order by element LID. Values are possible LIDs for the variable.</pre>
		/// <post>Array is filled with the defined values in ascending order if there are some. Otherwise, null is returned</post>
		/// <returns>Array of enum values. Values are possible LIDs for the variable.</returns>
		public unsafe int[] EnumValues
		{
			get
			{
				int* pValues = null;
				int size = 0;
				int[] values = null;

				// A zero result means no enum table, and null is returned; pValues is still handed
				// to the release call below.
				if (WrapperObject.GetEnumValues(&pValues, ref size) != 0)
				{
					// Values are copied into managed memory so that the native buffer can be freed
					// right after.
					values = new int[size];
					for (int i = 0; i < size; i++)
					{
						values[i] = pValues[i];
					}
				}
				// Runs on both paths so the native buffer is always handed back, even when no
				// values were copied.
				WrapperObject.ReleaseEnumValues(new System.IntPtr(pValues));

				return values;

			}
		}

		/// <summary>
		/// Gets the struct defined with the variable. 
		/// </summary>
		/// <pre>Function called on object with type of VariableType</pre>
		/// <post>Function successfully returned the struct (MDMS only).</post>
		/// <returns>[out]	The struct, or null if there is none.</returns>
		public Struct GetStruct()
		{
			// Native target is made first and filled by the call; on failure it is disposed here
			// so the native part is not left until finalization.
			OMSpWrapper.Struct strct = new OMSpWrapper.Struct();
			if (WrapperObject.GetStruct(strct) != 0)
				return new Struct(strct);

			strct.Dispose();
			return null;
		}

		/// <summary>
		/// Gets first object containing the first member of the struct of this instance.
		/// </summary>
		/// <returns>Variable Type object of type of the struct (MDMS only).</returns>
		public VariableType GetFirstStructMember()
		{
			// Same pattern as GetStruct: a zero result means no member, and the target object is
			// disposed before returning null.
			OMSpWrapper.VariableType vt = new OMSpWrapper.VariableType();
			if (WrapperObject.GetFirstStructMember(vt) != 0)
				return new VariableType(vt);

			vt.Dispose();
			return null;
		}

		/// <summary>
		/// Gets first object containing the next member of the struct of this instance.
		/// </summary>
		/// <returns>Variable Type object of type of the struct or NULL if there is no more member.</returns>
		public VariableType GetSiblingVariableType()
		{
			// Returns null after the last member, which ends a loop that starts at
			// GetFirstStructMember.
			OMSpWrapper.VariableType vt = new OMSpWrapper.VariableType();
			if (WrapperObject.GetSiblingVariableType(vt) != 0)
				return new VariableType(vt);

			vt.Dispose();
			return null;
		}

		/// <summary>
		/// Tries to set the default value depending on the information in pvt. Only for method or function return variables.
		/// </summary>
		/// <param name="value">The value object where to init from.</param>
		/// <returns>Standard error object.</returns>
		/// <pre>Variable type has an allocated default value.</pre>
		/// <post>Default value has been successfully initialized from value object.</post>
		public Error SetDefaultValue(Value value)
		{
			// A null value throws NullReferenceException here before the native call.
			return new Error(WrapperObject.SetDefaultValue(value.UnmanagedObject));
		}

		/// <summary>
		/// Gets maximum count allowed for dynamic arrays. 0 means not dynamic.
		/// </summary>
		public uint DesignTimeMaxCount
		{
			// Zero means the array is not dynamic.
			get { return WrapperObject.DesignTimeMaxCount; }
			set { WrapperObject.DesignTimeMaxCount = value; }
		}

		/// <summary>
		/// SoftDataType value for HMI.
		/// </summary>
		public int SoftDataType
		{
			get { return WrapperObject.SoftDataType; }
			set { WrapperObject.SoftDataType = value; }
		}

		/// <summary>
		/// Returns true if member is a struct member.
		/// </summary>
		public bool IsStructMember
		{
			get { return WrapperObject.IsStructMember; }
		}

		/// <summary>
		/// Returns true if proxyObject for uniqueness
		/// </summary>
		public bool IsProxyObject
		{
			get { return WrapperObject.IsProxyObject; }
		}

		/// <summary>
		/// Same cast as UnmanagedVarType, kept private for use inside this class.
		/// </summary>
		private OMSpWrapper.VariableType WrapperObject
		{
			get { return (OMSpWrapper.VariableType)m_obj_ptr; }
		}
	}
}
