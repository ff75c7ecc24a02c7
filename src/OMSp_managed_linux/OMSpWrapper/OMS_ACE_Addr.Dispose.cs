namespace OMSp_managed_linux.OMSpWrapper
{
    using System;
    using System.Runtime.InteropServices;

    internal unsafe partial class OMS_ACE_Addr
    {
        /// <summary>
        /// Runs the native destructor when this wrapper owns the object. The destructor is slot 0
        /// of the original vtable: the patched slot would call the managed hook again.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            OMS_ACE_Addr __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
            {
                var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 0);
                Marshal.GetDelegateForFunctionPointer<global::OMSp_managed_linux.Delegates.Action_IntPtr_int>(new IntPtr(__slot))(__Instance, 0);
                Marshal.FreeHGlobal(__Instance);
            }
            __ownsNativeInstance = false;
            __Instance = IntPtr.Zero;
        }
    }
}
