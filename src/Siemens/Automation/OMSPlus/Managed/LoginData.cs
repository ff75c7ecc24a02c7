using System;
using System.Runtime.InteropServices;
using OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// Extented further login data to be transferred into the &lt;OMS_?> tag for session description.
    /// </summary>
    public class LoginData
    {
        private uint   m_Role;
        private string m_strUser;
        private string m_strApplication;
        private string m_strHost;
        private string m_strComment;
        private bool   m_OTA;

        /// <summary>
        /// Constructor of LoginData instance
        /// </summary>
        public LoginData()
        {
            // Role defaults to 2, while the strings start as null, not empty.
            this.m_Role = 2;
            this.m_strUser = null;
            this.m_strApplication = null;
            this.m_strHost = null;
            this.m_strComment = null;
            this.m_OTA = false;
        }

        /// <summary>
        /// Returns login user name attribute for session description.
        /// </summary>
        public string User
        {
            get
            {
                return this.m_strUser;
            }
            set
            {
                this.m_strUser = value;
            }
        }

        /// <summary>
        /// Returns login application name attribute for session description.
        /// </summary>
        public string Application
        {
            get
            {
                return this.m_strApplication;
            }
            set
            {
                this.m_strApplication = value;
            }
        }

        /// <summary>
        /// Returns login host attribute for session description.
        /// </summary>
        public string Host
        {
            get
            {
                return this.m_strHost;
            }
            set
            {
                this.m_strHost = value;
            }
        }

        /// <summary>
        /// Returns login roll attribute for session description.
        /// </summary>
        public uint Role
        {
            get
            {
                return this.m_Role;
            }
            set
            {
                this.m_Role = value;
            }
        }

        /// <summary>
        /// Returns login comment attribute for session description.
        /// </summary>
        public string Comment
        {
            get
            {
                return this.m_strComment;
            }
            set
            {
                this.m_strComment = value;
            }
        }

        /// <summary>
        /// Returns login optimized type safe access attribute for session description.
        /// </summary>
        public bool OptimizedTypesafeAccess
        {
            get
            {
                return this.m_OTA;
            }
            set
            {
                this.m_OTA = value;
            }
        }

        internal unsafe void CopyIn(OMSp_managed_linux.OMSpWrapper.LoginData wLoginData)
        {
            this.Role = wLoginData.Role;
            this.OptimizedTypesafeAccess = wLoginData.OptimizedTypesafeAccess;

            // The native strings are decoded using their explicit lengths, in the order
            // Application, Comment, Host, User.
            this.Application = Value.UTF8ToString(wLoginData.Application, wLoginData.ApplicationLen);
            this.Comment = Value.UTF8ToString(wLoginData.Comment, wLoginData.CommentLen);
            this.Host = Value.UTF8ToString(wLoginData.Host, wLoginData.HostLen);
            this.User = Value.UTF8ToString(wLoginData.User, wLoginData.UserLen);
        }

        internal unsafe void CopyOut(ref OMSp_managed_linux.OMSpWrapper.LoginData wLoginData)
        {
            wLoginData.Role = this.Role;
            wLoginData.OptimizedTypesafeAccess = this.OptimizedTypesafeAccess;

            // If a string is null, the result depends on how StringToUTF8 handles null, so the
            // length arithmetic below assumes it returns a terminated array.
            byte[] s1 = Value.StringToUTF8(this.Application);
            byte[] s2 = Value.StringToUTF8(this.Comment);
            byte[] s3 = Value.StringToUTF8(this.Host);
            byte[] s4 = Value.StringToUTF8(this.User);

            // The four strings are copied into unmanaged memory, which stays valid until
            // FreeMemory after the native call.
            wLoginData.Application = (byte*)Marshal.AllocHGlobal(s1.Length).ToPointer();
            Marshal.Copy(s1, 0, (IntPtr)wLoginData.Application, s1.Length);
            // Each length excludes the trailing terminator byte. For example, "ab" gives a
            // 3-byte array and a length of 2.
            wLoginData.ApplicationLen = (uint)s1.Length - 1;

            wLoginData.Comment = (byte*)Marshal.AllocHGlobal(s2.Length).ToPointer();
            Marshal.Copy(s2, 0, (IntPtr)wLoginData.Comment, s2.Length);
            wLoginData.CommentLen = (uint)s2.Length - 1;

            wLoginData.Host = (byte*)Marshal.AllocHGlobal(s3.Length).ToPointer();
            Marshal.Copy(s3, 0, (IntPtr)wLoginData.Host, s3.Length);
            wLoginData.HostLen = (uint)s3.Length - 1;

            wLoginData.User = (byte*)Marshal.AllocHGlobal(s4.Length).ToPointer();
            Marshal.Copy(s4, 0, (IntPtr)wLoginData.User, s4.Length);
            wLoginData.UserLen = (uint)s4.Length - 1;
        }

        internal unsafe void FreeMemory(OMSp_managed_linux.OMSpWrapper.LoginData wLoginData)
        {
            Marshal.FreeHGlobal((IntPtr)wLoginData.Application);
            Marshal.FreeHGlobal((IntPtr)wLoginData.Comment);
            Marshal.FreeHGlobal((IntPtr)wLoginData.Host);
            Marshal.FreeHGlobal((IntPtr)wLoginData.User);
        }
    }
}
