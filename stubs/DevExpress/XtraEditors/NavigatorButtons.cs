// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
// The buttons of a data navigator (the grid's EmbeddedNavigator shows them and does their work).
using System;
using System.Collections.Generic;

namespace DevExpress.XtraEditors
{
	/// <summary>The kinds of navigator buttons.</summary>
	public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

	/// <summary>A button of a data navigator.</summary>
	public class NavigatorButton
	{
		private bool _bEnabled = true;
		private bool _bVisible = true;

		public NavigatorButton(NavigatorButtonType buttonType) { ButtonType = buttonType; }

		/// <summary>Raised when Enabled or Visible changes.</summary>
		public event EventHandler Changed;

		public NavigatorButtonType ButtonType { get; private set; }
		public bool Enabled { get { return _bEnabled; } set { _bEnabled = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public bool Visible { get { return _bVisible; } set { _bVisible = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public string Hint { get; set; }
		public int ImageIndex { get; set; } = -1;
		public object Tag { get; set; }
	}

	/// <summary>Raised when a navigator button is clicked; Handled stops its own work.</summary>
	public class NavigatorButtonClickEventArgs : EventArgs
	{
		public NavigatorButtonClickEventArgs(NavigatorButton button) { Button = button; }

		public NavigatorButton Button { get; private set; }
		public bool Handled { get; set; }
	}

	public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

	/// <summary>The buttons of a data navigator.</summary>
	public class NavigatorButtons
	{
		private readonly Dictionary<NavigatorButtonType, NavigatorButton> _buttons = new Dictionary<NavigatorButtonType, NavigatorButton>();

		public NavigatorButtons()
		{
			foreach (NavigatorButtonType t in Enum.GetValues(typeof(NavigatorButtonType)))
				if (t != NavigatorButtonType.Custom) _buttons[t] = new NavigatorButton(t);
		}

		/// <summary>Raised when a button is clicked (by the navigator that shows them).</summary>
		public event NavigatorButtonClickEventHandler ButtonClick;

		public NavigatorButton First { get { return _buttons[NavigatorButtonType.First]; } }
		public NavigatorButton PrevPage { get { return _buttons[NavigatorButtonType.PrevPage]; } }
		public NavigatorButton Prev { get { return _buttons[NavigatorButtonType.Prev]; } }
		public NavigatorButton Next { get { return _buttons[NavigatorButtonType.Next]; } }
		public NavigatorButton NextPage { get { return _buttons[NavigatorButtonType.NextPage]; } }
		public NavigatorButton Last { get { return _buttons[NavigatorButtonType.Last]; } }
		public NavigatorButton Append { get { return _buttons[NavigatorButtonType.Append]; } }
		public NavigatorButton Remove { get { return _buttons[NavigatorButtonType.Remove]; } }
		public NavigatorButton Edit { get { return _buttons[NavigatorButtonType.Edit]; } }
		public NavigatorButton EndEdit { get { return _buttons[NavigatorButtonType.EndEdit]; } }
		public NavigatorButton CancelEdit { get { return _buttons[NavigatorButtonType.CancelEdit]; } }

		/// <summary>All buttons, in their order.</summary>
		public IEnumerable<NavigatorButton> All { get { return _buttons.Values; } }

		/// <summary>Raises ButtonClick; true where a handler handled it.</summary>
		public bool RaiseButtonClick(NavigatorButton button)
		{
			NavigatorButtonClickEventArgs e = new NavigatorButtonClickEventArgs(button);
			ButtonClick?.Invoke(this, e);
			return e.Handled;
		}
	}
}
