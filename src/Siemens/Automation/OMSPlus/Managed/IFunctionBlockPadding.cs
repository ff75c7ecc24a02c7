namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// Padding after a function block instance, one size per section.
    /// </summary>
    public interface IFunctionBlockPadding : IPadding
    {
        uint SizeClassic
        {
            get;
        }
        uint SizeRetain
        {
            get;
        }
        uint SizeVolatile
        {
            get;
        }
    }
}
