using System;
using System.Runtime.InteropServices;
using OMSpWrapper = OMSp_managed_linux.OMSpWrapper;
namespace Siemens.Automation.OMSPlus.Managed
{
    #region class StreamSource
    /// <summary>
    /// class <c>StreamSource</c> specifies the interface that is required for a stream target to support.
    /// </summary>
    public partial class StreamSource : IDisposable
    {
        // Default Constructor
        /// <summary>
        /// <c>StreamSource</c> represents the source of a streaming operation. It is the abstraction of whatever is driving the read streaming procedure.
        /// </summary>
        public StreamSource()
        {
            // Only the public constructor registers callbacks; the internal one wraps an existing
            // native source as it is.
            m_wstreamsource = new OMSpWrapper.StreamSource();
            InitAndRegisterCallbacks();
        }
        internal StreamSource(OMSpWrapper.StreamSource streamSource)
        {
            m_wstreamsource = streamSource;
        }
        /// <summary>
        /// The Destructor of class <c>StreamSource</c>
        /// </summary>
        ~StreamSource()
        {
            // The finalizer passes true, unlike Root, so the native wrapper is disposed from the
            // finalizer thread as well.
            Dispose(true);
        }
        #region public member functions and properties
        /// <summary>
        /// Release the resource of this <c>StreamSource</c>
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// A <c>Dispose</c> function with a <c>bool</c> argument
        /// </summary>
        /// <param name="disposing">If it is called by the destructor or the public dispose function.</param>
        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose returns here because the wrapper is set to null on the first one.
            if (m_wstreamsource == null)
                return;
            if (disposing)
            {
                m_wstreamsource.Dispose(true);
                m_wstreamsource = null;
                m_isDisposed = true;
            }
        }
        /// <summary>
        /// <c>GetLength</c> must return the number of bytes available for reading on success.<br/>
        /// In particular, StreamSource the length is the number<br/>
        /// of bytes that are available for reading from the StreamSource.<br/>
        /// If the length of the StreamSource is unknown StreamingInterface::UnknownLength<br/>
        /// MUST be returned.
        /// </summary>
        /// <param name="length">On return, the number of available bytes of data in the StreamSource.</param>
        /// <returns>OMS_OK if the length of the StreamSource could be determined.</returns>
        public virtual Error GetLength(ref UInt32 length)
        {
            // The default implementations all return NotImplemented; a derived class has to
            // override them.
            return Error.OmsSetOmsError(ErrorCode.NotImplemented, GenericErrorCode.InvalidArgumentValue);
        }
        /// <summary>
        /// <c>Read</c> is called by the target to transfer data from the source.
        /// Upon an OMSOK return all bytes specified by "count" are sucessfully transfered from the given buffer.<br/>
        /// A return value OMS_STREAMING_INTF_PARTIAL_READ indicates that parts of the data could be<br/>
        /// collected from the source<br/>
        /// The number of bytes actually read must be returned in the count parameter.<br/>
        /// </summary>
        /// <param name="buffer">An array of bytes to hold the data.</param>
        /// <param name="count">On entry, the number of bytes to be read. On return the actual number of bytes transfered.</param>
        /// <returns>Returns OMS_OK if the entire range specified by "count" is successfully read from the source.<br/>
        /// A return value OMS_STREAMING_INTF_PARTIAL_READ  indicates that only parts of the data could be collected<br/>
        /// from the source, the number of bytes actually read must be returned in the count parameter for consistency<br/>
        /// reasons<br/>
        /// </returns>
        public virtual Error Read(byte[] buffer, ref UInt32 count)
        {
            return Error.OmsSetOmsError(ErrorCode.NotImplemented, GenericErrorCode.InvalidArgumentValue);
        }
        /// <summary>
        /// <c>ReadFinished</c> is called by the target after a read operation has been completed, <br/>
        /// the read operation is in the "err" parameter.<br/>
        /// This method can be used to cleanup any resources used <br/>
        /// by the StreamSource on completion of the read operation.<br/>
        /// </summary>
        /// <param name="err">The result of the read operation</param>
        /// <returns>OMS_ERROR will be returned if the StreamSource fails to cleanup. OMS_OK otherwise. If the read finished on the event of termination of data read, <br/>
        ///the return value of this method does not provide much interest.</returns>
        public virtual Error ReadFinished(Error err)
        {
            return Error.OmsSetOmsError(ErrorCode.NotImplemented, GenericErrorCode.InvalidArgumentValue);
        }
        /// <summary>
        /// <c>IsDisposed</c> if the pointer to the unmanaged object is null. If true this indicates that the StreamSource
        /// object is in valid.
        /// </summary>
        public bool IsDisposed { get { return m_isDisposed; } }
        #endregion

