/*
 * Holds two class flag bits, 0x40000 and 0x80000, both above every FlagsClass value.
 */
using System;

namespace OMSp_managed_linux.OMSpWrapper
{
	[Flags]
	internal enum ClassFlag : int
	{
		FlagClassChangeableInErrorState = 262144,
		FlagClassCreateableByTransaction = 524288
	}
}
