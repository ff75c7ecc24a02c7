/*
 * Sets FlagBlobIsTypeInfo to the implicit value 2.
 */
namespace Siemens.Automation.OMSPlus.Managed;

public enum FlagsBlob : int
{
	FlagBlobIsClassic = 1,
	FlagBlobIsTypeInfo
}
