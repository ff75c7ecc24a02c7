/*
 * Makes Default an alias of StopOnFirstError, since both equal 1.
 */
namespace Siemens.Automation.OMSPlus.Managed;

public enum DeleteOptions : int
{
	NoOptions = 0,
	StopOnFirstError = 1,
	Default = 1
}
