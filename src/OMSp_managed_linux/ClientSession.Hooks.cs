/*
 * Forwarding hooks for vtable slots of a native ClientSession that have no managed override. Each
 * hook finds the managed wrapper registered for the native instance pointer, reads the function
 * pointer at a fixed slot of that wrapper's first saved original vtable, turns it into a delegate
 * of the matching signature and calls it with its arguments unchanged, returning the native long
 * result. The instance must be in NativeToManagedMap before any hook runs.
 */
namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        using global::System;
        using global::System.Runtime.InteropServices;

        /// <summary>
        /// The vtable hooks of the slots that have no managed override: each one calls the
        /// native implementation from the original vtable.
        /// </summary>
        internal unsafe partial class ClientSession
        {
            /// <summary>
            /// The slot offset is slot times 8 bytes, one function pointer in a 64-bit process:
            /// slot 2 reads byte 16 of the saved table, and slot 8 reads byte 64.
            /// </summary>
            private static T __OriginalSlot<T>(IntPtr __instance, int slot)
            {
                // A native call for an instance with no registered wrapper throws here instead of
                // calling through an unknown table.
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (ClientSession) NativeToManagedMap[__instance];
                var __slot = *(void**) ((IntPtr) __target.__OriginalVTables[0] + slot * 8);
                // A fresh delegate is built on every call; the slot value is not cached between
                // calls.
                return Marshal.GetDelegateForFunctionPointer<T>(new IntPtr(__slot));
            }

            /// <summary>
            /// Slot 2; the hooks for slots 4 through 8 below follow the same pattern with their own
            /// argument lists, and pointer arguments such as requestID and hasRespExt pass through
            /// untouched.
            /// </summary>
            private static long _AddLinkRemoteDelegateHook(IntPtr __instance, uint rid1, uint aidLink, uint rid2, byte sequence, byte placementHint1, uint relativeRID1, byte placementHint2, uint relativeRID2, int* requestID, IntPtr respExt, bool* hasRespExt, uint namespace1, uint namespace2)
            {
                return __OriginalSlot<Delegates.Func_long_IntPtr_uint_uint_uint_byte_byte_uint_byte_uint_intPtr_IntPtr_boolPtr_uint_uint>(__instance, 2)(__instance, rid1, aidLink, rid2, sequence, placementHint1, relativeRID1, placementHint2, relativeRID2, requestID, respExt, hasRespExt, namespace1, namespace2);
            }

            private static long _RemoveLinkRemoteDelegateHook(IntPtr __instance, uint rid1, uint aidLink, uint rid2, byte sequence, int* requestID, IntPtr respExt, bool* hasRespExt, uint namespace1, uint namespace2)
            {
                return __OriginalSlot<Delegates.Func_long_IntPtr_uint_uint_uint_byte_intPtr_IntPtr_boolPtr_uint_uint>(__instance, 4)(__instance, rid1, aidLink, rid2, sequence, requestID, respExt, hasRespExt, namespace1, namespace2);
            }

            private static long _UploadToFileDelegateHook(IntPtr __instance, byte[] fileName, uint fileLen, uint rid, int* requestID, IntPtr respExt, bool* hasRespExt)
            {
                return __OriginalSlot<Delegates.Func_long_IntPtr_byteArray_uint_uint_intPtr_IntPtr_boolPtr>(__instance, 5)(__instance, fileName, fileLen, rid, requestID, respExt, hasRespExt);
            }

            private static long _DownloadFromFileDelegateHook(IntPtr __instance, byte[] fileName, uint fileLen, uint rid, int* requestID, IntPtr respExt, bool* hasRespExt)
            {
                return __OriginalSlot<Delegates.Func_long_IntPtr_byteArray_uint_uint_intPtr_IntPtr_boolPtr>(__instance, 6)(__instance, fileName, fileLen, rid, requestID, respExt, hasRespExt);
            }

            private static long _StartTransactionDelegateHook(IntPtr __instance, IntPtr transactionObject, int* requestID, IntPtr respExt, bool* hasRespExt)
            {
                return __OriginalSlot<Delegates.Func_long_IntPtr_IntPtr_intPtr_IntPtr_boolPtr>(__instance, 7)(__instance, transactionObject, requestID, respExt, hasRespExt);
            }

            private static long _EndTransactionDelegateHook(IntPtr __instance, bool isCommit, int* requestID, IntPtr respExt, bool* hasRespExt)
            {
                return __OriginalSlot<Delegates.Func_long_IntPtr_bool_intPtr_IntPtr_boolPtr>(__instance, 8)(__instance, isCommit, requestID, respExt, hasRespExt);
            }
        }
    }
}
