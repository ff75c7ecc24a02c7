/*
 * Managed view of an association end whose native wrapper is kept in the inherited m_obj_ptr and
 * read back through UnmanagedObject. The public constructor creates a fresh native wrapper, while
 * the internal one adopts an existing wrapper. AID, QualifierAID, OppositeEnd, AssociatedClass and
 * SetOppositeEndRID check for a missing native object and return a default or an error. The other
 * accessors forward with no check. Failures are reported as Error values rather than exceptions.
 */
using System;
using OMSpWrapper = OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
    [Serializable]
    public class AssociationEnd : Object
    {
        /// <summary>
        /// Passed with a number to every OmsSetOmsError call in this class to tag where the error
        /// was raised.
        /// </summary>
        private const string SourceFile = "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_association_end.cs";

        /// <summary>
        /// The base receives null, and m_obj_ptr is then set to a newly created native association
        /// end.
        /// </summary>
        public AssociationEnd()
            : base(null)
        {
            m_obj_ptr = new OMSpWrapper.AssociationEnd();
        }

        internal AssociationEnd(OMSpWrapper.AssociationEnd assocEnd)
            : base(assocEnd)
        {
        }

        ~AssociationEnd()
        {
            Dispose();
        }

        /// <summary>
        /// Explicit cast of the base's wrapper; it throws InvalidCastException if m_obj_ptr holds
        /// another wrapper type.
        /// </summary>
        internal OMSpWrapper.AssociationEnd UnmanagedObject
        {
            get { return (OMSpWrapper.AssociationEnd)m_obj_ptr; }
        }

        /// <summary>
        /// Reports an Aid of 0 when no native object is attached, instead of failing.
        /// </summary>
        public Aid AID
        {
            get
            {
                if (UnmanagedObject == null)
                    return new Aid(0);

                return new Aid(UnmanagedObject.AID);
            }
        }

        /// <summary>
        /// Checks only the argument, not this object's own native wrapper. A null or detached obj
        /// yields a NullPointer/InvalidObjectReference error before native code runs. Otherwise the
        /// native return code is wrapped in Error.
        /// </summary>
        public override Error SetObject(Object obj)
        {
            if (obj == null || obj.UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, SourceFile, 50);
            return new Error(UnmanagedObject.SetObject(obj.UnmanagedObject));
        }

        /// <summary>
        /// This and the following flag, role, bit-count and cardinality accessors read the native
        /// object with no null check, so they throw NullReferenceException when none is attached.
        /// </summary>
        public bool FlagAssociationFirstLink
        {
            get
            {
                return UnmanagedObject.FlagAssociationFirstLink;
            }
        }

        public bool FlagAssociationBL
        {
            get
            {
                return UnmanagedObject.FlagAssociationBL;
            }
        }

        public bool FlagAssociationChangableInErrorState
        {
            get
            {
                return UnmanagedObject.FlagAssociationChangableInErrorState;
            }
        }

        public bool FlagAssociationChangableInRun
        {
            get
            {
                return UnmanagedObject.FlagAssociationChangableInRun;
            }
        }

        public bool FlagAssociationClientReadOnly
        {
            get
            {
                return UnmanagedObject.FlagAssociationClientReadOnly;
            }
        }

        public bool FlagAssociationPersistent
        {
            get
            {
                return UnmanagedObject.FlagAssociationPersistent;
            }
        }

        public bool FlagAssociationProtectionNeedsLegitimization
        {
            get
            {
                return UnmanagedObject.FlagAssociationProtectionNeedsLegitimization;
            }
        }

        public bool FlagAssociationProtectionNormalAccess
        {
            get
            {
                return UnmanagedObject.FlagAssociationProtectionNormalAccess;
            }
        }

        public bool FlagAssociationServerOnly
        {
            get
            {
                return UnmanagedObject.FlagAssociationServerOnly;
            }
        }

        public bool FlagAssociationUseGenericImplementation
        {
            get
            {
                return UnmanagedObject.FlagAssociationUseGenericImplementation;
            }
        }

        public bool FlagAssociationCreatableByTransaction
        {
            get
            {
                return UnmanagedObject.FlagAssociationCreatableByTransaction;
            }
        }

        public bool FlagAssociationIsHostRelevant
        {
            get
            {
                return UnmanagedObject.FlagAssociationIsHostRelevant;
            }
        }

        public bool IsComposition
        {
            get
            {
                return UnmanagedObject.IsComposition;
            }
        }

        public bool IsRoleA
        {
            get
            {
                return UnmanagedObject.IsRoleA;
            }
        }

        public int NumberOfConfiguredBit
        {
            get
            {
                return UnmanagedObject.NumberOfConfiguredBit;
            }
        }

        /// <summary>
        /// Both directions go straight to the native object; no range check against MaxCardinality
        /// happens here.
        /// </summary>
        public uint MinCardinality
        {
            get
            {
                return UnmanagedObject.MinCardinality;
            }
            set
            {
                UnmanagedObject.MinCardinality = value;
            }
        }
        public uint MaxCardinality
        {
            get
            {
                return UnmanagedObject.MaxCardinality;
            }
            set
            {
                UnmanagedObject.MaxCardinality = value;
            }
        }

        /// <summary>
        /// The getter returns a default Aid, holding 0, when detached. The setter passes value.AID
        /// through and throws when detached.
        /// </summary>
        public Aid QualifierAID
        {
            get
            {
                if (UnmanagedObject == null)
                    return new Aid();

                return new Aid(UnmanagedObject.QualifierAID);
            }
            set
            {
                UnmanagedObject.QualifierAID = value.AID;
            }
        }

        /// <summary>
        /// Each read builds a new managed object, so two reads never return the same instance.
        /// </summary>
        public AssociationEnd OppositeEnd
        {
            get
            {
                if (UnmanagedObject == null)
                    return null;

                // The empty wrapper created here must end up either adopted by the returned
                // AssociationEnd or disposed, so none is left behind when no opposite end exists.
                OMSpWrapper.AssociationEnd assoc = new OMSpWrapper.AssociationEnd();
                long found = UnmanagedObject.GetOppositeEnd(assoc);
                // The byte result is non-zero when the opposite end was filled in.
                if (found != 0)
                {
                    return new AssociationEnd(assoc);
                }
                else
                {
                    assoc.Dispose(true);
                }

                return null;
            }
        }

        /// <summary>
        /// Same pattern as OppositeEnd: a fresh native Class is filled by GetAssociatedClass, then
        /// either adopted by a new Class or disposed when found is 0.
        /// </summary>
        public Class AssociatedClass
        {
            get
            {
                if (UnmanagedObject == null)
                    return null;

                OMSpWrapper.Class cls = new OMSpWrapper.Class();
                long found = UnmanagedObject.GetAssociatedClass(cls);
                if (found != 0)
                {
                    return new Class(cls);
                }
                else
                {
                    cls.Dispose(true);
                }

                return null;
            }
        }

        /// <summary>
        /// A detached object yields an ObjectNotFound error. Otherwise only the uint inside rid
        /// reaches native code, and its status comes back as an Error.
        /// </summary>
        public Error SetOppositeEndRID(Rid rid)
        {
            if (UnmanagedObject == null)
                return Error.OmsSetOmsError(ErrorCode.ObjectNotFound, GenericErrorCode.InvalidArgumentValue, SourceFile, 245);

            return new Error(UnmanagedObject.SetOppositeEndRID(rid.RID));
        }
    }
}