        #region private member functions
        private unsafe void InitAndRegisterCallbacks()
        {
            // The delegates are kept in fields so the collector cannot reclaim them while native
            // code still holds the callback pointers.
            m_GetLengthHandler = new OMSpWrapper.StreamSource.GetLengthCBHandler(MyGetLengthHandler);
            m_ReadHandler = new OMSpWrapper.StreamSource.ReadCBHandler(MyReadHandler);
            m_ReadFinishedHandler = new OMSpWrapper.StreamSource.ReadFinishCBHandler(MyReadFinishedHandler);

            // Registration must follow the assignments above, since the fields are what keep the
            // delegates alive.
            UnmanagedObject.RegisterStreamSourceCB(m_GetLengthHandler, m_ReadHandler, m_ReadFinishedHandler);
        }

        /// <summary>
        /// The native result code is wrapped, passed to the overridable ReadFinished, and its
        /// complete code returned to native code.
        /// </summary>
        private Int64 MyReadFinishedHandler(Int64 err) { Error e = new Error(err); return ReadFinished(e).CompleteCode; }
        #endregion

        #region private members
        /// <summary>
        /// <c>UnmanagedObject</c>		The unmanaged <c>StreamSource</c>.
        /// </summary>
        internal OMSpWrapper.StreamSource UnmanagedObject { get { return m_wstreamsource; } }

        private OMSpWrapper.StreamSource m_wstreamsource;

        private bool m_isDisposed = false;

