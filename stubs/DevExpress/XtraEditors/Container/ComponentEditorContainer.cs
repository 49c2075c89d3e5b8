// Stands in for DevExpress (DevExpress.XtraEditors.Container): the plain stand-in over WinForms (see shared/DESIGN.md).
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Container
{
	/// <summary>A control that edits its contents with repository items (the base of the grid).</summary>
	public class ComponentEditorContainer : Control
	{
		private readonly RepositoryItemCollection _repositoryItems = new RepositoryItemCollection();

		/// <summary>The repository items of this control.</summary>
		public RepositoryItemCollection RepositoryItems { get { return _repositoryItems; } }

		/// <summary>A repository shared with other controls.</summary>
		public PersistentRepository ExternalRepository { get; set; }

		public ToolTipController ToolTipController { get; set; }
	}
}
