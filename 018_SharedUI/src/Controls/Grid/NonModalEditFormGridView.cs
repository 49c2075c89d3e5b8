/*
 * Grid view that opens the popup edit form as a modeless window instead of a modal dialog, and
 * tracks it while it is open. ShowPopupEditForm refuses to open a second form.
 * ShowEditFormDialogCore stores the form, hooks its Shown event and the controller's
 * CloseEditForm, and shows it owned by the grid's window. While the form is open the grid can be
 * disabled. On close, the handlers are removed, the grid is re-enabled and EditFormClosed is
 * raised. The registrator uses the same view name so the grid can create this view type.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.EditForm.Helpers;
using DevExpress.XtraGrid.EditForm;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;

namespace Shared.UI.Controls.Grid
{
    public class NonModalEditFormGridView : GridView
    {
        /// <summary>
        /// Key for the EditFormClosed handler in the component's Events list; being static, one key
        /// serves every instance.
        /// </summary>
        private static readonly object editFormClosed = new object();
        private bool _disableOnEditFormOpen;
        private Form _formPopupEdit;

        [Description("Fired when edit form is closed")]
        [DXCategory("Editor")]
        public event EventHandler EditFormClosed
        {
            add
            {
                Events.AddHandler(editFormClosed, value);
            }
            remove
            {
                Events.RemoveHandler(editFormClosed, value);
            }  
        }

        protected override string ViewName
        {
            get
            {
                return "NonModalGridView";
            }
        }
        public Form EditForm
        {
            get
            {
                return _formPopupEdit;
            }
        }

        /// <summary>
        /// Read separately when the form is shown and when it closes, so its value at close time
        /// decides whether the grid is enabled again.
        /// </summary>
        public bool DisableOnEditFormOpen
        {
            get
            {
                return _disableOnEditFormOpen;
            }
            set
            {
                _disableOnEditFormOpen = value;    
            }
        }
        /// <summary>
        /// The field is set when the form is shown and cleared in OnPopupEditFormClosed, so
        /// non-null means a form is open.
        /// </summary>
        public bool IsEditFormOpen
        {
            get
            {
                return _formPopupEdit != null;
            }
        }

        public EditFormBindableControlsCollection EditFormBindableControls
        {
            get
            {
                return EditFormController.BindableControls;
            }
        }

        public NonModalEditFormGridView()
            : this(null)
        {
        }

        public NonModalEditFormGridView(GridControl grid)
            : base(grid)
        {
            _formPopupEdit = null;
            DisableOnEditFormOpen = true;
        }

        public bool CloseEditFormEx()
        {
            return EditFormController.CloseForm();
        }

        public override void ShowPopupEditForm()
        {
            // A call made while a form is tracked is ignored, so only one edit form is open at a
            // time.
            if (_formPopupEdit != null) return;
            base.ShowPopupEditForm();
        }

        protected override void ShowEditFormDialogCore(Form editForm)
        {
            _formPopupEdit = editForm;
            _formPopupEdit.Shown += new EventHandler(OnPopupEditFormShown);
            EditFormController.CloseEditForm += new EventHandler(OnPopupEditFormClosed);
            // Show with an owner returns at once and keeps the form above the grid's window,
            // unlike a modal dialog.
            editForm.Show(GridControl.FindForm());
        }

        private void OnPopupEditFormShown(object sender, EventArgs e)
        {
            if (DisableOnEditFormOpen == true) GridControl.Enabled = false;
        }
        private void OnPopupEditFormClosed(object sender, EventArgs e)
        {
            // Both handlers are removed before the field is cleared, because removing them needs
            // the form reference; otherwise the next open would attach a second pair.
            _formPopupEdit.Shown -= new EventHandler(OnPopupEditFormShown);
            EditFormController.CloseEditForm -= new EventHandler(OnPopupEditFormClosed);
            _formPopupEdit = null;
            if (DisableOnEditFormOpen == true) GridControl.Enabled = true;

            // The handler is null when nobody has subscribed.
            var handler = (EventHandler)Events[editFormClosed];
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }

    public class NonModalEditFormGridViewInfoRegistrator : GridInfoRegistrator
    {
        /// <summary>
        /// Must match the view's ViewName string so that name resolves to this registrator and
        /// CreateView.
        /// </summary>
        public override string ViewName
        {
            get
            {
                return "NonModalGridView";
            }
        }
        public override BaseView CreateView(GridControl grid)
        {
            return new NonModalEditFormGridView(grid);
        }
    }
}
