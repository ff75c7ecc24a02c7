/*
 * Numbers the array shapes implicitly, from 0 for scalar to 4 for multi-dimensional.
 */
namespace Siemens.Automation.OMSPlus.Managed;

public enum ArrayValueType : int
{
	ArrayVTScalar,
	ArrayVTFixArray,
	ArrayVTDynArray,
	ArrayVTSparseArray,
	ArrayVTMultiDimensionArray
}
