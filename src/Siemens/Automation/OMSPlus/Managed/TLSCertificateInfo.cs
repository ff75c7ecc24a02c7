/*
 * One certificate in DER form as a Blob, with an error count and an int array of errors.
 */
namespace Siemens.Automation.OMSPlus.Managed
{
    public struct TLSCertificateInfo
    {
        public Blob certificate_DER;
        public uint error_count;
        public int[] errors;
    }
}
