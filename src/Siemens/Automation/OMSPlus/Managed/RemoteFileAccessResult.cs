namespace Siemens.Automation.OMSPlus.Managed
{
	/// <summary>
	/// What a callback form of <see cref="RemoteFileAccess"/> hands to the caller's delegate: the
	/// error of the service and its result value (a handle or a byte count, depending on the call).
	/// </summary>
	public class RemoteFileAccessResult
	{
		internal RemoteFileAccessResult(long error, uint result)
		{
			Error = new Error(error);
			Result = result;
		}

		public Error Error { get; private set; }

		public uint Result { get; private set; }
	}
}
