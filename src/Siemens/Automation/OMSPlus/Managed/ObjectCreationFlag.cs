namespace Siemens.Automation.OMSPlus.Managed
{
	/// <summary>
	/// Flags a new object is created with.
	/// </summary>
	public struct ObjectCreationFlag
	{
		public bool CreateDontMakePersistent { get; set; }

		public bool CreateNativePlugged { get; set; }

		public uint CreateReserved { get; set; }

		public uint CreateUserFlags { get; set; }
	}
}
