// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
// TrackBarControl is a TrackBar with the range and ticks of its Properties; a change of its value raises
// EditValueChanging (cancel restores it), ValueChanged and EditValueChanged.
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>A track bar editor.</summary>
	public class TrackBarControl : TrackBar, BaseEdit, IPropertiesOwner
	{
		private readonly RepositoryItemTrackBar _properties;
		private object _editValue;
		private bool _bInUpdate;

		public TrackBarControl()
		{
			_properties = CreateRepositoryItem();
			_properties.SetOwner(this);
			base.ValueChanged += OnThumbMoved;
			ApplyProperties();
			_editValue = ReadEditValue();
		}

		#region Properties and events

		public RepositoryItemTrackBar Properties { get { return _properties; } }
		RepositoryItem BaseEdit.Properties { get { return _properties; } }

		public event EventHandler EditValueChanged { add { _properties.EditValueChanged += value; } remove { _properties.EditValueChanged -= value; } }
		public event ChangingEventHandler EditValueChanging { add { _properties.EditValueChanging += value; } remove { _properties.EditValueChanging -= value; } }

		/// <summary>Raised when the value changes (the TrackBar's own event is taken by the editor, as Mono raises it without OnValueChanged).</summary>
		public new event EventHandler ValueChanged;

		/// <summary>The position of the thumb, kept in the range.</summary>
		public new int Value { get { return base.Value; } set { EditValue = value; } }

		/// <summary>The value (the thumb's position; the range of a range track bar).</summary>
		public object EditValue
		{
			get { return _editValue; }
			set { SetEditValue(value is int || value is TrackBarRange ? value : (object)Convert.ToInt32(value ?? 0)); }
		}

		public object MenuManager { get; set; }
		public object StyleController { get; set; }
		public string ToolTip { get; set; }
		public string ToolTipTitle { get; set; }
		public SuperToolTip SuperTip { get; set; }

		#endregion

		#region Value

		protected virtual RepositoryItemTrackBar CreateRepositoryItem() { return new RepositoryItemTrackBar(); }

		/// <summary>The value that the thumb's position gives.</summary>
		protected virtual object ReadEditValue() { return base.Value; }

		/// <summary>Takes a value (the range of a range track bar keeps it here).</summary>
		protected virtual void CommitEditValue(object value) { }

		/// <summary>Moves the thumb to show a value.</summary>
		protected virtual void ShowEditValue(object value) { base.Value = Clamp((int)value); }

		protected int Clamp(int value) { return Math.Max(Minimum, Math.Min(Maximum, value)); }

		protected void SetEditValue(object value)
		{
			// A value set while the range is still being initialised is kept for it (the range is set at EndInit).
			if (value is int && !_properties.IsLockUpdate) value = Clamp((int)value);
			if (Equals(value, _editValue)) return;
			if (!_properties.RaiseEditValueChanging(this, _editValue, value)) return;
			_editValue = value;
			CommitEditValue(value);
			_bInUpdate = true;
			try { ShowEditValue(value); }
			finally { _bInUpdate = false; }
			RaiseValueEvents(EventArgs.Empty);
		}

		private void RaiseValueEvents(EventArgs e)
		{
			ValueChanged?.Invoke(this, e);
			_properties.RaiseEvent(RepositoryItemTrackBar.EventValueChanged, this, e);
			_properties.RaiseEditValueChanged(this);
		}

		/// <summary>Takes the thumb's new position as the value, unless a handler cancels the change.</summary>
		private void OnThumbMoved(object sender, EventArgs e)
		{
			if (_bInUpdate) return;
			object newValue = ReadEditValue();
			if (Equals(newValue, _editValue)) return;
			if (!_properties.RaiseEditValueChanging(this, _editValue, newValue))
			{
				_bInUpdate = true;
				try { ShowEditValue(_editValue); }
				finally { _bInUpdate = false; }
				return;
			}
			_editValue = newValue;
			CommitEditValue(newValue);
			RaiseValueEvents(e);
		}

		#endregion

		void IPropertiesOwner.ApplyProperties() { ApplyProperties(); }

		private void ApplyProperties()
		{
			_bInUpdate = true;
			try
			{
				SetRange(Math.Min(_properties.Minimum, _properties.Maximum), Math.Max(_properties.Minimum, _properties.Maximum));
				TickFrequency = Math.Max(1, _properties.TickFrequency);
				SmallChange = Math.Max(0, _properties.SmallChange);
				LargeChange = Math.Max(0, _properties.LargeChange);
				TickStyle = _properties.TickStyle;
				Orientation = _properties.Orientation;
				int iValue = Clamp(_editValue is int ? (int)_editValue : base.Value);
				if (base.Value != iValue) base.Value = iValue;
			}
			finally { _bInUpdate = false; }
			if (_editValue is int) _editValue = base.Value;
			if (!_properties.Enabled) Enabled = false;
		}
	}

	/// <summary>A track bar that edits a range: the thumb moves the nearer end of the range.</summary>
	public class RangeTrackBarControl : TrackBarControl
	{
		private TrackBarRange _range;

		public new RepositoryItemRangeTrackBar Properties { get { return (RepositoryItemRangeTrackBar)base.Properties; } }

		/// <summary>The range.</summary>
		public new TrackBarRange Value { get { return _range; } set { EditValue = value; } }

		protected override RepositoryItemTrackBar CreateRepositoryItem() { return new RepositoryItemRangeTrackBar(); }

		protected override object ReadEditValue()
		{
			int v = base.Value;
			TrackBarRange r = _range;
			if (Math.Abs(v - r.Minimum) <= Math.Abs(v - r.Maximum)) r.Minimum = v;
			else r.Maximum = v;
			return r;
		}

		protected override void CommitEditValue(object value) { _range = (TrackBarRange)value; }

		protected override void ShowEditValue(object value) { }
	}
}
