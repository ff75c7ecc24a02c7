using System;
using OMSpWrapper = OMSp_managed_linux.OMSpWrapper;
namespace Siemens.Automation.OMSPlus.Managed
{
    #region class ServiceCBData
    /// <summary>
    /// <c>ServiceCBData</c> discribes the data structure for response callback function data.
    /// </summary>
    [Serializable]
    public class ServiceCBData
    {
        // Constructor
        internal unsafe ServiceCBData(IntPtr cbData)
        {
            // cbData must point to a native callback data block with the wrapper's internal
            // layout.
            OMSpWrapper.ServiceCBData.__Internal* tData = (OMSpWrapper.ServiceCBData.__Internal*)cbData;

            m_session_ptr = null;
            if ((*tData).m_session_ptr != IntPtr.Zero)
            {
                // The native session is wrapped with false as the ownership flag, so this managed
                // object does not free the session.
                OMSpWrapper.ClientSession t1 = OMSpWrapper.ClientSession.__CreateInstance(*((OMSpWrapper.ClientSession.__Internal*)(*tData).m_session_ptr), false);
                m_session_ptr = new ClientSession(t1);
            }
            m_responseExtension = null;
            // A null extension pointer leaves ResponseExtension null.
            if ((*tData).m_responseExtension != IntPtr.Zero)
            {
                // Wrapped without ownership, as for the session above.
                OMSpWrapper.Object t2 = OMSpWrapper.Object.__CreateInstance(*((OMSpWrapper.Object.__Internal*)(*tData).m_responseExtension), false);
                m_responseExtension = new Object(t2);
            }
            m_error = new Error((*tData).m_error);
            m_requestID = (*tData).m_requestID;
            m_timestamp = new Timestamp((*tData).m_timestamp);
            m_elapsedTime = new Timespan((*tData).m_elapsedTime);
            m_progressInfo = (*tData).m_progressInfo;
        }

        /// <summary>
        /// <c>ServiceCBData</c> Constructor
        /// </summary>
        /// <param name="Session">The ClientSession which the response is for.</param>
        /// <param name="Result">Error code of SendReceive request.</param>
        /// <param name="RequestID">Request ID.</param>
        /// <param name="CallbackTime">Timestamp of response callback.</param>
        /// <param name="ElapsedTime">ElapsedTime of SendReceive request. the difference between CallbackTime and timestamp.</param>
        /// <param name="ProgressInformation">Reponse progress information.</param>
        /// <param name="ResponseExtension">Response extension contains additional information of this request.</param>
        public ServiceCBData(ClientSession Session, Error Result, int RequestID, Timestamp CallbackTime, Timespan ElapsedTime, UInt32 ProgressInformation, Object ResponseExtension)
        {
            m_session_ptr = Session;
            m_error = Result;
            m_requestID = RequestID;
            // The start time is stored instead of the callback time; CallbackTime adds ElapsedTime
            // back, so 1000 minus 200 is stored as 800 and read back as 1000.
            Int64 tInt64 = CallbackTime.Int64Value - ElapsedTime.Int64Value;
            // Timestamp is set through its property on the field itself, so it must be a struct
            // for this to compile without a prior instance.
            m_timestamp.Int64Value = tInt64;
            m_elapsedTime = ElapsedTime;
            m_progressInfo = ProgressInformation;
            m_responseExtension = ResponseExtension;
        }
        #region public properties
        /// <summary>
        /// <c>Session</c> returns the session that has made the request associated with the callback.
        /// </summary>
        public ClientSession Session { get { return m_session_ptr; } }

        /// <summary>
        /// <c>Result</c> returns the result of the SendReceive call.
        /// </summary>
        public Error Result { get { return m_error; } }
        /// <summary>
        /// <c>RequestID</c> returns the Request ID of the request associated with the callback.
        /// </summary>
        public int RequestID { get { return m_requestID; } }
        /// <summary>
        /// <c>CallbackTime</c> returns the time of the start of the callback.
        /// </summary>
        public Timestamp CallbackTime { get { return new Timestamp(m_timestamp.Int64Value + m_elapsedTime.Int64Value); } }
        /// <summary>
        /// <c>ElapsedTime</c> returns the amount of time needed to complete the request.
        /// </summary>
        public Timespan ElapsedTime { get { return m_elapsedTime; } }
        /// <summary>
        /// <c>ProgressInformation</c> returns progress information on the request.
        /// </summary>
        public UInt32 ProgressInformation { get { return m_progressInfo; } }
        /// <summary>
        /// <c>ResponseExtension</c> returns an extended object for the SendReceive callback.
        /// </summary>
        public Object ResponseExtension { get { return m_responseExtension; } }

        #endregion

        #region private members
        /// <summary>
        /// <c>m_session_ptr</c>			The client session on which the response arrived.
        /// </summary>
        private ClientSession m_session_ptr;
        private Error m_error;
        private Int32 m_requestID;
        private Timestamp m_timestamp;
        private Timespan m_elapsedTime;
        private UInt32 m_progressInfo;
        private Object m_responseExtension;
        #endregion
    }
    #endregion

    #region class ActivateResponse
    /// <summary>
    /// <c>ActivateResponse</c> specifies the response callback data of an activate request.
    /// </summary>
    public class ActivateResponse
    {
        // constructor
        internal unsafe ActivateResponse(IntPtr pActivateResponse)
        {
            OMSpWrapper.ActivateResponse.__Internal* pAR = (OMSpWrapper.ActivateResponse.__Internal*)pActivateResponse;
            m_requestType = pAR->itemType;
            m_error = new Error(pAR->error);
            // The activate response's rid and aid are wrapped by value; the native block is not
            // kept after construction.
            m_rid1 = new Rid(pAR->rid);
            m_aid = new Aid(pAR->aid);
        }
        // public properties
        /// <summary>
        /// The Request type of this activate response.
        /// </summary>
        public UInt32 RequestType { get { return m_requestType; } }
        /// <summary>
        /// The Result of this activate response.
        /// </summary>
        public Error Result { get { return m_error; } }
        /// <summary>
        /// The Rid of this activate response.
        /// </summary>
        public Rid RID { get { return m_rid1; } }
        /// <summary>
        /// The Aid of this activate response.
        /// </summary>
        public Aid AID { get { return m_aid; } }
        /// <summary>
        /// The AdditionalInformation of this activate response.
        /// </summary>
        public Value AdditionalInformation { get { Value ret = new Value(); return ret; } }

        #region private members

        private UInt32 m_requestType;
        private Error m_error;
        private Rid m_rid1;
        private Aid m_aid;
        #endregion
    }
    #endregion
}
