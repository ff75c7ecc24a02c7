/*
 * Defines the variable flag bits, each a single power of two from 0x1 to 0x8000000, except
 * FlagVariableToBeConfigured, which is zero.
 */
namespace Siemens.Automation.OMSPlus.Managed;

public enum FlagsVariable : int
{
	/// <summary>
	/// Sets no bit, so masking can never detect this member; it only equals a value with no flags
	/// set.
	/// </summary>
	FlagVariableToBeConfigured = 0,
	FlagVariableApplicationReadable = 1,
	FlagVariableApplicationWritable = 2,
	FlagVariableIsIn = 4,
	FlagVariableIsOut = 8,
	FlagVariableCore = 16, // 0x10
	FlagVariablePersistent = 32, // 0x20
	FlagVariableBL = 64, // 0x40
	FlagVariableASEvaluationRequired = 256, // 0x100
	FlagVariableSeparateLoadMemoryFileAllowed = 512, // 0x200
	FlagVariableClientReadonly = 1024, // 0x400
	FlagVariableServerOnly = 2048, // 0x800
	FlagVariableChangeableInRun = 8192, // 0x2000
	FlagVariableNeedsLegitimzation = 16384, // 0x4000
	FlagVariableNormalAccess = 32768, // 0x8000
	FlagVariableStreaming = 65536, // 0x10000
	/// <summary>
	/// Has the same numeric value as ClassFlag.FlagClassChangeableInErrorState.
	/// </summary>
	FlagVariableIsQualifier = 262144, // 0x40000
	FlagVariableHMIAccessible = 1048576, // 0x100000
	FlagVariableHMICached = 2097152, // 0x200000
	FlagVariableHMIReadOnly = 4194304, // 0x400000
	FlagVariableHMIVisible = 8388608, // 0x800000
	FlagVariablePlainMemberClassic = 16777216, // 0x1000000
	FlagVariablePlainMemberRetain = 33554432, // 0x2000000
	/// <summary>
	/// Uses the same bit as FlagAssociationIsHostRelevant, so both enums agree on it.
	/// </summary>
	FlagVariableIsHostRelevant = 134217728 // 0x8000000
}
