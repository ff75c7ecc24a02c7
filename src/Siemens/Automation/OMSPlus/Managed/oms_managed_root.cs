using System;
using OMSpWrapper = OMSp_managed_linux.OMSpWrapper;
namespace Siemens.Automation.OMSPlus.Managed
{
    #region Rid
    /// <param>
    /// <c>Rid</c> is the one element of object reference.
    /// </param>
    [Serializable]
    public struct Rid
    {
        private UInt32 m_rid;
        /// <param>
        /// Constructor
        /// <param name="rid">Sets the object ID field of <c>Rid</c></param>
        /// </param>
        public Rid(UInt32 rid) { m_rid = rid; }
        /// <param>
        /// <c>RID</c> is a handle to an object in the OMS tree. <c>RID</c> is unique
        /// in a OMS system (excluding the REMOTE objects).
        /// </param>
        public UInt32 RID
        {
            get { return m_rid; }
            set { m_rid = value; }
        }
    }
    #endregion
    #region RidNS
    /// <param>
    /// <c>RidNS</c> includes a RID and a namespace ID. It is one element of object reference.
    /// </param>
    [Serializable]
    public struct RidNS
    {
        private UInt32 m_rid;
        private UInt32 m_ns;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="rid">The RID value.</param>
        /// <param name="ns">The namespace ID.</param>
        public RidNS(UInt32 rid, UInt32 ns) { m_rid = rid; m_ns = ns; }
        /// <summary>
        /// Constructor with the namespace ID set to zero.
        /// </summary>
        /// <param name="rid">The RID value. The namespaceID is set to 0.</param>
        public RidNS(UInt32 rid) { m_rid = rid; m_ns = 0; }
        /// <summary>
        /// The RID value.
        /// </summary>
        public UInt32 RID
        {
            get { return m_rid; }
            set { m_rid = value; }
        }
        /// <summary>
        /// The Namespace ID value.
        /// </summary>
        public UInt32 NamespaceID
        {
            get { return m_ns; }
            set { m_ns = value; }
        }
    }
    #endregion
    #region class Root
    /// <summary>
    /// <c>Root</c> represents the <c>Root</c> object in the OMS Plus tree. Since <c>Root</c> is a singleton
    /// object, creating multiple instances of the <c>Root</c> object on the client-side is unnecessary.
    /// All other coding examples rely on <c>Root</c>.
    /// </summary>
    public class Root : Object
    {
        /// <summary>
        /// Constructs a <c>Root</c> .
        /// </summary>
        public Root()
            : base(null)
        {
            //m_obj_ptr is set in Object base class constructor
            //need to reassign the instance ptr upcasted to OMSpWrapper.Root
            m_obj_ptr = new OMSpWrapper.Root();
            // The container is built lazily on first access of ClientSessionContainer, so it
            // starts out null here.
            m_SessionContainer = null;
        }
        // Destructor
        ~Root()
        {
            // Runs only from the finalizer, so it passes false and leaves managed members to the
            // collector.
            Dispose(false);
        }

