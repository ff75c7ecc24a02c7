/*
 * Managed handle for a composition association end backed by a wrapper Composition held in
 * m_obj_ptr, with access to the composed class RID and to a base composition.
 */
using System;
using Siemens.Automation.OMSPlus;

namespace Siemens.Automation.OMSPlus.Managed
{
	public class Composition : AssociationEnd
	{
		internal Composition(OMSp_managed_linux.OMSpWrapper.Composition compos) : base(compos)
		{
		}

		public Composition() : base(null)
		{
			m_obj_ptr = new OMSp_managed_linux.OMSpWrapper.Composition();
		}

		~Composition()
		{
			// Calls the parameterless Dispose rather than Dispose(false), which the other
			// wrappers' finalizers use.
			Dispose();
		}

		internal OMSp_managed_linux.OMSpWrapper.Composition UnmanagedObject
		{
			get { return (OMSp_managed_linux.OMSpWrapper.Composition)m_obj_ptr; }
		}

		public override Error SetObject(Object obj)
		{
			// Rejects a null object and one with no unmanaged object before calling into the
			// wrapper.
			if (obj == null || obj.UnmanagedObject == null)
			{
				return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue);
			}

			return new Error(UnmanagedObject.SetObject(obj.UnmanagedObject));
		}

		public Rid ComposedClassRID
		{
			get { return new Rid(UnmanagedObject.ComposedClassRID); }
		}

		/// <summary>
		/// Get base composition related to this composition.
		/// The client has to relase the base composition object by himself.
		/// </summary>
		public Composition BaseComposition
		{
			get
			{
				if (UnmanagedObject == null)
				{
					return null;
				}

				// A nonzero return from the wrapper means a base was found. The new wrapper is
				// then owned by the returned Composition; otherwise it is disposed and null is
				// returned.
				OMSp_managed_linux.OMSpWrapper.Composition unmanagedBase = new OMSp_managed_linux.OMSpWrapper.Composition();
				if (UnmanagedObject.BaseComposition(unmanagedBase) != 0)
				{
					return new Composition(unmanagedBase);
				}
				else
				{
					unmanagedBase.Dispose(true);
					return null;
				}
			}
		}
	}
}
