// Stands in for DevExpress (DevExpress.UserSkins): the plain stand-in over WinForms (see shared/DESIGN.md).
// Skins are looks-only: registering them records that they were registered.
namespace DevExpress.UserSkins
{
	/// <summary>The extra skins.</summary>
	public class BonusSkins
	{
		public static bool Registered { get; private set; }

		public static void Register() { Registered = true; }
	}
}
