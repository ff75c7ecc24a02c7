/*
 * Gives managed code a handle on a 16-byte native object and forwards its operations to exported
 * native functions declared in the nested __Internal table. Each public constructor allocates the
 * memory with Marshal.AllocHGlobal, marks the wrapper as owner and records it in
 * NativeToManagedMap under the native address. Only then does it run the matching native
 * constructor; the __CreateInstance(IntPtr) path just stores a pointer it was given. Instance
 * methods pass __Instance first, pin ref arguments for the call and return whatever the native
 * function returns, without checking it. Dispose drops the map entry and, for owned objects only,
 * runs the native destructor before freeing the memory, leaving __Instance at zero.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// A typed value; the native value lives behind the pointer at offset 8.
    /// </summary>
    internal unsafe class Value : IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout as two IntPtr fields at offsets 0 and 8 with a fixed
        /// total of 16 bytes. sizeof(Value.__Internal) is the byte count every owned allocation
        /// reserves, so changing Size or the offsets changes each allocation and the copy made in
        /// __CopyValue.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            /// <summary>
            /// Not read or written by any managed member here; it is carried along only when the
            /// struct is copied by value, as in __CopyValue.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_Value;

            /// <summary>
            /// Like the first slot, no managed member touches this field directly; it exists so the
            /// layout and size match the native object.
            /// </summary>
            [FieldOffset(8)]
            internal global::System.IntPtr m_value_ptr;

            /// <summary>
            /// Each import binds one native export by the exact symbol in EntryPoint with the cdecl
            /// convention. SuppressUnmanagedCodeSecurity skips the runtime's unmanaged-code
            /// permission check on each call. Managed method names can be changed freely, but the
            /// EntryPoint strings must stay exactly as they are, since they alone select the
            /// export.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Value@OMSpWrapper@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Receives the StreamingInterface address, or IntPtr.Zero when the managed constructor
            /// is given null.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Value@OMSpWrapper@@QEAA@PEAVStreamingInterface@1@@Z")]
            internal static extern global::System.IntPtr ctor1(global::System.IntPtr __instance, global::System.IntPtr v);

            /// <summary>
            /// ctor2 through ctor6 each pair a ValueOpcode with one integer width, in order byte,
            /// long, uint, ulong and ushort. The public constructor chosen by the static type of
            /// the caller's argument decides which import runs.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Value@OMSpWrapper@@QEAA@W4ValueOpcode@1@E@Z")]
            internal static extern global::System.IntPtr ctor2(global::System.IntPtr __instance, global::OMSp_managed_linux.OMSpWrapper.ValueOpcode op, byte v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Value@OMSpWrapper@@QEAA@W4ValueOpcode@1@_J@Z")]
            internal static extern global::System.IntPtr ctor3(global::System.IntPtr __instance, global::OMSp_managed_linux.OMSpWrapper.ValueOpcode op, long v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Value@OMSpWrapper@@QEAA@W4ValueOpcode@1@I@Z")]
            internal static extern global::System.IntPtr ctor4(global::System.IntPtr __instance, global::OMSp_managed_linux.OMSpWrapper.ValueOpcode op, uint v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Value@OMSpWrapper@@QEAA@W4ValueOpcode@1@_K@Z")]
            internal static extern global::System.IntPtr ctor5(global::System.IntPtr __instance, global::OMSp_managed_linux.OMSpWrapper.ValueOpcode op, ulong v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Value@OMSpWrapper@@QEAA@W4ValueOpcode@1@G@Z")]
            internal static extern global::System.IntPtr ctor6(global::System.IntPtr __instance, global::OMSp_managed_linux.OMSpWrapper.ValueOpcode op, ushort v);

            /// <summary>
            /// ctor7 through ctor12 take one value with no opcode: bool, double, float, int, sbyte
            /// and short in that order.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Value@OMSpWrapper@@QEAA@_N@Z")]
            internal static extern global::System.IntPtr ctor7(global::System.IntPtr __instance, bool v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Value@OMSpWrapper@@QEAA@N@Z")]
            internal static extern global::System.IntPtr ctor8(global::System.IntPtr __instance, double v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Value@OMSpWrapper@@QEAA@M@Z")]
            internal static extern global::System.IntPtr ctor9(global::System.IntPtr __instance, float v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Value@OMSpWrapper@@QEAA@H@Z")]
            internal static extern global::System.IntPtr ctor10(global::System.IntPtr __instance, int v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Value@OMSpWrapper@@QEAA@C@Z")]
            internal static extern global::System.IntPtr ctor11(global::System.IntPtr __instance, sbyte v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Value@OMSpWrapper@@QEAA@F@Z")]
            internal static extern global::System.IntPtr ctor12(global::System.IntPtr __instance, short v);

            /// <summary>
            /// Used only by __CopyValue, which passes freshly allocated memory as __instance and
            /// the address of a by-value __Internal as _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0Value@OMSpWrapper@@QEAA@AEBV01@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            /// <summary>
            /// Called only from Dispose and only for wrappers that own their memory, before that
            /// memory is freed.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??1Value@OMSpWrapper@@QEAA@XZ")]
            internal static extern void dtor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ShallowcopyValue@Value@OMSpWrapper@@SAXPEAV12@0@Z")]
            internal static extern void ShallowcopyValue(global::System.IntPtr dst, global::System.IntPtr src);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?CopyValue@Value@OMSpWrapper@@QEAA_JPEAV12@@Z")]
            internal static extern long CopyValue(global::System.IntPtr __instance, global::System.IntPtr src);

            /// <summary>
            /// Imports with a numeric suffix, such as DeleteValue1, GetValue1 to GetValue16 and
            /// SetValue1 to SetValue17, bind native functions that share one name but take
            /// different parameters; the suffix only keeps the managed names apart.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DeleteValue@Value@OMSpWrapper@@QEAA_JI@Z")]
            internal static extern long DeleteValue(global::System.IntPtr __instance, uint key);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?DeleteValue@Value@OMSpWrapper@@QEAAXXZ")]
            internal static extern void DeleteValue1(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetElementCount@Value@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetElementCount(global::System.IntPtr __instance);

            /// <summary>
            /// The bitset getters take pointers to 16-, 32- and 64-bit unsigned integers and an
            /// 8-bit byte, matching the SetBitset imports further down.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetBitset16Value@Value@OMSpWrapper@@QEAA_JAEAG@Z")]
            internal static extern long GetBitset16Value(global::System.IntPtr __instance, ushort* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetBitset32Value@Value@OMSpWrapper@@QEAA_JAEAI@Z")]
            internal static extern long GetBitset32Value(global::System.IntPtr __instance, uint* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetBitset64Value@Value@OMSpWrapper@@QEAA_JAEA_K@Z")]
            internal static extern long GetBitset64Value(global::System.IntPtr __instance, ulong* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetBitset8Value@Value@OMSpWrapper@@QEAA_JPEAE@Z")]
            internal static extern long GetBitset8Value(global::System.IntPtr __instance, byte* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetElementSize@Value@OMSpWrapper@@QEAAII@Z")]
            internal static extern uint GetElementSize(global::System.IntPtr __instance, uint index);

            /// <summary>
            /// Receives a pointer to a byte pointer and a pointer to a length rather than a managed
            /// string, so no string marshaling happens; the caller converts the raw bytes itself.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetStringValue@Value@OMSpWrapper@@QEAA_JPEAPEAEAEAI@Z")]
            internal static extern long GetStringValue(global::System.IntPtr __instance, byte** v, uint* len);

            /// <summary>
            /// Returns a single byte, unlike the long most getters return.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetStruct@Value@OMSpWrapper@@QEAAEPEAVStruct@2@@Z")]
            internal static extern byte GetStruct(global::System.IntPtr __instance, global::System.IntPtr str);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetTimespanValue@Value@OMSpWrapper@@QEAA_JAEA_J@Z")]
            internal static extern long GetTimespanValue(global::System.IntPtr __instance, long* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetTimestampValue@Value@OMSpWrapper@@QEAA_JAEA_J@Z")]
            internal static extern long GetTimestampValue(global::System.IntPtr __instance, long* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JPEAVBlob@2@@Z")]
            internal static extern long GetValue(global::System.IntPtr __instance, global::System.IntPtr v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JPEAVStructValue@2@@Z")]
            internal static extern long GetValue1(global::System.IntPtr __instance, global::System.IntPtr v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JW4ValueOpcode@2@AEAI@Z")]
            internal static extern long GetValue2(global::System.IntPtr __instance, global::OMSp_managed_linux.OMSpWrapper.ValueOpcode op, uint* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JPEAE@Z")]
            internal static extern long GetValue3(global::System.IntPtr __instance, byte* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JAEA_N@Z")]
            internal static extern long GetValue4(global::System.IntPtr __instance, bool* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JAEAN@Z")]
            internal static extern long GetValue5(global::System.IntPtr __instance, double* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JAEAM@Z")]
            internal static extern long GetValue6(global::System.IntPtr __instance, float* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JAEAH@Z")]
            internal static extern long GetValue7(global::System.IntPtr __instance, int* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JAEA_J@Z")]
            internal static extern long GetValue8(global::System.IntPtr __instance, long* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JAEAF@Z")]
            internal static extern long GetValue9(global::System.IntPtr __instance, short* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JAEAI@Z")]
            internal static extern long GetValue10(global::System.IntPtr __instance, uint* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JAEA_K@Z")]
            internal static extern long GetValue11(global::System.IntPtr __instance, ulong* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JAEAG@Z")]
            internal static extern long GetValue12(global::System.IntPtr __instance, ushort* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JPEAC@Z")]
            internal static extern long GetValue13(global::System.IntPtr __instance, sbyte* v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JPEAPEACAEAI@Z")]
            internal static extern long GetValue14(global::System.IntPtr __instance, sbyte** v, uint* len);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JIPEAV12@@Z")]
            internal static extern long GetValue15(global::System.IntPtr __instance, uint key, global::System.IntPtr v);

            /// <summary>
            /// The uint[] is marshaled as a pointer to its first element and pinned only for the
            /// call; count is sent separately and is not derived from the array's length.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValue@Value@OMSpWrapper@@QEAA_JQEAIIPEAV12@@Z")]
            internal static extern long GetValue16(global::System.IntPtr __instance, uint[] addressList, uint count, global::System.IntPtr v);

            /// <summary>
            /// MarshalAs I1 makes the runtime read a one-byte bool from the native return; without
            /// it the default four-byte BOOL marshaling would read bytes the native function never
            /// set. IsValid and Equals below use the same attribute.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsClassicStruct@Value@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsClassicStruct(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?IsValid@Value@OMSpWrapper@@QEAA_NXZ")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool IsValid(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseGetValue@Value@OMSpWrapper@@QEAAXPEAC@Z")]
            internal static extern void ReleaseGetValue(global::System.IntPtr __instance, sbyte* v);

            /// <summary>
            /// Static: it takes only the pointer and no object address, so it can be called without
            /// any Value instance.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?ReleaseString@Value@OMSpWrapper@@SAXPEAE@Z")]
            internal static extern void ReleaseString(byte* str);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetBitset16Value@Value@OMSpWrapper@@QEAA_JG@Z")]
            internal static extern long SetBitset16Value(global::System.IntPtr __instance, ushort v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetBitset32Value@Value@OMSpWrapper@@QEAA_JI@Z")]
            internal static extern long SetBitset32Value(global::System.IntPtr __instance, uint v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetBitset64Value@Value@OMSpWrapper@@QEAA_J_K@Z")]
            internal static extern long SetBitset64Value(global::System.IntPtr __instance, ulong v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetBitset8Value@Value@OMSpWrapper@@QEAA_JE@Z")]
            internal static extern long SetBitset8Value(global::System.IntPtr __instance, byte v);

            /// <summary>
            /// The five SetEmptyArrayValue imports grow step by step: the second adds a Struct, the
            /// third adds a modification time and classic flag, the fourth adds a padded size and
            /// an endianness flag, and the fifth takes a VariableType in place of the Struct.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetEmptyArrayValue@Value@OMSpWrapper@@QEAA_JII@Z")]
            internal static extern long SetEmptyArrayValue(global::System.IntPtr __instance, uint vt, uint count);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetEmptyArrayValue@Value@OMSpWrapper@@QEAA_JIIPEAVStruct@2@@Z")]
            internal static extern long SetEmptyArrayValue1(global::System.IntPtr __instance, uint vt, uint count, global::System.IntPtr str);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetEmptyArrayValue@Value@OMSpWrapper@@QEAA_JIIPEAVStruct@2@_K_N@Z")]
            internal static extern long SetEmptyArrayValue2(global::System.IntPtr __instance, uint vt, uint count, global::System.IntPtr str, ulong modTime, bool isClassic);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetEmptyArrayValue@Value@OMSpWrapper@@QEAA_JIIPEAVStruct@2@_K_NI2@Z")]
            internal static extern long SetEmptyArrayValue3(global::System.IntPtr __instance, uint vt, uint count, global::System.IntPtr str, ulong modTime, bool isClassic, uint paddedSize, bool nenaEndiannessIsLE);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetEmptyArrayValue@Value@OMSpWrapper@@QEAA_JIIPEAVVariableType@2@_K_N@Z")]
            internal static extern long SetEmptyArrayValue4(global::System.IntPtr __instance, uint vt, uint count, global::System.IntPtr varType, ulong modTime, bool isClassic);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetEmptyBlobWithTypeInfoRid@Value@OMSpWrapper@@QEAA_JII_K_N@Z")]
            internal static extern long SetEmptyBlobWithTypeInfoRid(global::System.IntPtr __instance, uint rid, uint len, ulong modTime, bool isClassic);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetEmptyValue@Value@OMSpWrapper@@QEAA_JI@Z")]
            internal static extern long SetEmptyValue(global::System.IntPtr __instance, uint vt);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetEmptyValue@Value@OMSpWrapper@@QEAA_JIPEAVVariableType@2@@Z")]
            internal static extern long SetEmptyValue1(global::System.IntPtr __instance, uint vt, global::System.IntPtr varType);

            /// <summary>
            /// Two native functions share this name: one takes the ScalarValueType enum, the next
            /// takes a plain int; the managed overload picked by the argument's type decides which
            /// runs.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetEmptyValueScalar@Value@OMSpWrapper@@QEAA_JW4ScalarValueType@2@@Z")]
            internal static extern long SetEmptyValueScalar(global::System.IntPtr __instance, global::OMSp_managed_linux.OMSpWrapper.ScalarValueType t);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetEmptyValueScalar@Value@OMSpWrapper@@QEAA_JH@Z")]
            internal static extern long SetEmptyValueScalar1(global::System.IntPtr __instance, int t);

            /// <summary>
            /// The byte[] is marshaled as a pointer to its first element, pinned for the call, and
            /// a null array becomes a null pointer; len is sent separately.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetStringValue@Value@OMSpWrapper@@QEAA_JQEAEI@Z")]
            internal static extern long SetStringValue(global::System.IntPtr __instance, byte[] v, uint len);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetTimespanValue@Value@OMSpWrapper@@QEAA_J_J@Z")]
            internal static extern long SetTimespanValue(global::System.IntPtr __instance, long v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetTimestampValue@Value@OMSpWrapper@@QEAA_J_J@Z")]
            internal static extern long SetTimestampValue(global::System.IntPtr __instance, long v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_JXZ")]
            internal static extern long SetValue(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_JPEAVBlob@2@@Z")]
            internal static extern long SetValue1(global::System.IntPtr __instance, global::System.IntPtr v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_JPEAVStructValue@2@@Z")]
            internal static extern long SetValue2(global::System.IntPtr __instance, global::System.IntPtr v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_JW4ValueOpcode@2@I@Z")]
            internal static extern long SetValue3(global::System.IntPtr __instance, global::OMSp_managed_linux.OMSpWrapper.ValueOpcode op, uint v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_J_N@Z")]
            internal static extern long SetValue4(global::System.IntPtr __instance, bool v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_JE@Z")]
            internal static extern long SetValue5(global::System.IntPtr __instance, byte v);

            /// <summary>
            /// Raw buffer form: the pointer is passed as is and the length is an int, unlike the
            /// uint lengths used elsewhere.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_JPEAEH@Z")]
            internal static extern long SetValue6(global::System.IntPtr __instance, byte* v, int len);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_JN@Z")]
            internal static extern long SetValue7(global::System.IntPtr __instance, double v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_JM@Z")]
            internal static extern long SetValue8(global::System.IntPtr __instance, float v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_JH@Z")]
            internal static extern long SetValue9(global::System.IntPtr __instance, int v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_J_J@Z")]
            internal static extern long SetValue10(global::System.IntPtr __instance, long v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_JC@Z")]
            internal static extern long SetValue11(global::System.IntPtr __instance, sbyte v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_JF@Z")]
            internal static extern long SetValue12(global::System.IntPtr __instance, short v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_JIPEAV12@@Z")]
            internal static extern long SetValue13(global::System.IntPtr __instance, uint key, global::System.IntPtr v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_JI@Z")]
            internal static extern long SetValue14(global::System.IntPtr __instance, uint v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_JQEAIIPEAV12@@Z")]
            internal static extern long SetValue15(global::System.IntPtr __instance, uint[] addressList, uint count, global::System.IntPtr v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_J_K@Z")]
            internal static extern long SetValue16(global::System.IntPtr __instance, ulong v);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetValue@Value@OMSpWrapper@@QEAA_JG@Z")]
            internal static extern long SetValue17(global::System.IntPtr __instance, ushort v);

            /// <summary>
            /// These two back the StructModificationTime property; the value is stored only on the
            /// native side.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetStructModificationTime@Value@OMSpWrapper@@QEAA_KXZ")]
            internal static extern ulong GetStructModificationTime(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?SetStructModificationTime@Value@OMSpWrapper@@QEAAX_K@Z")]
            internal static extern void SetStructModificationTime(global::System.IntPtr __instance, ulong value);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetTypeinfoRID@Value@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetTypeinfoRID(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?Validate@Value@OMSpWrapper@@QEAAXXZ")]
            internal static extern void Validate(global::System.IntPtr __instance);

            /// <summary>
            /// ValType, VariantType and VT are three separate native getters; nothing in this class
            /// relates their results.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetValType@Value@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetValType(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetVariantType@Value@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetVariantType(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?GetVT@Value@OMSpWrapper@@QEAAIXZ")]
            internal static extern uint GetVT(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="?Equals@Value@OMSpWrapper@@QEAA_NPEAV12@@Z")]
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            internal static extern bool Equals(global::System.IntPtr __instance, global::System.IntPtr other);
        }

        /// <summary>
        /// Address of the native object. It is IntPtr.Zero before a constructor assigns it and
        /// after Dispose. It is also the key in NativeToManagedMap and the first argument of each
        /// instance call.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// True only when this wrapper allocated the memory itself, through a public constructor or
        /// the by-value __CreateInstance. Dispose uses it to decide whether to run the native
        /// destructor and free the memory.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Static map from native address to the owning wrapper. Owning constructors add an entry
        /// and Dispose removes it; wrappers made from a raw pointer are never added. The dictionary
        /// holds strong references, so an owning wrapper stays reachable until it is disposed.
        /// Being concurrent, it allows adds and removals from several threads without extra
        /// locking.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, Value> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, Value>();

        /// <summary>
        /// Wraps an existing native address without copying it or taking ownership. The result is
        /// not put in NativeToManagedMap, and its Dispose leaves the native object alone. A zero
        /// pointer yields a wrapper whose __Instance stays zero.
        /// </summary>
        internal static Value __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new Value(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Copies the 16-byte struct into newly allocated memory through the native copy
        /// constructor. The returned wrapper owns that allocation and is registered in the map, so
        /// it must be disposed to release it.
        /// </summary>
        internal static Value __CreateInstance(Value.__Internal native, bool skipVTables = false)
        {
            return new Value(native, skipVTables);
        }

        /// <summary>
        /// native is a by-value parameter on this method's stack, so &amp;native stays a valid
        /// address for the whole cctor call; the caller takes over the returned memory.
        /// </summary>
        private static void* __CopyValue(Value.__Internal native)
        {
            // Allocates exactly sizeof(Value.__Internal), which is 16 bytes because of the
            // explicit Size; AllocHGlobal memory is not zeroed, so the copy constructor must fill
            // it.
            var ret = Marshal.AllocHGlobal(sizeof(Value.__Internal));
            __Internal.cctor(ret, new global::System.IntPtr(&native));
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor first, because only that constructor assigns
        /// __Instance. Ownership and the map entry are set afterwards, so they refer to the new
        /// copy and not to the source struct.
        /// </summary>
        private Value(Value.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object without owning it; a null pointer leaves the wrapper empty.
        /// </summary>
        protected Value(void* native, bool skipVTables = false)
        {
            // The public constructors pass null here on purpose: this early return leaves
            // __Instance at IntPtr.Zero and __ownsNativeInstance false, and they then assign their
            // own allocation.
            if (native == null)
                return;
            // No map entry is made and ownership stays false, so this wrapper only borrows the
            // object and its Dispose will neither destroy nor free it.
            __Instance = new global::System.IntPtr(native);
        }

        public void Dispose()
        {
            // The class has no finalizer, so owned native memory is released only when Dispose is
            // called. A second call stops at the zero check without touching native code.
            Dispose(disposing: true);
        }

        /// <summary>
        /// Runs the native destructor and frees the memory when this wrapper owns the native object.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            Value __dummy;
            // Removes the entry before the memory at that address is destroyed and freed. For
            // non-owning wrappers, which were never added, TryRemove simply returns false.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                // The destructor must run while the memory is still allocated; swapping these two
                // calls would run it on freed memory.
                __Internal.dtor(__Instance);
                Marshal.FreeHGlobal(__Instance);
            }
            // Clearing both fields makes any later Dispose return at the zero check instead of
            // destroying or freeing the same address twice.
            __ownsNativeInstance = false;
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Each public constructor follows the same order. The chained call leaves __Instance zero;
        /// then it allocates 16 bytes, marks itself owner and registers in the map, and finally
        /// runs a native constructor on the raw memory. The map entry therefore exists before the
        /// native constructor has finished.
        /// </summary>
        public Value()
            : this((void*) null)
        {
            // The memory is uninitialised at this point; the native constructor call below is what
            // fills it.
            __Instance = Marshal.AllocHGlobal(sizeof(Value.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor(__Instance);
        }

        public Value(StreamingInterface v)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(Value.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // A null v is sent as IntPtr.Zero instead of failing in managed code; the native
            // constructor receives a null pointer.
            var __arg0 = ReferenceEquals(v, null) ? global::System.IntPtr.Zero : v.__Instance;
            __Internal.ctor1(__Instance, __arg0);
        }

        /// <summary>
        /// The opcode constructors are chosen by the static type of v. For example, Value(op, 5u)
        /// binds this family to ctor4 with a uint, while Value(op, 5L) reaches ctor3 with a long. A
        /// cast is needed to reach the byte or ushort form.
        /// </summary>
        public Value(ValueOpcode op, byte v)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(Value.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor2(__Instance, op, v);
        }

        public Value(ValueOpcode op, long v)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(Value.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor3(__Instance, op, v);
        }

        public Value(ValueOpcode op, uint v)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(Value.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor4(__Instance, op, v);
        }

        public Value(ValueOpcode op, ulong v)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(Value.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor5(__Instance, op, v);
        }

        public Value(ValueOpcode op, ushort v)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(Value.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor6(__Instance, op, v);
        }

        /// <summary>
        /// Literal types pick the single-value constructors too: Value(true) binds ctor7,
        /// Value(1.5) reaches ctor8 with a double and Value(1.5f) reaches ctor9 with a float.
        /// </summary>
        public Value(bool v)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(Value.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor7(__Instance, v);
        }

        public Value(double v)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(Value.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor8(__Instance, v);
        }

        public Value(float v)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(Value.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor9(__Instance, v);
        }

        /// <summary>
        /// An unsuffixed integer literal such as Value(7) selects this int constructor (ctor10)
        /// rather than the sbyte or short ones, since int is the literal's own type.
        /// </summary>
        public Value(int v)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(Value.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor10(__Instance, v);
        }

        public Value(sbyte v)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(Value.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor11(__Instance, v);
        }

        public Value(short v)
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(Value.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            __Internal.ctor12(__Instance, v);
        }

        /// <summary>
        /// Only src's address is passed: a null or already disposed src arrives as IntPtr.Zero. src
        /// keeps its own ownership and must stay alive for the call.
        /// </summary>
        public long CopyValue(Value src)
        {
            var __arg0 = ReferenceEquals(src, null) ? global::System.IntPtr.Zero : src.__Instance;
            return __Internal.CopyValue(__Instance, __arg0);
        }

        /// <summary>
        /// The keyed form returns the native long status; the keyless form below calls
        /// DeleteValue1, which returns nothing.
        /// </summary>
        public long DeleteValue(uint key)
        {
            return __Internal.DeleteValue(__Instance, key);
        }

        public void DeleteValue()
        {
            __Internal.DeleteValue1(__Instance);
        }

        /// <summary>
        /// Read from native code on every access, with nothing cached, so two reads can differ if
        /// the native object changes in between.
        /// </summary>
        public uint ElementCount
        {
            get
            {
                return __Internal.GetElementCount(__Instance);
            }
        }

        /// <summary>
        /// v is pinned only for the duration of the call, letting the native side write the bitset
        /// directly into the caller's variable; the long result is returned as is.
        /// </summary>
        public long GetBitset16Value(ref ushort v)
        {
            fixed (ushort* __refParamPtr0 = &v)
            {
                return __Internal.GetBitset16Value(__Instance, __refParamPtr0);
            }
        }

        public long GetBitset32Value(ref uint v)
        {
            fixed (uint* __refParamPtr0 = &v)
            {
                return __Internal.GetBitset32Value(__Instance, __refParamPtr0);
            }
        }

        public long GetBitset64Value(ref ulong v)
        {
            fixed (ulong* __refParamPtr0 = &v)
            {
                return __Internal.GetBitset64Value(__Instance, __refParamPtr0);
            }
        }

        /// <summary>
        /// Unlike the wider bitset getters, this takes a raw byte pointer instead of a ref, so the
        /// caller must supply writable memory that stays fixed during the call.
        /// </summary>
        public long GetBitset8Value(byte* v)
        {
            return __Internal.GetBitset8Value(__Instance, v);
        }

        /// <summary>
        /// index is forwarded without any range check in managed code.
        /// </summary>
        public uint GetElementSize(uint index)
        {
            return __Internal.GetElementSize(__Instance, index);
        }

        /// <summary>
        /// Only len is pinned here; v is a caller-supplied pointer to a byte pointer. The static
        /// ReleaseString takes the same byte* type.
        /// </summary>
        public long GetStringValue(byte** v, ref uint len)
        {
            fixed (uint* __refParamPtr1 = &len)
            {
                return __Internal.GetStringValue(__Instance, v, __refParamPtr1);
            }
        }

        /// <summary>
        /// A null str is sent as IntPtr.Zero; the result is a single byte, not the long status most
        /// methods return.
        /// </summary>
        public byte GetStruct(Struct str)
        {
            var __arg0 = ReferenceEquals(str, null) ? global::System.IntPtr.Zero : str.__Instance;
            return __Internal.GetStruct(__Instance, __arg0);
        }

        /// <summary>
        /// The timespan and timestamp getters both fill a long; the wrapper applies no unit
        /// conversion to it.
        /// </summary>
        public long GetTimespanValue(ref long v)
        {
            fixed (long* __refParamPtr0 = &v)
            {
                return __Internal.GetTimespanValue(__Instance, __refParamPtr0);
            }
        }

        public long GetTimestampValue(ref long v)
        {
            fixed (long* __refParamPtr0 = &v)
            {
                return __Internal.GetTimestampValue(__Instance, __refParamPtr0);
            }
        }

        /// <summary>
        /// The Blob and StructValue overloads pass only the other wrapper's address; that wrapper
        /// keeps its own ownership, and a null argument is sent as IntPtr.Zero.
        /// </summary>
        public long GetValue(Blob v)
        {
            var __arg0 = ReferenceEquals(v, null) ? global::System.IntPtr.Zero : v.__Instance;
            return __Internal.GetValue(__Instance, __arg0);
        }

        public long GetValue(StructValue v)
        {
            var __arg0 = ReferenceEquals(v, null) ? global::System.IntPtr.Zero : v.__Instance;
            return __Internal.GetValue1(__Instance, __arg0);
        }

        public long GetValue(ValueOpcode op, ref uint v)
        {
            fixed (uint* __refParamPtr1 = &v)
            {
                return __Internal.GetValue2(__Instance, op, __refParamPtr1);
            }
        }

        /// <summary>
        /// Raw pointer overloads such as this one and the sbyte* form pin nothing, so the memory
        /// must already be unmanaged or fixed by the caller.
        /// </summary>
        public long GetValue(byte* v)
        {
            return __Internal.GetValue3(__Instance, v);
        }

        /// <summary>
        /// C# bool is one byte, so the native side receives the address of a single byte inside the
        /// caller's variable.
        /// </summary>
        public long GetValue(ref bool v)
        {
            fixed (bool* __refParamPtr0 = &v)
            {
                return __Internal.GetValue4(__Instance, __refParamPtr0);
            }
        }

        public long GetValue(ref double v)
        {
            fixed (double* __refParamPtr0 = &v)
            {
                return __Internal.GetValue5(__Instance, __refParamPtr0);
            }
        }

        public long GetValue(ref float v)
        {
            fixed (float* __refParamPtr0 = &v)
            {
                return __Internal.GetValue6(__Instance, __refParamPtr0);
            }
        }

        public long GetValue(ref int v)
        {
            fixed (int* __refParamPtr0 = &v)
            {
                return __Internal.GetValue7(__Instance, __refParamPtr0);
            }
        }

        public long GetValue(ref long v)
        {
            fixed (long* __refParamPtr0 = &v)
            {
                return __Internal.GetValue8(__Instance, __refParamPtr0);
            }
        }

        public long GetValue(ref short v)
        {
            fixed (short* __refParamPtr0 = &v)
            {
                return __Internal.GetValue9(__Instance, __refParamPtr0);
            }
        }

        public long GetValue(ref uint v)
        {
            fixed (uint* __refParamPtr0 = &v)
            {
                return __Internal.GetValue10(__Instance, __refParamPtr0);
            }
        }

        public long GetValue(ref ulong v)
        {
            fixed (ulong* __refParamPtr0 = &v)
            {
                return __Internal.GetValue11(__Instance, __refParamPtr0);
            }
        }

        public long GetValue(ref ushort v)
        {
            fixed (ushort* __refParamPtr0 = &v)
            {
                return __Internal.GetValue12(__Instance, __refParamPtr0);
            }
        }

        public long GetValue(sbyte* v)
        {
            return __Internal.GetValue13(__Instance, v);
        }

        /// <summary>
        /// Receives a pointer to an sbyte pointer plus a pinned length; ReleaseGetValue takes the
        /// same sbyte* type.
        /// </summary>
        public long GetValue(sbyte** v, ref uint len)
        {
            fixed (uint* __refParamPtr1 = &len)
            {
                return __Internal.GetValue14(__Instance, v, __refParamPtr1);
            }
        }

        /// <summary>
        /// Sends key and the address of v; for example GetValue(3, child) passes 3 and
        /// child.__Instance, and a null v becomes IntPtr.Zero.
        /// </summary>
        public long GetValue(uint key, Value v)
        {
            var __arg1 = ReferenceEquals(v, null) ? global::System.IntPtr.Zero : v.__Instance;
            return __Internal.GetValue15(__Instance, key, __arg1);
        }

        /// <summary>
        /// count is sent as given and is not taken from addressList.Length; for a path of three
        /// entries pass an array of length 3 and count 3.
        /// </summary>
        public long GetValue(uint[] addressList, uint count, Value v)
        {
            var __arg2 = ReferenceEquals(v, null) ? global::System.IntPtr.Zero : v.__Instance;
            return __Internal.GetValue16(__Instance, addressList, count, __arg2);
        }

        /// <summary>
        /// Each read calls native code; the I1 return marshaling on the import turns its one-byte
        /// result into this bool.
        /// </summary>
        public bool IsClassicStruct
        {
            get
            {
                return __Internal.IsClassicStruct(__Instance);
            }
        }

        public bool IsValid
        {
            get
            {
                return __Internal.IsValid(__Instance);
            }
        }

        public void ReleaseGetValue(sbyte* v)
        {
            __Internal.ReleaseGetValue(__Instance, v);
        }

        /// <summary>
        /// Static, so it needs no Value instance and can be called on a pointer after the object
        /// that produced it is gone from managed code.
        /// </summary>
        public static void ReleaseString(byte* str)
        {
            __Internal.ReleaseString(str);
        }

        /// <summary>
        /// The setter widths match the getters: 16, 32, 64 and 8 bits map to ushort, uint, ulong
        /// and byte.
        /// </summary>
        public long SetBitset16Value(ushort v)
        {
            return __Internal.SetBitset16Value(__Instance, v);
        }

        public long SetBitset32Value(uint v)
        {
            return __Internal.SetBitset32Value(__Instance, v);
        }

        public long SetBitset64Value(ulong v)
        {
            return __Internal.SetBitset64Value(__Instance, v);
        }

        public long SetBitset8Value(byte v)
        {
            return __Internal.SetBitset8Value(__Instance, v);
        }

        public long SetEmptyArrayValue(uint vt, uint count)
        {
            return __Internal.SetEmptyArrayValue(__Instance, vt, count);
        }

        /// <summary>
        /// In this and the following SetEmptyArrayValue overloads, a null Struct or VariableType is
        /// sent as IntPtr.Zero; the other arguments pass through unchanged.
        /// </summary>
        public long SetEmptyArrayValue(uint vt, uint count, Struct str)
        {
            var __arg2 = ReferenceEquals(str, null) ? global::System.IntPtr.Zero : str.__Instance;
            return __Internal.SetEmptyArrayValue1(__Instance, vt, count, __arg2);
        }

        public long SetEmptyArrayValue(uint vt, uint count, Struct str, ulong modTime, bool isClassic)
        {
            var __arg2 = ReferenceEquals(str, null) ? global::System.IntPtr.Zero : str.__Instance;
            return __Internal.SetEmptyArrayValue2(__Instance, vt, count, __arg2, modTime, isClassic);
        }

        public long SetEmptyArrayValue(uint vt, uint count, Struct str, ulong modTime, bool isClassic, uint paddedSize, bool nenaEndiannessIsLE)
        {
            var __arg2 = ReferenceEquals(str, null) ? global::System.IntPtr.Zero : str.__Instance;
            return __Internal.SetEmptyArrayValue3(__Instance, vt, count, __arg2, modTime, isClassic, paddedSize, nenaEndiannessIsLE);
        }

        public long SetEmptyArrayValue(uint vt, uint count, VariableType varType, ulong modTime, bool isClassic)
        {
            var __arg2 = ReferenceEquals(varType, null) ? global::System.IntPtr.Zero : varType.__Instance;
            return __Internal.SetEmptyArrayValue4(__Instance, vt, count, __arg2, modTime, isClassic);
        }

        /// <summary>
        /// All four arguments go to native code unchanged; the wrapper keeps no copy of rid, len or
        /// modTime.
        /// </summary>
        public long SetEmptyBlobWithTypeInfoRid(uint rid, uint len, ulong modTime, bool isClassic)
        {
            return __Internal.SetEmptyBlobWithTypeInfoRid(__Instance, rid, len, modTime, isClassic);
        }

        public long SetEmptyValue(uint vt)
        {
            return __Internal.SetEmptyValue(__Instance, vt);
        }

        public long SetEmptyValue(uint vt, VariableType varType)
        {
            var __arg1 = ReferenceEquals(varType, null) ? global::System.IntPtr.Zero : varType.__Instance;
            return __Internal.SetEmptyValue1(__Instance, vt, __arg1);
        }

        /// <summary>
        /// Passing the enum reaches this import, while SetEmptyValueScalar((int)t) reaches the
        /// separate int import below.
        /// </summary>
        public long SetEmptyValueScalar(ScalarValueType t)
        {
            return __Internal.SetEmptyValueScalar(__Instance, t);
        }

        public long SetEmptyValueScalar(int t)
        {
            return __Internal.SetEmptyValueScalar1(__Instance, t);
        }

        /// <summary>
        /// The array is pinned and passed as a pointer to its first element for this call only; len
        /// should not exceed v.Length, since only the pointer and len reach native code.
        /// </summary>
        public long SetStringValue(byte[] v, uint len)
        {
            return __Internal.SetStringValue(__Instance, v, len);
        }

        public long SetTimespanValue(long v)
        {
            return __Internal.SetTimespanValue(__Instance, v);
        }

        public long SetTimestampValue(long v)
        {
            return __Internal.SetTimestampValue(__Instance, v);
        }

        public long SetValue()
        {
            return __Internal.SetValue(__Instance);
        }

        public long SetValue(Blob v)
        {
            var __arg0 = ReferenceEquals(v, null) ? global::System.IntPtr.Zero : v.__Instance;
            return __Internal.SetValue1(__Instance, __arg0);
        }

        public long SetValue(StructValue v)
        {
            var __arg0 = ReferenceEquals(v, null) ? global::System.IntPtr.Zero : v.__Instance;
            return __Internal.SetValue2(__Instance, __arg0);
        }

        public long SetValue(ValueOpcode op, uint v)
        {
            return __Internal.SetValue3(__Instance, op, v);
        }

        public long SetValue(bool v)
        {
            return __Internal.SetValue4(__Instance, v);
        }

        public long SetValue(byte v)
        {
            return __Internal.SetValue5(__Instance, v);
        }

        /// <summary>
        /// v is not pinned by this method, so it must point at unmanaged or already fixed memory
        /// holding at least len bytes.
        /// </summary>
        public long SetValue(byte* v, int len)
        {
            return __Internal.SetValue6(__Instance, v, len);
        }

        public long SetValue(double v)
        {
            return __Internal.SetValue7(__Instance, v);
        }

        public long SetValue(float v)
        {
            return __Internal.SetValue8(__Instance, v);
        }

        /// <summary>
        /// An unsuffixed integer literal picks this int overload. Suffixes or casts such as 7u, 7L,
        /// 7UL or (short)7 reach the uint, long, ulong or short forms, each a different native
        /// export.
        /// </summary>
        public long SetValue(int v)
        {
            return __Internal.SetValue9(__Instance, v);
        }

        public long SetValue(long v)
        {
            return __Internal.SetValue10(__Instance, v);
        }

        public long SetValue(sbyte v)
        {
            return __Internal.SetValue11(__Instance, v);
        }

        public long SetValue(short v)
        {
            return __Internal.SetValue12(__Instance, v);
        }

        /// <summary>
        /// Only v's address is passed; v stays owned by its own wrapper, so disposing it is still
        /// the caller's job.
        /// </summary>
        public long SetValue(uint key, Value v)
        {
            var __arg1 = ReferenceEquals(v, null) ? global::System.IntPtr.Zero : v.__Instance;
            return __Internal.SetValue13(__Instance, key, __arg1);
        }

        public long SetValue(uint v)
        {
            return __Internal.SetValue14(__Instance, v);
        }

        /// <summary>
        /// As with the matching getter, count is sent as given and is not derived from
        /// addressList.Length.
        /// </summary>
        public long SetValue(uint[] addressList, uint count, Value v)
        {
            var __arg2 = ReferenceEquals(v, null) ? global::System.IntPtr.Zero : v.__Instance;
            return __Internal.SetValue15(__Instance, addressList, count, __arg2);
        }

        public long SetValue(ulong v)
        {
            return __Internal.SetValue16(__Instance, v);
        }

        public long SetValue(ushort v)
        {
            return __Internal.SetValue17(__Instance, v);
        }

        /// <summary>
        /// Both accessors go to native code, and nothing is cached in the wrapper; this is the same
        /// ulong type as the modTime arguments of SetEmptyArrayValue.
        /// </summary>
        public ulong StructModificationTime
        {
            get
            {
                return __Internal.GetStructModificationTime(__Instance);
            }

            set
            {
                __Internal.SetStructModificationTime(__Instance, value);
            }
        }

        public uint TypeinfoRID
        {
            get
            {
                return __Internal.GetTypeinfoRID(__Instance);
            }
        }

        /// <summary>
        /// Returns nothing, so any result of validation is visible only through later calls such as
        /// IsValid.
        /// </summary>
        public void Validate()
        {
            __Internal.Validate(__Instance);
        }

        public uint ValType
        {
            get
            {
                return __Internal.GetValType(__Instance);
            }
        }

        public uint VariantType
        {
            get
            {
                return __Internal.GetVariantType(__Instance);
            }
        }

        public uint VT
        {
            get
            {
                return __Internal.GetVT(__Instance);
            }
        }

        /// <summary>
        /// This is an overload for Value, not an override of object.Equals. A call through an
        /// object-typed reference, or a lookup in a dictionary keyed by Value, still uses reference
        /// equality, and GetHashCode is unchanged. A null other is sent as IntPtr.Zero.
        /// </summary>
        public bool Equals(Value other)
        {
            var __arg0 = ReferenceEquals(other, null) ? global::System.IntPtr.Zero : other.__Instance;
            return __Internal.Equals(__Instance, __arg0);
        }
    }
}
