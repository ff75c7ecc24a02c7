namespace Siemens.Automation.OMSPlus.Managed
{
	/// <summary>
	/// Where a new child goes among its siblings: a placement hint and, for the before and after
	/// hints, the sibling it is relative to.
	/// </summary>
	public struct ObjectPlacement
	{
		public PlacementHint NewPosition { get; set; }

		public Object RelativeObject { get; set; }
	}
}
