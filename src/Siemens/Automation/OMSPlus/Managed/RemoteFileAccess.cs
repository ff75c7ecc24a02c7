using System;
using System.Runtime.InteropServices;
using OMSpWrapper = OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
	/// <summary>
	/// This class encapsulates the services for accessing a remote file system.
	/// </summary>
	public class RemoteFileAccess
	{
		/// <summary>
		/// Enumeration describing the filter options of function ReadDir.
		/// </summary>
		public enum DirEntryFilter
		{
			/// <summary>
			/// The numeric values are passed unchanged to native code as uint, so they must not be
			/// renumbered.
			/// </summary>
			FindFilesOnly = 0,
			FindDirectoriesOnly = 1,
			FindAll = 2
		}
		/// <summary>
		/// Enumeration describing possible access modes to the some open methods.
		/// </summary>
		public enum FileAccessMode
		{
			/// <summary>
			/// As with DirEntryFilter, these values are cast straight to the native mode argument.
			/// </summary>
			ReadAccess = 0,
			WriteAccess = 1,
			CreateAccess = 2
		}


		//Public members
		//==========================================================================
		public const uint CurrentPosition = 0xffffffff;
		/// <summary>
		/// Sentinel offsets for read and write: the all-ones value means the current position and
		/// the value one below it means end of file, so neither can be used as a real offset.
		/// </summary>
		public const uint FileEndPosition = 0xfffffffe;


		//Internal member
		//==========================================================================
		private const string __FILE__ = "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_rfa.cs";

		/// <summary>
		/// Null means either never attached (public constructor) or already released; every method
		/// checks it first, and only the internal constructor and Release/ReleaseCB change it.
		/// </summary>
		private OMSpWrapper.RemoteFileAccess m_rfa_ptr;

		/// <summary>
		/// The native layer keeps these delegates as function pointers. They are created once and
		/// held in fields so the garbage collector cannot collect them while a request is
		/// outstanding; a delegate created at the call site could be collected before native code
		/// calls it.
		/// </summary>
		private OMSpWrapper.RemoteFileAccess.InitCBHandler m_InitCBHandler;
		private OMSpWrapper.RemoteFileAccess.ReleaseCBHandler m_ReleaseCBHandler;
		private OMSpWrapper.RemoteFileAccess.OpenFileCBHandler m_OpenFileCBHandler;
		private OMSpWrapper.RemoteFileAccess.CloseFileCBHandler m_CloseFileCBHandler;
		private OMSpWrapper.RemoteFileAccess.DeleteFileCBHandler m_DeleteFileCBHandler;
		private OMSpWrapper.RemoteFileAccess.WriteFileCBHandler m_WriteFileCBHandler;
		private OMSpWrapper.RemoteFileAccess.ReadFileCBHandler m_ReadFileCBHandler;
		private OMSpWrapper.RemoteFileAccess.GetFileInfoCBHandler m_GetFileInfoCBHandler;
		private OMSpWrapper.RemoteFileAccess.GetInfoCBHandler m_GetInfoCBHandler;
		private OMSpWrapper.RemoteFileAccess.RenameFileCBHandler m_RenameFileCBHandler;
		private OMSpWrapper.RemoteFileAccess.SetFileReadOnlyCBHandler m_SetFileReadOnlyCBHandler;
		private OMSpWrapper.RemoteFileAccess.CreateDirCBHandler m_CreateDirCBHandler;
		private OMSpWrapper.RemoteFileAccess.DeleteDirCBHandler m_DeleteDirCBHandler;
		private OMSpWrapper.RemoteFileAccess.OpenDirCBHandler m_OpenDirCBHandler;
		private OMSpWrapper.RemoteFileAccess.CloseDirCBHandler m_CloseDirCBHandler;
		private OMSpWrapper.RemoteFileAccess.ReadDirCBHandler m_ReadDirCBHandler;

		public RemoteFileAccess()
		{
			m_rfa_ptr = null;
			InitCallbacks();
		}

		/// <summary>
		/// Only this constructor attaches a native object. An instance made with the public
		/// constructor fails every call with a null object reference.
		/// </summary>
		internal RemoteFileAccess(OMSpWrapper.RemoteFileAccess wrfa)
		{
			m_rfa_ptr = wrfa;
			InitCallbacks();
		}

		/// <summary>
		/// Every constructor must run this, because the *CB methods pass these fields straight to
		/// native code and a null field would reach the native side as a null callback.
		/// </summary>
		private unsafe void InitCallbacks()
		{
			m_InitCBHandler = new OMSpWrapper.RemoteFileAccess.InitCBHandler(InternalInitCBHandler);
			m_ReleaseCBHandler = new OMSpWrapper.RemoteFileAccess.ReleaseCBHandler(InternalReleaseCBHandler);
			m_OpenFileCBHandler = new OMSpWrapper.RemoteFileAccess.OpenFileCBHandler(InternalOpenFileCBHandler);
			m_CloseFileCBHandler = new OMSpWrapper.RemoteFileAccess.CloseFileCBHandler(InternalCloseFileCBHandler);
			m_DeleteFileCBHandler = new OMSpWrapper.RemoteFileAccess.DeleteFileCBHandler(InternalDeleteFileCBHandler);
			m_WriteFileCBHandler = new OMSpWrapper.RemoteFileAccess.WriteFileCBHandler(InternalWriteFileCBHandler);
			m_ReadFileCBHandler = new OMSpWrapper.RemoteFileAccess.ReadFileCBHandler(InternalReadFileCBHandler);
			m_GetFileInfoCBHandler = new OMSpWrapper.RemoteFileAccess.GetFileInfoCBHandler(InternalGetFileInfoCBHandler);
			m_GetInfoCBHandler = new OMSpWrapper.RemoteFileAccess.GetInfoCBHandler(InternalGetInfoCBHandler);
			m_RenameFileCBHandler = new OMSpWrapper.RemoteFileAccess.RenameFileCBHandler(InternalRenameFileCBHandler);
			m_SetFileReadOnlyCBHandler = new OMSpWrapper.RemoteFileAccess.SetFileReadOnlyCBHandler(InternalSetFileReadOnlyCBHandler);
			m_CreateDirCBHandler = new OMSpWrapper.RemoteFileAccess.CreateDirCBHandler(InternalCreateDirCBHandler);
			m_DeleteDirCBHandler = new OMSpWrapper.RemoteFileAccess.DeleteDirCBHandler(InternalDeleteDirCBHandler);
			m_OpenDirCBHandler = new OMSpWrapper.RemoteFileAccess.OpenDirCBHandler(InternalOpenDirCBHandler);
			m_CloseDirCBHandler = new OMSpWrapper.RemoteFileAccess.CloseDirCBHandler(InternalCloseDirCBHandler);
			m_ReadDirCBHandler = new OMSpWrapper.RemoteFileAccess.ReadDirCBHandler(InternalReadDirCBHandler);
		}


		// Common Methods
		//==========================================================================

		public virtual Error Init()
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 117);
			}
			return new Error(m_rfa_ptr.Init());
		}

		public virtual Error Release()
		{
			// Release on an object that is unattached or already released counts as ignored with
			// generic code Ok, not as an error, so repeated releases do no harm.
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.ServiceIgnored, GenericErrorCode.Ok, __FILE__, 125);
			}
			// The native result is captured before Dispose, and the field is cleared so that a
			// second Release returns ServiceIgnored instead of touching a disposed object.
			long l_Ret = m_rfa_ptr.Release();
			m_rfa_ptr.Dispose();
			m_rfa_ptr = null;
			return new Error(l_Ret);
		}

		public virtual Error OpenFile(String path, FileAccessMode mode, ref UInt32 handle)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 136);
			}
			byte[] l_Path = Value.StringToUTF8(path);
			// StringToUTF8 evidently appends a terminator, so the length passed is the array
			// length minus one. For "a/b" the array holds 4 bytes and the length passed is 3. The
			// same rule applies to every path argument below.
			return new Error(m_rfa_ptr.OpenFile(l_Path, (UInt32)(l_Path.Length-1), (uint)mode, ref handle));
		}

		public virtual Error CloseFile(UInt32 handle)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 146);
			}
			return new Error(m_rfa_ptr.CloseFile(handle));
		}

		public virtual Error DeleteFile(String path)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 154);
			}
			byte[] l_Path = Value.StringToUTF8(path);
			return new Error(m_rfa_ptr.DeleteFile(l_Path, (UInt32)(l_Path.Length-1)));
		}

		public virtual Error WriteFile(UInt32 handle, byte[] buffer, UInt32 buffer_len, UInt32 offset, ref UInt32 written)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 164);
			}
			// buffer_len may be smaller than the array, so a partial buffer can be written. It may
			// never exceed the array, or the native side would read past the pinned memory.
			if (buffer == null || buffer_len > buffer.Length) {
				return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, __FILE__, 167);
			}

			long l_Ret;
			unsafe {
				// The buffer is pinned only for the duration of the native call. After the call
				// returns the native side cannot rely on the pointer staying valid.
				fixed (byte* l_Buffer = buffer) {
					l_Ret = m_rfa_ptr.WriteFile(handle, l_Buffer, buffer_len, offset, ref written);
				}
			}
			return new Error(l_Ret);
		}

		public virtual Error ReadFile(UInt32 handle, ref byte[] buffer, UInt32 bytes_to_read, UInt32 offset, ref UInt32 read)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 181);
			}
			// The device writes up to bytes_to_read bytes into the pinned array, so the array must
			// be at least that long.
			if (buffer == null || bytes_to_read > buffer.Length) {
				return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, __FILE__, 184);
			}

			long l_Ret;
			unsafe {
				fixed (byte* l_Buffer = buffer) {
					l_Ret = m_rfa_ptr.ReadFile(handle, l_Buffer, bytes_to_read, offset, ref read);
				}
			}
			return new Error(l_Ret);
		}

		public virtual Error GetFileInfo(String path, ref FileInfo info)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 198);
			}
			unsafe {
				// The native call fills a struct on the stack through its address. Its fields are
				// copied into info even when ret reports failure, in which case they hold whatever
				// the call left there.
				OMSpWrapper.FileInfo.__Internal fileInfo = new OMSpWrapper.FileInfo.__Internal();
				OMSpWrapper.FileInfo.__Internal* fileInfoptr = &fileInfo;
				byte[] pb = Value.StringToUTF8(path);
				long ret = m_rfa_ptr.GetFileInfo(pb, (uint)(pb.Length - 1), (IntPtr)fileInfoptr);
				info.ctime = fileInfoptr->ctime;
				info.mode = fileInfoptr->mode;
				info.mtime = fileInfoptr->mtime;
				info.size = fileInfoptr->size;

				return new Error(ret);
			}
		}

		public virtual Error GetInfo(String path, ref FileInfo2 info)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 221);
			}
			unsafe {
				OMSpWrapper.FileInfo2.__Internal fileInfo = new OMSpWrapper.FileInfo2.__Internal();
				OMSpWrapper.FileInfo2.__Internal* fileInfoptr = &fileInfo;
				byte[] pb = Value.StringToUTF8(path);
				long ret = m_rfa_ptr.GetInfo(pb, (uint)(pb.Length - 1), (IntPtr)fileInfoptr);
				info.ctime = fileInfoptr->ctime;
				info.mtime = fileInfoptr->mtime;
				info.size = fileInfoptr->size;
				// Only an exact 1 counts as true; any other nonzero value from native code becomes
				// false.
				info.isdir = (fileInfoptr->isdir == 1 ? 1 : 0) != 0;
				info.isreadable = (fileInfoptr->isreadable == 1 ? 1 : 0) != 0;
				info.isreg = (fileInfoptr->isreg == 1 ? 1 : 0) != 0;
				info.iswritable = (fileInfoptr->iswritable == 1 ? 1 : 0) != 0;

				return new Error(ret);
			}
		}

		public virtual Error RenameFile(String old_path, String new_path)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 247);
			}
			byte[] pbold = Value.StringToUTF8(old_path);
			// Both paths get the minus-one length rule for their terminators independently.
			byte[] pbnew = Value.StringToUTF8(new_path);
			return new Error(m_rfa_ptr.RenameFile(pbold, (uint)(pbold.Length - 1), pbnew, (uint)(pbnew.Length - 1)));
		}

		public virtual Error SetFileReadOnly(String path, bool isReadOnly)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 258);
			}
			byte[] pb = Value.StringToUTF8(path);
			return new Error(m_rfa_ptr.SetFileReadOnly(pb, (uint)(pb.Length - 1), isReadOnly));
		}

		public virtual Error CreateDir(String path)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 268);
			}
			byte[] pb = Value.StringToUTF8(path);
			return new Error(m_rfa_ptr.CreateDir(pb, (uint)(pb.Length - 1)));
		}

		public virtual Error OpenDir(String path, ref UInt32 handle)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 278);
			}
			byte[] pb = Value.StringToUTF8(path);
			return new Error(m_rfa_ptr.OpenDir(pb, (uint)(pb.Length - 1), ref handle));
		}

		public virtual Error CloseDir(UInt32 handle)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 288);
			}
			return new Error(m_rfa_ptr.CloseDir(handle));
		}

		public virtual Error DeleteDir(String path)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 296);
			}
			byte[] l_Path = Value.StringToUTF8(path);
			return new Error(m_rfa_ptr.DeleteDir(l_Path, (UInt32)(l_Path.Length - 1)));
		}

		public virtual Error Reserve(UInt32 files, UInt32 folders)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 306);
			}
			return new Error(m_rfa_ptr.Reserve(files, folders));
		}

		public virtual Error Unreserve()
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 314);
			}
			return new Error(m_rfa_ptr.Unreserve());
		}

		public virtual uint GetServerBufferSize()
		{
			if (m_rfa_ptr == null) {
				// With no native object the method reports size 0 instead of an error, so callers
				// must treat 0 as unavailable.
				return 0;
			}
			return m_rfa_ptr.GetServerBufferSize();
		}

		public virtual Error ReadDir(UInt32 handle, ref Value entries, UInt32 max_nr_of_entries, DirEntryFilter filter)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 330);
			}
			// A fresh native list is filled on every call. The caller's previous Value is disposed
			// and replaced only on success; on failure the caller's value is left untouched and
			// the new list is disposed here.
			OMSpWrapper.Value curEntryLst = new OMSpWrapper.Value();
			long ret = m_rfa_ptr.ReadDir(handle, curEntryLst, max_nr_of_entries, (uint)filter);
			Error err = new Error(ret);
			if (err.Succeeded) {
				if(entries != null) {
					entries.Dispose();
				}
				entries = new Value(curEntryLst);
			}
			else
				curEntryLst.Dispose();
			return err;
		}


		// Callback methods
		//==========================================================================

		public delegate void InitCBHandler(RemoteFileAccessResult res);
		public delegate void ReleaseCBHandler(RemoteFileAccessResult res);
		public delegate void OpenFileCBHandler(RemoteFileAccessResult res);
		public delegate void CloseFileCBHandler(RemoteFileAccessResult res);
		public delegate void DeleteFileCBHandler(RemoteFileAccessResult res);
		public delegate void WriteFileCBHandler(RemoteFileAccessResult res);
		public delegate void ReadFileCBHandler(RemoteFileAccessResult res, byte[] buffer);
		public delegate void GetFileInfoCBHandler(RemoteFileAccessResult res, FileInfo info);
		public delegate void GetInfoCBHandler(RemoteFileAccessResult res, FileInfo2 info2);
		public delegate void RenameFileCBHandler(RemoteFileAccessResult res);
		public delegate void SetFileReadOnlyCBHandler(RemoteFileAccessResult res);
		public delegate void CreateDirCBHandler(RemoteFileAccessResult res);
		public delegate void DeleteDirCBHandler(RemoteFileAccessResult res);
		public delegate void OpenDirCBHandler(RemoteFileAccessResult res);
		public delegate void CloseDirCBHandler(RemoteFileAccessResult res);
		public delegate void ReadDirCBHandler(RemoteFileAccessResult res, Value entries);

		public virtual Error InitCB(InitCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 359);
			}
			// This check runs before GCHandle.Alloc, so a missing callback never allocates a
			// handle.
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 362);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle handle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(handle);

			// If native code returns failure without ever calling back, the GCHandle allocated
			// above is never freed.
			return new Error(m_rfa_ptr.InitCB(m_InitCBHandler, cbPtr));
		}

		private void InternalInitCBHandler(long error, uint result, IntPtr userDelegatePtr)
		{
			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle
			InitCBHandler userDelegate = (InitCBHandler)handle.Target;

			// The delegate runs on whatever thread native code calls back on, and the handle is
			// freed only after it returns. If the delegate throws, the handle is never freed.
			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);

			//Call delegate
			userDelegate(resObj);

			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			// KeepAlive keeps the result object reachable until after the delegate has returned.
			GC.KeepAlive(resObj);
		}

		public virtual Error ReleaseCB(ReleaseCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.ServiceIgnored, GenericErrorCode.Ok, __FILE__, 401);
			}
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 404);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle handle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(handle);

			return new Error(m_rfa_ptr.ReleaseCB(m_ReleaseCBHandler, cbPtr));
		}

		private void InternalReleaseCBHandler(long error, uint result, IntPtr userDelegatePtr)
		{
			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle
			ReleaseCBHandler userDelegate = (ReleaseCBHandler)handle.Target;

			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);

			// Release the internal object to avoid a memory leak
			m_rfa_ptr.Dispose();
			m_rfa_ptr = null;

			//Call delegate
			userDelegate(resObj);

			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			GC.KeepAlive(resObj);
		}

		public virtual Error OpenFileCB(String path, FileAccessMode mode, OpenFileCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 434);
			}
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 437);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle handle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(handle);

			byte[] pbpath = Value.StringToUTF8(path);

			return new Error(m_rfa_ptr.OpenFileCB(pbpath, (uint)(pbpath.Length - 1), (UInt32)mode, m_OpenFileCBHandler, cbPtr));
		}

		private void InternalOpenFileCBHandler(long error, uint result, IntPtr userDelegatePtr)
		{
			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle
			OpenFileCBHandler userDelegate = (OpenFileCBHandler)handle.Target;

			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);

			//Call delegate
			userDelegate(resObj);

			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			GC.KeepAlive(resObj);
		}

		public virtual Error CloseFileCB(UInt32 handle, CloseFileCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 466);
			}
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 469);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle gchandle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(gchandle);

			return new Error(m_rfa_ptr.CloseFileCB(handle, m_CloseFileCBHandler, cbPtr));
		}

		private void InternalCloseFileCBHandler(long error, uint result, IntPtr userDelegatePtr)
		{
			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle
			CloseFileCBHandler userDelegate = (CloseFileCBHandler)handle.Target;

			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);

			//Call delegate
			userDelegate(resObj);

			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			GC.KeepAlive(resObj);
		}

		public virtual Error DeleteFileCB(String path, DeleteFileCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 495);
			}
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 498);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle handle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(handle);

			byte[] pb = Value.StringToUTF8(path);

			return new Error(m_rfa_ptr.DeleteFileCB(pb, (uint)(pb.Length - 1), m_DeleteFileCBHandler, cbPtr));
		}

		private void InternalDeleteFileCBHandler(long error, uint result, IntPtr userDelegatePtr)
		{
			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle
			DeleteFileCBHandler userDelegate = (DeleteFileCBHandler)handle.Target;

			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);

			//Call delegate
			userDelegate(resObj);

			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			GC.KeepAlive(resObj);
		}

		public virtual Error WriteFileCB(UInt32 handle, byte[] buffer, UInt32 buffer_len, UInt32 offset, WriteFileCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 527);
			}
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 530);
			}
			// These checks come before GCHandle.Alloc, so rejected arguments do not leak a handle.
			if (buffer == null || buffer_len > buffer.Length) {
				return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, __FILE__, 533);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle gchandle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(gchandle);

			long ret;
			unsafe {
				// The pin ends when this call returns, while the write completes later through the
				// callback. The native layer must therefore have finished with the pointer by the
				// time WriteFileCB returns.
				fixed (byte* pb = buffer) {
					ret = m_rfa_ptr.WriteFileCB(handle, pb, buffer_len, offset, m_WriteFileCBHandler, cbPtr);
				}
			}
			return new Error(ret);
		}

		private void InternalWriteFileCBHandler(long error, uint result, IntPtr userDelegatePtr)
		{
			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle
			WriteFileCBHandler userDelegate = (WriteFileCBHandler)handle.Target;

			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);

			//Call delegate
			userDelegate(resObj);

			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			GC.KeepAlive(resObj);
		}

		public virtual Error ReadFileCB(UInt32 handle, UInt32 max_size, UInt32 offset, ReadFileCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 564);
			}
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 567);
			}
			// The value is unsigned, so this rejects only zero. A zero-sized read is refused
			// before a GCHandle is allocated, so nothing leaks on this path.
			if (max_size <= 0) {
				return Error.OmsSetOmsError(ErrorCode.InvalidArgumentValue, GenericErrorCode.InvalidArgumentValue, __FILE__, 570);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle gchandle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(gchandle);

			return new Error(m_rfa_ptr.ReadFileCB(handle, max_size, offset, m_ReadFileCBHandler, cbPtr));
		}

		unsafe private void InternalReadFileCBHandler(long error, uint result, IntPtr userDelegatePtr, byte* buffer)
		{
			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle
			ReadFileCBHandler userDelegate = (ReadFileCBHandler)handle.Target;

			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);

			byte[] pbuffer = null;
			Error err = new Error(error);
			// Bytes are copied only on success with a nonzero count, so a failed or empty read
			// hands the delegate a null array, not an empty one. The native buffer is only
			// borrowed for this call, which is why it is copied before the delegate runs.
			if (err.Succeeded && result > 0) {
				pbuffer = new byte[result];
				System.Runtime.InteropServices.Marshal.Copy((IntPtr)buffer, pbuffer, 0, (int)result);
			}

			//Call delegate
			userDelegate(resObj, pbuffer);

			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			// KeepAlive keeps the copied array and the result reachable until the delegate has
			// returned.
			GC.KeepAlive(pbuffer);
			GC.KeepAlive(resObj);
		}

		public virtual Error GetFileInfoCB(String path, GetFileInfoCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 607);
			}
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 610);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle gchandle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(gchandle);

			byte[] pb = Value.StringToUTF8(path);

			return new Error(m_rfa_ptr.GetFileInfoCB(pb, (uint)(pb.Length - 1), m_GetFileInfoCBHandler, cbPtr));
		}

		private void InternalGetFileInfoCBHandler(long error, uint result, IntPtr userDelegatePtr, OMSpWrapper.FileInfo.__Internal info)
		{
			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle
			GetFileInfoCBHandler userDelegate = (GetFileInfoCBHandler)handle.Target;

			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);
			FileInfo fileinfo = new FileInfo();
			Error err = new Error(error);
			// On failure the delegate still runs, but it gets a default-constructed FileInfo.
			if (err.Succeeded ) { 
				fileinfo.ctime = info.ctime;
				fileinfo.mode = info.mode;
				fileinfo.mtime = info.mtime;
				fileinfo.size = info.size;
			}

			//Call delegate
			userDelegate(resObj, fileinfo);

			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			GC.KeepAlive(resObj);
		}

		public virtual Error GetInfoCB(String path, GetInfoCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 650);
			}
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 653);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle gchandle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(gchandle);

			byte[] pb = Value.StringToUTF8(path);

			return new Error(m_rfa_ptr.GetInfoCB(pb, (uint)(pb.Length - 1), m_GetInfoCBHandler, cbPtr));
		}

		private void InternalGetInfoCBHandler(long error, uint result, IntPtr userDelegatePtr, OMSpWrapper.FileInfo2.__Internal info2)
		{
			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle
			GetInfoCBHandler userDelegate = (GetInfoCBHandler)handle.Target;

			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);
			FileInfo2 fileinfo = new FileInfo2();
			Error err = new Error(error);
			if (err.Succeeded) { 
				fileinfo.ctime = info2.ctime;
				// As in GetInfo, only an exact 1 maps to true. On failure the delegate gets a
				// default FileInfo2 with every flag false.
				fileinfo.isdir = info2.isdir == 1;
				fileinfo.isreadable = info2.isreadable == 1;
				fileinfo.isreg = info2.isreg == 1;
				fileinfo.iswritable = info2.iswritable == 1;
				fileinfo.mtime = info2.mtime;
				fileinfo.size = info2.size;
			}

			//Call delegate
			userDelegate(resObj, fileinfo);

			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			GC.KeepAlive(resObj);
        }

        public virtual Error RenameFileCB(String old_path, String new_path, RenameFileCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 696);
			}
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 699);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle gchandle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(gchandle);

			byte[] pbold = Value.StringToUTF8(old_path);
			byte[] pbnew = Value.StringToUTF8(new_path);

			return new Error(m_rfa_ptr.RenameFileCB(pbold, (uint)(pbold.Length - 1), pbnew, (uint)(pbnew.Length - 1), m_RenameFileCBHandler, cbPtr));
		}

		private void InternalRenameFileCBHandler(long error, uint result, IntPtr userDelegatePtr)
		{
			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle
			RenameFileCBHandler userDelegate = (RenameFileCBHandler)handle.Target;

			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);

			//Call delegate
			userDelegate(resObj);

			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			GC.KeepAlive(resObj);
		}

		public virtual Error SetFileReadOnlyCB(String path, bool isReadOnly, SetFileReadOnlyCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 729);
			}
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 732);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle gchandle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(gchandle);

			byte[] pb = Value.StringToUTF8(path);

			return new Error(m_rfa_ptr.SetFileReadOnlyCB(pb, (uint)(pb.Length - 1), isReadOnly, m_SetFileReadOnlyCBHandler, cbPtr));
		}

		private void InternalSetFileReadOnlyCBHandler(long error, uint result, IntPtr userDelegatePtr)
		{
			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle
			SetFileReadOnlyCBHandler userDelegate = (SetFileReadOnlyCBHandler)handle.Target;

			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);

			//Call delegate
			userDelegate(resObj);

			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			GC.KeepAlive(resObj);
		}

		public virtual Error CreateDirCB(String path, CreateDirCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 761);
			}
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 764);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle gchandle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(gchandle);

			byte[] pb = Value.StringToUTF8(path);

			return new Error(m_rfa_ptr.CreateDirCB(pb, (uint)(pb.Length - 1), m_CreateDirCBHandler, cbPtr));
		}

		private void InternalCreateDirCBHandler(long error, uint result, IntPtr userDelegatePtr)
		{
			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle
			CreateDirCBHandler userDelegate = (CreateDirCBHandler)handle.Target;

			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);

			//Call delegate
			userDelegate(resObj);

			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			GC.KeepAlive(resObj);
		}

		public virtual Error DeleteDirCB(String path, DeleteDirCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 793);
			}
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 796);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle gchandle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(gchandle);

			byte[] pb = Value.StringToUTF8(path);

			return new Error(m_rfa_ptr.DeleteDirCB(pb, (uint)(pb.Length - 1), m_DeleteDirCBHandler, cbPtr));
		}

		private void InternalDeleteDirCBHandler(long error, uint result, IntPtr userDelegatePtr)
		{
			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle
			DeleteDirCBHandler userDelegate = (DeleteDirCBHandler)handle.Target;

			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);

			//Call delegate
			userDelegate(resObj);

			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			GC.KeepAlive(resObj);
		}

		public virtual Error OpenDirCB(String path, OpenDirCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 825);
			}
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 828);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle gchandle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(gchandle);

			byte[] pb = Value.StringToUTF8(path);

			return new Error(m_rfa_ptr.OpenDirCB(pb, (uint)(pb.Length - 1), m_OpenDirCBHandler, cbPtr));
		}

		private void InternalOpenDirCBHandler(long error, uint result, IntPtr userDelegatePtr)
		{
			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle
			OpenDirCBHandler userDelegate = (OpenDirCBHandler)handle.Target;

			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);

			//Call delegate
			userDelegate(resObj);

			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			GC.KeepAlive(resObj);
		}

		public virtual Error CloseDirCB(UInt32 handle, CloseDirCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 857);
			}
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 860);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle gchandle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(gchandle);

			return new Error(m_rfa_ptr.CloseDirCB(handle, m_CloseDirCBHandler, cbPtr));
		}

		private void InternalCloseDirCBHandler(long error, uint result, IntPtr userDelegatePtr)
		{
			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle
			CloseDirCBHandler userDelegate = (CloseDirCBHandler)handle.Target;

			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);

			//Call delegate
			userDelegate(resObj);

			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			GC.KeepAlive(resObj);
		}

		public virtual Error ReadDirCB(UInt32 handle, UInt32 max_nr_of_entries, DirEntryFilter filter, ReadDirCBHandler cb)
		{
			if (m_rfa_ptr == null) {
				return Error.OmsSetOmsError(ErrorCode.NullPointer, GenericErrorCode.InvalidObjectReference, __FILE__, 886);
			}
			if (cb == null) {
				return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound, GenericErrorCode.InvalidArgumentValue, __FILE__, 889);
			}

			// We allocate the reference so that the GC doesn't free it while we're 
			// using it. Note that this could be leaked if the callback is never 
			// called, but there's no way around that.
			GCHandle gchandle = GCHandle.Alloc(cb);

			// Cast the GCHandle to an IntPtr so that it can be used to carry the 
			// callback delegate through the C function.
			IntPtr cbPtr = GCHandle.ToIntPtr(gchandle);

			// The filter enum is cast to its numeric value, so DirEntryFilter must match what the
			// native side expects.
			return new Error(m_rfa_ptr.ReadDirCB(handle, max_nr_of_entries, (UInt32)filter, m_ReadDirCBHandler, cbPtr));
		}

		unsafe private void InternalReadDirCBHandler(long error, uint result, IntPtr userDelegatePtr, IntPtr entries)
		{
			// The entry list is built over native memory passed with owner flag false, so the
			// wrapper does not free it. The list is only valid while this callback runs, and a
			// delegate that keeps it must copy it first.
			OMSpWrapper.Value entriesLstInt = OMSpWrapper.Value.__CreateInstance(*((OMSpWrapper.Value.__Internal*)entries.ToPointer()), false);
			Value entriesLst = new Value(entriesLstInt);

			// Unlike the other handlers, this one builds the list before looking up the GCHandle,
			// so an unreadable entries pointer fails before the handle is freed.
			RemoteFileAccessResult resObj = new RemoteFileAccessResult(error, result);

			// Get the GCHandle back from the IntPtr
			GCHandle handle = GCHandle.FromIntPtr(userDelegatePtr);

			// Get the delegate from the GCHandle and call it
			((ReadDirCBHandler)handle.Target)(resObj, entriesLst);
			// Execute a half memory barrier so that the results of the callback are
			// 'flushed' correctly
			handle.Free();

			// Like the array in the read callback, the list stays reachable until here; it does
			// not own the native memory behind it.
			GC.KeepAlive(resObj);
			GC.KeepAlive(entriesLst);
		}
	}
}
