using System;
using Siemens.Automation.OMSPlus.Managed;

// A caller of the library: starts the client, hashes a text, takes RIDs from a range, opens a
// session to an address on this machine and closes it again, then writes and reads an attribute
// of a new object.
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

        // An object of the built-in class Device (RID 0x200) under Root; its attribute Counter has
        // AID 2.
        Siemens.Automation.OMSPlus.Managed.Object device = null;
        e = root.CreateChildObject(new Rid(0x200), ref device);
        Console.WriteLine("CreateChildObject: " + (e.Succeeded ? "RID " + device.RID.RID : e.Code.ToString()));
        device.SetVariable(new Aid(2), new Value(42));
        Value counter = new Value();
        device.GetVariable(new Aid(2), counter);
        int read = 0;
        counter.GetValue(ref read);
        Console.WriteLine("Counter written 42, read back " + read);
        root.DeleteChildObject(device);

        root.StopClient();
        Console.WriteLine("Client stopped");
        return 0;
    }
}