        internal OMSpWrapper.StreamSource.GetLengthCBHandler m_GetLengthHandler;
        internal OMSpWrapper.StreamSource.ReadCBHandler m_ReadHandler;
        internal OMSpWrapper.StreamSource.ReadFinishCBHandler m_ReadFinishedHandler;
        #endregion
    }
    #endregion

    #region class StreamTarget
    /// <summary>
    /// class <c>StreamTarget</c> specifies the interface that is required for a stream source to support.
    /// </summary>
    public class StreamTarget : IDisposable
    {
        /// <summary>
        /// The default Constructor of class <c>StreamTarget</c>
        /// </summary>
        public StreamTarget()
        {
            m_streamtarget = new OMSpWrapper.StreamTarget();
            InitializeandRegisterCallbacks();
        }
        /// <summary>
        /// The Destructor of class <c>StreamTarget</c>
        /// </summary>
        ~StreamTarget()
        {
            Dispose(true);
        }
        #region public member functions and properties
        /// <summary>
        /// Release the resource of this <c>StreamTarget</c>
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// A <c>Dispose</c> function with a <c>bool</c> argument
        /// </summary>
        /// <param name="disposing">If it is called by the destructor or the public dispose function.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (m_streamtarget == null)
                return;
            if (disposing)
            {
                m_streamtarget.Dispose(true);
                m_streamtarget = null;
                m_isDisposed = true;
            }
        }
        /// <summary>
        /// <c>SetLength</c> is called by the source to notify the target that the <br/>
        /// given length is available to be read from the source.<br/>
        /// </summary>
        /// <param name="length">Number of bytes that are available in the source.</param>
        /// <returns>OMS_OK if the length of the StreamTarget could be set.<br/>
        /// OMS_ERROR if the StreamTarget cannot hold the optimized length of data.
        /// </returns>
        public virtual Error SetLength(UInt32 length)
        {
            return Error.OmsSetOmsError(ErrorCode.NotImplemented, GenericErrorCode.InvalidArgumentValue);
        }
        /// <summary>
        /// <c>Write</c> is called by the source to transfer data to the target.<br/>
        /// All bytes specified by "count" are sucessfully transfered from the given buffer upon return with OMSOK.<br/>
        /// A return of OMS_STREAMING_INTF_PARTIAL_WRITE indicates a parts of the data could be transfered to the target<br/>
        /// The number of bytes actually written is denoted by the count parameter.<br/>
        /// </summary>
        /// <param name="buffer">A reference to the data to transfer</param>
        /// <param name="count">The number of bytes to transfer.</param>
        /// <returns>Returns OMS_OK if the entire range specified by "count" is successfully written to the <br/>
        /// target.A return value of OMS_STREAMING_INTF_PARTIAL_WRITE::indicates a parts of the data could be <br/>
        /// transfered to the target, the number of bytes actually written is denoted by the count parameter for<br/>
        /// consistency reasons<br/>
        /// </returns>
        public virtual Error Write(byte[] buffer, UInt32 count)
        {
            return Error.OmsSetOmsError(ErrorCode.NotImplemented, GenericErrorCode.InvalidArgumentValue);
        }
        /// <summary>
        /// <c>WriteFinished</c> is called by the <c>StreamTarget</c> to notify <br/>
        /// that the operation has been completed and whether it has been successful.<br/>
        /// </summary>
        /// <param name="err">The result of the write operation.</param>
        /// <returns>OMS_OK</returns>
        public virtual Error WriteFinished(Error err)
        {
            return Error.OmsSetOmsError(ErrorCode.NotImplemented, GenericErrorCode.InvalidArgumentValue);
        }
        /// <summary>
        /// <c>IsDisposed</c> if the pointer to the unmanaged object is null. If true this indicates that the StreamTarget
        /// object is in valid.
        /// </summary>
        public bool IsDisposed { get { return m_isDisposed; } }
        #endregion

        #region private member functions
        private void InitializeandRegisterCallbacks()
        {
            m_SetLengthHandler = new OMSpWrapper.StreamTarget.SetLengthCBHandler(MySetLengthHandler);
            m_WriteHandler = new OMSpWrapper.StreamTarget.WriteCBHandler(MyWriteHandler);
            m_WriteFinishedHandler = new OMSpWrapper.StreamTarget.WriteFinishCBHandler(MyWriteFinishedHandler);

            UnmanagedObject.RegisterStreamTargetCB(m_SetLengthHandler, m_WriteHandler, m_WriteFinishedHandler);
        }

        private Int64 MySetLengthHandler(UInt32 length)
        {
            return SetLength(length).CompleteCode;
        }
        private Int64 MyWriteHandler(IntPtr buffer, UInt32 count)
        {
            // A new managed array is allocated and filled with a copy of the native buffer on each
            // call, so Write never sees native memory.
            byte[] dotNetBuffer = new byte[count];
            // count is cast to int, so a count above int.MaxValue would overflow.
            Marshal.Copy(buffer, dotNetBuffer, 0, (int)count);
            return Write(dotNetBuffer, count).CompleteCode;
        }
        private Int64 MyWriteFinishedHandler(Int64 err)
        {
            return WriteFinished(new Error(err)).CompleteCode;
        }
        #endregion

        #region private members
        /// <summary>
        /// <c>UnmanagedObject</c>		The unmanaged <c>StreamTarget</c>.
        /// </summary>
        internal OMSpWrapper.StreamTarget UnmanagedObject { get { return m_streamtarget; } }

        private OMSpWrapper.StreamTarget m_streamtarget;

        private bool m_isDisposed = false;

        internal OMSpWrapper.StreamTarget.SetLengthCBHandler m_SetLengthHandler;
        internal OMSpWrapper.StreamTarget.WriteCBHandler m_WriteHandler;
        internal OMSpWrapper.StreamTarget.WriteFinishCBHandler m_WriteFinishedHandler;
        #endregion
    }
    #endregion

    #region class StreamingInterface
    /// <summary>
    /// class <c>StreamingInterface</c> provides the functions for the stream interface.
    /// </summary>
    public class StreamingInterface : IDisposable
    {
        /// <summary>
        /// The Constructor of class <c>StreamingInterface</c>
        /// </summary>
        public StreamingInterface()
        {
            m_streaminterface = new OMSpWrapper.StreamingInterface();
            InitializeandRegisterCallbacks();
        }
        /// <summary>
        /// The Destructor of class <c>StreamingInterface</c>
        /// </summary>
        ~StreamingInterface()
        {
            Dispose(true);
        }
        #region public members and functions

        /// <summary>
        /// <c>Dispose</c> represents the public dispose function.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// A <c>Dispose</c> function with a <c>bool</c> argument
        /// </summary>
        /// <param name="disposing">If it is called by the destructor or the public dispose function.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (m_streaminterface == null)
                return;
            if (disposing)
            {
                m_streaminterface.Dispose(true);
                m_streaminterface = null;
                m_isDisposed = true;
            }
        }
        /// <summary>
        /// <c>GetStreamSource</c> is called by OMS+ to initialize a StreamSource.<br/>
        /// It returns the StreamSource Object when the source has been initialized and only then.<br/>
        /// The client has to derive this class and return an object of the derived class.<br/>
        /// The StreamSource is assumed to hold all the necessary values for the succeeding operations.<br/>
        /// Therfore the StreamSource has to be initialized inside this method.<br/>
        /// </summary>
        /// <param name="source">The resource to be returned. Class StreamSource is returned or one of its derivatives.<br/>
        /// Set to "null" if the return value is not OMS_OK.</param>
        /// <param name="rid">The rid of the object the Source is associated with.</param>
        /// <param name="aid">The aid of the object which the source should return its contents of or UINT32_MAX if a value complete with the passed RID is associated.</param>
        /// <param name="cb">The callback method to notify when the stream has been completed or null. Invoking the callback is indispensable if the stream is started<br/>
        /// inside the GetStreamSource method, and cannot be finished when it returns!<br/>
        /// The callback needs to be defined like StreamingCallback(OMSStreamData* stream, Int32 error).<br/>
        /// </param>
        /// <returns>OMS_OK if the StreamSource was initialized successful.</returns>
        public virtual Error GetStreamSource(ref StreamSource source, UInt32 rid, UInt32 aid, StreamingCallback cb)
        {
            source = null;
            return Error.OmsSetOmsError(ErrorCode.NotImplemented, GenericErrorCode.InvalidArgumentValue);
        }
        /// <summary>
        /// <c>GetStreamTarget</c> is called by OMS+ to initialize a StreamTarget.<br/>
        /// It returns the StreamTarget Object when the target has been initialized and only then.<br/>
        /// The client has to derive this class and return an object of the derived class.<br/>
        /// The StreamTarget is assumed to hold all the necessary values for the succeeding operations.<br/>
        /// Therfore the StreamTarget has to be initialized inside this method.<br/>
        /// </summary>
        /// <param name="target">The resource to be returned. Class StreamTarget is returned or one of its derivatives.<br/>
        /// Set to "null" if the return value is not OMS_OK.</param>
        /// <param name="rid">The rid of the object the Target is associated with.</param>
        /// <param name="aid">The aid of the object which the target should receive its contents of or UINT32_MAX if a value complete with the passed RID is associated.</param>
        /// <param name="cb">The callback method to notify when the stream has been completed or null. Invoking the callback is indispensable if the stream is started<br/>
        /// inside the GetStreamTarget method, and cannot be finished when it returns!<br/>
        /// The callback needs to be defined like StreamingCallback(OMSStreamData* stream, Int32 error).<br/>
        /// </param>
        /// <returns>OMS_OK if the StreamTarget was initialized successful.</returns>
        public virtual Error GetStreamTarget(ref StreamTarget target, UInt32 rid, UInt32 aid, StreamingCallback cb)
        {
            target = null;
            return Error.OmsSetOmsError(ErrorCode.NotImplemented, GenericErrorCode.InvalidArgumentValue);
        }
        /// <summary>
        /// <c>IsDisposed</c> if the pointer to the unmanaged object is null. If true this indicates that the StreamingInterface
        /// object is in valid.
        /// </summary>
        public bool IsDisposed { get { return m_isDisposed; } }
        #endregion

        #region private member functions
        private void InitializeandRegisterCallbacks()
        {
            m_ssHandler = new OMSpWrapper.StreamingInterface.GetStreamSourceCBHandler(MyStreamSourceHandler);
            m_stHandler = new OMSpWrapper.StreamingInterface.GetStreamTargetCBHandler(MyStreamTargetHandler);
            // No streaming callback delegate is registered; only source and target handlers are
            // passed to native code.
            m_sbHandler = null;

            UnmanagedObject.RegisterStreamInterfaceCB(m_ssHandler, m_stHandler);
        }
        private unsafe Int64 MyStreamSourceHandler(IntPtr sourcePtr, UInt32 rid, UInt32 aid, IntPtr streamingCBPtr)
        {
            StreamSource source = null;
            StreamingCallback streamingCB = null;
            // Native code passes the address of its callback pointer; the callback is turned into
            // a delegate only when it is set, otherwise the override receives null.
            if ((streamingCBPtr != IntPtr.Zero) && (*(IntPtr*)streamingCBPtr != IntPtr.Zero))
            {
                streamingCB = Marshal.GetDelegateForFunctionPointer(*(IntPtr*)streamingCBPtr, typeof(StreamingCallback)) as StreamingCallback;
            }
            Error err = GetStreamSource(ref source, rid, aid, streamingCB);

            OMSpWrapper.StreamSource.__Internal* member = (OMSpWrapper.StreamSource.__Internal*)sourcePtr;
            // The native callback pointers of the returned source are copied into the slot native
            // code passed in, and the source receives the native interface pointer, linking both
            // ends.
            if ((source != null) && (source.UnmanagedObject != null))
            {
                OMSpWrapper.StreamSource.__Internal* temp = (OMSpWrapper.StreamSource.__Internal*)source.UnmanagedObject.__Instance;
                member->m_cb_gl_ptr = temp->m_cb_gl_ptr;
                member->m_cb_read_ptr = temp->m_cb_read_ptr;
                member->m_cb_rf_ptr = temp->m_cb_rf_ptr;
                member->m_isDisposed = temp->m_isDisposed;
                temp->m_native_intf_ptr = member->m_native_intf_ptr;
                return err.CompleteCode;
            }
            // With no usable source the native slot is marked disposed, but the error code from
            // the override is still returned.
            member->m_isDisposed = Convert.ToByte(true);
            return err.CompleteCode;
        }
        private unsafe Int64 MyStreamTargetHandler(IntPtr targetPtr, UInt32 rid, UInt32 aid, IntPtr streamingCBPtr)
        {
            StreamTarget target = null;
            StreamingCallback streamingCB = null;
            if ((streamingCBPtr != IntPtr.Zero) && (*(IntPtr*)streamingCBPtr != IntPtr.Zero))
            {
                streamingCB = Marshal.GetDelegateForFunctionPointer(*(IntPtr*)streamingCBPtr, typeof(StreamingCallback)) as StreamingCallback;
            }
            Error err = GetStreamTarget(ref target, rid, aid, streamingCB);

            OMSpWrapper.StreamTarget.__Internal* member = (OMSpWrapper.StreamTarget.__Internal*)targetPtr;

            // Same linking as for sources, using the target's set-length, write and write-finished
            // callbacks.
            if ((target != null) && (target.UnmanagedObject != null))
            {
                OMSpWrapper.StreamTarget.__Internal* temp = (OMSpWrapper.StreamTarget.__Internal*)target.UnmanagedObject.__Instance;
                member->m_cb_sl_ptr = temp->m_cb_sl_ptr;
                member->m_cb_wf_ptr = temp->m_cb_wf_ptr;
                member->m_cb_write_ptr = temp->m_cb_write_ptr;
                member->m_isDisposed = temp->m_isDisposed;
                temp->m_native_intf_ptr = member->m_native_intf_ptr;
                return err.CompleteCode;
            }
            // A missing target marks the native slot disposed.
            member->m_isDisposed = Convert.ToByte(true);
            return err.CompleteCode;
        }
        #endregion

        #region private members
        internal OMSpWrapper.StreamingInterface.GetStreamSourceCBHandler m_ssHandler;
        internal OMSpWrapper.StreamingInterface.GetStreamTargetCBHandler m_stHandler;
        internal OMSpWrapper.StreamingInterface.StreamingCallback m_sbHandler;
        /// <summary>
        /// <c>UnmanagedObject</c>		The unmanaged <c>StreamingInterface</c>.
        /// </summary>
        internal OMSpWrapper.StreamingInterface UnmanagedObject { get { return m_streaminterface; } }

        private OMSpWrapper.StreamingInterface m_streaminterface;

        private bool m_isDisposed = false;

        /// <summary>
        /// <c>UnknownLength</c>				Default value of unknown length.
        /// </summary>
        public static UInt32 UnknownLength = 0xffffffff;
        #endregion
    }
    #endregion
}
