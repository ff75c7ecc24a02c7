/*
 * Reads the root's RID range through the native wrapper. Both ref arguments are pinned with fixed,
 * so the native call writes straight into the caller's variables.
 */
namespace OMSp_managed_linux
{
    namespace OMSpWrapper
    {
        internal unsafe partial class Root
        {
            public void GetRIDRange(ref uint startRid, ref uint endRid)
            {
                fixed (uint* __startRid = &startRid)
                fixed (uint* __endRid = &endRid)
                {
                    Root.__Internal.GetRIDRange(__Instance + __PointerAdjustment, __startRid, __endRid);
                }
            }
        }
    }
}
