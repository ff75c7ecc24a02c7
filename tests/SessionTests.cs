/*
 * Creates and destroys client sessions on a Root and checks the address formats and error codes
 * around them. A session can be created only after StartClient. After StopClient, a session that
 * is still open can no longer be destroyed.
 */
using Siemens.Automation.OMSPlus.Managed;
using Xunit;

public class SessionTests
{
    [Fact]
    public void CreateAndDestroySessions()
    {
        Root root = new Root();
        root.StartClient();
        OMS_ACE_INET_Addr address = new OMS_ACE_INET_Addr();
        Assert.True(address.SetHost("localhost", 4711).Succeeded);
        // GetAddress gives the host and port joined by a colon.
        Assert.Equal("localhost:4711", address.GetAddress());
        OMS_ACE_Addr plain = new OMS_ACE_Addr();
        Assert.True(plain.SetAddress("localhost:102", 0, true).Succeeded);
        Assert.Equal("localhost:102", plain.GetAddress());

        ClientSessions sessions = root.ClientSessionContainer;
        ClientSession session = null, virtualSession = null;
        Assert.True(sessions.CreateSession(address, plain, ProxyUpdatePolicyOptions.DoNotUpdateProxy, ref session).Succeeded);
        // A virtual session is derived from an existing real session.
        Assert.True(sessions.CreateVirtualSession(session, ref virtualSession).Succeeded);
        Assert.NotNull(virtualSession);

        Assert.True(sessions.DestroySession(ref session).Succeeded);
        // On success DestroySession also clears the caller's reference.
        Assert.Null(session);
        root.StopClient();
    }

    [Fact]
    public void SessionErrors()
    {
        Root root = new Root();
        ClientSessions sessions = root.ClientSessionContainer;
        ClientSession session = null;
        OMS_ACE_INET_Addr address = new OMS_ACE_INET_Addr();
        address.SetHost("localhost", 102);

        // The client is not yet started, so the request is refused before the address is looked
        // at.
        Assert.Equal(ErrorCode.ServiceNotAvailable, sessions.CreateSession(address, ref session).Code);
        root.StartClient();
        Assert.Equal(ErrorCode.InvalidArgumentValue, sessions.CreateSession(null, ref session).Code);
        // Both creates above failed, so there is no session to destroy.
        Assert.Equal(ErrorCode.ObjectNotFound, sessions.DestroySession(ref session).Code);
        // A default-constructed address has neither host nor port set.
        Assert.Equal(ErrorCode.ServiceInvalidAddress, sessions.CreateSession(new OMS_ACE_INET_Addr(), ref session).Code);

        Assert.True(sessions.CreateSession(address, ref session).Succeeded);
        ClientSession kept = session;
        root.StopClient();
        // StopClient invalidates sessions still open, so destroying one afterwards fails.
        Assert.Equal(ErrorCode.ServiceInvalidSession, sessions.DestroySession(ref kept).Code);
    }
}
