using System;
using Siemens.Automation.OMSPlus.Managed;

// A caller of the library: starts the client, hashes a text, takes RIDs from a range, opens a
// session to an address on this machine and closes it again.
class Program
{
    static int Main(string[] args)
    {
        string host = args.Length > 0 ? args[0] : "localhost";

        Root root = new Root();
        Error e = root.StartClient();
        Console.WriteLine("StartClient: " + (e.Succeeded ? "ok" : e.Code.ToString()));

        byte[] hash = null;
        root.GetSHA1Hash("abc", ref hash);
        Console.WriteLine("SHA-1 of \"abc\": " + BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant());

        root.SetRIDRange(1000, 1999);
        Console.WriteLine("Free RIDs: " + root.GetFreeRID() + ", " + root.GetFreeRID());

        OMS_ACE_INET_Addr address = new OMS_ACE_INET_Addr();
        address.SetHost(host, 102);
        ClientSession session = null;
        e = root.ClientSessionContainer.CreateSession(address, ref session);
        Console.WriteLine("CreateSession to " + address.GetAddress() + ": " + (e.Succeeded ? "ok" : e.Code.ToString()));
        e = root.ClientSessionContainer.DestroySession(ref session);
        Console.WriteLine("DestroySession: " + (e.Succeeded ? "ok" : e.Code.ToString()));

        root.StopClient();
        Console.WriteLine("Client stopped");
        return 0;
    }
}
