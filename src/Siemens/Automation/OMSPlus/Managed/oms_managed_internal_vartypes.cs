using System;
using System.Runtime.InteropServices;
using OMSpWrapper = OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
	/// <summary>
	/// Builds a native member description; CopyOut fills it in and FreeMemory has to follow to
	/// release the bound arrays.
	/// </summary>
	class InternalMemberCreation
	{
		/// <summary>
		/// Internally used type flag encoding which member information has been filled in.
		/// </summary>
		private byte StructTypeFlag = 0;

		/// <summary>
		/// InternalMemberCreation constructor.
		/// </summary>
		public InternalMemberCreation()
		{
		}

		/// <summary>
		/// Internally used member name. With opcode StructMember.
		/// </summary>
		public string Name = "";

		/// <summary>
		/// LID (Element Id)
		/// </summary>
		public uint Lid = 9;

		/// <summary>
		/// SoftDataType. 
		/// </summary>
		public SoftDataType Sdt = SoftDataType.sdt_NotChosen;

		/// <summary>
		/// ValueType
		/// </summary>
		public int Svt;

		/// <summary>
		/// AdditionalInfo
		/// </summary>
		public uint AdditionalInfo;

		/// <summary>
		/// Instance Flags
		/// </summary>
		public uint InstanceFlags;

		/// <summary>
		/// Dim
		/// </summary>
		public uint Dim;

		/// <summary>
		/// Lower Bounds
		/// </summary>
		public int[] LowerBounds;

		/// <summary>
		/// Counts
		/// </summary>
		public uint[] Counts;

		/// <summary>
		/// True if @ member.
		/// </summary>
		public bool isAtMember;

		/// <summary>
		/// True if used by @ member.
		/// </summary>
		public bool isUsedByAtMember;

		/// <summary>
		/// True if configured.
		/// </summary>
		public bool isConfigured;

		/// <summary>
		/// True if targetEndian is little.
		/// </summary>
		public bool isLittleEndian = true;

		/// <summary>
		/// Padding for variables and functions. With TypeInfoOpCode Variable or Function.
		/// </summary>
		public Nullable<SimplePadding> spPtr;

		/// <summary>
		/// Padding for function blocks. With TypeInfoOpCode Function block.
		/// </summary>
		public Nullable<FunctionBlockPadding> fbpPtr;

		/// <summary>
		/// Type of the VariableType (if bit type or not, StructMember or PlainMember).
		/// </summary>
		public Nullable<VariableTypeSmallType> vtSmallType;

		/// <summary>
		/// Structure for StructMember - TypeInfoStructOpCode.StructMember.
		/// </summary>
		public Nullable<InternalOffsetInfoStructMember> smPtr;

		/// <summary>
		/// Structure for StructMember bool - TypeInfoStructOpCode.StructMemberBool.
		/// </summary>
		public Nullable<InternalOffsetInfoStructMemberBool> smbPtr;

		/// <summary>
		/// Structure for PlainMember - TypeInfoStructOpCode.PlainMember.
		/// </summary>
		public Nullable<InternalOffsetInfoPlainMember> pmPtr;

		/// <summary>
		/// Structure for PlainMember bool - TypeInfoStructOpCode.PlainMemberBool.
		/// </summary>
		public Nullable<InternalOffsetInfoPlainMemberBool> pmbPtr;

		/// <summary>
		/// Structure for MultiInstanceMember - TypeInfoStructOpCode.MultiInstanceMember.
		/// </summary>
		public Nullable<InternalOffsetInfoMultiInstanceMember> mmPtr;

		internal void CopyOut(TypeInfoStructOpCode opcode, ref OMSpWrapper.InternalMemberCreation wm)
		{
			unsafe
			{
				// Fills an internal layout struct first, then wraps it; the false argument is
				// passed through to the wrapper when the instance is created.
				OMSpWrapper.InternalMemberCreation.__Internal _object = new OMSpWrapper.InternalMemberCreation.__Internal();

				if (fbpPtr.HasValue == true)
				{
					_object.fbpPtr.SizeClassic = fbpPtr.Value.SizeClassic;
					_object.fbpPtr.SizeRetain = fbpPtr.Value.SizeRetain;
					_object.fbpPtr.SizeVolatile = fbpPtr.Value.SizeVolatile;
					// StructTypeFlag collects one bit per filled section: 1 struct member, 2
					// struct bool, 4 plain, 8 plain bool, 16 multi-instance, 32 simple padding, 64
					// FB padding. It is never cleared, so calling CopyOut again with another
					// opcode keeps the earlier bits.
					StructTypeFlag |= 64;
				}

				if (spPtr.HasValue == true)
				{
					_object.spPtr.SizeClassic = spPtr.Value.SizeClassic;
					_object.spPtr.SizeNena = spPtr.Value.SizeNena;
					StructTypeFlag |= 32;
				}

				switch (opcode)
				{
					// The pointer that matches the opcode has to be set; .Value throws
					// InvalidOperationException when it is null.
					case TypeInfoStructOpCode.PlainMember:
						_object.pmPtr.Accessability = (uint)pmPtr.Value.Accessability;
						_object.pmPtr.Section = (uint)pmPtr.Value.Section;
						_object.pmPtr.Offset = pmPtr.Value.Offset;
						_object.pmPtr.TComOffset = pmPtr.Value.TComOffset;
						StructTypeFlag |= 4;
						break;

					case TypeInfoStructOpCode.PlainMemberBool:
						_object.pmbPtr.Accessability = (uint)pmbPtr.Value.Accessability;
						_object.pmbPtr.Section = (uint)pmbPtr.Value.Section;
						_object.pmbPtr.TComOffset = pmbPtr.Value.TComOffset;
						_object.pmbPtr.Offset = pmbPtr.Value.Offset;
						_object.pmbPtr.BitOffset = pmbPtr.Value.BitOffset;
						_object.pmbPtr.TComBitOffset = pmbPtr.Value.TComBitOffset;
						StructTypeFlag |= 8;
						break;

					case TypeInfoStructOpCode.StructMember:
						_object.smPtr.Accessability = (uint)smPtr.Value.Accessability;
						_object.smPtr.OffsetClassic = smPtr.Value.OffsetClassic;
						_object.smPtr.OffsetNena = smPtr.Value.OffsetNena;
						StructTypeFlag |= 1;
						break;

					case TypeInfoStructOpCode.StructMemberBool:
						_object.smbPtr.Accessability = (uint)smbPtr.Value.Accessability;
						_object.smbPtr.OffsetClassic = smbPtr.Value.OffsetClassic;
						_object.smbPtr.OffsetNena = smbPtr.Value.OffsetNena;
						_object.smbPtr.BitOffsetClassic = smbPtr.Value.BitOffsetClassic;
						_object.smbPtr.BitOffsetNena = smbPtr.Value.BitOffsetNena;
						StructTypeFlag |= 2;
						break;

					case TypeInfoStructOpCode.MultiInstanceMember:
						_object.mmPtr.Accessability = (uint)mmPtr.Value.Accessability;
						_object.mmPtr.Section = (uint)mmPtr.Value.Section;
						_object.mmPtr.TComOffset = mmPtr.Value.TComOffset;
						_object.mmPtr.OffsetClassic = mmPtr.Value.OffsetClassic;
						_object.mmPtr.OffsetRetain = mmPtr.Value.OffsetRetain;
						_object.mmPtr.OffsetVolatile = mmPtr.Value.OffsetVolatile;
						StructTypeFlag |= 16;
						break;
				}

				wm = OMSpWrapper.InternalMemberCreation.__CreateInstance(_object, false);

				if (Name != null)
				{
					// The name is copied into unmanaged memory, as LowerBounds and Counts are, until
					// FreeMemory. The length leaves out the terminator that StringToUTF8 adds, e.g.
					// "ab" gives 3 bytes and NameLen 2.
					byte[] buffer = Value.StringToUTF8(Name);
					wm.Name = (byte*)Marshal.AllocHGlobal(buffer.Length).ToPointer();
					Marshal.Copy(buffer, 0, (IntPtr)wm.Name, buffer.Length);

					wm.NameLen = (uint)(buffer.Length - 1);
				}

				// Zero leaves the wrapper's own Lid unchanged; the field defaults to 9.
				if (Lid != 0)
					wm.Lid = Lid;

				wm.Sdt = (uint)Sdt;
				wm.Svt = Svt;
				wm.InstanceFlags = InstanceFlags;
				wm.AdditionalInfo = AdditionalInfo;
				wm.Dim = Dim;
				wm.IsAtMember = isAtMember;
				wm.IsUsedByAtMember = isUsedByAtMember;
				wm.IsConfigured = isConfigured;
				// vtSmallType has to be set before the call, or .Value throws.
				wm.VtSmallType = (uint)vtSmallType.Value;
				wm.IsLittleEndian = isLittleEndian;
				wm.StructTypeFlag = StructTypeFlag;

				if (LowerBounds != null)
				{
					wm.SizeLowerBounds = (uint)LowerBounds.Length;
					// Unmanaged memory is allocated here and stays owned by the caller until
					// FreeMemory.
					wm.LowerBounds = (int*)Marshal.AllocHGlobal(LowerBounds.Length * sizeof(int)).ToPointer();
					for (uint i = 0; i < LowerBounds.Length; i++)
						*(wm.LowerBounds + i) = LowerBounds[i];
				}

				if (Counts != null)
				{
					wm.SizeCounts = (uint)Counts.Length;
					// Counts are uint but stored through an int pointer; the bits are the same
					// because both are 4 bytes.
					wm.Counts = (uint*)Marshal.AllocHGlobal(Counts.Length * sizeof(int)).ToPointer();
					for (uint j = 0; j < Counts.Length; j++)
						*((int*)wm.Counts + j) = (int)Counts[j];
				}
			}
		}

		internal void FreeMemory(ref OMSpWrapper.InternalMemberCreation wm)
		{
			// Frees only when the managed arrays are non-null, matching the allocations made in
			// CopyOut; the managed arrays must not be changed between the two calls.
			if (Name != null)
				Marshal.FreeHGlobal(wm.__Instance.Name);

			if (LowerBounds != null)
				Marshal.FreeHGlobal(wm.__Instance.LowerBounds);

			if (Counts != null)
				Marshal.FreeHGlobal(wm.__Instance.Counts);
		}
	}

	/// <summary>
	/// Managed code representation of internal access to variable types.
	/// </summary>
	internal class InternalVariableTypeSmall : IDisposable
	{
		#region "Life time management"

		/// <summary>
		/// Constructor taking the unmanaged pointer for internal creation.
		/// </summary>
		/// <param name="VarTypeSmall">The unmanaged variable type object pointer.</param>
		internal InternalVariableTypeSmall(OMSpWrapper.InternalVariableTypeSmall VarTypeSmall)
		{
			m_var_type_small = VarTypeSmall;
		}

		/// <summary>
		/// Destructor releasing unmanaged parts.
		/// </summary>
		~InternalVariableTypeSmall()
		{
			// SuppressFinalize is redundant inside a finalizer, and disposing=true lets the
			// finalizer still release the wrapper object.
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases unmanaged parts
		/// </summary>
		public virtual void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Consciously releases unmanaged parts
		/// </summary>
		/// <param name="disposing">true, when called from Dispose method, false when called by destructor</param>
		protected virtual void Dispose(bool disposing)
		{
			// A second Dispose does nothing because the reference is cleared after the first.
			if (m_var_type_small == null)  
				return;

			if (disposing)
			{
				m_var_type_small.Dispose(disposing);
				m_var_type_small = null;
			}
		}

		#endregion

		/// <summary>
		/// Reference to umanaged object
		/// </summary>
		internal OMSpWrapper.InternalVariableTypeSmall UnmanagedObject
		{
			get { return m_var_type_small; }
		}

		/// <summary>
		/// Returns the type of the value.
		/// </summary>
		internal UInt32 CompleteValueType
		{
			get
			{
				if (UnmanagedObject == null)
					return 0;

				return UnmanagedObject.CompleteValueType;
			}
		}

		/// <summary>
		/// Returns the (Convertional)"SoftDataType"
		/// </summary>
		internal UInt32 SoftDataType
		{
			get
			{
				if (UnmanagedObject == null)
					return 0;

				return UnmanagedObject.SoftDataType;
			}
		}

		/// <summary>
		/// Returns the LID.
		/// </summary>
		internal UInt32 LID
		{
			get
			{
				if (UnmanagedObject == null)
					return 0;

				return UnmanagedObject.Lid;
			}
		}

		/// <summary>
		/// Returns the InstanceFlags.
		/// </summary>
		internal Bitset32 InstanceFlags
		{
			get
			{
				if (UnmanagedObject == null)
					return new Bitset32(0);

				return new Bitset32(UnmanagedObject.InstanceFlags);
			}
		}

		/// <summary>
		/// Gets the maximum string with for string / wstring types
		/// </summary>
		internal UInt32 MaxStringLength
		{
			get
			{
				if (UnmanagedObject == null)
					return 0;

				return UnmanagedObject.MaxStringLength;
			}
		}

		/// <summary>
		/// Gets the RID of the STRUCT if the type is a struct type.
		/// </summary>
		internal UInt32 StructRID
		{
			get
			{
				if (UnmanagedObject == null)
					return 0;

				return UnmanagedObject.StructRID;
			}
		}

		/// <summary>
		/// Returns the name associated with the structure member.
		/// </summary>
		unsafe internal string MemberName
		{
			get
			{
				if (UnmanagedObject == null)
					return null;

				byte* p = null;
				uint Length = 0;
				string name = null;
				// A zero result leaves name as null and nothing is released; the UTF-8 bytes are
				// copied before the native buffer is freed.
				if (UnmanagedObject.GetMemberName(&p, ref Length) != 0)
				{
					name = Value.UTF8ToString(p, Length);
					UnmanagedObject.ReleaseMemberName(p);
				}
				return name;
			}
		}

		/// <summary>
		/// Gets the crc2 of the member name
		/// </summary>
		internal UInt32 MemberCRC2
		{
			get
			{
				if (UnmanagedObject == null)
					return 0;

				return UnmanagedObject.MemberCRC2;
			}
		}

		/// <summary>
		/// Returns the lower bounds of the array.
		/// </summary>
		/// <param name="lowerBounds">Reference to an integer list in which to return the lower bounds of the array.</param>
		/// <returns>Standard error object.</returns>
		internal unsafe Error GetLowerBounds(ref int[] lowerBounds)
		{
			uint uiSize = 0;
			int* nativearray = null;
			// No null check here, unlike the properties: after Dispose this throws
			// NullReferenceException.
			long err = UnmanagedObject.GetLowerBounds(&nativearray, ref uiSize);
			Error ret = new Error(err);
			if (ret.Succeeded)
			{
				// On success the caller's array is replaced; on failure it is left untouched.
				lowerBounds = new int[uiSize];
				for (uint i = 0; i < uiSize; i++)
				{
					lowerBounds[i] = *(nativearray + i);
				}
				// Freed only on success, after the copy.
				UnmanagedObject.ReleaseLowerBounds((System.IntPtr)nativearray);
			}
			return ret;
		}

		/// <summary>
		/// Returns the counts of the array.
		/// </summary>
		/// <param name="GetCounts">Reference to an integer list in which to return the counts of the array.</param>
		/// <returns>Standard error object.</returns>
		internal unsafe Error GetCounts(ref uint[] GetCounts)
		{
			uint uiSize = 0;
			uint* nativearray = null;
			long err = UnmanagedObject.GetCounts(&nativearray, ref uiSize);
			Error ret = new Error(err);
			if (ret.Succeeded)
			{
				GetCounts = new uint[uiSize];
				for (uint i = 0; i < uiSize; i++)
					GetCounts[i] = *(nativearray + i);

				UnmanagedObject.ReleaseCounts((System.IntPtr)nativearray);
			}
			return ret;
		}

		/// <summary>
		/// Returns the type of the vartype small (StructMember / PlainMember)
		/// </summary>
		internal VariableTypeSmallType VtSmallType
		{
			get
			{
				if (UnmanagedObject == null)
					return VariableTypeSmallType.VarTypeSmallTypeStructMember;

				return (VariableTypeSmallType)UnmanagedObject.VtSmallType;
			}
		}

		/// <summary>
		/// Advances to the next record in a bounded array or list.
		/// </summary>
		/// <returns>true if there is a next object.</returns>
		internal bool Advance()
		{
			if (UnmanagedObject == null)
				return false;

			return UnmanagedObject.Advance();
		}

		/// <summary>
		/// Internally used method to return an instance of the currently pointed object.
		/// </summary>
		/// <returns>Instance of the currently pointed object or NULL.</returns>
		internal InternalVariableTypeSmall CopyCurrent()
		{
			OMSpWrapper.InternalVariableTypeSmall varType = new OMSpWrapper.InternalVariableTypeSmall();
			// A zero result means no current record; the empty native target is disposed here
			// right away.
			if (m_var_type_small.CopyCurrent(varType) != 0)
				return new InternalVariableTypeSmall(varType);

			varType.Dispose();
			return null;
		}

		/// <summary>
		/// Unmanaged type of the type object
		/// </summary>
		protected OMSpWrapper.InternalVariableTypeSmall m_var_type_small;
	}
}
