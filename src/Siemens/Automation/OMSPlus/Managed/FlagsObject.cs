/*
 * Puts the four user bits in 0x1 through 0x8 and starts the remaining object bits at 0x10.
 */
namespace Siemens.Automation.OMSPlus.Managed;

public enum FlagsObject : int
{
	FlagObjectUser1 = 1,
	FlagObjectUser2 = 2,
	FlagObjectUser3 = 4,
	FlagObjectUser4 = 8,
	FlagObjectNativeFixed = 16,
	FlagObjectPersistent = 32,
	FlagObjectNativePlugged = 8192,
	FlagObjectClientOnly = 65536,
	FlagObjectStoreInSeparateFile = 2097152,
	FlagObjectStoreInSeparateFileCat1InvertCat0 = 4194304,
	FlagObjectDistributed = 16777216,
	FlagObjectDistributedRoot = 33554432,
	/// <summary>
	/// Uses 0x40000000, the highest bit below the int sign bit.
	/// </summary>
	FlagObjectIsFprotected = 1073741824
}
