/*
 * Managed address types that own a wrapper address object, which ClientSessions.CreateSession
 * reads through ACE_Addr. OMS_ACE_INET_Addr chains to the empty internal constructor, stores an
 * INET wrapper in the same field, and casts it back in each member. After Dispose the field is
 * null.
 */
using System;
using System.Runtime.InteropServices;

namespace Siemens.Automation.OMSPlus.Managed
{
	public class OMS_ACE_Addr : IDisposable
	{
		internal OMSp_managed_linux.OMSpWrapper.OMS_ACE_Addr m_addr_ptr;

		public OMS_ACE_Addr()
		{
			m_addr_ptr = new OMSp_managed_linux.OMSpWrapper.OMS_ACE_Addr();
		}

		/// <summary>
		/// Leaves m_addr_ptr null so a derived class can store its own wrapper type.
		/// </summary>
		internal OMS_ACE_Addr(Managed.Object obj)
		{
		}

		public void Dispose()
		{
			// The null check makes repeated Dispose calls harmless.
			if (m_addr_ptr != null)
			{
				m_addr_ptr.Dispose(true);
				m_addr_ptr = null;
			}
		}

		public Error SetAddress(string address, int type, bool isLocal)
		{
			return new Error(m_addr_ptr.SetAddress(address, type, isLocal));
		}

		public string GetAddress()
		{
			// The native ANSI string is copied into a managed string before its buffer is released
			// through ReleaseAddressString; swapping these steps would read freed memory.
			IntPtr ret = m_addr_ptr.Address;
			string retval = Marshal.PtrToStringAnsi(ret);
			OMSp_managed_linux.OMSpWrapper.ClientSession.ReleaseAddressString(ret);
			return retval;
		}

		internal OMSp_managed_linux.OMSpWrapper.OMS_ACE_Addr ACE_Addr
		{
			get { return m_addr_ptr; }
		}
	}

	public class OMS_ACE_INET_Addr : OMS_ACE_Addr
	{
		public OMS_ACE_INET_Addr() : base(null)
		{
			m_addr_ptr = new OMSp_managed_linux.OMSpWrapper.OMS_ACE_INET_Addr();
		}

		public Error SetHost(string hostName, UInt16 port)
		{
			return new Error(((OMSp_managed_linux.OMSpWrapper.OMS_ACE_INET_Addr)m_addr_ptr).SetHost(hostName, port));
		}

		public string HostName
		{
			get 
			{ 
				return ((OMSp_managed_linux.OMSpWrapper.OMS_ACE_INET_Addr)m_addr_ptr).HostName;
			}
			set
			{
				((OMSp_managed_linux.OMSpWrapper.OMS_ACE_INET_Addr)m_addr_ptr).HostName = value;
			}
		}

		public UInt16 Port
		{
			get 
			{ 
				return ((OMSp_managed_linux.OMSpWrapper.OMS_ACE_INET_Addr)m_addr_ptr).Port;
			}
			set
			{
				((OMSp_managed_linux.OMSpWrapper.OMS_ACE_INET_Addr)m_addr_ptr).Port = value;
			}
		}
	}
}
