/*
 * Numbers filter operations with explicit restarts at 8 and 12, so the values 7 and 11 have no
 * member.
 */
namespace Siemens.Automation.OMSPlus.Managed;

public enum FilterOperation : int
{
	/// <summary>
	/// Starts at 1, so the value 0 matches no member.
	/// </summary>
	OperationEqual = 1,
	OperationUnequal,
	OperationLessThan,
	OperationLessOrEqual,
	OperationGreaterThan,
	OperationGreaterOrEqual,
	OperationInstanceOf = 8,
	OperationPersistentOnly,
	OperationResolveAddress,
	OperationValueIsInSet = 12,
	OperationDeliverResultSubset,
	OperationOrDivider,
	OperationLinkedToOtherObjects
}
