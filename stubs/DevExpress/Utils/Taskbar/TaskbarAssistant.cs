// Stands in for DevExpress (DevExpress.Utils.Taskbar): the plain stand-in over WinForms (see shared/DESIGN.md).
// There is no Windows taskbar here: the assistant keeps the progress it is given.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils.Taskbar.Core;

namespace DevExpress.Utils.Taskbar
{
	/// <summary>Shows a form's progress on its taskbar button.</summary>
	public class TaskbarAssistant : Component
	{
		public TaskbarAssistant() { }
		public TaskbarAssistant(IContainer container) : this() { container?.Add(this); }

		public Control ParentControl { get; set; }
		public TaskbarButtonProgressMode ProgressMode { get; set; }
		public int ProgressCurrentValue { get; set; }
		public int ProgressMaximumValue { get; set; } = 100;
		public JumpListKnownCategoryVisibility JumpListKnownCategoryVisibility { get; set; }
	}
}

namespace DevExpress.Utils.Taskbar.Core
{
	/// <summary>How a taskbar button shows progress.</summary>
	public enum TaskbarButtonProgressMode { NoProgress, Indeterminate, Normal, Error, Paused }

	/// <summary>Which known categories a jump list shows.</summary>
	public enum JumpListKnownCategoryVisibility { Default, Hide, ShowRecent, ShowFrequent }
}
