using System;
using System.Runtime.InteropServices;

using OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// This class provides functions for individual class handling. <see cref="Class"/> objects can not be created by the user. 
	/// They can only be retrieved by means of functions like ClassFromRid() etc. 
    /// </summary>
    public class Class: Object
    {
		/// <summary>
		/// Constructor of Class object.
		/// </summary>
        public Class()
            : base(null)
		{
            // The public constructor allocates its own wrapper class, so the instance is not bound
            // to any class definition until the native side fills it.
            m_obj_ptr = new OMSp_managed_linux.OMSpWrapper.Class();
		}

        /// <summary>
        /// Used by lookups such as BaseClass, which wrap a wrapper class that the native call has
        /// already filled in.
        /// </summary>
        internal Class(OMSp_managed_linux.OMSpWrapper.Class cls)
            : base(cls)
        {

        }

        /// <summary>
        /// Destructor of the <see cref="Class"/> object. 
        /// </summary>
        ~Class()
        {
            // The finalizer calls the same Dispose as explicit callers do, so that Dispose must
            // tolerate running twice and running on the finalizer thread.
            Dispose();
        }
        
        internal new OMSp_managed_linux.OMSpWrapper.Class UnmanagedObject
        {
            get { return WrapperClassObject; }
        }

        private OMSp_managed_linux.OMSpWrapper.Class WrapperClassObject
        {
            get
            {
                // The cast only holds while m_obj_ptr was set by one of the two constructors
                // above, because both store a wrapper class there.
                return (OMSp_managed_linux.OMSpWrapper.Class)m_obj_ptr;
            }
        }

        /// <summary>
        /// Returns whether or not class <see cref="Class"/> has the class with the RID 'classRID' as base. Implementation class entries are represented by their own RID, because sub classes only have to be known there. 
		/// </summary>
		/// <param name="classRID">RID of class for which the conformance has to be checked.</param>
        /// <returns>Returns true if class <see cref="Class"/> has the class with the RID 'classRID' as base.</returns>
        public bool IsClass(uint classRID)
        {
            // The RID check goes straight to the native layer, so a disposed instance is not
            // caught here the way the null checks in the lookups catch it.
            return WrapperClassObject.IsClass(classRID);
        }

        #region Create Object

        /// <summary>
        /// Creates a new (non-persistent) object of a certain class type and gets the created Object.
        /// </summary>
        /// <param name="obj">In case of success the function returns a reference to a new <see cref="Object" />.</param>
        /// <returns>Appropriate <see cref="Error"/> value with additional information</returns>
        public Error CreateObject(ref Object obj)
        {            
            // A null creation flag leaves every wrapper flag at its default value, so nothing is
            // copied across for it.
            return CreateObjectInternal(ref obj, null, null);
        }

        /// <summary>
        /// Creates a new (non-persistent) object of a certain class type and gets the created Object.
        /// </summary>
        /// <param name="obj">In case of success the function returns a reference to a new <see cref="Object" />.</param>
        /// <param name="creationFlag">Object creation flags.</param>
        /// <returns>Appropriate <see cref="Error"/> value with additional information</returns>
        public Error CreateObject(ref Object obj, ObjectCreationFlag creationFlag)
        {
            return CreateObjectInternal(ref obj, null, creationFlag);
        }

        /// <summary>
        /// Creates an object as a composition within the given parent object
        /// </summary>
        /// <param name="obj">In case of a successful call the pointer is set to the new object. 
        /// The internal specification of the pointer is hidden (it is the address of the actual object).</param>
        /// <param name="parent">Unique identifier of parent object.</param>
        /// <param name="creationFlag">Object creation flags.</param>
        /// <returns>Appropriate <see cref="Error"/> value with additional information</returns>
        public Error CreateObject(ref Object obj, Object parent, ObjectCreationFlag creationFlag)
        {
            // Both the managed parent and its native object are checked, because a parent that was
            // disposed still exists as a managed reference.
            if (parent == null || parent.UnmanagedObject == null)
            {
                // Returns an invalid-argument error and leaves obj unchanged, so the caller keeps
                // whatever reference it passed in.
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_class.cs", 50);
            }

            return CreateObjectInternal(ref obj, parent, creationFlag);
        }

        /// <summary>
        /// A null parent creates a stand-alone object, and a non-null parent creates a composition
        /// under it.
        /// </summary>
        private Error CreateObjectInternal(ref Object obj, Object parent, ObjectCreationFlag? creationFlag)
        {
            // The native call fills this empty wrapper object, and the managed Object takes it
            // over only when the call succeeds.
            OMSp_managed_linux.OMSpWrapper.Object objectPtr = new OMSp_managed_linux.OMSpWrapper.Object();
            OMSp_managed_linux.OMSpWrapper.ObjectCreationFlag wCreationFlag = new OMSp_managed_linux.OMSpWrapper.ObjectCreationFlag();
            OMSp_managed_linux.OMSpWrapper.Object wParent = parent != null ? parent.UnmanagedObject : null;

            // The four fields are copied one by one into the wrapper flag; a field added to
            // ObjectCreationFlag is lost unless it is also copied here.
            if (creationFlag.HasValue)
            {
                wCreationFlag.DontMakePersistent = creationFlag.Value.CreateDontMakePersistent;
                wCreationFlag.NativePlugged = creationFlag.Value.CreateNativePlugged;
                wCreationFlag.Reserved = creationFlag.Value.CreateReserved;
                wCreationFlag.UserFlags = creationFlag.Value.CreateUserFlags;
            }

            long wRet = WrapperClassObject.CreateObject(objectPtr, wParent, wCreationFlag);
            Error omsException = new Error(wRet);

            // obj is assigned only on success, so on failure the ref argument keeps its previous
            // value.
            if (omsException.Succeeded)
            {
                obj = new Object(objectPtr);
            }
            else
            {
                // On failure nothing else refers to the wrapper object, so it is released here to
                // avoid leaking it.
                objectPtr.Dispose(true);
            }

            return omsException;
        }

        #endregion

        #region GetVariableTypeFromAid / GetVariableTypeFromLIDPath

        /// <summary>
        /// Retrieves the <see cref="VariableType"/> object which corresponds to the variable with the attribute identifier (AID) passed from a class definition.
        /// </summary>
        /// <param name="aid"><see cref="OMS.Aid"/> identifying the continer variable type.</param>
        /// <returns>The <see cref="VariableType"/> object corresponding to the provided AID. The returned <see cref="VariableType"/> object may or may not be persistent.</returns>
        public VariableType GetVariableTypeFromAid(Aid aid)
        {
            // Returns null on a class with no native object, so every lookup below fails quietly
            // rather than throwing.
            if (m_obj_ptr == null)
                return null;

            OMSp_managed_linux.OMSpWrapper.VariableType wVariableType = new OMSp_managed_linux.OMSpWrapper.VariableType();
            // A nonzero result means the native call found the entry. A result of zero gives null
            // and releases the empty wrapper.
            if (WrapperClassObject.GetVariableTypeFromAid(aid.AID, wVariableType) != 0)
                return new VariableType(wVariableType);
            else
                wVariableType.Dispose(true);
            return null;
        }
        #endregion

        #region Get/SetInstanceFlag

        #region property members

        /// <summary>
        /// Returns abstract flag of the selected class.
        /// </summary>
        public bool FlagClassAbstract
        {
            get
            {
                // Each flag property tests one single-bit mask. FlagClassStoreInSeperateFile below
                // also passes 8, so the two masks must stay distinct if either one is edited.
                return WrapperClassObject.GetFlag((uint)FlagsClass.FlagClassAbstract);
            }
        }

        /// <summary>
        /// Returns flag indicating whether the selected class is native fixed or not.
        /// </summary>
        public bool FlagClassNativeFixed
        {
            get
            {
                return WrapperClassObject.GetFlag((uint)FlagsClass.FlagClassNativeFixed);
            }
        }

        /// <summary>
        /// Returns flag indicating whether the native pluggin for this class was loaded.
        /// </summary>
        public bool FlagClassNativePlugged
        {
            get
            {
                return WrapperClassObject.GetFlag((uint)FlagsClass.FlagClassNativePlugged);
            }
        }

        /// <summary>
        /// Returns flag indicating whether this class supports type safe access or not.
        /// </summary>
        public bool FlagClassProtectionNeedsLegitimization
        {
            get
            {
                return WrapperClassObject.GetFlag((uint)FlagsClass.FlagClassNeedsLegitimzation);
            }
        }

        /// <summary>
        /// Returns flag indicating whether this class is write proteted or not.
        /// </summary>
        public bool FlagClassProtectionNormalAccess
        {
            get
            {
                return WrapperClassObject.GetFlag((uint)FlagsClass.FlagClassNormalAccess);
            }
        }

        /// <summary>
        /// Returns flag indicating whether this class is to store in a sepearte file.
        /// </summary>
        public bool FlagClassStoreInSeperateFile
        {
            get
            {
                // This uses the same mask as another flag property in this region.
                return WrapperClassObject.GetFlag((uint)FlagsClass.FlagClassStoreInSeperateFile);
            }
        }

        /// <summary>
        /// Returns flag indicating whether this class supports persistent objects or not.
        /// </summary>
        public bool FlagClassPersistent
        {
            get
            {
                return WrapperClassObject.GetFlag((uint)FlagsClass.FlagClassPersistent);
            }
        }

        /// <summary>
        /// Returns flag indicating whether this class permits the creation of objects in RUN state or not.
        /// </summary>
        public bool FlagClassCreateableInRun
        {
            get
            {
                return WrapperClassObject.GetFlag((uint)FlagsClass.FlagClassCreateableInRun);
            }
        }

        /// <summary>
        /// Returns flag indicating whether this class permits the change of objects in ERROR state or not.
        /// </summary>
        public bool FlagClassChangeableInErrorState
        {
            get
            {
                return WrapperClassObject.GetFlag(262144u);
            }
        }

        /// <summary>
        /// Returns flag indicating whether this class is a client class or not.
        /// </summary>
        public bool FlagClassClientOnly
        {
            get
            {
                return WrapperClassObject.GetFlag((uint)FlagsClass.FlagClassClientOnly);
            }
        }

        /// <summary>
        /// Returns flag indicating whether this class is a server class or not.
        /// </summary>
        public bool FlagClassServerOnly
        {
            get
            {
                return WrapperClassObject.GetFlag((uint)FlagsClass.FlagClassServerOnly);
            }
        }

        /// <summary>
        /// Returns flag indicating whether this class supports persistence explicitly configurable or not.
        /// </summary>
        public bool FlagClassPersistentDontCare
        {
            get
            {
                return WrapperClassObject.GetFlag((uint)FlagsClass.FlagClassPersistentDontCare);
            }
        }

        /// <summary>
        /// Returns flag indicating whether this class supports loading from a separate memory file or not.
        /// </summary>
        public bool FlagClassSeparateLoadMemoryFileAllowed
        {
            get
            {
                return WrapperClassObject.GetFlag((uint)FlagsClass.FlagClassSeparateLoadMemoryFileAllowed);
            }
        }

        /// <summary>
        /// Returns flag indicating whether this class permits the creation of objects during transaction or not.
        /// </summary>
        public bool FlagClassCreateableByTransaction
        {
            get
            {
                return WrapperClassObject.GetFlag(524288u);
            }
        }

        /// <summary>
        /// Returns flag indicating whether this class supports Automation Services target evaluation or not.
        /// </summary>
        public bool FlagClassASEvaluationRequired
        {
            get
            {
                return WrapperClassObject.GetFlag((uint)FlagsClass.FlagClassASEvaluationRequired);
            }
        }
        #endregion /// property members

        #endregion

        #region GetCompositionTo/BaseClass

        /// <summary>
        /// Retrieves the 'Geno to Geno' <see cref="Composition"/> object which describes the relation between the two classes.
        /// </summary>
        /// <param name="classChild">The child <see cref="Class"/> object to which the 'Geno to Geno' <see cref="Composition"/> object should be retrieved.</param>
        /// <returns>A <see cref="Composition"/> object enclosing the required 'Geno to Geno' <see cref="Composition"/> information.</returns>
        public Composition GetCompositionTo(Class classChild)
        {
            if (m_obj_ptr == null)
                return null;

            // A child that is null or disposed gives null, not an error, which matches the other
            // lookups.
            if (classChild == null || classChild.UnmanagedObject == null)
                return null;

            OMSp_managed_linux.OMSpWrapper.Composition wComposition = new OMSp_managed_linux.OMSpWrapper.Composition();
            if (WrapperClassObject.GetCompositionTo(classChild.WrapperClassObject, wComposition) != 0)
                return new Composition(wComposition);
            else
                wComposition.Dispose(true);               
            return null;
        }

        /// <summary>
        /// Gets the static class flag for a class instance.
        /// </summary>
        /// <param name="flagMask">An OR combination of flags defined in <see cref="FlagsClass"/> enumeration.</param>
        /// <remarks>A Get operation can be called in RUN state.</remarks>
        /// <returns>True, if enabled the flag. Otherwise, false.</returns>
        /// <see cref="OMS.FlagsClass"/>
        public bool GetInstanceFlag(uint flagMask)
        {
            // Because flagMask may combine several bits, the meaning of a multi-bit mask depends
            // on how the native side evaluates it.
            return WrapperClassObject.GetInstanceFlag(flagMask);
        }

        #region property members

        /// <summary>
        /// Returns the base class <see cref="Class"/> of this class.
        /// </summary>
        public Class BaseClass
        {
            get
            {
                if (m_obj_ptr == null)
                    return null;
               
                OMSp_managed_linux.OMSpWrapper.Class wClass = new OMSp_managed_linux.OMSpWrapper.Class();
                // A class with no base class takes the zero path and gives null.
                if (WrapperClassObject.GetBaseClass(wClass) != 0)
                    return new Class(wClass);
                else
                    wClass.Dispose(true);                    
                return null;                
            }
        }
        #endregion /// property members

        #endregion

        #region DeleteObject

        /// <summary>
        /// Deletes an object of this class explicitly
        /// </summary>
        /// <param name="obj"> identifies the object to be deleted.</param>
        /// <returns>Appropriate <see cref="Error"/> value with additional information</returns>
        public Error DeleteObject(Object obj)
        {
            // Only a null reference is rejected here; an Object whose native object was disposed
            // is passed to the native layer as it is.
            if (obj == null)
            {
                return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_class.cs", 251);
            }

            return new Error(WrapperClassObject.DeleteObject(obj.UnmanagedObject));
        }

        #endregion

        #region GetAssociationFromAid/GetCompositionFromAid

        /// <summary>
        /// Retrieves the <see cref="AssociationEnd"/> object which corresponds to the variable with the attribute identifier (AID) passed from the class specification.
        /// </summary>
        /// <param name="aid"><see cref="OMS.Aid"/> identifying the continer variable type.</param>
        /// <returns>The <see cref="AssociationEnd"/> object corresponding to the provided AID. The returned <see cref="AssociationEnd"/> object may or may not be persistent. </returns>
        public AssociationEnd GetAssociationFromAid(Aid aid)
        {
            if (m_obj_ptr == null)
                return null;

            OMSp_managed_linux.OMSpWrapper.AssociationEnd wAssociationEnd = new OMSp_managed_linux.OMSpWrapper.AssociationEnd();
            if (WrapperClassObject.GetAssociationFromAid(aid.AID, wAssociationEnd) != 0)
                return new AssociationEnd(wAssociationEnd);
            else
                wAssociationEnd.Dispose(true);
            return null;
        }

        /// <summary>
        /// Retrieves the <see cref="Composition"/> object which corresponds to the variable with the attribute identifier (AID) passed from the class specification.
        /// </summary>
        /// <param name="aid"><see cref="OMS.Aid"/> identifying the continer variable type.</param>
        /// <returns>The <see cref="Composition"/> object corresponding to the provided AID. The returned <see cref="Composition"/> object may or may not be persistent. </returns>
        public Composition GetCompositionFromAid(Aid aid)
        {
            if (m_obj_ptr == null)
                return null;

            OMSp_managed_linux.OMSpWrapper.Composition wComposition = new OMSp_managed_linux.OMSpWrapper.Composition();
            if (WrapperClassObject.GetCompositionFromAid(aid.AID, wComposition) != 0)
                return new Composition(wComposition);
            else
                wComposition.Dispose(true);
            return null;
        }

        #endregion

        #region Set/GetInstanceFlag

        /// <summary>
        /// Sets a class flag for a class instance.
        /// </summary>
        /// <param name="flag">Flag to be set for this class.</param>
        /// <param name="value">The corresponding flag value which should be set. True for enabling the flag, otherwise false.</param>
        /// <returns>Appropriate <see cref="Error"/> value with additional information</returns>
        public Error SetInstanceFlag(FlagsClass flag, bool value)
        {
            // The enum is cast straight to uint, so the FlagsClass values must match the native
            // bit values.
            return new Error(WrapperClassObject.SetInstanceFlag((uint)flag, value));
        }

        #endregion

        #region GetVariableTypeFromLIDPath

        /// <summary>
        /// Retrieves the resulting VariableType instance from the new chain of <see cref="OMS.VariableType"/> classes.
        /// </summary>
        /// <param name="addressArray">The LIDPath array containing the path from the object to the anchestor variable.</param>
        /// <param name="obj"><see cref="Object" /> leading the query during the evaluation.</param>
        /// <returns>A <see cref="VariableType"/> object which enclosing the required variable type.</returns>
        public VariableType GetVariableTypeFromLIDPath(uint[] addressArray, Object obj)
        {
            // A path may be empty, and its length goes to the native layer separately because the
            // array travels as a raw buffer.
            if (m_obj_ptr == null || addressArray == null || obj == null)
                return null;

            OMSp_managed_linux.OMSpWrapper.VariableType wVariableType = new OMSp_managed_linux.OMSpWrapper.VariableType();
            if (WrapperClassObject.GetVariableTypeFromLIDPath(addressArray, (uint)addressArray.Length, obj.UnmanagedObject, wVariableType) != 0)
                return new VariableType(wVariableType);
            else
                wVariableType.Dispose(true);
            return null;
        }
        #endregion

        #region GetAssociationTo

        /// <summary>
        /// Retrieves the <see cref="AssociationEnd"/> object which describes the relation between the two classes.
        /// </summary>
        /// <remarks>
        /// This method works fine if only one AssociationEnd instance relates the two classes.
        /// If there exists multiple AssociationEnd links between the classes, retrieve the <see cref="AssociationEnd"/>
        /// object by a call to GetAssociationFromAid.
        /// </remarks>
        /// <param name="classLink">The <see cref="Class"/> object to which the 'Geno to Geno' <see cref="AssociationEnd"/> object should be retrieved.</param>
        /// <returns>An <see cref="AssociationEnd"/> object enclosing the required 'Geno to Geno' <see cref="AssociationEnd"/> information.</returns>
        public AssociationEnd GetAssociationTo(Class classLink)
        {
            if (m_obj_ptr == null)
                return null;

            if (classLink == null || classLink.UnmanagedObject == null)
                return null;

            OMSp_managed_linux.OMSpWrapper.AssociationEnd wAssociationEnd = new OMSp_managed_linux.OMSpWrapper.AssociationEnd();
            if (WrapperClassObject.GetAssociationTo(classLink.WrapperClassObject, wAssociationEnd) != 0)
                return new AssociationEnd(wAssociationEnd);
            else
                wAssociationEnd.Dispose(true);           
            return null;
        }

        #endregion
    }
}
