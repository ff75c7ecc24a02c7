/*
 * Drives a device's file system through a client session to localhost: creating, writing, reading,
 * renaming, listing and deleting files and folders. Open is the shared setup. It starts the
 * client, creates a session, gets its RemoteFileAccess and calls Init, then hands the session back
 * so each test can destroy it at the end. Tests use both the blocking calls, which fill ref
 * arguments, and the callback form, whose callback has already run when the call returns. Two
 * sessions to one address see the same files.
 */
using System.Text;
using Siemens.Automation.OMSPlus.Managed;
using Xunit;

public class RemoteFileAccessTests
{
    static RemoteFileAccess Open(Root root, out ClientSession session)
    {
        // Sessions can only be created once the client runs; SessionTests shows CreateSession
        // failing with ServiceNotAvailable otherwise.
        root.StartClient();
        OMS_ACE_INET_Addr address = new OMS_ACE_INET_Addr();
        address.SetHost("localhost", 102);
        session = null;
        Assert.True(root.ClientSessionContainer.CreateSession(address, ref session).Succeeded);
        RemoteFileAccess rfa = session.GetRemoteFileAccess();
        // Init is called once on the new RemoteFileAccess, before any file operation.
        Assert.True(rfa.Init().Succeeded);
        return rfa;
    }

    [Fact]
    public void FolderAndFileLifeCycle()
    {
        Root root = new Root();
        ClientSession session;
        RemoteFileAccess rfa = Open(root, out session);
        Assert.True(rfa.CreateDir("logs").Succeeded);
        uint handle = 0, written = 0, read = 0;
        Assert.True(rfa.OpenFile("logs/a.txt", RemoteFileAccess.FileAccessMode.CreateAccess, ref handle).Succeeded);
        byte[] text = Encoding.UTF8.GetBytes("hello");
        // Writes 5 bytes, the UTF-8 length of "hello", at offset 0; written receives the count
        // actually stored.
        Assert.True(rfa.WriteFile(handle, text, 5, 0, ref written).Succeeded);
        byte[] buffer = new byte[16];
        // Asking for 16 bytes from a 5-byte file returns only 5 in read, so the string is decoded
        // using read and not the buffer's length.
        Assert.True(rfa.ReadFile(handle, ref buffer, 16, 0, ref read).Succeeded);
        Assert.Equal("hello", Encoding.UTF8.GetString(buffer, 0, (int)read));
        rfa.CloseFile(handle);

        Assert.True(rfa.RenameFile("logs/a.txt", "logs/b.txt").Succeeded);
        FileInfo info = new FileInfo();
        // A size of 5 after the rename shows the content moved with the new name.
        Assert.True(rfa.GetFileInfo("logs/b.txt", ref info).Succeeded);
        Assert.Equal(5ul, info.size);
        // handle is reused for the directory, since the file handle was closed above.
        Assert.True(rfa.OpenDir("logs", ref handle).Succeeded);
        Value entries = null;
        // ReadDir returns up to 10 entries as one array Value of string names; the single entry is
        // the bare name b.txt, without its folder.
        Assert.True(rfa.ReadDir(handle, ref entries, 10, RemoteFileAccess.DirEntryFilter.FindAll).Succeeded);
        Value first = null;
        string name = null;
        entries.GetValue(0, ref first);
        first.GetValue(ref name);
        Assert.Equal((1u, "b.txt"), (entries.ElementCount, name));
        rfa.CloseDir(handle);

        // The file is deleted first because DeleteDir refuses a folder that is not empty, as
        // FileSystemErrors shows.
        Assert.True(rfa.DeleteFile("logs/b.txt").Succeeded);
        Assert.True(rfa.DeleteDir("logs").Succeeded);
        Assert.True(rfa.Release().Succeeded);
        root.ClientSessionContainer.DestroySession(ref session);
    }

