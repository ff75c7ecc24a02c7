/*
 * Managed front end over the wrapper ClientSessions object that opens, clones and closes client
 * sessions. Each create method allocates an empty wrapper ClientSession, lets the wrapper call
 * fill it, and turns the returned code into an Error. On success the filled wrapper is handed to a
 * new ClientSession; on failure it is disposed. Overloads without a proxy policy pass UpdateProxy
 * to the full overload. DestroySession frees the session's callback handles before the wrapper
 * destroys it, then disposes the session's unmanaged object.
 */
using System;

using OMSp_managed_linux;

namespace Siemens.Automation.OMSPlus.Managed
{
	public class ClientSessions : Siemens.Automation.OMSPlus.Managed.Object
	{
		/// <summary>
		/// Casts the base field m_obj_ptr; holding any other wrapper type makes this throw
		/// InvalidCastException.
		/// </summary>
		internal OMSp_managed_linux.OMSpWrapper.ClientSessions WrapperClientSessionsObject
		{
			get { return (OMSp_managed_linux.OMSpWrapper.ClientSessions)m_obj_ptr; }
		}

		internal ClientSessions(OMSp_managed_linux.OMSpWrapper.ClientSessions sessions) : base(sessions)
		{
		}

		public ClientSessions() : base(null)
		{
			// Passing null to the base and assigning afterwards lets this instance own a newly
			// allocated wrapper.
			m_obj_ptr = new OMSp_managed_linux.OMSpWrapper.ClientSessions();
		}

		~ClientSessions()
		{
			Dispose(false);
		}
		
		public override Error SetObject(Managed.Object o)
		{
			return new Error(WrapperClientSessionsObject.SetObject(o.UnmanagedObject));
		}
		
		public Error CreateVirtualSession(ClientSession session, 
			ref ClientSession virtualSession)
		{
			if (session == null)
			{
				// A null source session is rejected with ObjectNotFound before any wrapper call.
				return Error.OmsSetOmsError(ErrorCode.ObjectNotFound, GenericErrorCode.InvalidArgumentValue);
			}
			
			OMSp_managed_linux.OMSpWrapper.ClientSession wrapperVirtualSession = new OMSp_managed_linux.OMSpWrapper.ClientSession();
			
			long result = 
				WrapperClientSessionsObject.CreateVirtualSession(session.WrapperClientSessionObject, 
					wrapperVirtualSession);
			
			Error error = new Error(result);
			
			if (error.Failed)
			{
				// On failure the caller's reference is set to null and the unused wrapper is
				// disposed, so only successful results reach a ClientSession.
				virtualSession = null;
				wrapperVirtualSession.Dispose();
			}
			else
			{
				virtualSession = new ClientSession(wrapperVirtualSession);
			}
			
			return error;
		}

		public Error DestroySession(ref ClientSession session)
		{
			if (session == null)
			{
				return Error.OmsSetOmsError(ErrorCode.ObjectNotFound, GenericErrorCode.InvalidArgumentValue);
			}

			// Both callback GC handles are freed before the native destroy. The IsAllocated guards
			// skip handles that were never allocated or already freed, since GCHandle.Free throws
			// on those.
			if (session.m_gchSecurityCBDelegate.IsAllocated)
				session.m_gchSecurityCBDelegate.Free();
			if (session.m_gchVerifyConnectionCBDelegate.IsAllocated)
				session.m_gchVerifyConnectionCBDelegate.Free();

			// The destroy result is kept, but the unmanaged object is disposed and the caller's
			// reference nulled whatever that result is.
			long result = WrapperClientSessionsObject.DestroySession(session.WrapperClientSessionObject);
			session.UnmanagedObject.Dispose(true);
			session = null;

			return new Error(result);
		}

		public Error CreateSession(OMS_ACE_Addr remote, ref ClientSession session)
		{
			return this.CreateSession(remote, ProxyUpdatePolicyOptions.UpdateProxy, ref session);
		}

		public Error CreateSession(OMS_ACE_Addr remote, OMS_ACE_Addr local, ref ClientSession session)
		{
			return this.CreateSession(remote, local, ProxyUpdatePolicyOptions.UpdateProxy, ref session);
		}

		public Error CreateSession(OMS_ACE_Addr remote, 
			ProxyUpdatePolicyOptions update_proxy_policy, ref ClientSession session)
		{
			if (remote == null)
			{
				return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
			}

			OMSp_managed_linux.OMSpWrapper.ClientSession temp = new OMSp_managed_linux.OMSpWrapper.ClientSession();
			// This overload passes no local address and false for the final flag; the
			// four-argument overload passes both addresses and true.
			long result = WrapperClientSessionsObject.CreateSession(remote.ACE_Addr, null, (byte) update_proxy_policy, temp, false);

			Error error = new Error(result);

			if (error.Failed)
			{
				// Unlike CreateVirtualSession, a failure here leaves the caller's session variable
				// unchanged.
				temp.Dispose(true);
				return error;
			}

			session = new ClientSession(temp);
			return error;
		}

		public Error CreateSession(OMS_ACE_Addr remote, OMS_ACE_Addr local, 
			ProxyUpdatePolicyOptions update_proxy_policy, ref ClientSession session)
		{
			// Both addresses are required; either being null fails without allocating a wrapper.
			if (remote == null || local == null)
			{
				return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
			}

			OMSp_managed_linux.OMSpWrapper.ClientSession temp = new OMSp_managed_linux.OMSpWrapper.ClientSession();
			long result = WrapperClientSessionsObject.CreateSession(remote.ACE_Addr, local.ACE_Addr, (byte) update_proxy_policy, temp, true);

			Error error = new Error(result);

			if (error.Failed)
			{
				temp.Dispose(true);
				return error;
			}

			session = new ClientSession(temp);
			return error;
		}

		public static void CancelPendingOperations()
		{
			OMSp_managed_linux.OMSpWrapper.ClientSessions.CancelPendingOperations();
		}
	}
}
