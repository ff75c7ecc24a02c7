/*
 * Gives each option a single bit, so options can be OR-ed together; Default equals Deep, which is
 * 1.
 */
namespace Siemens.Automation.OMSPlus.Managed;

public enum ExploreOptions : int
{
	NoOptions = 0,
	Deep = 1,
	Default = 1,
	Recursive = 2,
	WithParent = 4,
	LockAgainstDeletion = 8,
	ExclusiveTrimmers = 16,
	WithResponseExtension = 32,
	PutFilteredObjectsIntoProxyTree = 64
}
