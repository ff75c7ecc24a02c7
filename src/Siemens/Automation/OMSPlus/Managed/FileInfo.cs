/*
 * Lays out file metadata fields sequentially for marshalling: mode, size and two timestamps.
 */
using System.Runtime.InteropServices;

namespace Siemens.Automation.OMSPlus.Managed;

[StructLayout(LayoutKind.Sequential)]
public struct FileInfo
{
	public uint mode;
	public ulong size;
	public ulong ctime;
	public ulong mtime;
}
