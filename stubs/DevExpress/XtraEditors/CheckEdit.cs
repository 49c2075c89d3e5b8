// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
// CheckEdit is a CheckBox; its EditValue is Properties.ValueChecked/ValueUnchecked/ValueGrayed. With the Radio
// check style or a RadioGroupIndex a click does not uncheck it, and checking it unchecks the others of its RadioGroupIndex.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>A check box editor.</summary>
	public class CheckEdit : CheckBox, BaseEdit, IPropertiesOwner
	{
		private readonly RepositoryItemCheckEdit _properties;
		private CheckState _state;
		private bool _bReverting;
		private string _strCaption;
		private string _strToolTip;

		public CheckEdit()
		{
			_properties = CreateRepositoryItem();
			_properties.SetOwner(this);
			ApplyProperties();
			_state = CheckState;
		}

		#region Properties and events

		public RepositoryItemCheckEdit Properties { get { return _properties; } }
		RepositoryItem BaseEdit.Properties { get { return _properties; } }

		public event EventHandler EditValueChanged { add { _properties.EditValueChanged += value; } remove { _properties.EditValueChanged -= value; } }
		public event ChangingEventHandler EditValueChanging { add { _properties.EditValueChanging += value; } remove { _properties.EditValueChanging -= value; } }

		/// <summary>The value of the check state.</summary>
		public object EditValue
		{
			get { return ValueOf(CheckState); }
			set
			{
				if (Equals(value, _properties.ValueChecked) || (value is bool && (bool)value)) CheckState = CheckState.Checked;
				else if (Equals(value, _properties.ValueUnchecked) || value is bool) CheckState = CheckState.Unchecked;
				else CheckState = _properties.AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
			}
		}

		public object MenuManager { get; set; }
		public object StyleController { get; set; }
		public string ToolTip { get { return _strToolTip; } set { _strToolTip = value; ToolTipHelper.Set(this, value); } }
		public string ToolTipTitle { get; set; }
		public ToolTipIconType ToolTipIconType { get; set; }
		public SuperToolTip SuperTip { get; set; }

		#endregion

		protected virtual RepositoryItemCheckEdit CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }

		private object ValueOf(CheckState state)
		{
			return state == CheckState.Checked ? _properties.ValueChecked : state == CheckState.Unchecked ? _properties.ValueUnchecked : _properties.ValueGrayed;
		}

		private bool IsRadio { get { return _properties.CheckStyle == CheckStyles.Radio || _properties.RadioGroupIndex >= 0; } }

		protected override void OnClick(EventArgs e)
		{
			if (IsRadio && Checked && AutoCheck)
			{
				AutoCheck = false;
				try { base.OnClick(e); }
				finally { AutoCheck = true; }
				return;
			}
			base.OnClick(e);
		}

		protected override void OnCheckStateChanged(EventArgs e)
		{
			if (_properties == null) { base.OnCheckStateChanged(e); return; }
			TakeCheckState(e);
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			if (_properties == null) { base.OnCheckedChanged(e); return; }
			TakeCheckState(e);
		}

		/// <summary>Takes a new check state (from either event: Mono's Checked raises only CheckedChanged),
		/// raising EditValueChanging (cancel restores the old state), then the changed events.</summary>
		private void TakeCheckState(EventArgs e)
		{
			if (_bReverting || CheckState == _state) return;
			if (!_properties.RaiseEditValueChanging(this, ValueOf(_state), ValueOf(CheckState)))
			{
				_bReverting = true;
				try { CheckState = _state; }
				finally { _bReverting = false; }
				return;
			}
			bool bCheckedChanged = (_state == CheckState.Unchecked) != (CheckState == CheckState.Unchecked);
			_state = CheckState;
			// the others of its radio group are unchecked (raising their events) before this one raises its own, so handlers that act on every change end on the one checked
			if (IsRadio && Checked) UncheckGroup();
			base.OnCheckStateChanged(e);
			if (bCheckedChanged)
			{
				base.OnCheckedChanged(e);
				_properties.RaiseEvent(RepositoryItemCheckEdit.EventCheckedChanged, this, e);
			}
			_properties.RaiseEditValueChanged(this);
			OnValueTaken();
		}

		/// <summary>Called after a new check state is taken and its events raised.</summary>
		protected virtual void OnValueTaken() { }

		/// <summary>Unchecks the other radio check edits of the same group in the same parent.</summary>
		private void UncheckGroup()
		{
			if (Parent == null || _properties.RadioGroupIndex < 0) return;
			foreach (Control c in Parent.Controls)
			{
				CheckEdit other = c as CheckEdit;
				if (other != null && other != this && other.IsRadio && other.Properties.RadioGroupIndex == _properties.RadioGroupIndex && other.Checked)
					other.Checked = false;
			}
		}

		void IPropertiesOwner.ApplyProperties() { ApplyProperties(); }

		protected virtual void ApplyProperties()
		{
			if (_properties.Caption != _strCaption) { _strCaption = _properties.Caption; Text = _strCaption; }
			CheckAlign = _properties.GlyphAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
			TextAlign = ContentAlignment.MiddleLeft;
			ThreeState = _properties.AllowGrayed;
			AutoCheck = !_properties.ReadOnly;
			if (!_properties.Enabled) Enabled = false;
		}
	}

	/// <summary>An on/off switch.</summary>
	public class ToggleSwitch : CheckEdit
	{
		public new RepositoryItemToggleSwitch Properties { get { return (RepositoryItemToggleSwitch)base.Properties; } }

		/// <summary>Raised when the switch is turned on or off.</summary>
		public event EventHandler Toggled { add { Properties.Toggled += value; } remove { Properties.Toggled -= value; } }

		/// <summary>Whether the switch is on.</summary>
		public bool IsOn { get { return Checked; } set { Checked = value; } }

		protected override RepositoryItemCheckEdit CreateRepositoryItem() { return new RepositoryItemToggleSwitch(); }

		protected override void OnValueTaken()
		{
			ShowOnOffText();
			Properties.RaiseEvent(RepositoryItemToggleSwitch.EventToggled, this, EventArgs.Empty);
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			ShowOnOffText();
		}

		private void ShowOnOffText()
		{
			RepositoryItemToggleSwitch p = Properties;
			if (p.ShowText) Text = Checked ? p.OnText : p.OffText;
		}
	}
}