        #region public functions
        /// <summary>
        /// Sets the range of available RIDs for the local root (the runtime Root not memory RIDs).
        /// </summary>
        /// <param name="startRid">RID that indicates the start of the available range of RIDs.</param>
        /// <param name="endRid">RID that indicates the End of the available range of RIDs.</param>
        /// <returns>An <c>Error</c> code. OMS_OK means the operation is successful.</returns>
        public Error SetRIDRange(UInt32 startRid, UInt32 endRid)
        {
            return new Error(WrapperRootObject.SetRIDRange(startRid, endRid));
        }
        /// <summary>
        /// <c>StartClient</c> enables the client-side management of the multiple sessions. It must be called before
        /// any session calls (<c>NewClientSession</c> and <c>SetClientSession</c>).
        /// </summary>
        /// <returns>OMS_OK means the operation is successful.</returns>
        public Error StartClient()
        {
            // The mutex is static, so starting and stopping the client are serialized across every
            // Root instance in the process.
            m_StartClientMutex.WaitOne();
            long tempError = WrapperRootObject.StartClient();
            m_StartClientMutex.ReleaseMutex();
            return new Error(tempError);
        }
        /// <summary>
        /// <c>StopClient</c> deletes all sessions and also disables the session management.
        /// </summary>
        public void StopClient()
        {
            m_StartClientMutex.WaitOne();
            // The callback delegate handles are static on ClientSession and shared by all
            // sessions; they are freed before the native stop, and the IsAllocated checks make a
            // repeated StopClient harmless.
            if (ClientSession.s_gchSecurityCBDelegate.IsAllocated)
            {
                ClientSession.s_gchSecurityCBDelegate.Free();
            }
            if (ClientSession.s_gchVerifyConnectionCBDelegate.IsAllocated)
            {
                ClientSession.s_gchVerifyConnectionCBDelegate.Free();
            }
            // Runs while the mutex is still held, so a concurrent StartClient cannot interleave
            // with the teardown.
            WrapperRootObject.StopClient();
            m_StartClientMutex.ReleaseMutex();
        }
        /// <summary>
        /// <c>ClientSessionContainer</c> provides the container of the client sessions.
        /// </summary>
        public ClientSessions ClientSessionContainer
        {
            get
            {
                if (m_SessionContainer == null)
                {
                    OMSpWrapper.ClientSessions unmanagedClientSessionsContainer = new OMSpWrapper.ClientSessions();
                    // A null result means no container was obtained; the fresh wrapper is then
                    // disposed and the getter returns null, so a later access tries again.
                    if (WrapperRootObject.GetClientSessionsContainer(unmanagedClientSessionsContainer) != null)
                    {
                        m_SessionContainer = new ClientSessions(unmanagedClientSessionsContainer);
                    }
                    else
                    {
                        unmanagedClientSessionsContainer.Dispose(true);
                    }
                }
                return m_SessionContainer;
            }
        }
        /// <summary>
        /// <c>GetSHA1Hash</c> returns the binary SHA-1 hash value of the input string.
        /// Example:
        /// <code>
        /// byte[] hash;
        /// System.Text.Encoding enc = new System.Text.UTF8Encoding();
        /// OMS.GetSHA1Hash(enc.GetString(userInputBinary), ref hash);
        /// </code>
        /// </summary>
        /// <param name="text">The input string.</param>
        /// <param name="hash">The output array containing the SHA-1 hash value of the input string.
        /// The array is dynamically allocated.</param>
        /// <returns>An Error code. OMS_OK means the GetSHA1Hash() call is successful.
        /// A non-OMS_OK return means the call has failed.</returns>
        public unsafe Error GetSHA1Hash(string text, ref byte[] hash)
        {
            if (text == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }

            byte* wtext = null;
            Byte size = 0;

            byte[] utf8 = Value.StringToUTF8(text);
            // The length passed excludes the last byte of the UTF-8 array; for "abc" the array
            // holds 4 bytes and 3 is passed.
            long cferror01 = WrapperRootObject.GetSHA1Hash(utf8, (UInt32)(utf8.Length - 1), &wtext, &size);

            Error error = new Error(cferror01);
            // On failure hash is left as it was and the native buffer is not released.
            if (error.Failed)
            {
                return error;
            }

            // size is a single byte, so at most 255 hash bytes can be copied.
            hash = new Byte[size];
            for (int i = 0; i < size; i++)
            {
                hash[i] = wtext[i];
            }

            // The native buffer is freed only after every byte has been copied into the managed
            // array.
            WrapperRootObject.ReleaseGetSHA1Hash(wtext);

            return error;
        }
        /// <summary>
        /// <c>GetRIDRange</c> gets the available RID range.
        /// </summary>
        /// <param name="startRid">The start RID of the available RID range.</param>
        /// <param name="endRid">The end RID of the available RID range.</param>
        public void GetRIDRange(ref UInt32 startRid, ref UInt32 endRid)
        {
            WrapperRootObject.GetRIDRange(ref startRid, ref endRid);
        }
        /// <summary>
        /// <c>GetFreeRID</c> returns a free RID.
        /// </summary>
        /// <returns> a free RID.
        /// </returns>
        public virtual UInt32 GetFreeRID()
        {
            // Each call reads the FreeRid property of the wrapper anew.
            return (WrapperRootObject.FreeRid);
        }
        /// <summary>
        /// <c>GetCacheCount</c> gets the count of cached items.
        /// </summary>
        /// <returns>The cache count.
        /// </returns>
        public static UInt32 GetCacheCount()
        {
            return OMSpWrapper.Root.CacheCount;
        }
        #endregion
        #region private members
        /// <summary>
        /// The base class stores the pointer as a general wrapper object; this cast assumes the
        /// constructor replaced it with a wrapper Root.
        /// </summary>
        private OMSpWrapper.Root WrapperRootObject { get { return (OMSpWrapper.Root)m_obj_ptr; } }

        private ClientSessions m_SessionContainer;

        /// <summary>
        /// Static, so one lock guards StartClient and StopClient for the whole process.
        /// </summary>
        private static System.Threading.Mutex m_StartClientMutex = new System.Threading.Mutex();
        #endregion
    }
    #endregion
}
