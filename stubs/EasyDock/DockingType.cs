// Stand-in for the docking library that src/ imports, written from its callers there.
namespace EasyDock
{
	/// <summary>
	/// The side of the host that a docked panel takes a strip from.
	/// </summary>
	public enum DockingType
	{
		DOCKING_TOP,
		DOCKING_RIGHT,
		DOCKING_LEFT
	}

	/// <summary>
	/// The buttons drawn at the right end of a panel's caption: close and float, float only, or none.
	/// </summary>
	public enum DockingCaptionButtonType
	{
		DEFAULT,
		FIXED_FLOATING,
		FIXED
	}
}
