namespace Siemens.Automation.OMSPlus.Managed
{
	/// <summary>
	/// A link of an object whose targets are not all present: the link's AID and the RIDs, with
	/// their namespaces, that it names.
	/// </summary>
	public class IncompleteLink
	{
		public Aid AIDLink { get; set; }

		public RidNS[] RIDList { get; set; }
	}
}
