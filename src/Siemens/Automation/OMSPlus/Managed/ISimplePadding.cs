/*
 * Padding that exposes two read-only uint sizes, SizeClassic and SizeNena.
 */
namespace Siemens.Automation.OMSPlus.Managed
{
    public interface ISimplePadding : IPadding
    {
        uint SizeClassic
        {
            get;
        }
        uint SizeNena
        {
            get;
        }
    }
}
