/*
 * Caller-supplied answers, per ClientSession: whether to accept a connection given certificate and
 * address check results, and whether security without TLS is allowed.
 */
namespace Siemens.Automation.OMSPlus.Managed
{
    public interface ITLSVerificationCallback
    {
        bool CallbackVerifyConnection(ClientSession session_ptr, bool certificates_ok, uint chain_length, TLSCertificateInfo[] certificate_chain, bool address_ok, string remote_address, string certificate_addreses);

        bool IsSecurityWithoutTLSAllowed(ClientSession session_ptr);
    }
}
