/*
 * Defines the class flag bits, each a power of two from 0x1 to 0x20000, skipping 0x800 and 0x1000.
 */
namespace Siemens.Automation.OMSPlus.Managed;

public enum FlagsClass : int
{
	FlagClassHasGenericCompositionOnly = 1,
	FlagClassNotPublishedYet = 2,
	FlagClassAbstract = 4,
	FlagClassStoreInSeperateFile = 8,
	FlagClassNativeFixed = 16,
	FlagClassPersistent = 32,
	FlagClassCreateableInRun = 64,
	FlagClassSeparateLoadMemoryFileAllowed = 128,
	FlagClassASEvaluationRequired = 256,
	FlagClassClientOnly = 512,
	FlagClassServerOnly = 1024,
	FlagClassNativePlugged = 8192,
	FlagClassNeedsLegitimzation = 16384,
	FlagClassNormalAccess = 32768,
	FlagClassNoDefaultValue = 65536,
	/// <summary>
	/// Sets 0x20000, the top bit in this enum; ClassFlag holds the next two, 0x40000 and 0x80000.
	/// </summary>
	FlagClassPersistentDontCare = 131072
}
