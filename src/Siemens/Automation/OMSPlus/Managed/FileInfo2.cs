/*
 * Holds file metadata in sequential layout. The bool fields have no MarshalAs, so by default each
 * marshals as a four-byte value.
 */
using System.Runtime.InteropServices;

namespace Siemens.Automation.OMSPlus.Managed;

[StructLayout(LayoutKind.Sequential)]
public struct FileInfo2
{
	public ulong ctime;
	public ulong mtime;
	public ulong size;

	public bool isreadable;

	public bool iswritable;

	public bool isdir;

	public bool isreg;
}
