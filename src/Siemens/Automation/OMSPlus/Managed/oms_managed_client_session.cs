using System;
using System.Runtime.InteropServices;

namespace Siemens.Automation.OMSPlus.Managed
{
	/// <summary>
	/// A session to a remote address, created by <see cref="ClientSessions"/>. The instance owns
	/// its wrapper session, which ClientSessions.DestroySession releases.
	/// </summary>
	public class ClientSession : Siemens.Automation.OMSPlus.Managed.Object
	{
		/// <summary>
		/// Handles that keep the security and connection-verification callbacks of this session
		/// reachable while native code may call them.
		/// </summary>
		internal GCHandle m_gchSecurityCBDelegate;
		internal GCHandle m_gchVerifyConnectionCBDelegate;

		/// <summary>
		/// The same handles for the callbacks shared by all sessions; Root.StopClient frees them.
		/// </summary>
		internal static GCHandle s_gchSecurityCBDelegate;
		internal static GCHandle s_gchVerifyConnectionCBDelegate;

		/// <summary>
		/// Called when an asynchronous remote write has completed.
		/// </summary>
		public delegate void SetVariableRemoteCBHandler(ServiceCBData callbackData, Rid rid, Aid aid);

		internal ClientSession(OMSp_managed_linux.OMSpWrapper.ClientSession session) : base(session)
		{
		}

		internal OMSp_managed_linux.OMSpWrapper.ClientSession WrapperClientSessionObject
		{
			get { return (OMSp_managed_linux.OMSpWrapper.ClientSession)m_obj_ptr; }
		}

		/// <summary>
		/// The remote file access of this session, or null when the session has none.
		/// </summary>
		public RemoteFileAccess GetRemoteFileAccess()
		{
			OMSp_managed_linux.OMSpWrapper.RemoteFileAccess rfa = new OMSp_managed_linux.OMSpWrapper.RemoteFileAccess();
			if (WrapperClientSessionObject.GetRemoteFileAccess(rfa))
			{
				return new RemoteFileAccess(rfa);
			}
			rfa.Dispose();
			return null;
		}
	}
}
