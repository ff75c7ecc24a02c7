/*
 * Numbers the variable flag operation codes negatively, from -1 down to -4.
 */
namespace OMSp_managed_linux.OMSpWrapper
{
	internal enum FlagVarOpCode : int
	{
		FlagEncryption = -1,
		FlagVariableDownloadOnly = -2,
		FlagVariableChangableInErrorState = -3,
		FlagTransactional = -4
	}
}
