/*
 * Gives each association flag a single power-of-two bit, combined by bitwise OR. The enum has no
 * [Flags] attribute, so ToString prints combined values as numbers.
 */
namespace Siemens.Automation.OMSPlus.Managed;

public enum FlagsAssociation : int
{
	FlagAssociationUseGenericImplementation = 1,
	FlagAssociationFirstLink = 2,
	FlagAssociationPersistent = 32,
	FlagAssociationBL = 64,
	FlagAssociationClientReadonly = 1024,
	FlagAssociationServerOnly = 2048,
	FlagAssociationToBeConfigured = 4096,
	FlagAssociationChangeableInRun = 8192,
	FlagAssociationNeedsLegitimzation = 16384,
	FlagAssociationNormalAccess = 32768,
	FlagAssociationComppsitionDontPutChildRIDInHashtable = 65536,
	/// <summary>
	/// Uses the same bit as FlagVariableIsHostRelevant.
	/// </summary>
	FlagAssociationIsHostRelevant = 134217728
}
