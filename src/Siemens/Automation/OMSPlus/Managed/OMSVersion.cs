using System;
using System.Runtime.InteropServices;
using OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// OMS version structure. Carries different OMS versions of server and project. System OMS version represents current OMS version of system. Project OMS version represents OMS version from given connection.
    /// </summary>
    public class OMSVersion
    {
        private uint m_SystemOMS;
        private uint m_ProjectOMS;
        private uint m_PAOMSystem;
        private uint m_PAOMProject;
        private string m_strPAOMSystem;
        private string m_strPAOMProject;
        private ushort m_FormatProject;

        /// <summary>
        /// Constructor of OMSVersion instance.
        /// </summary>
        public OMSVersion()
        {
            // The binary versions and strings start at zero and empty, while the project format
            // starts at 3.
            this.m_SystemOMS = 0x00;
            this.m_ProjectOMS = 0x00;
            this.m_FormatProject = 3;
            this.m_PAOMSystem = 0x00;
            this.m_PAOMProject = 0x00;
            this.m_strPAOMSystem = "";
            this.m_strPAOMProject = "";
        }

        /// <summary>
        /// Returns binary info retrieved from system OMS version information.
        /// </summary>
        public uint SystemVersion
        {
            get
            {
                return this.m_PAOMSystem;
            }
            set
            {
                this.m_PAOMSystem = value;
            }
        }

        /// <summary>
        /// Returns binary info retrieved from project OMS version information.
        /// </summary>
        public uint ProjectVersion
        {
            get
            {
                return this.m_PAOMProject;
            }
            set
            {
                this.m_PAOMProject = value;
            }
        }

        /// <summary>
        /// Returns string info retrieved from system OMS version information.
        /// </summary>
        public string SystemVersionString
        {
            get
            {
                return this.m_strPAOMSystem;
            }
        }

        /// <summary>
        /// Returns string info retrieved from project OMS version information.
        /// </summary>
        public string ProjectVersionString
        {
            get
            {
                return this.m_strPAOMProject;
            }
            set
            {
                this.m_strPAOMProject = value;
            }
        }

        /// <summary>
        /// Returns theoretical system OMS V5 version (OMS version which inserted in the xml file).
        /// </summary>
        public uint SystemOMS
        {
            get
            {
                return this.m_SystemOMS;
            }
        }

        /// <summary>
        /// Returns theoretical project OMS V5 version (OMS version which inserted in the xml file).
        /// </summary>
        public uint ProjectOMS
        {
            get
            {
                return this.m_ProjectOMS;
            }
            set
            {
                this.m_ProjectOMS = value;
            }
        }

        /// <summary>
        /// Returns project format (file format which inserted in the xml file).
        /// </summary>
        public ushort ProjectFormat
        {
            get
            {
                return this.m_FormatProject;
            }
            set
            {
                this.m_FormatProject = value;
            }
        }

        internal unsafe void CopyIn(OMSp_managed_linux.OMSpWrapper.OMSVersion version)
        {
            this.m_SystemOMS = version.SystemOMS;
            this.m_ProjectOMS = version.ProjectOMS;

            this.m_PAOMSystem = version.SystemVersion;
            this.m_PAOMProject = version.ProjectVersion;

            this.m_FormatProject = version.ProjectFormat;

            // The native strings are read using their explicit lengths, so they do not need to be
            // terminated.
            this.m_strPAOMSystem = Value.UTF8ToString(version.SystemVersionString, version.SystemVersionLength);
            this.m_strPAOMProject = Value.UTF8ToString(version.ProjectVersionString, version.ProjectVersionLength);
        }

        internal unsafe void CopyOut(ref OMSp_managed_linux.OMSpWrapper.OMSVersion version)
        {
            version.SystemOMS = this.m_SystemOMS;
            version.ProjectOMS = this.m_ProjectOMS;

            version.SystemVersion = this.m_PAOMSystem;
            version.ProjectVersion = this.m_PAOMProject;

            version.ProjectFormat = this.m_FormatProject;

            // The two strings are copied into unmanaged memory, which stays valid until FreeMemory
            // after the native call.
            byte[] s1 = Value.StringToUTF8(this.m_strPAOMSystem);
            byte[] s2 = Value.StringToUTF8(this.m_strPAOMProject);
            version.SystemVersionString = (byte*)Marshal.AllocHGlobal(s1.Length).ToPointer();
            Marshal.Copy(s1, 0, (IntPtr)version.SystemVersionString, s1.Length);
            // One byte is subtracted because the length excludes a trailing terminator. For
            // example, with "V1" and a terminator, s1.Length is 3 and the length passed is 2.
            version.SystemVersionLength = (uint)s1.Length - 1;
            version.ProjectVersionString = (byte*)Marshal.AllocHGlobal(s2.Length).ToPointer();
            Marshal.Copy(s2, 0, (IntPtr)version.ProjectVersionString, s2.Length);
            version.ProjectVersionLength = (uint)s2.Length - 1;
        }

        internal unsafe void FreeMemory(OMSp_managed_linux.OMSpWrapper.OMSVersion version)
        {
            Marshal.FreeHGlobal((IntPtr)version.SystemVersionString);
            Marshal.FreeHGlobal((IntPtr)version.ProjectVersionString);
        }
    }
}
