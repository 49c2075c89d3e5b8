// Stands in for DevExpress (DevExpress.Skins): the plain stand-in over WinForms (see shared/DESIGN.md).
// Skins are looks-only: the switches are kept.
namespace DevExpress.Skins
{
	/// <summary>Turns skins on for forms.</summary>
	public class SkinManager
	{
		private static readonly SkinManager _default = new SkinManager();

		public static SkinManager Default { get { return _default; } }
		public static bool AllowFormSkins { get; private set; }
		public static bool AllowMdiFormSkins { get; private set; }
		public static bool DPIAware { get; private set; }

		public static void EnableFormSkins() { AllowFormSkins = true; }
		public static void DisableFormSkins() { AllowFormSkins = false; }
		public static void EnableMdiFormSkins() { AllowMdiFormSkins = true; }
		public static void SetDPIAware() { DPIAware = true; }
	}
}
