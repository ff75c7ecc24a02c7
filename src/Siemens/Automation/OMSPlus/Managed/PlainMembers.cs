/*
 * Adds string-length and nested-structure accessors to the plain-member wrapper classes, reading
 * each value from the member's native descriptor on every access.
 */
using Siemens.Automation.OMSPlus.Managed;
using OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
    internal class PlainMember_StringImpl
    : PlainMemberImpl, IString
    {
        /// <summary>
        /// Maximum string length taken from the member descriptor.
        /// </summary>
        public virtual uint StringLength
        {
            get
            {
                 return m_VTS.MaxStringLength;
             }
        }        
    }
    

    internal class PlainMember_ArrayOfStringImpl
    : PlainMember_ArrayImpl, IArrayOfString
    {
        /// <summary>
        /// Read from the same descriptor property as for a single string member.
        /// </summary>
        public virtual uint StringLength
        {
            get
            {
                return m_VTS.MaxStringLength;                
            }
        }
    }

    internal class PlainMember_StructureRefImpl
    : PlainMemberImpl, IStructureRef
    {
        /// <summary>
        /// RID of the nested type info that describes the referenced structure.
        /// </summary>
        public virtual uint RidOfNestedTypeInfo
        {
            get
            {
                return m_VTS.StructRID;
            }
        }
    }

    internal class PlainMember_ArrayOfStructureRefImpl
        : PlainMember_ArrayImpl, IArrayOfStructure
    {
        public virtual uint RidOfNestedTypeInfo
        {
            get
            {
                return m_VTS.StructRID;
            }
        }
    }
}
