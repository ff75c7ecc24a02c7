/*
 * Delegate type that takes an Error and returns nothing.
 */
namespace Siemens.Automation.OMSPlus.Managed
{
    public delegate void StreamingCallback(Error err);
}
