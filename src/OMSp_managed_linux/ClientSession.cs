/*
 * Exposes a native client session to managed code. It holds a pointer to a 48-byte native object
 * and forwards each call, with that pointer as the first argument, to an export of the
 * wrapper_native library declared in the nested __Internal struct. Before each call, managed
 * wrapper objects become their native pointers (IntPtr.Zero for null) and managed delegates become
 * function pointers; results come back as the raw native status values. The allocating
 * constructors register their object in NativeToManagedMap, and for subclasses SetupVTables
 * replaces the native virtual table with one whose slots lead to static hook methods. Those hooks
 * look the instance up and dispatch to the managed virtual members, which in turn call the saved
 * original table so the native behaviour stays reachable.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        internal unsafe partial class ClientSession : Object, IDisposable
        {
            /// <summary>
            /// Wraps an existing native object without copying it and without taking ownership.
            /// __ownsNativeInstance stays unset and the pointer is not added to NativeToManagedMap,
            /// so whoever created the native memory stays responsible for it. No table swap happens
            /// on this path because SetupVTables is not called. The chained constructor still saves
            /// the object's current virtual table pointer, so the virtual members can call native
            /// code through it.
            /// </summary>
            internal static new ClientSession __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
            {
                return new ClientSession(native.ToPointer(), skipVTables);
            }

            /// <summary>
            /// Takes the native struct by value, so the returned wrapper points at a fresh heap
            /// copy made by __CopyValue and owns it. This differs from the IntPtr overload, which
            /// shares the caller's memory.
            /// </summary>
            internal static new ClientSession __CreateInstance(__Internal native, bool skipVTables = false)
            {
                return new ClientSession(native, skipVTables);
            }

            /// <summary>
            /// Allocates sizeof(__Internal), which is 48 bytes, with Marshal.AllocHGlobal and runs
            /// the native copy constructor into it, so the native copy semantics apply instead of a
            /// plain byte copy. The returned pointer is the start of that new allocation, and
            /// ownership passes to the constructor that receives it.
            /// </summary>
            private static void* __CopyValue(__Internal native)
            {
                var ret = Marshal.AllocHGlobal(sizeof(__Internal));
                // &native is the address of this method's own by-value parameter. It only has to
                // stay valid until the native copy constructor returns, which it does because the
                // call completes before the method exits.
                global::OMSp_managed_linux.OMSpWrapper.ClientSession.__Internal.cctor(ret, new global::System.IntPtr(&native));
                return ret.ToPointer();
            }

            /// <summary>
            /// Used by the by-value __CreateInstance. The chained constructor stores the copied
            /// pointer and saves its table. This body then marks the copy as owned and registers
            /// it, so any native callback that passes this pointer finds this wrapper.
            /// </summary>
            private ClientSession(__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            /// <summary>
            /// Common first step for every constructor in this class. It sets __PointerAdjustment
            /// to 0 and, when given a native pointer, stores it and saves the object's current
            /// virtual table pointer, read from the first 8-byte word (vfptr_Object at offset 0 of
            /// __Internal). With null it returns early and leaves __OriginalVTables null. The
            /// public constructors rely on that: SetupVTables only captures the table when
            /// __OriginalVTables is still null, and it must do so after the native constructor has
            /// written it.
            /// </summary>
            protected ClientSession(void* native, bool skipVTables = false)
                : base((void*) null)
            {
                __PointerAdjustment = 0;
                if (native == null)
                    return;
                __Instance = new global::System.IntPtr(native);
                // The saved table is what AddLinkRemoteCB and ServerSessionRID read their function
                // pointers from. Those virtual members therefore reach the native implementations
                // even when the object's live table has been replaced.
                __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
            }

            /// <summary>
            /// Creates a new native session. It allocates 48 unmanaged bytes, marks them owned,
            /// registers them in NativeToManagedMap, runs the native default constructor in place,
            /// then calls SetupVTables. Registration comes before the table swap because each hook
            /// in this class throws when its instance pointer is missing from the map.
            /// </summary>
            public ClientSession()
                : this((void*) null)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.ClientSession.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                // Runs the native default constructor on the raw allocation at the adjusted
                // address. This writes the native virtual table pointer at offset 0, which
                // SetupVTables reads next, so the two calls cannot be swapped.
                __Internal.ctor((__Instance + __PointerAdjustment));
                // The argument is true only when the runtime type is exactly ClientSession. A
                // plain session just records its native table. An instance of a derived class gets
                // false and has the managed hook table installed, so native virtual calls reach
                // its overrides.
                SetupVTables(this.GetType().FullName == "OMSp_managed_linux.OMSpWrapper.ClientSession");
            }

            /// <summary>
            /// Copy constructor. It allocates and registers new native storage, then runs the
            /// native copy constructor with the source object's native pointer as the source. The
            /// native parameter is a C++ reference, so a null source raises ArgumentNullException
            /// instead of passing IntPtr.Zero the way the other methods do.
            /// </summary>
            public ClientSession(global::OMSp_managed_linux.OMSpWrapper.ClientSession client_session)
                : this((void*) null)
            {
                __Instance = Marshal.AllocHGlobal(sizeof(global::OMSp_managed_linux.OMSpWrapper.ClientSession.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                if (ReferenceEquals(client_session, null))
                    throw new global::System.ArgumentNullException("client_session", "Cannot be null because it is a C++ reference (&).");
                // Only the source's native pointer is read. The source wrapper keeps its own
                // storage and ownership, and the new object is an independent native copy.
                var __arg0 = client_session.__Instance;
                // The destination is the fresh allocation, offset by __PointerAdjustment; the
                // source pointer is passed unadjusted. With both adjustments at 0 these are the
                // plain object addresses.
                global::OMSp_managed_linux.OMSpWrapper.ClientSession.__Internal.cctor((__Instance + __PointerAdjustment), __arg0);
                SetupVTables(this.GetType().FullName == "OMSp_managed_linux.OMSpWrapper.ClientSession");
            }

            /// <summary>
            /// Passes loginData's native pointer, or IntPtr.Zero for null, and returns the native
            /// status code unchanged; nothing here throws on a failure code. Most methods below
            /// follow the same pattern. (__Instance + __PointerAdjustment) is the native this
            /// pointer, and since the constructor sets the adjustment to 0 it equals __Instance.
            /// </summary>
            public long SetLoginData(global::OMSp_managed_linux.OMSpWrapper.LoginData loginData)
            {
                var __arg0 = ReferenceEquals(loginData, null) ? global::System.IntPtr.Zero : loginData.__Instance;
                var __ret = __Internal.SetLoginData((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Forwards the seconds value and the ServiceTimeoutType enum unchanged. No range check
            /// happens on the managed side, so any uint reaches the native code as given.
            /// </summary>
            public long SetTimeOut(uint second, ServiceTimeoutType type)
            {
                var __ret = __Internal.SetTimeOut((__Instance + __PointerAdjustment), second, type);
                return __ret;
            }

            /// <summary>
            /// Calls the native Init on this session. The long result is the native status, which
            /// the caller must inspect because no exception is raised for failure values.
            /// </summary>
            public long Init()
            {
                var __ret = __Internal.Init((__Instance + __PointerAdjustment));
                return __ret;
            }

            /// <summary>
            /// Login variant without a callback; LoginCB is the overload that takes one. It returns
            /// the native status as is.
            /// </summary>
            public long Login()
            {
                var __ret = __Internal.Login((__Instance + __PointerAdjustment));
                return __ret;
            }

            /// <summary>
            /// Converts login_delegate into a native function pointer, or IntPtr.Zero for null. The
            /// wrapper keeps no reference to the delegate, so the caller must keep it reachable
            /// until native code has made its last call through that pointer; otherwise the garbage
            /// collector may reclaim it. user_delegate is passed through untouched, and
            /// LoginCBHandler declares an IntPtr parameter of the same name.
            /// </summary>
            public long LoginCB(ClientSession.LoginCBHandler login_delegate, global::System.IntPtr user_delegate)
            {
                var __arg0 = ReferenceEquals(login_delegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(login_delegate);
                var __ret = __Internal.LoginCB((__Instance + __PointerAdjustment), __arg0, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Logout variant without a callback; returns the native status as is.
            /// </summary>
            public long Logout()
            {
                var __ret = __Internal.Logout((__Instance + __PointerAdjustment));
                return __ret;
            }

            /// <summary>
            /// Same conversion and lifetime rule as LoginCB, with a LogoutCBHandler that has the
            /// same two-parameter shape as the login handler.
            /// </summary>
            public long LogoutCB(ClientSession.LogoutCBHandler logout_delegate, global::System.IntPtr user_delegate)
            {
                var __arg0 = ReferenceEquals(logout_delegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(logout_delegate);
                var __ret = __Internal.LogoutCB((__Instance + __PointerAdjustment), __arg0, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Passes the OMSVersion wrapper's native pointer, or IntPtr.Zero for null, and returns
            /// the native byte result. This family returns byte instead of the long status used by
            /// most other calls.
            /// </summary>
            public byte GetServerVersion(OMSVersion wrapperVersion)
            {
                var __arg0 = ReferenceEquals(wrapperVersion, null) ? global::System.IntPtr.Zero : wrapperVersion.__Instance;
                var __ret = __Internal.GetServerVersion((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Same shape as GetServerVersion: an OMSVersion native pointer in, a byte result out,
            /// passed through unchanged.
            /// </summary>
            public byte GetClientVersion(OMSVersion wrapperVersion)
            {
                var __arg0 = ReferenceEquals(wrapperVersion, null) ? global::System.IntPtr.Zero : wrapperVersion.__Instance;
                var __ret = __Internal.GetClientVersion((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Same shape as the two version getters; the wrapper's native pointer, not a copy, is
            /// what the native code receives.
            /// </summary>
            public byte SetClientVersion(OMSVersion wrapperVersion)
            {
                var __arg0 = ReferenceEquals(wrapperVersion, null) ? global::System.IntPtr.Zero : wrapperVersion.__Instance;
                var __ret = __Internal.SetClientVersion((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Passes the ProxyRoot wrapper's native pointer, or IntPtr.Zero for null, and returns
            /// the native byte result unchanged.
            /// </summary>
            public byte GetProxyObjectRoot(ProxyRoot wrapperProxyRoot)
            {
                var __arg0 = ReferenceEquals(wrapperProxyRoot, null) ? global::System.IntPtr.Zero : wrapperProxyRoot.__Instance;
                var __ret = __Internal.GetProxyObjectRoot((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Hash overload. The managed array is marshaled to a pointer for the duration of the
            /// call, and length is sent separately. Length is not derived from hash.Length, so the
            /// caller must keep the two consistent, for example a 32-byte array with length 32.
            /// </summary>
            public long Legitimate(byte[] hash, uint length)
            {
                var __ret = __Internal.Legitimate((__Instance + __PointerAdjustment), hash, length);
                return __ret;
            }

            /// <summary>
            /// Raw pointer overload, taking the password as an sbyte pointer. The caller must keep
            /// that memory fixed and valid for the whole call; the pointer is passed on as is, with
            /// no length, so the native side determines the extent itself.
            /// </summary>
            public long Legitimate(sbyte* password)
            {
                var __ret = __Internal.Legitimate((__Instance + __PointerAdjustment), password);
                return __ret;
            }

            /// <summary>
            /// Calls the native Delegitimate with no arguments and returns its status.
            /// </summary>
            public long Delegitimate()
            {
                var __ret = __Internal.Delegitimate((__Instance + __PointerAdjustment));
                return __ret;
            }

            /// <summary>
            /// Forwards the renegotiation time in seconds and returns the native status. The
            /// current value can be read back through the TlsRenegotiationTime property, which has
            /// no setter of its own.
            /// </summary>
            public long SetTlsRenegotiationTime(uint time_in_seconds)
            {
                var __ret = __Internal.SetTlsRenegotiationTime((__Instance + __PointerAdjustment), time_in_seconds);
                return __ret;
            }

            /// <summary>
            /// TLS variant of the hash overload, with an extra int level passed unchanged. As with
            /// Legitimate, length is independent of hash.Length.
            /// </summary>
            public long LegitimateTls(byte[] hash, uint length, int level)
            {
                var __ret = __Internal.LegitimateTls((__Instance + __PointerAdjustment), hash, length, level);
                return __ret;
            }

            /// <summary>
            /// TLS variant of the pointer overload. The password memory must stay fixed for the
            /// call, and level is passed unchanged.
            /// </summary>
            public long LegitimateTls(sbyte* password, int level)
            {
                var __ret = __Internal.LegitimateTls((__Instance + __PointerAdjustment), password, level);
                return __ret;
            }

            /// <summary>
            /// Calls the native DelegitimateTls and returns its status.
            /// </summary>
            public long DelegitimateTls()
            {
                var __ret = __Internal.DelegitimateTls((__Instance + __PointerAdjustment));
                return __ret;
            }

            /// <summary>
            /// Passes the LoginData wrapper's native pointer, or IntPtr.Zero for null, and returns
            /// the native byte result. Compare SetLoginData, which uses the same conversion but
            /// returns a long status.
            /// </summary>
            public byte GetLoginData(LoginData wrapperLoginData)
            {
                var __arg0 = ReferenceEquals(wrapperLoginData, null) ? global::System.IntPtr.Zero : wrapperLoginData.__Instance;
                var __ret = __Internal.GetLoginData((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Passes the OMSVersion's native pointer, or IntPtr.Zero for null, with no callback,
            /// and returns the native status.
            /// </summary>
            public long SetVersionRemote(global::OMSp_managed_linux.OMSpWrapper.OMSVersion version)
            {
                var __arg0 = ReferenceEquals(version, null) ? global::System.IntPtr.Zero : version.__Instance;
                var __ret = __Internal.SetVersionRemote((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Callback variant of SetVersionRemote. The handler is typed as
            /// SetVariableRemoteCBHandler, so its callback receives callbackData, two uint values
            /// and the user pointer. The delegate lifetime rule from LoginCB applies.
            /// </summary>
            public long SetVersionRemoteCB(global::OMSp_managed_linux.OMSpWrapper.OMSVersion version, ClientSession.SetVariableRemoteCBHandler setVariableRemoteDelegate, global::System.IntPtr user_delegate)
            {
                var __arg0 = ReferenceEquals(version, null) ? global::System.IntPtr.Zero : version.__Instance;
                var __arg1 = ReferenceEquals(setVariableRemoteDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(setVariableRemoteDelegate);
                var __ret = __Internal.SetVersionRemoteCB((__Instance + __PointerAdjustment), __arg0, __arg1, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Converts the subscription and notice callback and passes routeMode, fci, ridReal and
            /// both user pointers unchanged. callback_notice_ptr must stay reachable as long as
            /// native code can call it, since the wrapper holds no reference. NoticeCBHandler
            /// receives callbackData, a subscription object pointer and an int.
            /// </summary>
            public long CreateSubscription(global::OMSp_managed_linux.OMSpWrapper.Subscription subscription, byte routeMode, uint fci, ClientSession.NoticeCBHandler callback_notice_ptr, uint ridReal, global::System.IntPtr user_delegate, global::System.IntPtr real_user_delegate)
            {
                var __arg0 = ReferenceEquals(subscription, null) ? global::System.IntPtr.Zero : subscription.__Instance;
                var __arg3 = ReferenceEquals(callback_notice_ptr, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback_notice_ptr);
                var __ret = __Internal.CreateSubscription((__Instance + __PointerAdjustment), __arg0, routeMode, fci, __arg3, ridReal, user_delegate, real_user_delegate);
                return __ret;
            }

            /// <summary>
            /// Identifies the subscription only by its uint RID and takes a handler of the
            /// DeleteObjectRemoteCBHandler shape, which receives the deleted RID.
            /// hasResponseExtension and user_delegate are passed through unchanged.
            /// </summary>
            public long DeleteSubscriptionCB(uint subscriptionRID, ClientSession.DeleteObjectRemoteCBHandler deleteObjectDelegate, bool hasResponseExtension, global::System.IntPtr user_delegate)
            {
                var __arg1 = ReferenceEquals(deleteObjectDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(deleteObjectDelegate);
                var __ret = __Internal.DeleteSubscriptionCB((__Instance + __PointerAdjustment), subscriptionRID, __arg1, hasResponseExtension, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Passes the subscription's native pointer and the sequence byte, with a
            /// DownloadObjectCBHandler. That handler receives a response list pointer plus an int
            /// length, so it must read no more entries than that length.
            /// </summary>
            public long DownloadSubscriptionCB(global::OMSp_managed_linux.OMSpWrapper.Subscription subscription, byte sequence, ClientSession.DownloadObjectCBHandler downloadObjectDelegate, bool hasResponseExtension, global::System.IntPtr user_delegate)
            {
                var __arg0 = ReferenceEquals(subscription, null) ? global::System.IntPtr.Zero : subscription.__Instance;
                var __arg2 = ReferenceEquals(downloadObjectDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(downloadObjectDelegate);
                var __ret = __Internal.DownloadSubscriptionCB((__Instance + __PointerAdjustment), __arg0, sequence, __arg2, hasResponseExtension, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Changes an existing subscription by RID using the new subscription's native pointer.
            /// The notice callback, the stopRunningSubscription flag and both user pointers are
            /// converted and passed like CreateSubscription; the same delegate lifetime rule
            /// applies.
            /// </summary>
            public long ModifySubscription(uint ridSubscription, global::OMSp_managed_linux.OMSpWrapper.Subscription subscription, bool stopRunningSubscription, ClientSession.NoticeCBHandler callback_notice_ptr, global::System.IntPtr user_delegate, global::System.IntPtr real_user_delegate)
            {
                var __arg1 = ReferenceEquals(subscription, null) ? global::System.IntPtr.Zero : subscription.__Instance;
                var __arg3 = ReferenceEquals(callback_notice_ptr, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback_notice_ptr);
                var __ret = __Internal.ModifySubscription((__Instance + __PointerAdjustment), ridSubscription, __arg1, stopRunningSubscription, __arg3, user_delegate, real_user_delegate);
                return __ret;
            }

            /// <summary>
            /// Forwards only the subscription RID and returns the native status, with no callback.
            /// </summary>
            public long UpdateSubscription(uint subscriptionRID)
            {
                var __ret = __Internal.UpdateSubscription((__Instance + __PointerAdjustment), subscriptionRID);
                return __ret;
            }

            /// <summary>
            /// Callback variant of UpdateSubscription. Its handler has the
            /// SetVariableRemoteCBHandler shape, so it receives two uint values rather than a
            /// subscription object.
            /// </summary>
            public long UpdateSubscriptionCB(uint subscriptionRID, ClientSession.SetVariableRemoteCBHandler updateDelegate, global::System.IntPtr user_delegate)
            {
                var __arg1 = ReferenceEquals(updateDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(updateDelegate);
                var __ret = __Internal.UpdateSubscriptionCB((__Instance + __PointerAdjustment), subscriptionRID, __arg1, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Sets one variable identified by rid and aid. It passes value's native pointer
            /// (IntPtr.Zero if null), the sequence byte, the converted callback, the response
            /// extension flag and the qualifier. useQualifier is sent as its own flag, so the
            /// native side can be told to disregard the qualifier that is always passed.
            /// </summary>
            public long SetVariableRemoteCB(uint rid, uint aid, global::OMSp_managed_linux.OMSpWrapper.Value value, byte sequence, ClientSession.SetVariableRemoteCBHandler setVariableRemoteDelegate, bool hasResponseExtension, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier qualifier, bool useQualifier, global::System.IntPtr user_delegate)
            {
                var __arg2 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
                var __arg4 = ReferenceEquals(setVariableRemoteDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(setVariableRemoteDelegate);
                // The qualifier's native struct is read from qualifier.__Instance and passed by
                // value, so the native side gets its own copy. It has no null substitute, unlike
                // the wrapper arguments that fall back to IntPtr.Zero.
                global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal __arg6 = qualifier.__Instance;
                var __ret = __Internal.SetVariableRemoteCB((__Instance + __PointerAdjustment), rid, aid, __arg2, sequence, __arg4, hasResponseExtension, __arg6, useQualifier, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Builds a temporary array of native AnyVariableValue structs copied by value from
            /// each element's native memory, then passes it with the caller's count. The native
            /// side sees these copies, not the original objects. anyValueListLength is passed as
            /// given and is independent of anyValueList.Length, so the caller must keep them
            /// consistent.
            /// </summary>
            public long SetVariablesRemoteCB(AnyVariableValue[] anyValueList, uint anyValueListLength, byte sequence, bool tolerateError, ClientSession.SetVariablesRemoteCBHandler setVariablesRemoteDelegate, global::System.IntPtr user_delegate)
            {
                // A null list stays null here and is marshaled as a null array pointer; the count
                // is still sent unchanged.
                global::OMSp_managed_linux.OMSpWrapper.AnyVariableValue.__Internal[] __arg0 = null;
                if (anyValueList != null)
                {
                    __arg0 = new global::OMSp_managed_linux.OMSpWrapper.AnyVariableValue.__Internal[anyValueList.Length];
                    for (int __anyValueListIndex = 0; __anyValueListIndex < __arg0.Length; ++__anyValueListIndex)
                    {
                        var __element = anyValueList[__anyValueListIndex];
                        // A null element becomes a zero-initialised struct in place of a copy.
                        // Example: three elements with the middle one null give [copy of 0,
                        // default, copy of 2], so positions stay aligned with the caller's list.
                        __arg0[__anyValueListIndex] = ReferenceEquals(__element, null) ? new global::OMSp_managed_linux.OMSpWrapper.AnyVariableValue.__Internal() : *(global::OMSp_managed_linux.OMSpWrapper.AnyVariableValue.__Internal*) __element.__Instance.ToPointer();
                    }
                }
                var __arg4 = ReferenceEquals(setVariablesRemoteDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(setVariablesRemoteDelegate);
                var __ret = __Internal.SetVariablesRemoteCB((__Instance + __PointerAdjustment), __arg0, anyValueListLength, sequence, tolerateError, __arg4, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Requests one variable by rid and aid. The qualifier is passed by value and the
            /// callback is converted as in LoginCB. GetVariableRemoteCBHandler later receives the
            /// rid, the aid and a value pointer.
            /// </summary>
            public long GetVariableRemoteCB(uint rid, uint aid, ClientSession.GetVariableRemoteCBHandler getVariableRemoteDelegate, bool hasResponseExtension, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier qualifier, bool useQualifier, global::System.IntPtr user_delegate)
            {
                var __arg2 = ReferenceEquals(getVariableRemoteDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(getVariableRemoteDelegate);
                // Same by-value qualifier copy as SetVariableRemoteCB, with no null fallback.
                global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal __arg4 = qualifier.__Instance;
                var __ret = __Internal.GetVariableRemoteCB((__Instance + __PointerAdjustment), rid, aid, __arg2, hasResponseExtension, __arg4, useQualifier, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Passes the sequence type byte, sequence_value's native pointer (IntPtr.Zero for
            /// null) and the callback. BeginSequenceCBHandler receives a uint sequence, and the
            /// delegate lifetime rule from LoginCB applies.
            /// </summary>
            public long BeginSequenceCB(byte type, global::OMSp_managed_linux.OMSpWrapper.Value sequence_value, ClientSession.BeginSequenceCBHandler beginSequenceDelegate, global::System.IntPtr user_delegate)
            {
                var __arg1 = ReferenceEquals(sequence_value, null) ? global::System.IntPtr.Zero : sequence_value.__Instance;
                var __arg2 = ReferenceEquals(beginSequenceDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(beginSequenceDelegate);
                var __ret = __Internal.BeginSequenceCB((__Instance + __PointerAdjustment), type, __arg1, __arg2, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Ends the current sequence, with isAbort choosing between finishing and aborting.
            /// EndSequenceCBHandler receives a response list pointer with an int length.
            /// </summary>
            public long EndSequenceCB(bool isAbort, ClientSession.EndSequenceCBHandler endSequenceDelegate, global::System.IntPtr user_delegate)
            {
                var __arg1 = ReferenceEquals(endSequenceDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(endSequenceDelegate);
                var __ret = __Internal.EndSequenceCB((__Instance + __PointerAdjustment), isAbort, __arg1, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Passes addressList as a pinned uint array with a separate count, plus value,
            /// sequence, crc, the response extension flag and the qualifier by value. count is not
            /// derived from addressList.Length, so both must describe the same number of address
            /// entries.
            /// </summary>
            public long SetVariableSubrangeRemoteCB(uint rid, uint[] addressList, uint count, global::OMSp_managed_linux.OMSpWrapper.Value value, byte sequence, uint crc, bool hasRespExt, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier qualifier, bool useQualifier, ClientSession.SetVariableSubrangeRemoteCBHandler set_variable_subrange_delegate, global::System.IntPtr user_delegate)
            {
                var __arg3 = ReferenceEquals(value, null) ? global::System.IntPtr.Zero : value.__Instance;
                // Qualifier copied by value, as in the other qualifier-taking methods.
                global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal __arg6 = qualifier.__Instance;
                var __arg7 = ReferenceEquals(set_variable_subrange_delegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(set_variable_subrange_delegate);
                var __ret = __Internal.SetVariableSubrangeRemoteCB((__Instance + __PointerAdjustment), rid, addressList, count, __arg3, sequence, crc, hasRespExt, __arg6, useQualifier, __arg7, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Builds an array of native Filter pointers, not struct copies, so the native code
            /// sees the original Filter objects. Null entries become IntPtr.Zero. numberOfFilters
            /// and numberOfTrimmers are sent as given and are independent of the array lengths.
            /// </summary>
            public long ExploreCB(uint rid, uint aidLink, ulong exploreOptions, uint numberOfFilters, global::OMSp_managed_linux.OMSpWrapper.Filter[] filterList, uint numberOfTrimmers, uint[] trimmers, ClientSession.ExploreCBHandler explore_delegate, global::System.IntPtr user_delegate)
            {
                global::System.IntPtr[] __arg4 = null;
                // A null filterList is passed as a null array and numberOfFilters is still sent,
                // so a caller with no filters passes null with 0.
                if (filterList != null)
                {
                    __arg4 = new global::System.IntPtr[filterList.Length];
                    for (int __filterListIndex = 0; __filterListIndex < __arg4.Length; ++__filterListIndex)
                    {
                        global::OMSp_managed_linux.OMSpWrapper.Filter __element = filterList[__filterListIndex];
                        // Each entry is the element's own native pointer. The Filter wrappers must
                        // stay alive and undisposed until the native call has finished using them.
                        __arg4[__filterListIndex] = ReferenceEquals(__element, null) ? global::System.IntPtr.Zero : __element.__Instance;
                    }
                }
                var __arg7 = ReferenceEquals(explore_delegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(explore_delegate);
                var __ret = __Internal.ExploreCB((__Instance + __PointerAdjustment), rid, aidLink, exploreOptions, numberOfFilters, __arg4, numberOfTrimmers, trimmers, __arg7, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Deletes one object by rid. The byte named active is passed in the position where the
            /// non-callback DeleteObjectRemote declaration has a sequence byte. The qualifier goes
            /// by value and namespace_id is passed unchanged; DeleteObjectRemoteCBHandler receives
            /// the rid.
            /// </summary>
            public long DeleteObjectRemoteCB(uint rid, byte active, ClientSession.DeleteObjectRemoteCBHandler delete_object_delegate, bool hasResponseExtension, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier qualifier, bool useQualifier, uint namespace_id, global::System.IntPtr user_delegate)
            {
                var __arg2 = ReferenceEquals(delete_object_delegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(delete_object_delegate);
                // By-value qualifier copy with no null fallback.
                global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal __arg5 = qualifier.__Instance;
                var __ret = __Internal.DeleteObjectRemoteCB((__Instance + __PointerAdjustment), rid, active, __arg2, hasResponseExtension, __arg5, useQualifier, namespace_id, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Passes the object's native pointer, deep, active and requestID by value, plus an
            /// array of ActivateResponse structs copied from each element's native memory. Because
            /// the native side receives copies, anything it writes into that array does not reach
            /// the original ActivateResponse objects.
            /// </summary>
            public long DownloadObject(global::OMSp_managed_linux.OMSpWrapper.Object object_ptr, bool deep, byte active, global::OMSp_managed_linux.OMSpWrapper.ActivateResponse[] obj, int requestID)
            {
                var __arg0 = ReferenceEquals(object_ptr, null) ? global::System.IntPtr.Zero : object_ptr.__Instance;
                global::OMSp_managed_linux.OMSpWrapper.ActivateResponse.__Internal[] __arg3 = null;
                if (obj != null)
                {
                    // Same element rule as SetVariablesRemoteCB: null entries become zeroed
                    // structs so indexes stay aligned.
                    __arg3 = new global::OMSp_managed_linux.OMSpWrapper.ActivateResponse.__Internal[obj.Length];
                    for (int __objIndex = 0; __objIndex < __arg3.Length; ++__objIndex)
                    {
                        var __element = obj[__objIndex];
                        __arg3[__objIndex] = ReferenceEquals(__element, null) ? new global::OMSp_managed_linux.OMSpWrapper.ActivateResponse.__Internal() : *(global::OMSp_managed_linux.OMSpWrapper.ActivateResponse.__Internal*) __element.__Instance.ToPointer();
                    }
                }
                var __ret = __Internal.DownloadObject((__Instance + __PointerAdjustment), __arg0, deep, active, __arg3, requestID);
                return __ret;
            }

            /// <summary>
            /// Callback download of one object. The parent RID, composition aid, PlacementHint enum
            /// and relativeRID are passed unchanged. DownloadObjectCBHandler receives the object
            /// pointer and a response list with its int length.
            /// </summary>
            public long DownloadObjectCB(global::OMSp_managed_linux.OMSpWrapper.Object object_ptr, bool deep, byte active, bool updateOnly, uint ridParent, uint aidComposition, global::OMSp_managed_linux.OMSpWrapper.PlacementHint placementHint, uint relativeRID, bool getResponseExtension, ClientSession.DownloadObjectCBHandler download_object_delegate, global::System.IntPtr user_delegate)
            {
                var __arg0 = ReferenceEquals(object_ptr, null) ? global::System.IntPtr.Zero : object_ptr.__Instance;
                var __arg10 = ReferenceEquals(download_object_delegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(download_object_delegate);
                var __ret = __Internal.DownloadObjectCB((__Instance + __PointerAdjustment), __arg0, deep, active, updateOnly, ridParent, aidComposition, placementHint, relativeRID, getResponseExtension, __arg10, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Reads a subrange of a variable. count and addressList are passed separately, the
            /// qualifier goes by value, and crc and updateProxy are passed unchanged.
            /// GetVariableSubrangeRemoteCBHandler receives the count, the address list pointer and
            /// a value pointer.
            /// </summary>
            public long GetVariableSubrangeRemoteCB(uint rid, uint count, uint[] addressList, bool hasRespExt, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier qualifier, bool useQualifier, uint crc, bool updateProxy, ClientSession.GetVariableSubrangeRemoteCBHandler get_variable_subrange_delegate, global::System.IntPtr user_delegate)
            {
                global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal __arg4 = qualifier.__Instance;
                var __arg9 = ReferenceEquals(get_variable_subrange_delegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(get_variable_subrange_delegate);
                var __ret = __Internal.GetVariableSubrangeRemoteCB((__Instance + __PointerAdjustment), rid, count, addressList, hasRespExt, __arg4, useQualifier, crc, updateProxy, __arg9, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Virtual, and reached from native code through hook slot 3 when the managed table is
            /// installed. A subclass can therefore override it and see native calls. This base body
            /// does not call a DllImport. It reads slot 3 of the saved original table and calls
            /// that function directly, so native AddLinkRemoteCB runs even though the live table
            /// now points back at the hook. Calling through the live table would re-enter the hook
            /// and recurse.
            /// </summary>
            public virtual long AddLinkRemoteCB(uint rid1, uint aidLink, uint rid2, byte sequence, byte placementHint1, uint relativeRID1, byte placementHint2, uint relativeRID2, bool hasResponseExtension, uint namespace1, uint namespace2, ClientSession.AddLinkRemoteCBHandler add_link_delegate, global::System.IntPtr user_delegate)
            {
                // Byte offset 24 in the saved table is slot 24 / 8 = 3 on 8-byte pointers. This
                // matches _Thunks[3], which the managed table puts at the same offset.
                var __slot = *(global::OMSp_managed_linux.OMSpWrapper.ClientSession.__Internal**) ((global::System.IntPtr) __OriginalVTables[0] + 24);
                // Wraps the raw slot pointer in a delegate whose type spells out the native
                // parameter list, so every argument reaches the native function with the expected
                // marshaling.
                var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_long_IntPtr_uint_uint_uint_byte_byte_uint_byte_uint_bool_uint_uint_IntPtr_IntPtr>(new IntPtr(__slot));
                var __arg12 = ReferenceEquals(add_link_delegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(add_link_delegate);
                var __ret = __delegate((__Instance + __PointerAdjustment), rid1, aidLink, rid2, sequence, placementHint1, relativeRID1, placementHint2, relativeRID2, hasResponseExtension, namespace1, namespace2, __arg12, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Removes a link between rid1 and rid2 through aidLink, passing the namespaces and
            /// sequence unchanged. It goes through a DllImport rather than a table slot, so
            /// subclass overrides of this method are not reached from native code.
            /// </summary>
            public long RemoveLinkRemoteCB(uint rid1, uint aidLink, uint rid2, byte sequence, bool hasResponseExtension, uint namespace1, uint namespace2, ClientSession.RemoveLinkRemoteCBHandler remove_link_delegate, global::System.IntPtr user_delegate)
            {
                var __arg7 = ReferenceEquals(remove_link_delegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(remove_link_delegate);
                var __ret = __Internal.RemoveLinkRemoteCB((__Instance + __PointerAdjustment), rid1, aidLink, rid2, sequence, hasResponseExtension, namespace1, namespace2, __arg7, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Passes the transaction object's native pointer and the start callback.
            /// StartTransactionCBHandler receives only callbackData and the user pointer.
            /// </summary>
            public long StartTransactionCB(global::OMSp_managed_linux.OMSpWrapper.Object transactionObject, ClientSession.StartTransactionCBHandler start_txn_delegate, global::System.IntPtr user_delegate)
            {
                var __arg0 = ReferenceEquals(transactionObject, null) ? global::System.IntPtr.Zero : transactionObject.__Instance;
                var __arg1 = ReferenceEquals(start_txn_delegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(start_txn_delegate);
                var __ret = __Internal.StartTransactionCB((__Instance + __PointerAdjustment), __arg0, __arg1, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Ends the current transaction, with isCommit selecting commit or rollback.
            /// EndTransactionCBHandler receives the same flag back, marshaled as a one-byte bool.
            /// </summary>
            public long EndTransactionCB(bool isCommit, ClientSession.EndTransactionCBHandler end_txn_delegate, global::System.IntPtr user_delegate)
            {
                var __arg1 = ReferenceEquals(end_txn_delegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(end_txn_delegate);
                var __ret = __Internal.EndTransactionCB((__Instance + __PointerAdjustment), isCommit, __arg1, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Passes the RemoteFileAccess wrapper's native pointer. The result is a native
            /// one-byte bool, which the extern's MarshalAs(I1) converts correctly.
            /// </summary>
            public bool GetRemoteFileAccess(global::OMSp_managed_linux.OMSpWrapper.RemoteFileAccess rfa_ptr)
            {
                var __arg0 = ReferenceEquals(rfa_ptr, null) ? global::System.IntPtr.Zero : rfa_ptr.__Instance;
                var __ret = __Internal.GetRemoteFileAccess((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Overload keyed by class RID only. It passes currentLevel and the write flag and
            /// returns the native status.
            /// </summary>
            public long CheckAccessRight(uint classRID, uint currentLevel, bool isWriteOperation)
            {
                var __ret = __Internal.CheckAccessRight((__Instance + __PointerAdjustment), classRID, currentLevel, isWriteOperation);
                return __ret;
            }

            /// <summary>
            /// Overload that adds an aid, narrowing the check to one attribute of the class.
            /// </summary>
            public long CheckAccessRight(uint classRID, uint aid, uint currentLevel, bool isWriteOperation)
            {
                var __ret = __Internal.CheckAccessRight((__Instance + __PointerAdjustment), classRID, aid, currentLevel, isWriteOperation);
                return __ret;
            }

            /// <summary>
            /// Overload keyed by an object instance; checkRecursive is passed unchanged. A null
            /// object becomes IntPtr.Zero.
            /// </summary>
            public long CheckAccessRight(global::OMSp_managed_linux.OMSpWrapper.Object @object, bool checkRecursive, uint currentLevel, bool isWriteOperation)
            {
                var __arg0 = ReferenceEquals(@object, null) ? global::System.IntPtr.Zero : @object.__Instance;
                var __ret = __Internal.CheckAccessRight((__Instance + __PointerAdjustment), __arg0, checkRecursive, currentLevel, isWriteOperation);
                return __ret;
            }

            /// <summary>
            /// Reads several variables of one object. aidList is pinned with count passed
            /// separately and the qualifier goes by value. GetMultiVariablesRemoteCBHandler
            /// receives the count, the aid list pointer and a value list pointer.
            /// </summary>
            public long GetMultiVariablesRemoteCB(uint rid, uint count, uint[] aidList, bool hasRespExt, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier qualifier, bool useQualifier, ClientSession.GetMultiVariablesRemoteCBHandler getMultiVariablesRemoteDelegate, global::System.IntPtr user_delegate)
            {
                global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal __arg4 = qualifier.__Instance;
                var __arg6 = ReferenceEquals(getMultiVariablesRemoteDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(getMultiVariablesRemoteDelegate);
                var __ret = __Internal.GetMultiVariablesRemoteCB((__Instance + __PointerAdjustment), rid, count, aidList, hasRespExt, __arg4, useQualifier, __arg6, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Passes rid, aid, the namespace id and the linkWithNamespace flag unchanged.
            /// GetLinkRemoteCBHandler receives the rid, aidLink and a links pointer.
            /// </summary>
            public long GetLinkRemoteCB(uint rid, uint aid, bool hasResponseExtension, uint namespaceID, bool linkWithNamespace, ClientSession.GetLinkRemoteCBHandler getLinkRemoteDelegate, global::System.IntPtr user_delegate)
            {
                var __arg4 = ReferenceEquals(getLinkRemoteDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(getLinkRemoteDelegate);
                var __ret = __Internal.GetLinkRemoteCB((__Instance + __PointerAdjustment), rid, aid, hasResponseExtension, namespaceID, linkWithNamespace, __arg4, user_delegate);
                return __ret;
            }

            /// <summary>
            /// List-based overload. It copies each AnyVariableValue's native struct into a
            /// temporary array exactly as SetVariablesRemoteCB does, so null elements become zeroed
            /// structs and native writes stay in the copies. It binds to the GetVariablesRemoteCB
            /// export.
            /// </summary>
            public long GetVariablesRemoteCB(AnyVariableValue[] anyValueList, uint anyValueListLength, bool tolerateError, ClientSession.GetVariablesRemoteCBHandler getVariablesRemoteDelegate, global::System.IntPtr user_delegate)
            {
                global::OMSp_managed_linux.OMSpWrapper.AnyVariableValue.__Internal[] __arg0 = null;
                if (anyValueList != null)
                {
                    __arg0 = new global::OMSp_managed_linux.OMSpWrapper.AnyVariableValue.__Internal[anyValueList.Length];
                    for (int __anyValueListIndex = 0; __anyValueListIndex < __arg0.Length; ++__anyValueListIndex)
                    {
                        var __element = anyValueList[__anyValueListIndex];
                        __arg0[__anyValueListIndex] = ReferenceEquals(__element, null) ? new global::OMSp_managed_linux.OMSpWrapper.AnyVariableValue.__Internal() : *(global::OMSp_managed_linux.OMSpWrapper.AnyVariableValue.__Internal*) __element.__Instance.ToPointer();
                    }
                }
                // Converted after the array is built. Neither step depends on the other, so this
                // order has no effect.
                var __arg3 = ReferenceEquals(getVariablesRemoteDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(getVariablesRemoteDelegate);
                var __ret = __Internal.GetVariablesRemoteCB((__Instance + __PointerAdjustment), __arg0, anyValueListLength, tolerateError, __arg3, user_delegate);
                return __ret;
            }

            /// <summary>
            /// String-based overload. It sends the address string as a byte array with an explicit
            /// length and a maxNumber limit. It binds to GetVariablesRemoteCB_1, a different export
            /// than the list overload, so the two overloads must not share one extern.
            /// </summary>
            public long GetVariablesRemoteCB(byte[] addressResolveString, uint stringLength, uint maxNumber, ClientSession.GetVariablesRemoteCBHandler getVariablesRemoteDelegate, global::System.IntPtr user_delegate)
            {
                var __arg3 = ReferenceEquals(getVariablesRemoteDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(getVariablesRemoteDelegate);
                var __ret = __Internal.GetVariablesRemoteCB_1((__Instance + __PointerAdjustment), addressResolveString, stringLength, maxNumber, __arg3, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Builds an array of native Value pointers, not copies. Null entries become
            /// IntPtr.Zero. aidList and valueList are passed with the single count, so both are
            /// expected to hold count entries in matching order.
            /// </summary>
            public long SetMultiVariablesRemoteCB(uint rid, uint count, uint[] aidList, global::OMSp_managed_linux.OMSpWrapper.Value[] valueList, byte sequence, bool hasRespExt, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier qualifier, bool useQualifier, ClientSession.SetMultiVariablesRemoteCBHandler setMultiVariablesRemoteDelegate, global::System.IntPtr user_delegate)
            {
                global::System.IntPtr[] __arg4 = null;
                if (valueList != null)
                {
                    __arg4 = new global::System.IntPtr[valueList.Length];
                    for (int __valueListIndex = 0; __valueListIndex < __arg4.Length; ++__valueListIndex)
                    {
                        global::OMSp_managed_linux.OMSpWrapper.Value __element = valueList[__valueListIndex];
                        __arg4[__valueListIndex] = ReferenceEquals(__element, null) ? global::System.IntPtr.Zero : __element.__Instance;
                    }
                }
                // Qualifier copied by value, as elsewhere.
                global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal __arg10 = qualifier.__Instance;
                var __arg11 = ReferenceEquals(setMultiVariablesRemoteDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(setMultiVariablesRemoteDelegate);
                var __ret = __Internal.SetMultiVariablesRemoteCB((__Instance + __PointerAdjustment), rid, count, aidList, __arg4, sequence, hasRespExt, __arg10, useQualifier, __arg11, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Sends the path string as a byte array with a separate length.
            /// ResolveAddressRemoteCBHandler receives the path back as a byte pointer with its
            /// length, plus a count and an address path pointer.
            /// </summary>
            public long ResolveAddressRemoteCB(byte[] strPath, uint strPathLen, ClientSession.ResolveAddressRemoteCBHandler resolveAddressRemoteDelegate, global::System.IntPtr user_delegate)
            {
                var __arg2 = ReferenceEquals(resolveAddressRemoteDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(resolveAddressRemoteDelegate);
                var __ret = __Internal.ResolveAddressRemoteCB((__Instance + __PointerAdjustment), strPath, strPathLen, __arg2, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Registers a progress callback with a frequency value, passed unchanged.
            /// DownloadProgressCBHandler receives the session pointer and two uint progress values.
            /// The delegate must stay reachable until CleanupDownloadProgress has run, since native
            /// code may call it up to then.
            /// </summary>
            public long SetupDownloadProgress(ClientSession.DownloadProgressCBHandler progressCBDelegate, uint frequency, global::System.IntPtr user_delegate)
            {
                var __arg0 = ReferenceEquals(progressCBDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(progressCBDelegate);
                var __ret = __Internal.SetupDownloadProgress((__Instance + __PointerAdjustment), __arg0, frequency, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Calls the native cleanup that pairs with SetupDownloadProgress; after it returns,
            /// the progress delegate no longer needs to be kept reachable for this registration.
            /// </summary>
            public long CleanupDownloadProgress()
            {
                var __ret = __Internal.CleanupDownloadProgress((__Instance + __PointerAdjustment));
                return __ret;
            }

            /// <summary>
            /// The callback comes first in this signature, unlike most callback methods here. in_
            /// and inout_ are passed as native pointers or IntPtr.Zero. InvokeRemoteMethodCBHandler
            /// receives oid, mid and pointers for the return, out and inout values.
            /// </summary>
            public long InvokeRemoteMethodCB(ClientSession.InvokeRemoteMethodCBHandler invokeRemoteMethodDelegate, uint oid, uint mid, global::OMSp_managed_linux.OMSpWrapper.Value in_, global::OMSp_managed_linux.OMSpWrapper.Value inout_, global::System.IntPtr user_delegate)
            {
                var __arg0 = ReferenceEquals(invokeRemoteMethodDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(invokeRemoteMethodDelegate);
                var __arg4 = ReferenceEquals(in_, null) ? global::System.IntPtr.Zero : in_.__Instance;
                var __arg5 = ReferenceEquals(inout_, null) ? global::System.IntPtr.Zero : inout_.__Instance;
                var __ret = __Internal.InvokeRemoteMethodCB((__Instance + __PointerAdjustment), __arg0, oid, mid, __arg4, __arg5, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Calls the native Terminate on this session and returns its status. The managed
            /// wrapper and its native memory stay as they are.
            /// </summary>
            public long Terminate()
            {
                var __ret = __Internal.Terminate((__Instance + __PointerAdjustment));
                return __ret;
            }

            /// <summary>
            /// ridArray and resArray are blittable primitive arrays, so they are pinned and passed
            /// directly. Results the native side writes into resArray are therefore visible in the
            /// caller's array after the call. count is sent as given, so both arrays need at least
            /// count entries.
            /// </summary>
            public long DeleteObjectsRemote(uint count, uint[] ridArray, long[] resArray, ulong options, byte sequence)
            {
                var __ret = __Internal.DeleteObjectsRemote((__Instance + __PointerAdjustment), count, ridArray, resArray, options, sequence);
                return __ret;
            }

            /// <summary>
            /// Callback variant. ridArray is pinned for the call only, and results arrive through
            /// DeleteObjectsRemoteCBHandler, which receives the count and native pointers to the
            /// RID and error arrays.
            /// </summary>
            public long DeleteObjectsRemoteCB(uint count, uint[] ridArray, ulong options, byte sequence, ClientSession.DeleteObjectsRemoteCBHandler deleteObjectsRemoteDelegate, global::System.IntPtr user_delegate)
            {
                var __arg4 = ReferenceEquals(deleteObjectsRemoteDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(deleteObjectsRemoteDelegate);
                var __ret = __Internal.DeleteObjectsRemoteCB((__Instance + __PointerAdjustment), count, ridArray, options, sequence, __arg4, user_delegate);
                return __ret;
            }

            /// <summary>
            /// Forwards the int tokenType unchanged and returns the native status.
            /// </summary>
            public long AcquireToken(int tokenType)
            {
                var __ret = __Internal.AcquireToken((__Instance + __PointerAdjustment), tokenType);
                return __ret;
            }

            /// <summary>
            /// Releases the token obtained through AcquireToken; returns the native status.
            /// </summary>
            public long ReleaseToken()
            {
                var __ret = __Internal.ReleaseToken((__Instance + __PointerAdjustment));
                return __ret;
            }

            /// <summary>
            /// Sets the limit through a method that returns a status. The MaxChunkLength property
            /// only reads the value back.
            /// </summary>
            public long SetMaxChunkLength(uint maxChunkLength)
            {
                var __ret = __Internal.SetMaxChunkLength((__Instance + __PointerAdjustment), maxChunkLength);
                return __ret;
            }

            /// <summary>
            /// Passes address as a pinned uint array with a separate count, plus the Blob wrapper's
            /// native pointer, or IntPtr.Zero for null.
            /// </summary>
            public long GetBlobRemote(uint rid, uint count, uint[] address, global::OMSp_managed_linux.OMSpWrapper.Blob blob)
            {
                var __arg3 = ReferenceEquals(blob, null) ? global::System.IntPtr.Zero : blob.__Instance;
                var __ret = __Internal.GetBlobRemote((__Instance + __PointerAdjustment), rid, count, address, __arg3);
                return __ret;
            }

            /// <summary>
            /// Same argument layout as GetBlobRemote; the Blob's native object is passed by
            /// pointer, not copied.
            /// </summary>
            public long SetBlobRemote(uint rid, uint count, uint[] address, global::OMSp_managed_linux.OMSpWrapper.Blob blob)
            {
                var __arg3 = ReferenceEquals(blob, null) ? global::System.IntPtr.Zero : blob.__Instance;
                var __ret = __Internal.SetBlobRemote((__Instance + __PointerAdjustment), rid, count, address, __arg3);
                return __ret;
            }

            /// <summary>
            /// Calls the native ping on this session and returns its status.
            /// </summary>
            public long PingServerSession()
            {
                var __ret = __Internal.PingServerSession((__Instance + __PointerAdjustment));
                return __ret;
            }

            /// <summary>
            /// Passes another session's native pointer as ctrl_session, or IntPtr.Zero for null,
            /// alongside this session's own pointer.
            /// </summary>
            public long AbortPendingRequests(global::OMSp_managed_linux.OMSpWrapper.ClientSession ctrl_session)
            {
                var __arg0 = ReferenceEquals(ctrl_session, null) ? global::System.IntPtr.Zero : ctrl_session.__Instance;
                var __ret = __Internal.AbortPendingRequests((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Forwards the 64-bit key id and uint flags unchanged.
            /// </summary>
            public long SetServerPublicKeyID(ulong keyID, uint keyFlags)
            {
                var __ret = __Internal.SetServerPublicKeyID((__Instance + __PointerAdjustment), keyID, keyFlags);
                return __ret;
            }

            /// <summary>
            /// Sends the key as a pinned byte array with explicit length and family. keyLength is
            /// independent of key.Length, so they must agree.
            /// </summary>
            public long SetServerPublicKey(byte[] key, uint keyLength, uint keyFamily)
            {
                var __ret = __Internal.SetServerPublicKey((__Instance + __PointerAdjustment), key, keyLength, keyFamily);
                return __ret;
            }

            /// <summary>
            /// Registers two callbacks with two separate user pointers on this session. Both
            /// handlers return bool marshaled as one byte, matching the native bool return. Both
            /// delegates must stay reachable for as long as native code can invoke them, which may
            /// include later connection attempts.
            /// </summary>
            public void TLSSetVerificationCallback(ClientSession.IsSecurityWithoutTLSAllowedCBHandler securityCBDelegate, global::System.IntPtr user_delegate1, ClientSession.VerifyConnectionCBHandler verifyCBDelegate, global::System.IntPtr user_delegate2)
            {
                var __arg0 = ReferenceEquals(securityCBDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(securityCBDelegate);
                var __arg3 = ReferenceEquals(verifyCBDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(verifyCBDelegate);
                __Internal.TLSSetVerificationCallback((__Instance + __PointerAdjustment), __arg0, user_delegate1, __arg3, user_delegate2);
            }

            /// <summary>
            /// Registers a key file logging callback. LogKeyFileCBHandler receives a byte pointer
            /// with a length, and the same delegate lifetime rule applies.
            /// </summary>
            public void TLSSetLogKeyFileCallback(ClientSession.LogKeyFileCBHandler cbLogKeyFileDelegate, global::System.IntPtr user_delegate)
            {
                var __arg0 = ReferenceEquals(cbLogKeyFileDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(cbLogKeyFileDelegate);
                __Internal.TLSSetLogKeyFileCallback((__Instance + __PointerAdjustment), __arg0, user_delegate);
            }

            /// <summary>
            /// Passes the certificate Blob's native pointer, or IntPtr.Zero for null, for this
            /// session only; compare the static TLSAddCACertificate, which takes no session.
            /// </summary>
            public long TLSSetEndEntityCertificate(global::OMSp_managed_linux.OMSpWrapper.Blob certificate_DER)
            {
                var __arg0 = ReferenceEquals(certificate_DER, null) ? global::System.IntPtr.Zero : certificate_DER.__Instance;
                var __ret = __Internal.TLSSetEndEntityCertificate((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }

            /// <summary>
            /// Takes the password as a raw pointer with an explicit length. The memory must stay
            /// fixed for the call, and pass_length, not a terminator, tells the native side how
            /// many bytes to read.
            /// </summary>
            public long SetMasterPwd(sbyte* password, uint pass_length)
            {
                var __ret = __Internal.SetMasterPwd((__Instance + __PointerAdjustment), password, pass_length);
                return __ret;
            }

            /// <summary>
            /// Static. No instance pointer is passed, so the key is not tied to any one session.
            /// The key array is pinned with len sent separately.
            /// </summary>
            public static long SetServerPublicKeyGlobal(uint keyFamily, byte[] key, uint len)
            {
                var __ret = __Internal.SetServerPublicKeyGlobal(keyFamily, key, len);
                return __ret;
            }

            /// <summary>
            /// Static. It hands a byte pointer straight to the native ReleaseString, so the pointer
            /// must be one the native side can release.
            /// </summary>
            public static void ReleaseString(byte* ptr)
            {
                __Internal.ReleaseString(ptr);
            }

            /// <summary>
            /// Static counterpart for an IntPtr; the pointer is passed unchanged to the native
            /// release function.
            /// </summary>
            public static void ReleaseAddressString(global::System.IntPtr ptr)
            {
                __Internal.ReleaseAddressString(ptr);
            }

            /// <summary>
            /// Static form of TLSSetVerificationCallback, with an extra iscbTLSVerificationSet
            /// flag. With no session argument, the delegates are referenced beyond any single
            /// session, so they must stay reachable as long as native code can call them.
            /// </summary>
            public static void TLSSetVerificationCallbackGlobal(ClientSession.IsSecurityWithoutTLSAllowedCBHandler securityCBDelegate, global::System.IntPtr user_delegate1, ClientSession.VerifyConnectionCBHandler verifyCBDelegate, global::System.IntPtr user_delegate2, bool iscbTLSVerificationSet)
            {
                var __arg0 = ReferenceEquals(securityCBDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(securityCBDelegate);
                var __arg3 = ReferenceEquals(verifyCBDelegate, null) ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(verifyCBDelegate);
                __Internal.TLSSetVerificationCallbackGlobal(__arg0, user_delegate1, __arg3, user_delegate2, iscbTLSVerificationSet);
            }

            /// <summary>
            /// Static. The Blob's native pointer, or IntPtr.Zero, is computed inline and passed
            /// without any session.
            /// </summary>
            public static long TLSAddCACertificate(global::OMSp_managed_linux.OMSpWrapper.Blob certificate_DER)
            {
                var __ret = __Internal.TLSAddCACertificate(ReferenceEquals(certificate_DER, null) ? global::System.IntPtr.Zero : certificate_DER.__Instance);
                return __ret;
            }

            /// <summary>
            /// Static. Same inline conversion as TLSAddCACertificate, for a CRL Blob.
            /// </summary>
            public static long TLSAddCRL(global::OMSp_managed_linux.OMSpWrapper.Blob CRL_DER)
            {
                var __ret = __Internal.TLSAddCRL(ReferenceEquals(CRL_DER, null) ? global::System.IntPtr.Zero : CRL_DER.__Instance);
                return __ret;
            }

            /// <summary>
            /// Static, with no arguments; it affects the native side without reference to any
            /// session.
            /// </summary>
            public static void TLSClearCACertificate()
            {
                __Internal.TLSClearCACertificate();
            }

            /// <summary>
            /// Each read and write goes straight to native code, and nothing is cached, so a value
            /// set here is read back from the native object.
            /// </summary>
            public byte KeepAliveTime
            {
                get
                {
                    var __ret = __Internal.GetKeepAliveTime((__Instance + __PointerAdjustment));
                    return __ret;
                }
                set
                {
                    __Internal.SetKeepAliveTime((__Instance + __PointerAdjustment), value);
                }
            }

            /// <summary>
            /// The native setter's parameter is named timeout_ms; the uint is passed through
            /// without any unit conversion here.
            /// </summary>
            public uint PacketAssemblingTimeout
            {
                get
                {
                    var __ret = __Internal.GetPacketAssemblingTimeout((__Instance + __PointerAdjustment));
                    return __ret;
                }
                set
                {
                    __Internal.SetPacketAssemblingTimeout((__Instance + __PointerAdjustment), value);
                }
            }

            /// <summary>
            /// The getter binds to the CommFormat export and the setter to SetCommFormat. The value
            /// is not cached on the managed side.
            /// </summary>
            public uint CommFormat
            {
                get
                {
                    var __ret = __Internal.CommFormat((__Instance + __PointerAdjustment));
                    return __ret;
                }
                set
                {
                    __Internal.SetCommFormat((__Instance + __PointerAdjustment), value);
                }
            }

            /// <summary>
            /// Read-only; the byte comes straight from the native GetSessionState on every access.
            /// </summary>
            public byte SessionState
            {
                get
                {
                    var __ret = __Internal.GetSessionState((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Read-only long, fetched from native code on every access, with no caching or
            /// conversion.
            /// </summary>
            public long ConnectionError
            {
                get
                {
                    var __ret = __Internal.ConnectionError((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Read-only view of the value set through SetTlsRenegotiationTime.
            /// </summary>
            public uint TlsRenegotiationTime
            {
                get
                {
                    var __ret = __Internal.GetTlsRenegotiationTime((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Read-only; each access calls the native getter again, so consecutive reads may
            /// differ if the native side changes the value.
            /// </summary>
            public uint NextTemporyRID
            {
                get
                {
                    var __ret = __Internal.GetNextTemporyRID((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Virtual, and reachable from native code through hook slot 9. This base getter calls
            /// slot 9 of the saved original table rather than a DllImport, so it runs the native
            /// getter even after the live table points back at the hook.
            /// </summary>
            public virtual uint ServerSessionRID
            {
                get
                {
                    // Byte offset 72 is slot 72 / 8 = 9, the same index _Thunks[9] occupies in the
                    // managed table.
                    var __slot = *(global::OMSp_managed_linux.OMSpWrapper.ClientSession.__Internal**) ((global::System.IntPtr) __OriginalVTables[0] + 72);
                    var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
                    var __ret = __delegate((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Read-only uint fetched on every access from the native L4Status export.
            /// </summary>
            public uint L4Status
            {
                get
                {
                    var __ret = __Internal.L4Status((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Read-only. The native one-byte bool is converted through the extern's MarshalAs(I1).
            /// </summary>
            public bool IsLegitimated
            {
                get
                {
                    var __ret = __Internal.IsLegitimated((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Read-only one-byte bool from native code, fetched on each access.
            /// </summary>
            public bool IsVirtualSession
            {
                get
                {
                    var __ret = __Internal.IsVirtualSession((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Read-only byte fetched on each access, with no caching.
            /// </summary>
            public byte CurrentSequenceNumber
            {
                get
                {
                    var __ret = __Internal.CurrentSequenceNumber((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Read-only counterpart of SetMaxChunkLength.
            /// </summary>
            public uint MaxChunkLength
            {
                get
                {
                    var __ret = __Internal.GetMaxChunkLength((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Read-only uint fetched on every access from native code.
            /// </summary>
            public uint LegitimationLevel
            {
                get
                {
                    var __ret = __Internal.GetLegitimationLevel((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Read-only one-byte bool, converted through MarshalAs(I1) on the extern.
            /// </summary>
            public bool IsInTransaction
            {
                get
                {
                    var __ret = __Internal.GetIsInTransaction((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Read-only uint fetched on each access from native code.
            /// </summary>
            public uint CurrentSequenceType
            {
                get
                {
                    var __ret = __Internal.GetCurrentSequenceType((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Read-only one-byte bool from native code.
            /// </summary>
            public bool IsSecureServer
            {
                get
                {
                    var __ret = __Internal.GetIsSecureServer((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Read-only uint fetched on each access.
            /// </summary>
            public uint ProxyUpdatePolicy
            {
                get
                {
                    var __ret = __Internal.GetProxyUpdatePolicy((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Read-only uint fetched on each access from native code.
            /// </summary>
            public uint SecurityType
            {
                get
                {
                    var __ret = __Internal.GetSecurityType((__Instance + __PointerAdjustment));
                    return __ret;
                }
            }

            /// <summary>
            /// Native code reaches this through slot 0 of the managed table. It maps the native
            /// this pointer back to its wrapper and throws if none is registered. For owned
            /// instances it calls SetupVTables again, which returns at once because
            /// __OriginalVTables is already set. It then converts obj_ptr to a managed Object and
            /// forwards it to the managed SetObject, returning that result to native code.
            /// </summary>
            private static long _SetObjectDelegateHook(global::System.IntPtr __instance, global::System.IntPtr obj_ptr)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (ClientSession) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                Object __arg0;
                // IntPtr.Zero becomes null. A pointer already in NativeToManagedMap reuses its
                // wrapper, so the same native object keeps one managed identity. Any other pointer
                // gets a new wrapper from Object.__CreateInstance.
                if (obj_ptr == IntPtr.Zero) __arg0 = null;
                else if (NativeToManagedMap.ContainsKey(obj_ptr))
                    __arg0 = NativeToManagedMap[obj_ptr];
                else __arg0 = global::OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(obj_ptr);
                var __ret = __target.SetObject(__arg0);
                return __ret;
            }

            /// <summary>
            /// Slot 1 hook. It uses the same lookup and SetupVTables step as the slot 0 hook, but
            /// passes obj_ptr on as a raw IntPtr to SetObject1 without wrapping it.
            /// </summary>
            private static long _SetObject1DelegateHook(global::System.IntPtr __instance, global::System.IntPtr obj_ptr)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (ClientSession) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                var __ret = __target.SetObject1(obj_ptr);
                return __ret;
            }

            /// <summary>
            /// __ManagedVTables is one 80-byte block (10 slots of 8 bytes), shared by every
            /// instance that gets the managed table. _Thunks holds the ten native-callable function
            /// pointers written into it. Both are built on first need and then reused.
            /// </summary>
            private static void* __ManagedVTables;
            private static void*[] _Thunks;

            /// <summary>
            /// These static delegate fields keep the hook delegates reachable for the lifetime of
            /// the type. The function pointers in _Thunks are only valid while their delegates are
            /// alive, so they must stay in fields.
            /// </summary>
            static Delegates.Func_long_IntPtr_IntPtr _SetObjectDelegateInstance;

            static Delegates.Func_long_IntPtr_IntPtr _SetObject1DelegateInstance;

            /// <summary>
            /// Holds the hook written to slot 2.
            /// </summary>
            static Delegates.Func_long_IntPtr_uint_uint_uint_byte_byte_uint_byte_uint_intPtr_IntPtr_boolPtr_uint_uint _AddLinkRemoteDelegateInstance;

            /// <summary>
            /// Holds the hook written to slot 3, which reaches AddLinkRemoteCB.
            /// </summary>
            static Delegates.Func_long_IntPtr_uint_uint_uint_byte_byte_uint_byte_uint_bool_uint_uint_IntPtr_IntPtr _AddLinkRemoteCBDelegateInstance;

            /// <summary>
            /// Holds the hook written to slot 4.
            /// </summary>
            static Delegates.Func_long_IntPtr_uint_uint_uint_byte_intPtr_IntPtr_boolPtr_uint_uint _RemoveLinkRemoteDelegateInstance;

            /// <summary>
            /// Holds the hook written to slot 5.
            /// </summary>
            static Delegates.Func_long_IntPtr_byteArray_uint_uint_intPtr_IntPtr_boolPtr _UploadToFileDelegateInstance;

            /// <summary>
            /// Holds the hook written to slot 6.
            /// </summary>
            static Delegates.Func_long_IntPtr_byteArray_uint_uint_intPtr_IntPtr_boolPtr _DownloadFromFileDelegateInstance;

            /// <summary>
            /// Holds the hook written to slot 7.
            /// </summary>
            static Delegates.Func_long_IntPtr_IntPtr_intPtr_IntPtr_boolPtr _StartTransactionDelegateInstance;

            /// <summary>
            /// Holds the hook written to slot 8.
            /// </summary>
            static Delegates.Func_long_IntPtr_bool_intPtr_IntPtr_boolPtr _EndTransactionDelegateInstance;

            /// <summary>
            /// Holds the hook written to slot 9, which reaches ServerSessionRID.
            /// </summary>
            static Delegates.Func_uint_IntPtr _ServerSessionRIDDelegateInstance;

            /// <summary>
            /// Slot 3 hook. It finds the wrapper for the native this pointer and calls the virtual
            /// AddLinkRemoteCB, so a subclass override receives the native call with every argument
            /// unchanged. The native callback pointer is turned back into an
            /// AddLinkRemoteCBHandler, with IntPtr.Zero becoming null, so the override sees a
            /// delegate rather than a raw pointer.
            /// </summary>
            private static long _AddLinkRemoteCBDelegateHook(global::System.IntPtr __instance, uint rid1, uint aidLink, uint rid2, byte sequence, byte placementHint1, uint relativeRID1, byte placementHint2, uint relativeRID2, bool hasResponseExtension, uint namespace1, uint namespace2, global::System.IntPtr add_link_delegate, global::System.IntPtr user_delegate)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (ClientSession) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                var __arg12 = add_link_delegate;
                // The override's long result is returned to native code as the result of the
                // virtual call.
                var __ret = __target.AddLinkRemoteCB(rid1, aidLink, rid2, sequence, placementHint1, relativeRID1, placementHint2, relativeRID2, hasResponseExtension, namespace1, namespace2, __arg12 == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ClientSession.AddLinkRemoteCBHandler>(__arg12), user_delegate);
                return __ret;
            }

            /// <summary>
            /// Slot 9 hook. It dispatches to the virtual ServerSessionRID getter, so a subclass can
            /// supply the value native code reads.
            /// </summary>
            private static uint _ServerSessionRIDDelegateHook(global::System.IntPtr __instance)
            {
                if (!NativeToManagedMap.ContainsKey(__instance))
                    throw new global::System.Exception("No managed instance was found");

                var __target = (ClientSession) NativeToManagedMap[__instance];
                if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
                var __ret = __target.ServerSessionRID;
                return __ret;
            }

            /// <summary>
            /// Captures the object's native table once and, unless destructorOnly is true, installs
            /// the shared managed table in its place. The constructors pass true for exact
            /// ClientSession instances, so only subclasses get the hooks.
            /// </summary>
            private void SetupVTables(bool destructorOnly = false)
            {
                // Once the original table is saved, later calls do nothing. This makes the hooks'
                // repeat calls cheap. It also stops a second call from saving the managed table as
                // the original, which would make AddLinkRemoteCB and ServerSessionRID call their
                // own hooks in an endless loop.
                if (__OriginalVTables != null)
                    return;
                // Must read the table before the swap below, because afterwards offset 0 holds the
                // managed table.
                __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
                // For a plain ClientSession the native table stays in place, and only the saved
                // copy is needed by the virtual members.
                if (destructorOnly)
                    return;

                // The thunks are built on the first call that gets this far and reused for every
                // later instance.
                if (_Thunks == null)
                {
                    // Index n becomes slot n of the managed table at byte offset n × 8. Example:
                    // index 3 sits at offset 24, the offset AddLinkRemoteCB reads from the
                    // original table, and index 9 at offset 72, used by ServerSessionRID.
                    _Thunks = new void*[10];

                    // On the first run the field is null, so += leaves exactly this one hook in
                    // the delegate. The delegate's function pointer becomes the thunk native code
                    // will call.
                    _SetObjectDelegateInstance += _SetObjectDelegateHook;
                    _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_SetObjectDelegateInstance).ToPointer();
                    _SetObject1DelegateInstance += _SetObject1DelegateHook;
                    _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SetObject1DelegateInstance).ToPointer();
                    _AddLinkRemoteDelegateInstance += _AddLinkRemoteDelegateHook;
                    _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_AddLinkRemoteDelegateInstance).ToPointer();
                    _AddLinkRemoteCBDelegateInstance += _AddLinkRemoteCBDelegateHook;
                    _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_AddLinkRemoteCBDelegateInstance).ToPointer();
                    _RemoveLinkRemoteDelegateInstance += _RemoveLinkRemoteDelegateHook;
                    _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_RemoveLinkRemoteDelegateInstance).ToPointer();
                    _UploadToFileDelegateInstance += _UploadToFileDelegateHook;
                    _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_UploadToFileDelegateInstance).ToPointer();
                    _DownloadFromFileDelegateInstance += _DownloadFromFileDelegateHook;
                    _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_DownloadFromFileDelegateInstance).ToPointer();
                    _StartTransactionDelegateInstance += _StartTransactionDelegateHook;
                    _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_StartTransactionDelegateInstance).ToPointer();
                    _EndTransactionDelegateInstance += _EndTransactionDelegateHook;
                    _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_EndTransactionDelegateInstance).ToPointer();
                    _ServerSessionRIDDelegateInstance += _ServerSessionRIDDelegateHook;
                    _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_ServerSessionRIDDelegateInstance).ToPointer();
                }

                // Allocated once with AllocHGlobal(80) and filled from _Thunks in index order. The
                // object's first word is then pointed at this block, so native virtual calls on
                // this instance go through the hooks. The offsets assume 8-byte pointers, as the
                // 48-byte __Internal layout does.
                if (__ManagedVTables == null)
                {
                    // 10 × 8 = 80 bytes, one pointer per thunk.
                    __ManagedVTables = Marshal.AllocHGlobal(10 * 8).ToPointer();
                    *(void**)((global::System.IntPtr) __ManagedVTables + 0 * 8) = _Thunks[0];
                    *(void**)((global::System.IntPtr) __ManagedVTables + 1 * 8) = _Thunks[1];
                    *(void**)((global::System.IntPtr) __ManagedVTables + 2 * 8) = _Thunks[2];
                    *(void**)((global::System.IntPtr) __ManagedVTables + 3 * 8) = _Thunks[3];
                    *(void**)((global::System.IntPtr) __ManagedVTables + 4 * 8) = _Thunks[4];
                    *(void**)((global::System.IntPtr) __ManagedVTables + 5 * 8) = _Thunks[5];
                    *(void**)((global::System.IntPtr) __ManagedVTables + 6 * 8) = _Thunks[6];
                    *(void**)((global::System.IntPtr) __ManagedVTables + 7 * 8) = _Thunks[7];
                    *(void**)((global::System.IntPtr) __ManagedVTables + 8 * 8) = _Thunks[8];
                    *(void**)((global::System.IntPtr) __ManagedVTables + 9 * 8) = _Thunks[9];
                }

                *(void**)(__Instance + 0) = (void**) __ManagedVTables;
            }
        }
    }

    namespace OMSpWrapper
    {
        internal unsafe partial class ClientSession
        {
            /// <summary>
            /// Mirrors the native object layout: 48 bytes, six 8-byte fields at offsets 0 to 40. It
            /// also holds the P/Invoke declarations. sizeof(__Internal) sets the size of every
            /// AllocHGlobal in this class, so Size must match the native object or the native
            /// constructors would write past the allocation.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 48)]
            public struct __Internal
            {
                /// <summary>
                /// The virtual table pointer at offset 0, saved by the constructors and replaced by
                /// SetupVTables.
                /// </summary>
                [FieldOffset(0)]
                internal global::System.IntPtr vfptr_Object;

                /// <summary>
                /// Opaque pointer fields kept for layout; their FieldOffset values step by 8 and
                /// must follow the native member order.
                /// </summary>
                [FieldOffset(8)]
                internal global::System.IntPtr m_obj_ptr;

                [FieldOffset(16)]
                internal global::System.IntPtr m_notification_list_ptr;

                [FieldOffset(24)]
                internal global::System.IntPtr m_cbTLSVerification;

                [FieldOffset(32)]
                internal global::System.IntPtr s_cbTLSVerification;

                [FieldOffset(40)]
                internal global::System.IntPtr m_m_cbTLSlogkeyfile;

                /// <summary>
                /// Every declaration here binds with Cdecl to wrapper_native through an EntryPoint
                /// holding the exact exported symbol text. Renaming a C# method does not affect
                /// binding, but any change to a native signature needs a matching EntryPoint
                /// string. SuppressUnmanagedCodeSecurity removes the per-call security stack walk
                /// on runtimes that perform one.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0ClientSession@OMSpWrapper@@QEAA@XZ")]
                internal static extern global::System.IntPtr ctor(global::System.IntPtr instance);

                /// <summary>
                /// The first argument is the destination storage and the second the source object.
                /// Callers in this class ignore the IntPtr return.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??0ClientSession@OMSpWrapper@@QEAA@AEBV01@@Z")]
                internal static extern global::System.IntPtr cctor(global::System.IntPtr instance, global::System.IntPtr client_session);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="??1ClientSession@OMSpWrapper@@QEAA@XZ")]
                internal static extern void dtor(global::System.IntPtr instance, int delete);

                /// <summary>
                /// The loginData argument is a native object pointer; the managed SetLoginData
                /// supplies IntPtr.Zero for a null wrapper.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetLoginData@ClientSession@OMSpWrapper@@QEAA_JPEBVLoginData@2@@Z")]
                internal static extern long SetLoginData(global::System.IntPtr instance, global::System.IntPtr loginData);

                /// <summary>
                /// The enum is marshaled as its underlying integer value in the same call as the
                /// seconds.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetTimeOut@ClientSession@OMSpWrapper@@QEAA_JIW4ServiceTimeoutType@2@@Z")]
                internal static extern long SetTimeOut(global::System.IntPtr instance, uint second, OMSp_managed_linux.OMSpWrapper.ServiceTimeoutType type);

                /// <summary>
                /// seconds is a pointer the native side writes through, so a caller must pass the
                /// address of a fixed uint that stays valid until the call returns.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetTimeOut@ClientSession@OMSpWrapper@@QEAA_JAEAIW4ServiceTimeoutType@2@@Z")]
                internal static extern long GetTimeOut(global::System.IntPtr instance, uint* seconds, OMSp_managed_linux.OMSpWrapper.ServiceTimeoutType type);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Init@ClientSession@OMSpWrapper@@QEAA_JXZ")]
                internal static extern long Init(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Login@ClientSession@OMSpWrapper@@QEAA_JXZ")]
                internal static extern long Login(global::System.IntPtr instance);

                /// <summary>
                /// The callback arrives as a plain function pointer. The managed wrapper converts
                /// the delegate, and the delegate's Cdecl attribute must match what native code
                /// uses to call it.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?LoginCB@ClientSession@OMSpWrapper@@QEAA_JP6AXPEAVServiceCBData@2@PEAX@Z1@Z")]
                internal static extern long LoginCB(global::System.IntPtr instance, global::System.IntPtr login_delegate, global::System.IntPtr user_delegate);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Logout@ClientSession@OMSpWrapper@@QEAA_JXZ")]
                internal static extern long Logout(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?LogoutCB@ClientSession@OMSpWrapper@@QEAA_JP6AXPEAVServiceCBData@2@PEAX@Z1@Z")]
                internal static extern long LogoutCB(global::System.IntPtr instance, global::System.IntPtr logout_delegate, global::System.IntPtr user_delegate);

                /// <summary>
                /// Static export, so there is no instance parameter; the byte array is pinned for
                /// the call.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetServerPublicKeyGlobal@ClientSession@OMSpWrapper@@SA_JIQEAEI@Z")]
                internal static extern long SetServerPublicKeyGlobal(uint keyFamily, byte[] key, uint len);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetServerVersion@ClientSession@OMSpWrapper@@QEAAEPEAVOMSVersion@2@@Z")]
                internal static extern byte GetServerVersion(global::System.IntPtr instance, global::System.IntPtr wrapperVersion);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetClientVersion@ClientSession@OMSpWrapper@@QEAAEPEAVOMSVersion@2@@Z")]
                internal static extern byte GetClientVersion(global::System.IntPtr instance, global::System.IntPtr wrapperVersion);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetClientVersion@ClientSession@OMSpWrapper@@QEAAEPEAVOMSVersion@2@@Z")]
                internal static extern byte SetClientVersion(global::System.IntPtr instance, global::System.IntPtr wrapperVersion);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetProxyObjectRoot@ClientSession@OMSpWrapper@@QEAAEPEAVProxyRoot@2@@Z")]
                internal static extern byte GetProxyObjectRoot(global::System.IntPtr instance, global::System.IntPtr wrapperProxyRoot);

                /// <summary>
                /// byte[] is pinned and passed as a pointer to its first element, with the length
                /// as a separate argument.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Legitimate@ClientSession@OMSpWrapper@@QEAA_JQEAEI@Z")]
                internal static extern long Legitimate(global::System.IntPtr instance, byte[] hash, uint length);

                /// <summary>
                /// Raw sbyte pointer passed through without marshaling.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Legitimate@ClientSession@OMSpWrapper@@QEAA_JPEAD@Z")]
                internal static extern long Legitimate(global::System.IntPtr instance, sbyte* password);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Delegitimate@ClientSession@OMSpWrapper@@QEAA_JXZ")]
                internal static extern long Delegitimate(global::System.IntPtr instance);

                /// <summary>
                /// isSupported is an out pointer to a one-byte C# bool. The caller supplies fixed
                /// storage that the native side writes.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?DoesServerSupportTls@ClientSession@OMSpWrapper@@QEAA_JAEA_N@Z")]
                internal static extern long DoesServerSupportTls(global::System.IntPtr instance, bool* isSupported);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetTlsRenegotiationTime@ClientSession@OMSpWrapper@@QEAA_JI@Z")]
                internal static extern long SetTlsRenegotiationTime(global::System.IntPtr instance, uint time_in_seconds);

                /// <summary>
                /// Same array pinning as Legitimate, with the int level added at the end.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?LegitimateTls@ClientSession@OMSpWrapper@@QEAA_JQEAEIH@Z")]
                internal static extern long LegitimateTls(global::System.IntPtr instance, byte[] hash, uint length, int level);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?LegitimateTls@ClientSession@OMSpWrapper@@QEAA_JPEADH@Z")]
                internal static extern long LegitimateTls(global::System.IntPtr instance, sbyte* password, int level);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?DelegitimateTls@ClientSession@OMSpWrapper@@QEAA_JXZ")]
                internal static extern long DelegitimateTls(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetLoginData@ClientSession@OMSpWrapper@@QEAAEPEAVLoginData@2@@Z")]
                internal static extern byte GetLoginData(global::System.IntPtr instance, global::System.IntPtr wrapperLoginData);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetVersionRemote@ClientSession@OMSpWrapper@@QEAA_JPEAVOMSVersion@2@@Z")]
                internal static extern long SetVersionRemote(global::System.IntPtr instance, global::System.IntPtr version);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetVersionRemoteCB@ClientSession@OMSpWrapper@@QEAA_JPEAVOMSVersion@2@P6AXPEAVServiceCBData@2@IIPEAX@Z2@Z")]
                internal static extern long SetVersionRemoteCB(global::System.IntPtr instance, global::System.IntPtr version, global::System.IntPtr setVariableRemoteDelegate, global::System.IntPtr user_delegate);

                /// <summary>
                /// Two user IntPtr values are passed in separate positions, matching the two user
                /// pointers the managed CreateSubscription accepts.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?CreateSubscription@ClientSession@OMSpWrapper@@QEAA_JPEAVSubscription@2@EIP6AXPEBVServiceCBData@2@PEAVObject@2@HPEAX@ZI33@Z")]
                internal static extern long CreateSubscription(global::System.IntPtr instance, global::System.IntPtr subscription, byte routeMode, uint fci, global::System.IntPtr callback_notice_ptr, uint ridReal, global::System.IntPtr user_delegate, global::System.IntPtr real_user_delegate);

                /// <summary>
                /// Non-callback form. It reports through the responseExtension object pointer and
                /// the hasRespExt out pointer, both of which must be valid storage for the native
                /// side to fill.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?DeleteSubscription@ClientSession@OMSpWrapper@@QEAA_JIPEAVObject@2@AEA_N@Z")]
                internal static extern long DeleteSubscription(global::System.IntPtr instance, uint subscriptionRID, global::System.IntPtr responseExtension, bool* hasRespExt);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?DeleteSubscriptionCB@ClientSession@OMSpWrapper@@QEAA_JIP6AXPEBVServiceCBData@2@IPEAX@Z_N1@Z")]
                internal static extern long DeleteSubscriptionCB(global::System.IntPtr instance, uint subscriptionRID, global::System.IntPtr deleteObjectDelegate, bool hasResponseExtension, global::System.IntPtr user_delegate);

                /// <summary>
                /// requestID and hasRespExt are out pointers; each must point to fixed storage for
                /// the duration of the call.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?DownloadSubscription@ClientSession@OMSpWrapper@@QEAA_JPEAVSubscription@2@EAEAHPEAVObject@2@AEA_N@Z")]
                internal static extern long DownloadSubscription(global::System.IntPtr instance, global::System.IntPtr subscription, byte sequence, int* requestID, global::System.IntPtr responseExtension, bool* hasRespExt);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?DownloadSubscriptionCB@ClientSession@OMSpWrapper@@QEAA_JPEAVSubscription@2@EP6AXPEBVServiceCBData@2@PEBVObject@2@PEAPEAUActivateResponse@2@HPEAX@Z_N4@Z")]
                internal static extern long DownloadSubscriptionCB(global::System.IntPtr instance, global::System.IntPtr subscription, byte sequence, global::System.IntPtr downloadObjectDelegate, bool hasResponseExtension, global::System.IntPtr user_delegate);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ModifySubscription@ClientSession@OMSpWrapper@@QEAA_JIPEAVSubscription@2@_NP6AXPEBVServiceCBData@2@PEAVObject@2@HPEAX@Z44@Z")]
                internal static extern long ModifySubscription(global::System.IntPtr instance, uint ridSubscription, global::System.IntPtr subscription, bool stopRunningSubscription, global::System.IntPtr callback_notice_ptr, global::System.IntPtr user_delegate, global::System.IntPtr real_user_delegate);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?UpdateSubscription@ClientSession@OMSpWrapper@@QEAA_JI@Z")]
                internal static extern long UpdateSubscription(global::System.IntPtr instance, uint subscriptionRID);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?UpdateSubscriptionCB@ClientSession@OMSpWrapper@@QEAA_JIP6AXPEAVServiceCBData@2@IIPEAX@Z1@Z")]
                internal static extern long UpdateSubscriptionCB(global::System.IntPtr instance, uint subscriptionRID, global::System.IntPtr updateDelegate, global::System.IntPtr user_delegate);

                /// <summary>
                /// Non-callback form that writes a request id and the response extension flag
                /// through pointers. The qualifier is passed by value, as in the callback form.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetVariableRemote@ClientSession@OMSpWrapper@@QEAA_JIIPEAVValue@2@EAEAHPEAVObject@2@AEA_NUObjectQualifier@2@_N@Z")]
                internal static extern long SetVariableRemote(global::System.IntPtr instance, uint rid, uint aid, global::System.IntPtr value, byte sequence, int* requestID, global::System.IntPtr responseExtension, bool* hasRespExt, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal qualifier, bool useQualifier);

                /// <summary>
                /// Takes the AnyVariableValue struct array directly, along with an int pointer for
                /// the request id and a withoutResponse flag.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetVariablesRemote@ClientSession@OMSpWrapper@@QEAA_JQEAVAnyVariableValue@2@IE_NAEAH1@Z")]
                internal static extern long SetVariablesRemote(global::System.IntPtr instance, global::OMSp_managed_linux.OMSpWrapper.AnyVariableValue.__Internal[] anyValueList, uint anyValueListLength, byte sequence, bool tolerateError, int* requestID, bool withoutResponse);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetVariableRemoteCB@ClientSession@OMSpWrapper@@QEAA_JIIPEAVValue@2@EP6AXPEAVServiceCBData@2@IIPEAX@Z_NUObjectQualifier@2@42@Z")]
                internal static extern long SetVariableRemoteCB(global::System.IntPtr instance, uint rid, uint aid, global::System.IntPtr value, byte sequence, global::System.IntPtr setVariableRemoteDelegate, bool hasResponseExtension, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal qualifier, bool useQualifier, global::System.IntPtr user_delegate);

                /// <summary>
                /// The struct array is marshaled from the temporary copies built in
                /// SetVariablesRemoteCB.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetVariablesRemoteCB@ClientSession@OMSpWrapper@@QEAA_JQEAVAnyVariableValue@2@IE_NP6AXPEAVServiceCBData@2@PEAPEAV32@IPEAX@Z4@Z")]
                internal static extern long SetVariablesRemoteCB(global::System.IntPtr instance, global::OMSp_managed_linux.OMSpWrapper.AnyVariableValue.__Internal[] anyValueList, uint anyValueListLength, byte sequence, bool tolerateError, global::System.IntPtr setVariablesRemoteDelegate, global::System.IntPtr user_delegate);

                /// <summary>
                /// useValue and useQualifier are separate flags passed next to the value pointer
                /// and the qualifier.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetVariableRemote@ClientSession@OMSpWrapper@@QEAA_JIIPEAVValue@2@_NAEAHPEAVObject@2@AEA_NUObjectQualifier@2@1@Z")]
                internal static extern long GetVariableRemote(global::System.IntPtr instance, uint rid, uint aid, global::System.IntPtr value, bool useValue, int* requestID, global::System.IntPtr responseExtension, bool* hasRespExt, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal qualifier, bool useQualifier);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetVariableRemoteCB@ClientSession@OMSpWrapper@@QEAA_JIIP6AXPEAVServiceCBData@2@IIAEAVValue@2@PEAX@Z_NUObjectQualifier@2@42@Z")]
                internal static extern long GetVariableRemoteCB(global::System.IntPtr instance, uint rid, uint aid, global::System.IntPtr getVariableRemoteDelegate, bool hasResponseExtension, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal qualifier, bool useQualifier, global::System.IntPtr user_delegate);

                /// <summary>
                /// Non-callback form. The sequence number, request id and response flag all come
                /// back through pointers the caller must supply.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?BeginSequence@ClientSession@OMSpWrapper@@QEAA_JEAEAEAEAHPEAVValue@2@PEAVObject@2@AEA_N@Z")]
                internal static extern long BeginSequence(global::System.IntPtr instance, byte type, byte* sequence_number, int* requestID, global::System.IntPtr sequence_value, global::System.IntPtr responseExtension, bool* hasRespExt);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?BeginSequenceCB@ClientSession@OMSpWrapper@@QEAA_JEPEAVValue@2@P6AXPEBVServiceCBData@2@IPEAX@Z2@Z")]
                internal static extern long BeginSequenceCB(global::System.IntPtr instance, byte type, global::System.IntPtr sequence_value, global::System.IntPtr beginSequenceDelegate, global::System.IntPtr user_delegate);

                /// <summary>
                /// Non-callback end of sequence, with request id and response flag written through
                /// pointers.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?EndSequence@ClientSession@OMSpWrapper@@QEAA_J_NAEAHPEAVObject@2@AEA_N@Z")]
                internal static extern long EndSequence(global::System.IntPtr instance, bool isAbort, int* requestID, global::System.IntPtr responseExtension, bool* hasRespExt);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?EndSequenceCB@ClientSession@OMSpWrapper@@QEAA_J_NP6AXPEBVServiceCBData@2@PEAPEAUActivateResponse@2@HPEAX@Z3@Z")]
                internal static extern long EndSequenceCB(global::System.IntPtr instance, bool isAbort, global::System.IntPtr endSequenceDelegate, global::System.IntPtr user_delegate);

                /// <summary>
                /// Non-callback subrange write. Besides the inputs of the callback form it takes a
                /// request id pointer and a withoutResponse flag.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetVariableSubrangeRemote@ClientSession@OMSpWrapper@@QEAA_JIQEAIIPEAVValue@2@EAEAHIPEAVObject@2@AEA_NUObjectQualifier@2@_N6@Z")]
                internal static extern long SetVariableSubrangeRemote(global::System.IntPtr instance, uint rid, uint[] addressList, uint count, global::System.IntPtr value, byte sequence, int* requestID, uint crc, global::System.IntPtr responseExtension, bool* hasRespExt, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal qualifier, bool useQualifier, bool withoutResponse);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetVariableSubrangeRemoteCB@ClientSession@OMSpWrapper@@QEAA_JIQEAIIPEAVValue@2@EI_NUObjectQualifier@2@2P6AXPEAVServiceCBData@2@IIPEAX5@Z5@Z")]
                internal static extern long SetVariableSubrangeRemoteCB(global::System.IntPtr instance, uint rid, uint[] addressList, uint count, global::System.IntPtr value, byte sequence, uint crc, bool hasRespExt, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal qualifier, bool useQualifier, global::System.IntPtr set_variable_subrange_delegate, global::System.IntPtr user_delegate);

                /// <summary>
                /// First Explore overload: deep, withParent and withLock flags, an object pointer
                /// and a request id pointer.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Explore@ClientSession@OMSpWrapper@@QEAA_JI_N00PEAVObject@2@AEAH@Z")]
                internal static extern long Explore(global::System.IntPtr instance, uint rid, bool deep, bool withParent, bool withLock, global::System.IntPtr object_ptr, int* requestID);

                /// <summary>
                /// Second Explore overload. objects is a pointer to a pointer and numberOfObjects
                /// an int pointer, both written by the native side, so the caller passes addresses
                /// of fixed locals.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Explore@ClientSession@OMSpWrapper@@QEAA_JIPEAPEAXAEAH1_KIIQEAPEAUFilter@2@IQEAIPEAVObject@2@AEA_N@Z")]
                internal static extern long Explore(global::System.IntPtr instance, uint rid, void** objects, int* numberOfObjects, int* requestID, ulong exploreOptions, uint aidOfLink, uint numberOfFilters, global::System.IntPtr[] filterList, uint numberOfTrimmers, uint[] trimmers, global::System.IntPtr respExt, bool* hasRespExt);

                /// <summary>
                /// The filter list is marshaled as an array of native pointers, built element by
                /// element in ExploreCB.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ExploreCB@ClientSession@OMSpWrapper@@QEAA_JII_KIQEAPEAUFilter@2@IQEAIP6AXPEAVServiceCBData@2@PEAPEAVObject@2@IPEAX@Z5@Z")]
                internal static extern long ExploreCB(global::System.IntPtr instance, uint rid, uint aidLink, ulong exploreOptions, uint numberOfFilters, global::System.IntPtr[] filterList, uint numberOfTrimmers, uint[] trimmers, global::System.IntPtr explore_delegate, global::System.IntPtr user_delegate);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?DeleteObjectRemote@ClientSession@OMSpWrapper@@QEAA_JIEAEAHPEAVObject@2@AEA_NUObjectQualifier@2@_NI@Z")]
                internal static extern long DeleteObjectRemote(global::System.IntPtr instance, uint rid, byte sequence, int* requestID, global::System.IntPtr respExt, bool* hasRespExt, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal qualifier, bool useQualifier, uint namespace_id);

                /// <summary>
                /// The byte in the second position is the one the managed DeleteObjectRemoteCB
                /// calls active.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?DeleteObjectRemoteCB@ClientSession@OMSpWrapper@@QEAA_JIEP6AXPEBVServiceCBData@2@IPEAX@Z_NUObjectQualifier@2@3I1@Z")]
                internal static extern long DeleteObjectRemoteCB(global::System.IntPtr instance, uint rid, byte active, global::System.IntPtr delete_object_delegate, bool hasResponseExtension, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal qualifier, bool useQualifier, uint namespace_id, global::System.IntPtr user_delegate);

                /// <summary>
                /// ActivateResponse structs travel by value inside the array, and requestID is
                /// passed by value, not through a pointer.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?DownloadObject@ClientSession@OMSpWrapper@@QEAA_JPEAVObject@2@_NEQEAUActivateResponse@2@H@Z")]
                internal static extern long DownloadObject(global::System.IntPtr instance, global::System.IntPtr object_ptr, bool deep, byte active, global::OMSp_managed_linux.OMSpWrapper.ActivateResponse.__Internal[] obj, int requestID);

                /// <summary>
                /// Second DownloadObject overload. It writes the request id and response flag
                /// through pointers, and the placement is a plain byte instead of the PlacementHint
                /// enum.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?DownloadObject@ClientSession@OMSpWrapper@@QEAA_JPEAVObject@2@_NEAEAH1IIEI0AEA_N@Z")]
                internal static extern long DownloadObject(global::System.IntPtr instance, global::System.IntPtr object_ptr, bool deep, byte sequence, int* requestID, bool updateOnly, uint parentRID, uint compositionAID, byte placement, uint relativeRID, global::System.IntPtr respExt, bool* hasRespExt);

                /// <summary>
                /// The PlacementHint enum is marshaled as its underlying integer value.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?DownloadObjectCB@ClientSession@OMSpWrapper@@QEAA_JPEAVObject@2@_NE1IIW4PlacementHint@2@I1P6AXPEBVServiceCBData@2@PEBV32@PEAPEAUActivateResponse@2@HPEAX@Z6@Z")]
                internal static extern long DownloadObjectCB(global::System.IntPtr instance, global::System.IntPtr object_ptr, bool deep, byte active, bool updateOnly, uint ridParent, uint aidComposition, global::OMSp_managed_linux.OMSpWrapper.PlacementHint placementHint, uint relativeRID, bool getResponseExtension, global::System.IntPtr download_object_delegate, global::System.IntPtr user_delegate);

                /// <summary>
                /// Non-callback subrange read with useValue, crc and updateProxy, plus out pointers
                /// for the request id and response flag.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetVariableSubrangeRemote@ClientSession@OMSpWrapper@@QEAA_JIIQEAIPEAVValue@2@_NAEAHPEAVObject@2@AEA_NUObjectQualifier@2@2I2@Z")]
                internal static extern long GetVariableSubrangeRemote(global::System.IntPtr instance, uint rid, uint count, uint[] addressList, global::System.IntPtr value, bool useValue, int* requestID, global::System.IntPtr responseExtension, bool* hasRespExt, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal qualifier, bool useQualifier, uint crc, bool updateProxy);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetVariableSubrangeRemoteCB@ClientSession@OMSpWrapper@@QEAA_JIIQEAI_NUObjectQualifier@2@1I1P6AXPEAVServiceCBData@2@IIPEAXAEAVValue@2@4@Z4@Z")]
                internal static extern long GetVariableSubrangeRemoteCB(global::System.IntPtr instance, uint rid, uint count, uint[] addressList, bool hasRespExt, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal qualifier, bool useQualifier, uint crc, bool updateProxy, global::System.IntPtr get_variable_subrange_delegate, global::System.IntPtr user_delegate);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?RemoveLinkRemoteCB@ClientSession@OMSpWrapper@@QEAA_JIIIE_NIIP6AXPEAVServiceCBData@2@IIIPEAX@Z2@Z")]
                internal static extern long RemoveLinkRemoteCB(global::System.IntPtr instance, uint rid1, uint aidLink, uint rid2, byte sequence, bool hasResponseExtension, uint namespace1, uint namespace2, global::System.IntPtr remove_link_delegate, global::System.IntPtr user_delegate);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?StartTransactionCB@ClientSession@OMSpWrapper@@QEAA_JPEAVObject@2@P6AXPEAVServiceCBData@2@PEAX@Z2@Z")]
                internal static extern long StartTransactionCB(global::System.IntPtr instance, global::System.IntPtr transactionObject, global::System.IntPtr start_txn_delegate, global::System.IntPtr user_delegate);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?EndTransactionCB@ClientSession@OMSpWrapper@@QEAA_J_NP6AXPEAVServiceCBData@2@0PEAX@Z2@Z")]
                internal static extern long EndTransactionCB(global::System.IntPtr instance, bool isCommit, global::System.IntPtr end_txn_delegate, global::System.IntPtr user_delegate);

                /// <summary>
                /// MarshalAs(I1) reads the return as a one-byte bool; without it the default bool
                /// marshaling would read a four-byte value.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetRemoteFileAccess@ClientSession@OMSpWrapper@@QEAA_NPEAVRemoteFileAccess@2@@Z")]
                [return: MarshalAs(UnmanagedType.I1)]
                internal static extern bool GetRemoteFileAccess(global::System.IntPtr instance, global::System.IntPtr rfa_ptr);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?CheckAccessRight@ClientSession@OMSpWrapper@@QEAA_JII_N@Z")]
                internal static extern long CheckAccessRight(global::System.IntPtr instance, uint classRID, uint currentLevel, bool isWriteOperation);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?CheckAccessRight@ClientSession@OMSpWrapper@@QEAA_JIII_N@Z")]
                internal static extern long CheckAccessRight(global::System.IntPtr instance, uint classRID, uint aid, uint currentLevel, bool isWriteOperation);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?CheckAccessRight@ClientSession@OMSpWrapper@@QEAA_JPEAVObject@2@_NI1@Z")]
                internal static extern long CheckAccessRight(global::System.IntPtr instance, global::System.IntPtr @object, bool checkRecursive, uint currentLevel, bool isWriteOperation);

                /// <summary>
                /// The value list is an array of Value structs by value, in contrast to
                /// SetMultiVariablesRemote, which takes an array of pointers.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetMultiVariablesRemote@ClientSession@OMSpWrapper@@QEAA_JIIQEAIQEAVValue@2@AEAHPEAVObject@2@AEA_NUObjectQualifier@2@_N@Z")]
                internal static extern long GetMultiVariablesRemote(global::System.IntPtr instance, uint rid, uint count, uint[] aidList, global::OMSp_managed_linux.OMSpWrapper.Value.__Internal[] valueList, int* requestID, global::System.IntPtr respExt, bool* hasRespExt, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal qualifier, bool useQualifier);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetMultiVariablesRemoteCB@ClientSession@OMSpWrapper@@QEAA_JIIQEAI_NUObjectQualifier@2@1P6AXPEBVServiceCBData@2@IIPEAXPEAPEAVValue@2@4@Z4@Z")]
                internal static extern long GetMultiVariablesRemoteCB(global::System.IntPtr instance, uint rid, uint count, uint[] aidList, bool hasRespExt, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal qualifier, bool useQualifier, global::System.IntPtr getMultiVariablesRemoteDelegate, global::System.IntPtr user_delegate);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetLinkRemote@ClientSession@OMSpWrapper@@QEAA_JIIPEAVValue@2@AEAHPEAVObject@2@AEA_NI_N@Z")]
                internal static extern long GetLinkRemote(global::System.IntPtr instance, uint rid, uint aid, global::System.IntPtr links, int* requestID, global::System.IntPtr respExt, bool* hasRespExt, uint namespaceID, bool linkWithNamespace);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetLinkRemoteCB@ClientSession@OMSpWrapper@@QEAA_JII_NI0P6AXPEAVServiceCBData@2@IIAEAVValue@2@PEAX@Z3@Z")]
                internal static extern long GetLinkRemoteCB(global::System.IntPtr instance, uint rid, uint aid, bool hasResponseExtension, uint namespaceID, bool linkWithNamespace, global::System.IntPtr getLinkRemoteDelegate, global::System.IntPtr user_delegate);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetVariablesRemote@ClientSession@OMSpWrapper@@QEAA_JQEAVAnyVariableValue@2@I_NAEAH@Z")]
                internal static extern long GetVariablesRemote(global::System.IntPtr instance, global::OMSp_managed_linux.OMSpWrapper.AnyVariableValue.__Internal[] anyValueList, uint anyValueListLength, bool tolerateError, int* requestID);

                /// <summary>
                /// String-based non-callback read. maxNumber is a uint pointer the native side may
                /// update, and anyValueList receives structs.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetVariablesRemote@ClientSession@OMSpWrapper@@QEAA_JQEAEIAEAIQEAVAnyVariableValue@2@AEAH@Z")]
                internal static extern long GetVariablesRemote(global::System.IntPtr instance, byte[] addressResolveString, uint strLength, uint* maxNumber, global::OMSp_managed_linux.OMSpWrapper.AnyVariableValue.__Internal[] anyValueList, int* requestID);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetVariablesRemoteCB@ClientSession@OMSpWrapper@@QEAA_JQEAVAnyVariableValue@2@I_NP6AXPEAVServiceCBData@2@PEAPEAV32@IPEAX@Z4@Z")]
                internal static extern long GetVariablesRemoteCB(global::System.IntPtr instance, global::OMSp_managed_linux.OMSpWrapper.AnyVariableValue.__Internal[] anyValueList, uint anyValueListLength, bool tolerateError, global::System.IntPtr getVariablesRemoteDelegate, global::System.IntPtr user_delegate);

                /// <summary>
                /// Named with the _1 suffix so it can coexist with the list-based
                /// GetVariablesRemoteCB extern. Its EntryPoint selects the string-based native
                /// overload.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetVariablesRemoteCB@ClientSession@OMSpWrapper@@QEAA_JQEAEIIP6AXPEAVServiceCBData@2@PEAPEAVAnyVariableValue@2@IPEAX@Z3@Z")]
                internal static extern long GetVariablesRemoteCB_1(global::System.IntPtr instance, byte[] addressResolveString, uint stringLength, uint maxNumber, global::System.IntPtr getVariablesRemoteDelegate, global::System.IntPtr user_delegate);

                /// <summary>
                /// valueList is an array of native Value pointers, with request id and response
                /// flag written through pointers.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetMultiVariablesRemote@ClientSession@OMSpWrapper@@QEAA_JIIQEAIQEAPEAVValue@2@EAEAHPEAVObject@2@AEA_NUObjectQualifier@2@_N@Z")]
                internal static extern long SetMultiVariablesRemote(global::System.IntPtr instance, uint rid, uint count, uint[] aidList, global::System.IntPtr[] valueList, byte sequence, int* requestID, global::System.IntPtr respExt, bool* hasRespExt, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal qualifier, bool useQualifier);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetMultiVariablesRemoteCB@ClientSession@OMSpWrapper@@QEAA_JIIQEAIQEAPEAVValue@2@E_NUObjectQualifier@2@2P6AXPEAVServiceCBData@2@IIPEAXPEAPEAUActivateResponse@2@I5@Z5@Z")]
                internal static extern long SetMultiVariablesRemoteCB(global::System.IntPtr instance, uint rid, uint count, uint[] aidList, global::System.IntPtr[] valueList, byte sequence, bool hasRespExt, global::OMSp_managed_linux.OMSpWrapper.ObjectQualifier.__Internal qualifier, bool useQualifier, global::System.IntPtr setMultiVariablesRemoteDelegate, global::System.IntPtr user_delegate);

                /// <summary>
                /// Non-callback address resolution. It fills the AddressPathList object given by
                /// pointer and writes the request id through an int pointer.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ResolveAddressRemote@ClientSession@OMSpWrapper@@QEAA_JQEAEIPEAVAddressPathList@2@AEAH@Z")]
                internal static extern long ResolveAddressRemote(global::System.IntPtr instance, byte[] strPath, uint strPathLen, global::System.IntPtr addressPathList, int* requestID);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ResolveAddressRemoteCB@ClientSession@OMSpWrapper@@QEAA_JQEAEIP6AXPEAVServiceCBData@2@PEAEIIPEAX3@Z3@Z")]
                internal static extern long ResolveAddressRemoteCB(global::System.IntPtr instance, byte[] strPath, uint strPathLen, global::System.IntPtr resolveAddressRemoteDelegate, global::System.IntPtr user_delegate);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetupDownloadProgress@ClientSession@OMSpWrapper@@QEAA_JP6AXPEAV12@IIPEAX@ZI1@Z")]
                internal static extern long SetupDownloadProgress(global::System.IntPtr instance, global::System.IntPtr progressCBDelegate, uint frequency, global::System.IntPtr user_delegate);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?CleanupDownloadProgress@ClientSession@OMSpWrapper@@QEAA_JXZ")]
                internal static extern long CleanupDownloadProgress(global::System.IntPtr instance);

                /// <summary>
                /// Non-callback method invocation with four Value pointers, for return, in, out and
                /// inout, and a request id pointer.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?InvokeRemoteMethod@ClientSession@OMSpWrapper@@QEAA_JIIPEAVValue@2@000AEAH@Z")]
                internal static extern long InvokeRemoteMethod(global::System.IntPtr instance, uint oid, uint mid, global::System.IntPtr ret_, global::System.IntPtr in_, global::System.IntPtr out_, global::System.IntPtr inout_, int* requestID);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?InvokeRemoteMethodCB@ClientSession@OMSpWrapper@@QEAA_JP6AXPEAVServiceCBData@2@IIAEAVValue@2@11PEAX@ZIIPEAV42@42@Z")]
                internal static extern long InvokeRemoteMethodCB(global::System.IntPtr instance, global::System.IntPtr invokeRemoteMethodDelegate, uint oid, uint mid, global::System.IntPtr in_, global::System.IntPtr inout_, global::System.IntPtr user_delegate);

                /// <summary>
                /// address is a pointer to a byte pointer and len a uint pointer, both written by
                /// the native side. The caller passes the addresses of fixed locals that receive
                /// them.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetTargetAddress@ClientSession@OMSpWrapper@@QEAAEAEAPEAEAEAI@Z")]
                internal static extern byte GetTargetAddress(global::System.IntPtr instance, byte** address, uint* len);

                /// <summary>
                /// Static; takes a raw byte pointer with no length and no instance.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ReleaseString@ClientSession@OMSpWrapper@@SAXPEAE@Z")]
                internal static extern void ReleaseString(byte* ptr);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ReleaseAddressString@ClientSession@OMSpWrapper@@SAXPEAX@Z")]
                internal static extern void ReleaseAddressString(global::System.IntPtr ptr);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?Terminate@ClientSession@OMSpWrapper@@QEAA_JXZ")]
                internal static extern long Terminate(global::System.IntPtr instance);

                /// <summary>
                /// ridArray and resArray are pinned primitive arrays, so the native side reads RIDs
                /// from one and writes results into the other in place.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?DeleteObjectsRemote@ClientSession@OMSpWrapper@@QEAA_JIQEAIQEA_J_KE@Z")]
                internal static extern long DeleteObjectsRemote(global::System.IntPtr instance, uint count, uint[] ridArray, long[] resArray, ulong options, byte sequence);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?DeleteObjectsRemoteCB@ClientSession@OMSpWrapper@@QEAA_JIQEAI_KEP6AXPEAVServiceCBData@2@IPEAX33@Z3@Z")]
                internal static extern long DeleteObjectsRemoteCB(global::System.IntPtr instance, uint count, uint[] ridArray, ulong options, byte sequence, global::System.IntPtr deleteObjectsRemoteDelegate, global::System.IntPtr user_delegate);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?AcquireToken@ClientSession@OMSpWrapper@@QEAA_JH@Z")]
                internal static extern long AcquireToken(global::System.IntPtr instance, int tokenType);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ReleaseToken@ClientSession@OMSpWrapper@@QEAA_JXZ")]
                internal static extern long ReleaseToken(global::System.IntPtr instance);

                /// <summary>
                /// ptr and len receive a native byte buffer and its length, and oms_err receives a
                /// long, all through caller-supplied pointers.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetInfoAboutTokenHolder@ClientSession@OMSpWrapper@@QEAAEAEAPEAEAEAIAEA_J@Z")]
                internal static extern byte GetInfoAboutTokenHolder(global::System.IntPtr instance, byte** ptr, uint* len, long* oms_err);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetMaxChunkLength@ClientSession@OMSpWrapper@@QEAA_JI@Z")]
                internal static extern long SetMaxChunkLength(global::System.IntPtr instance, uint maxChunkLength);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetBlobRemote@ClientSession@OMSpWrapper@@QEAA_JIIQEAIPEAVBlob@2@@Z")]
                internal static extern long GetBlobRemote(global::System.IntPtr instance, uint rid, uint count, uint[] address, global::System.IntPtr blob);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetBlobRemote@ClientSession@OMSpWrapper@@QEAA_JIIQEAIPEAVBlob@2@@Z")]
                internal static extern long SetBlobRemote(global::System.IntPtr instance, uint rid, uint count, uint[] address, global::System.IntPtr blob);

                /// <summary>
                /// Writes the request id and response flag through pointers, after the rid and an
                /// object pointer.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?UploadWithoutStreamedBlobs@ClientSession@OMSpWrapper@@QEAA_JIPEAVObject@2@AEAH0AEA_N@Z")]
                internal static extern long UploadWithoutStreamedBlobs(global::System.IntPtr instance, uint rid, global::System.IntPtr @object, int* requestID, global::System.IntPtr respExt, bool* hasRespExt);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?PingServerSession@ClientSession@OMSpWrapper@@QEAA_JXZ")]
                internal static extern long PingServerSession(global::System.IntPtr instance);

                /// <summary>
                /// role is an out pointer to fixed uint storage supplied by the caller.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetUsedSessionRole@ClientSession@OMSpWrapper@@QEAA_JAEAI@Z")]
                internal static extern long GetUsedSessionRole(global::System.IntPtr instance, uint* role);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?AbortPendingRequests@ClientSession@OMSpWrapper@@QEAA_JPEAV12@@Z")]
                internal static extern long AbortPendingRequests(global::System.IntPtr instance, global::System.IntPtr ctrl_session);

                /// <summary>
                /// Three out pointers for the key id, key type and key family.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetServerPublicKeyID@ClientSession@OMSpWrapper@@QEAA_JAEA_KAEAI1@Z")]
                internal static extern long GetServerPublicKeyID(global::System.IntPtr instance, ulong* keyID, uint* keyType, uint* keyFamily);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetServerPublicKeyID@ClientSession@OMSpWrapper@@QEAA_J_KI@Z")]
                internal static extern long SetServerPublicKeyID(global::System.IntPtr instance, ulong keyID, uint keyFlags);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetServerPublicKey@ClientSession@OMSpWrapper@@QEAA_JQEAEII@Z")]
                internal static extern long SetServerPublicKey(global::System.IntPtr instance, byte[] key, uint keyLength, uint keyFamily);

                /// <summary>
                /// Two function pointers, each followed by its own user pointer, in that order. The
                /// managed TLSSetVerificationCallback keeps the same order.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?TLSSetVerificationCallback@ClientSession@OMSpWrapper@@QEAAXP6A_NPEAV12@PEAX@Z1P6A_N0_NIPEAPEAUTLSCertificateInfo@2@3PEAEI5I1@Z1@Z")]
                internal static extern void TLSSetVerificationCallback(global::System.IntPtr instance, global::System.IntPtr securityCBDelegate, global::System.IntPtr user_delegate1, global::System.IntPtr verifyCBDelegate, global::System.IntPtr user_delegate2);

                /// <summary>
                /// Static version of the previous declaration with a trailing bool flag and no
                /// instance argument.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?TLSSetVerificationCallbackGlobal@ClientSession@OMSpWrapper@@SAXP6A_NPEAV12@PEAX@Z1P6A_N0_NIPEAPEAUTLSCertificateInfo@2@3PEAEI5I1@Z13@Z")]
                internal static extern void TLSSetVerificationCallbackGlobal(global::System.IntPtr securityCBDelegate, global::System.IntPtr user_delegate1, global::System.IntPtr verifyCBDelegate, global::System.IntPtr user_delegate2, bool iscbTLSVerificationSet);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?TLSSetLogKeyFileCallback@ClientSession@OMSpWrapper@@QEAAXP6AXPEAV12@PEAEIPEAX@Z2@Z")]
                internal static extern void TLSSetLogKeyFileCallback(global::System.IntPtr instance, global::System.IntPtr cbLogKeyFileDelegate, global::System.IntPtr user_delegate);

                /// <summary>
                /// Static; the Blob is passed as a native object pointer, not a copy.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?TLSAddCACertificate@ClientSession@OMSpWrapper@@SA_JPEAVBlob@2@@Z")]
                internal static extern long TLSAddCACertificate(global::System.IntPtr certificate_DER);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?TLSAddCRL@ClientSession@OMSpWrapper@@SA_JPEAVBlob@2@@Z")]
                internal static extern long TLSAddCRL(global::System.IntPtr CRL_DER);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?TLSSetEndEntityCertificate@ClientSession@OMSpWrapper@@QEAA_JPEAVBlob@2@@Z")]
                internal static extern long TLSSetEndEntityCertificate(global::System.IntPtr instance, global::System.IntPtr certificate_DER);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?TLSClearCACertificate@ClientSession@OMSpWrapper@@SAXXZ")]
                internal static extern void TLSClearCACertificate();

                /// <summary>
                /// password is a raw sbyte pointer and pass_length gives how many bytes to read.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetMasterPwd@ClientSession@OMSpWrapper@@QEAA_JPEADI@Z")]
                internal static extern long SetMasterPwd(global::System.IntPtr instance, sbyte* password, uint pass_length);

                /// <summary>
                /// Returns a byte. The managed KeepAliveTime property exposes it with the same
                /// type, so no conversion happens.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetKeepAliveTime@ClientSession@OMSpWrapper@@QEAAEXZ")]
                internal static extern byte GetKeepAliveTime(global::System.IntPtr instance);

                /// <summary>
                /// The byte parameter t carries the value from the KeepAliveTime setter unchanged.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetKeepAliveTime@ClientSession@OMSpWrapper@@QEAAXE@Z")]
                internal static extern void SetKeepAliveTime(global::System.IntPtr instance, byte t);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetPacketAssemblingTimeout@ClientSession@OMSpWrapper@@QEAAIXZ")]
                internal static extern uint GetPacketAssemblingTimeout(global::System.IntPtr instance);

                /// <summary>
                /// The parameter name timeout_ms is used as is; the managed property passes its
                /// uint value directly.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetPacketAssemblingTimeout@ClientSession@OMSpWrapper@@QEAAXI@Z")]
                internal static extern void SetPacketAssemblingTimeout(global::System.IntPtr instance, uint timeout_ms);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?CommFormat@ClientSession@OMSpWrapper@@QEAAIXZ")]
                internal static extern uint CommFormat(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?SetCommFormat@ClientSession@OMSpWrapper@@QEAAXI@Z")]
                internal static extern void SetCommFormat(global::System.IntPtr instance, uint format);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetSessionState@ClientSession@OMSpWrapper@@QEAAEXZ")]
                internal static extern byte GetSessionState(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?ConnectionError@ClientSession@OMSpWrapper@@QEAA_JXZ")]
                internal static extern long ConnectionError(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetTlsRenegotiationTime@ClientSession@OMSpWrapper@@QEAAIXZ")]
                internal static extern uint GetTlsRenegotiationTime(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetNextTemporyRID@ClientSession@OMSpWrapper@@QEAAIXZ")]
                internal static extern uint GetNextTemporyRID(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?L4Status@ClientSession@OMSpWrapper@@QEAAIXZ")]
                internal static extern uint L4Status(global::System.IntPtr instance);

                /// <summary>
                /// One-byte bool return marshaled with I1, as for the other bool getters in this
                /// struct.
                /// </summary>
                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?IsLegitimated@ClientSession@OMSpWrapper@@QEAA_NXZ")]
                [return: MarshalAs(UnmanagedType.I1)]
                internal static extern bool IsLegitimated(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?IsVirtualSession@ClientSession@OMSpWrapper@@QEAA_NXZ")]
                [return: MarshalAs(UnmanagedType.I1)]
                internal static extern bool IsVirtualSession(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?CurrentSequenceNumber@ClientSession@OMSpWrapper@@QEAAEXZ")]
                internal static extern byte CurrentSequenceNumber(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetMaxChunkLength@ClientSession@OMSpWrapper@@QEAAIXZ")]
                internal static extern uint GetMaxChunkLength(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetLegitimationLevel@ClientSession@OMSpWrapper@@QEAAIXZ")]
                internal static extern uint GetLegitimationLevel(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetIsInTransaction@ClientSession@OMSpWrapper@@QEAA_NXZ")]
                [return: MarshalAs(UnmanagedType.I1)]
                internal static extern bool GetIsInTransaction(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetCurrentSequenceType@ClientSession@OMSpWrapper@@QEAAIXZ")]
                internal static extern uint GetCurrentSequenceType(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetIsSecureServer@ClientSession@OMSpWrapper@@QEAA_NXZ")]
                [return: MarshalAs(UnmanagedType.I1)]
                internal static extern bool GetIsSecureServer(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetProxyUpdatePolicy@ClientSession@OMSpWrapper@@QEAAIXZ")]
                internal static extern uint GetProxyUpdatePolicy(global::System.IntPtr instance);

                [SuppressUnmanagedCodeSecurity]
                [DllImport("wrapper_native", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                    EntryPoint="?GetSecurityType@ClientSession@OMSpWrapper@@QEAAIXZ")]
                internal static extern uint GetSecurityType(global::System.IntPtr instance);
            }

            /// <summary>
            /// Each handler below is Cdecl so that native code can call the function pointer made
            /// from it. Every one ends with the IntPtr user pointer passed at registration. The
            /// shape must match the native callback exactly, or arguments will be read from the
            /// wrong places.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void AddLinkRemoteCBHandler(global::System.IntPtr callbackData, uint rid1, uint aidLink, uint rid2, IntPtr user_delegate);

            /// <summary>
            /// The sequence arrives as a uint, although BeginSequenceCB's type argument is a byte.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void BeginSequenceCBHandler(global::System.IntPtr callbackData, uint sequence, IntPtr user_delegate);

            /// <summary>
            /// Receives the RID of the deleted object along with callbackData and the user pointer.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void DeleteObjectRemoteCBHandler(global::System.IntPtr callbackData, uint rid, IntPtr user_delegate);

            /// <summary>
            /// ridArray and errorArray are native pointers with count entries each. A handler
            /// reading them must stop at count and not keep the pointers past the callback unless
            /// the native side says they stay valid.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void DeleteObjectsRemoteCBHandler(global::System.IntPtr callbackData, uint count, global::System.IntPtr ridArray, global::System.IntPtr errorArray, IntPtr user_delegate);

            /// <summary>
            /// responseList is a native pointer with responseList_len entries; the handler must not
            /// read past that length.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void DownloadObjectCBHandler(global::System.IntPtr callbackData, global::System.IntPtr objectPtr, IntPtr responseList, int responseList_len, IntPtr user_delegate);

            /// <summary>
            /// The first argument is the session pointer rather than callbackData, and the two uint
            /// values are the progress figures reported by native code.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void DownloadProgressCBHandler(global::System.IntPtr sessionPtr, uint percentOMSprogress, uint BLprogress, IntPtr user_delegate);

            /// <summary>
            /// Same response list pair as the download handler: a native pointer and an int length.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void EndSequenceCBHandler(global::System.IntPtr callbackData, global::System.IntPtr responseList, int responseList_len, IntPtr user_delegate);

            /// <summary>
            /// isCommit is marshaled as a one-byte bool to match the native parameter.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void EndTransactionCBHandler(global::System.IntPtr callbackData, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool isCommit, IntPtr user_delegate);

            /// <summary>
            /// objectList is a native pointer to count object pointers.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void ExploreCBHandler(global::System.IntPtr callbackData, global::System.IntPtr objectList, uint count, IntPtr user_delegate);

            /// <summary>
            /// links is a native Value pointer for the link data, given with the rid and aidLink it
            /// belongs to.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void GetLinkRemoteCBHandler(global::System.IntPtr callbackData, uint rid, uint aidLink, global::System.IntPtr links, IntPtr user_delegate);

            /// <summary>
            /// aidList and valueList are native pointers, both sized by count.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void GetMultiVariablesRemoteCBHandler(global::System.IntPtr callbackData, uint rid, uint count, global::System.IntPtr aidList, global::System.IntPtr valueList, IntPtr user_delegate);

            /// <summary>
            /// value is a native Value pointer for the variable identified by rid and aid.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void GetVariableRemoteCBHandler(global::System.IntPtr callbackData, uint rid, uint aid, global::System.IntPtr value, IntPtr user_delegate);

            /// <summary>
            /// addressList is a native pointer to count entries, and value is the native Value
            /// result.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void GetVariableSubrangeRemoteCBHandler(global::System.IntPtr callbackData, uint rid, uint count, global::System.IntPtr addressList, global::System.IntPtr value, IntPtr user_delegate);

            /// <summary>
            /// anyVariableList is a native pointer to count entries.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void GetVariablesRemoteCBHandler(global::System.IntPtr callbackData, global::System.IntPtr anyVariableList, uint count, IntPtr user_delegate);

            /// <summary>
            /// ret_, out_ and inout_ are native Value pointers for the invoked method identified by
            /// oid and mid.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void InvokeRemoteMethodCBHandler(global::System.IntPtr callbackData, uint oid, uint mid, global::System.IntPtr ret_, global::System.IntPtr out_, global::System.IntPtr inout_, IntPtr user_delegate);

            /// <summary>
            /// Returns a one-byte bool to native code, hence the I1 return attribute. It receives
            /// the session pointer, not callbackData.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            public delegate bool IsSecurityWithoutTLSAllowedCBHandler(global::System.IntPtr session_ptr, IntPtr user_delegate);

            /// <summary>
            /// key_file is a raw byte pointer paired with key_Len; the handler must read no more
            /// than key_Len bytes.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void LogKeyFileCBHandler(global::System.IntPtr session_ptr, byte* key_file, uint key_Len, IntPtr user_delegate);

            /// <summary>
            /// Only callbackData and the user pointer; any result has to be read from callbackData.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void LoginCBHandler(global::System.IntPtr callbackData, IntPtr user_delegate);

            /// <summary>
            /// Same two-parameter shape as LoginCBHandler.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void LogoutCBHandler(global::System.IntPtr callbackData, IntPtr user_delegate);

            /// <summary>
            /// Receives a subscription object pointer and an int count of changed elements for each
            /// notice.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void NoticeCBHandler(global::System.IntPtr callbackData, global::System.IntPtr subscriptionObject, int changedElements, IntPtr user_delegate);

            /// <summary>
            /// Same parameter list as AddLinkRemoteCBHandler: both RIDs and the link aid.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void RemoveLinkRemoteCBHandler(global::System.IntPtr callbackData, uint rid1, uint aidLink, uint rid2, IntPtr user_delegate);

            /// <summary>
            /// strPath is a byte pointer with strLen bytes, and addressPath is a native pointer
            /// described by count.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void ResolveAddressRemoteCBHandler(global::System.IntPtr callbackData, byte* strPath, uint strLen, uint count, global::System.IntPtr addressPath, IntPtr user_delegate);

            /// <summary>
            /// Receives the aid list and a response list as native pointers with separate counts,
            /// number and numberResponse.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void SetMultiVariablesRemoteCBHandler(global::System.IntPtr callbackData, uint rid, uint number, global::System.IntPtr aidList, global::System.IntPtr responseList, uint numberResponse, IntPtr user_delegate);

            /// <summary>
            /// Shape reused by SetVersionRemoteCB and UpdateSubscriptionCB as well as
            /// SetVariableRemoteCB: two uint values plus the user pointer.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void SetVariableRemoteCBHandler(global::System.IntPtr callbackData, uint rid, uint aid, IntPtr user_delegate);

            /// <summary>
            /// addressList is a native pointer to count entries describing the written subrange.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void SetVariableSubrangeRemoteCBHandler(global::System.IntPtr callbackData, uint rid, uint count, global::System.IntPtr addressList, IntPtr user_delegate);

            /// <summary>
            /// Same shape as GetVariablesRemoteCBHandler: a native list pointer and its count.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void SetVariablesRemoteCBHandler(global::System.IntPtr callbackData, global::System.IntPtr anyVariableList, uint count, IntPtr user_delegate);

            /// <summary>
            /// Only callbackData and the user pointer, like the login and logout handlers.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public delegate void StartTransactionCBHandler(global::System.IntPtr callbackData, IntPtr user_delegate);

            /// <summary>
            /// Both bool inputs and the bool result are marshaled as one byte. The two byte
            /// pointers each come with a uint length, and certificate_chain is a native pointer
            /// sized by chain_length.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            public delegate bool VerifyConnectionCBHandler(global::System.IntPtr session_ptr, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool certificates_ok, uint chain_length, global::System.IntPtr certificate_chain, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool address_ok, byte* remote_address, uint remote_addrLen, byte* certificate_addresses, uint cert_addrLen, IntPtr user_delegate);
        }
    }
}
