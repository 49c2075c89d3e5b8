// Stands in for DevExpress (DevExpress.XtraEditors): the plain stand-in over WinForms (see shared/DESIGN.md).
// The editors derive from their nearest WinForms controls (TextBox, CheckBox, ComboBox, NumericUpDown, ...),
// so what they share is this interface rather than a base class: a cast to BaseEdit reaches any of them.
using System;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>An editor: its value, the events of its value and its settings.</summary>
	public interface BaseEdit
	{
		object EditValue { get; set; }
		string Text { get; set; }
		bool TabStop { get; set; }
		bool Enabled { get; set; }
		string Name { get; set; }
		RepositoryItem Properties { get; }
		event EventHandler EditValueChanged;
		event ChangingEventHandler EditValueChanging;
	}

	/// <summary>An editor whose control shows the settings of its repository item.</summary>
	internal interface IPropertiesOwner
	{
		/// <summary>Shows the current settings of the repository item.</summary>
		void ApplyProperties();
	}
}
