/*
 * Numbers the value kinds implicitly, from 0 for ValueDefault to 8 for ValueTimestamp.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
	internal enum ValueOpcode : int
	{
		ValueDefault,
		ValueRID,
		ValueAID,
		ValueBitset8,
		ValueBitset16,
		ValueBitset32,
		ValueBitset64,
		ValueTimespan,
		ValueTimestamp
	}
}
