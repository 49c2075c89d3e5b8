// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>A progress bar whose Position is its value, in the range of its Properties.</summary>
	public class ProgressBarControl : ProgressBar, BaseEdit, IPropertiesOwner
	{
		private readonly RepositoryItemProgressBar _properties;

		public ProgressBarControl()
		{
			_properties = new RepositoryItemProgressBar();
			_properties.SetOwner(this);
			ApplyProperties();
		}

		public RepositoryItemProgressBar Properties { get { return _properties; } }
		RepositoryItem BaseEdit.Properties { get { return _properties; } }

		public event EventHandler EditValueChanged { add { _properties.EditValueChanged += value; } remove { _properties.EditValueChanged -= value; } }
		public event ChangingEventHandler EditValueChanging { add { _properties.EditValueChanging += value; } remove { _properties.EditValueChanging -= value; } }
		public event CustomDisplayTextEventHandler CustomDisplayText { add { _properties.CustomDisplayText += value; } remove { _properties.CustomDisplayText -= value; } }

		/// <summary>The position, kept in the range.</summary>
		public int Position
		{
			get { return Value; }
			set
			{
				int v = Math.Max(Minimum, Math.Min(Maximum, value));
				if (v == Value || !_properties.RaiseEditValueChanging(this, Value, v)) return;
				Value = v;
				_properties.RaiseEditValueChanged(this);
			}
		}

		public object EditValue { get { return Position; } set { Position = value == null ? 0 : Convert.ToInt32(value); } }
		public object MenuManager { get; set; }
		/// <summary>
		/// StyleController is only stored here and nothing reads it, unlike DevExpress, where the
		/// controller's appearance settings are applied to the editor.
		/// </summary>
		public object StyleController { get; set; }

		/// <summary>Moves the position on by the step.</summary>
		public new void PerformStep() { Position = Position + _properties.Step; }

		/// <summary>Moves the position on by the given amount.</summary>
		public new void Increment(int value) { Position = Position + value; }

		void IPropertiesOwner.ApplyProperties() { ApplyProperties(); }

		private void ApplyProperties()
		{
			Minimum = 0;
			Maximum = Math.Max(_properties.Minimum, _properties.Maximum);
			Minimum = Math.Min(_properties.Minimum, _properties.Maximum);
			Step = _properties.Step;
		}
	}

	/// <summary>A progress bar that shows ongoing work, unless Properties.Stopped.</summary>
	public class MarqueeProgressBarControl : ProgressBar, BaseEdit, IPropertiesOwner
	{
		private readonly RepositoryItemMarqueeProgressBar _properties;
		private object _editValue;

		public MarqueeProgressBarControl()
		{
			_properties = new RepositoryItemMarqueeProgressBar();
			_properties.SetOwner(this);
			ApplyProperties();
		}

		public RepositoryItemMarqueeProgressBar Properties { get { return _properties; } }
		RepositoryItem BaseEdit.Properties { get { return _properties; } }

		public event EventHandler EditValueChanged { add { _properties.EditValueChanged += value; } remove { _properties.EditValueChanged -= value; } }
		public event ChangingEventHandler EditValueChanging { add { _properties.EditValueChanging += value; } remove { _properties.EditValueChanging -= value; } }

		/// <summary>The value (the text shown where ShowTitle is set).</summary>
		public object EditValue
		{
			get { return _editValue; }
			set
			{
				if (Equals(value, _editValue) || !_properties.RaiseEditValueChanging(this, _editValue, value)) return;
				_editValue = value;
				// The text is set, but this stub never reads ShowTitle and a WinForms progress bar
				// does not draw its Text, unlike DevExpress, where ShowTitle shows the value as a
				// title on the bar.
				Text = value == null ? "" : value.ToString();
				_properties.RaiseEditValueChanged(this);
			}
		}

		public object MenuManager { get; set; }
		public object StyleController { get; set; }

		void IPropertiesOwner.ApplyProperties() { ApplyProperties(); }

		private void ApplyProperties()
		{
			Style = _properties.Stopped ? ProgressBarStyle.Blocks : ProgressBarStyle.Marquee;
			MarqueeAnimationSpeed = _properties.MarqueeAnimationSpeed;
			if (_properties.Stopped) Value = Minimum;
		}
	}
}
