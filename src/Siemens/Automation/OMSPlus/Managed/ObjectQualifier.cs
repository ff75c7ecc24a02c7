using System;
using System.Collections.Generic;
using OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// Serializable Object identifier (RID based) including class scoped object references. 
    /// </summary>
    [Serializable]
    public struct ObjectQualifier
    {
        private Rid m_ridParent;
        private Aid m_aidComposition;
        private uint m_keyQualifier;

        /// <summary>
        /// Gets or sets the ParentRID variable where you want to retrieve certain objects
        /// </summary>
        public Rid ParentRID
        {
            get
            {
                return this.m_ridParent;
            }
            set
            {
                this.m_ridParent = value;
            }
        }

        /// <summary>
        /// Gets or sets the composition AID from its parent
        /// </summary>
        public Aid CompositionAID
        {
            get
            {
                return this.m_aidComposition;
            }
            set
            {
                this.m_aidComposition = value;
            }
        }

        /// <summary>
        /// Gets or sets the Key id of its parent
        /// </summary>
        public uint Key
        {
            get
            {
                return this.m_keyQualifier;
            }
            set
            {
                this.m_keyQualifier = value;
            }
        }

        internal void CopyOut(ref OMSp_managed_linux.OMSpWrapper.ObjectQualifier wObjectQualifier)
        {
            // Only the raw ids are copied, so the native qualifier holds the parent RID, the
            // composition AID and the key.
            wObjectQualifier.ParentRID = this.ParentRID.RID;
            wObjectQualifier.CompositionAID = this.CompositionAID.AID;
            wObjectQualifier.Key = this.Key;
        }
    }

    #region MarshalStruct

    /// <summary>
    /// List of Objects. Type of address list index matches corresponding type defined by OMSObjectProxy constructor.
    /// </summary>
    [Serializable]
    public class ObjectList
    {
        /// <summary>
        /// List of objects.
        /// </summary>
        public Object[] objectList;

        /// <summary>
        /// Constructor of ObjectList.
        /// </summary>
        public ObjectList()
        {
            this.objectList = null;
        }


    }

    /// <summary>
    /// Id class based on qualified Object Id list. Type of address list index matches corresponding type defined by CObjectProxy constructor.
    /// </summary>
    [Serializable]
    public class ValueList
    {
        /// <summary>
        /// List of variable values.
        /// </summary>
        public Value[] valueList;

        /// <summary>
        /// Constructor of ValueList.
        /// </summary>
        public ValueList()
        {
            this.valueList = null;
        }
    }

    /// <summary>
    /// Subrange address information.
    /// </summary>
    [Serializable]
    public class SubrangeAddressList
    {
        /// <summary>
        /// Subrange entry point list.
        /// </summary>
        public uint[] addressList;

        /// <summary>
        /// Constructor of SubrangeAddressList.
        /// </summary>
        public SubrangeAddressList()
        {
            this.addressList = null;
        }
    }

    /// <summary>
    /// Address path information. Retrieved via GetAddrInfoFromAddressPath
    /// </summary>
    [Serializable]
    public class AddressPath
    {
        private Rid m_rid;
        private uint[] m_LIDPath;
        private uint m_CRC;

        /// <summary>
        /// Constructor of AddressPath.
        /// </summary>
        public AddressPath()
        {
            // m_rid is a struct field, so it can be set before the property is ever used.
            this.m_rid.RID = 0;
            this.m_LIDPath = null;
            this.m_CRC = 0;
        }

        /// <summary>
        /// RID of object containing ALIAS path
        /// </summary>
        public Rid RID
        {
            get
            {
                return this.m_rid;
            }
            set
            {
                this.m_rid = value;
            }
        }

        /// <summary>
        /// ALIAS path from parent to subranged variable or composition
        /// </summary>
        public uint[] LIDPath
        {
            get
            {
                return this.m_LIDPath;
            }
            set
            {
                this.m_LIDPath = value;
            }
        }

        /// <summary>
        /// CRC of object containing ALIAS path
        /// </summary>
        public uint CRC
        {
            get
            {
                return this.m_CRC;
            }
            set
            {
                this.m_CRC = value;
            }
        }
    }

    /// <summary>
    /// Address path information list. Retrieved via GetAddrInfoFromAddressPathList
    /// </summary>
    [Serializable]
    public class AddressPathList
    {
        private AddressPath[] m_PathList;

        /// <summary>
        /// Constructor of AddressPathList.
        /// </summary>
        public AddressPathList()
        {
            this.m_PathList = null;
        }

        /// <summary>
        /// List of address path addon entries
        /// </summary>
        public AddressPath[] PathList
        {
            get
            {
                return this.m_PathList;
            }
            set
            {
                this.m_PathList = value;
            }
        }

        /// <summary>
        /// count entries are read one after another from the native array, and the pointer is
        /// advanced by the size of one native entry each time.
        /// </summary>
        internal unsafe void CopyIn(uint count, IntPtr addressPathList)
        {
            // The old PathList is always replaced. A count of zero gives an empty array, not null.
            PathList = new AddressPath[count];
            OMSp_managed_linux.OMSpWrapper.AddressPath.__Internal* ar = (OMSp_managed_linux.OMSpWrapper.AddressPath.__Internal*)addressPathList.ToPointer();
            for (int i = 0; i < count; i++)
            {
                this.PathList[i] = new AddressPath();
                this.PathList[i].RID = new Rid(ar->m_rid);
                this.PathList[i].CRC = ar->m_CRC;
                // The LID values are copied into a new managed array, so the result does not
                // depend on the native buffer after CopyIn returns.
                uint* ptr = (uint*)ar->m_LIDPath.ToPointer();
                this.PathList[i].LIDPath = new uint[ar->m_LIDCount];
                for (int j = 0; j < ar->m_LIDCount; j++)
                {
                    this.PathList[i].LIDPath[j] = ptr[j];
                }
                // Advancing the typed pointer moves it by one whole __Internal entry, not by one
                // byte.
                ar++;
            }
        }
    }
    #endregion
}