    [Fact]
    public void CallbackFormHandsOverResultAndData()
    {
        Root root = new Root();
        ClientSession session;
        RemoteFileAccess rfa = Open(root, out session);
        uint handle = 0, written = 0;
        rfa.OpenFile("c.bin", RemoteFileAccess.FileAccessMode.CreateAccess, ref handle);
        rfa.WriteFile(handle, new byte[] { 1, 2, 3 }, 3, 0, ref written);
        RemoteFileAccessResult result = null;
        byte[] data = null;
        // The callback runs before ReadFileCB returns, so result and data are already set for the
        // checks below; asking for 8 bytes yields only the 3 the file holds.
        Assert.True(rfa.ReadFileCB(handle, 8, 0, (r, b) => { result = r; data = b; }).Succeeded);
        Assert.True(result.Error.Succeeded);
        // Result carries the number of bytes read, here 3.
        Assert.Equal(3u, result.Result);
        Assert.Equal(new byte[] { 1, 2, 3 }, data);
        root.ClientSessionContainer.DestroySession(ref session);
    }

    [Fact]
    public void SessionsToOneAddressShareTheDevicesFiles()
    {
        Root root = new Root();
        ClientSession first, second;
        RemoteFileAccess a = Open(root, out first), b = Open(root, out second);
        uint handle = 0, written = 0;
        a.OpenFile("shared.bin", RemoteFileAccess.FileAccessMode.CreateAccess, ref handle);
        a.WriteFile(handle, new byte[] { 1, 2, 3 }, 3, 0, ref written);
        // Destroying the first session does not remove the file it wrote, and the second session
        // still finds it.
        root.ClientSessionContainer.DestroySession(ref first);

        Assert.True(b.OpenFile("shared.bin", RemoteFileAccess.FileAccessMode.WriteAccess, ref handle).Succeeded);
        byte[] data = null;
        // uint.MaxValue as the count reads to the end of the file, and a handle opened for writing
        // can still read.
        Assert.True(b.ReadFileCB(handle, uint.MaxValue, 0, (r, d) => data = d).Succeeded);
        Assert.Equal(new byte[] { 1, 2, 3 }, data);
        // A deleted file stays deleted, also for a handle opened before.
        Assert.True(b.DeleteFile("shared.bin").Succeeded);
        Assert.Equal(ErrorCode.FileNotFound, b.WriteFile(handle, new byte[] { 4 }, 1, 0, ref written).Code);
        Assert.Equal(ErrorCode.FileNotFound, b.OpenFile("shared.bin", RemoteFileAccess.FileAccessMode.ReadAccess, ref handle).Code);
        b.CreateDir("shared");
        // A name already taken by a folder cannot be created as a file.
        Assert.Equal(ErrorCode.ObjectExistsWithSameID, b.OpenFile("shared", RemoteFileAccess.FileAccessMode.CreateAccess, ref handle).Code);
        root.ClientSessionContainer.DestroySession(ref second);
    }

    [Fact]
    public void FileSystemErrors()
    {
        Root root = new Root();
        ClientSession session;
        RemoteFileAccess rfa = Open(root, out session);
        uint handle = 0;
        Assert.Equal(ErrorCode.FileNotFound, rfa.OpenFile("missing.txt", RemoteFileAccess.FileAccessMode.ReadAccess, ref handle).Code);
        rfa.OpenFile("ro.txt", RemoteFileAccess.FileAccessMode.CreateAccess, ref handle);
        rfa.CloseFile(handle);
        rfa.SetFileReadOnly("ro.txt", true);
        Assert.Equal(ErrorCode.FileInvalidAccess, rfa.OpenFile("ro.txt", RemoteFileAccess.FileAccessMode.WriteAccess, ref handle).Code);
        rfa.CreateDir("full");
        rfa.CreateDir("full/sub");
        // full holds a subfolder, so removing it is refused rather than done recursively.
        Assert.Equal(ErrorCode.DirectoryRemoveError, rfa.DeleteDir("full").Code);
        root.ClientSessionContainer.DestroySession(ref session);
    }
}
