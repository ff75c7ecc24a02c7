using System;
using OMSpWrapper = OMSp_managed_linux.OMSpWrapper;
namespace Siemens.Automation.OMSPlus.Managed
{
    #region Struct
    /// <summary>
    /// class <c>Struct</c> represents the <c>Struct</c> managed object in the tree.
    /// The object offers access to the internal fields and <c>VariableType</c> objects.
    /// </summary>
    [Serializable]
    public class Struct : Object
    {
        #region public members and functions
        // Constructor
        /// <summary>
        /// Constructors.
        /// </summary>
        public Struct()
            : base(null)
        {
            // As in Root, the base gets null and the pointer is then replaced by a native Struct
            // wrapper.
            m_obj_ptr = new OMSpWrapper.Struct();
        }
        internal Struct(OMSpWrapper.Struct strct)
            : base(strct) { }
        internal OMSpWrapper.Struct UnmanagedObject
        {
            // The cast assumes m_obj_ptr always holds a wrapper Struct, which both constructors
            // ensure.
            get { return (OMSpWrapper.Struct)m_obj_ptr; }
        }
        /// <summary>
        /// <c>SetObject</c>  modifies an existing internal objects to the given object.
        /// The object given (aid) is completely replaced by the given object.
        /// An internal algorithm keeps track of this change in the modification time property.
        /// </summary>
        /// <param name="obj">The replacing object.</param>
        /// <returns>An Error code. OMS_OK means the Object is added successfully.</returns>
        public override Error SetObject(Object obj)
        {
            // A null object or one without a native side is passed on to the base implementation
            // to handle.
            if ((obj == null) || (obj.UnmanagedObject == null))
            {
                return base.SetObject(obj);
            }
            return new Error(UnmanagedObject.SetObject(obj.UnmanagedObject));
        }
        /// <summary>
        /// <c>StructLength</c> returns the length of the struct.
        /// </summary>
        public UInt32 StructLength { get { return UnmanagedObject.StructLength; } }
        /// <summary>
        /// <c>ModificationTime</c> returns the modification time property.
        /// </summary>
        public UInt64 ModificationTime { get { return UnmanagedObject.ModificationTime; } }
        /// <summary>
        /// <c>SetModificationTime</c> sets a new the modification time.
        /// </summary>
        /// <param name="modificationTime">The new modification time.</param>
        /// <returns>An Error code. OMS_OK means the operation is successful.</returns>
        public Error SetModificationTime(UInt64 modificationTime)
        {
            return new Error(UnmanagedObject.SetModificationTime(modificationTime));
        }
        /// <summary>
        /// <c>GetFirstVariableType</c> gets the first internal <c>VariableType</c>.
        /// A call to this method internally resets an iterator that then can be
        /// modified using GetNextVariableType or GetFirstVariableType.
        /// Iterating all variable types is done by statements like:
        /// VariableType t = aStruct.GetFirstVariableType();
        /// while (t != null)
        /// {
        /// // do something with the type
        /// t = aStruct.GetNextVariableType();
        /// }
        /// </summary>
        /// <returns>The first VariableType or null if there is none available.</returns>
        public VariableType GetFirstVariableType()
        {
            // A native VariableType is created before the call and disposed when no type is found,
            // so nothing is left behind on null.
            OMSpWrapper.VariableType vtype = new OMSpWrapper.VariableType();
            if (UnmanagedObject.GetFirstVariableType(vtype))
            {
                return new VariableType(vtype);
            }
            vtype.Dispose();
            return null;
        }
        /// <summary>
        /// <c>GetMemberVariableTypeFromAID</c> returns the variable type for a given AID.
        /// </summary>
        /// <param name="aid">The aid of the value.</param>
        /// <returns>The VariableType object of the value with the aid, if it exists.</returns>
        public VariableType GetMemberVariableTypeFromAID(Aid aid)
        {
            // Returns null when the aid names no member; the temporary wrapper is released then.
            OMSpWrapper.VariableType vtype = new OMSpWrapper.VariableType();
            if (UnmanagedObject.GetMemberVariableTypeFromAID(aid.AID, vtype))
            {
                return new VariableType(vtype);
            }
            vtype.Dispose();
            return null;
        }
        /// <summary>
        /// <c>AssignToBlob</c> stores an object to the variable pointed to by the blob.
        /// </summary>
        /// <param name="objectBlob">The blob that points to the variable to assign the object to.
        /// The blob must point to a variable and not to an element of a variable.</param>
        /// <param name="variableAID">The Aid represents the variable to assign the object to
        /// is part of the struct to which the object is assigned. This is to lock the right
        /// section within the struct.</param>
        /// <returns>An Error code. OMS_OK means the operation is successful.</returns>
        public Error AssignToBlob(Object objectBlob, Aid variableAID)
        {
            // Only the object is checked; variableAID is a value type and is passed on as it is.
            if ((objectBlob == null) || (objectBlob.UnmanagedObject == null))
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
            }
            return new Error(UnmanagedObject.AssignToBlob(objectBlob.UnmanagedObject, variableAID.AID));
        }
        #endregion
    }
    #endregion
}
