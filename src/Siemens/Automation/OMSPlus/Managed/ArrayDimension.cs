/*
 * Holds one array dimension as its signed lower bound and unsigned element count.
 */
namespace Siemens.Automation.OMSPlus.Managed
{
  public class ArrayDimension
  {
    public int LowerBound;
    public uint Count;

    public ArrayDimension(int lowerBound, uint count)
    {
      LowerBound = lowerBound;
      Count = count;
    }
  }
}
