// Stands in for DevExpress (DevExpress.XtraEditors.Repository): the plain stand-in over WinForms (see shared/DESIGN.md).
// A repository item holds an editor's settings and the events of its value: an editor's
// EditValueChanged/EditValueChanging are those of its Properties, raised with the editor as sender.
// In-place editors (grid columns, bar items) are made with CreateEditor(), which copies settings and handlers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>The settings and value events of an editor.</summary>
	public abstract class RepositoryItem : Component, ISupportInitialize
	{
		private static readonly object EventEditValueChanged = new object();
		private static readonly object EventEditValueChanging = new object();
		private static readonly object EventCustomDisplayText = new object();
		private static readonly object EventClick = new object();
		private static readonly object EventMouseDown = new object();
		private static readonly object EventValidating = new object();

		private readonly UserLookAndFeel _lookAndFeel;
		private readonly AppearanceObject _appearance = new AppearanceObject();
		private readonly AppearanceObject _appearanceDisabled = new AppearanceObject();
		private readonly AppearanceObject _appearanceFocused = new AppearanceObject();
		private readonly AppearanceObject _appearanceReadOnly = new AppearanceObject();
		private readonly FormatInfo _displayFormat = new FormatInfo();
		private readonly FormatInfo _editFormat = new FormatInfo();
		private bool _bReadOnly;
		private bool _bEnabled = true;
		private int _iLockUpdate;

		protected RepositoryItem() { _lookAndFeel = new UserLookAndFeel(this); }

		#region Events

		public event EventHandler EditValueChanged { add { Events.AddHandler(EventEditValueChanged, value); } remove { Events.RemoveHandler(EventEditValueChanged, value); } }
		public event ChangingEventHandler EditValueChanging { add { Events.AddHandler(EventEditValueChanging, value); } remove { Events.RemoveHandler(EventEditValueChanging, value); } }
		public event CustomDisplayTextEventHandler CustomDisplayText { add { Events.AddHandler(EventCustomDisplayText, value); } remove { Events.RemoveHandler(EventCustomDisplayText, value); } }
		public event EventHandler Click { add { Events.AddHandler(EventClick, value); } remove { Events.RemoveHandler(EventClick, value); } }
		public event MouseEventHandler MouseDown { add { Events.AddHandler(EventMouseDown, value); } remove { Events.RemoveHandler(EventMouseDown, value); } }
		public event CancelEventHandler Validating { add { Events.AddHandler(EventValidating, value); } remove { Events.RemoveHandler(EventValidating, value); } }

		#endregion

		#region Properties

		public string Name { get; set; }
		public string AccessibleName { get; set; }
		public string AccessibleDescription { get; set; }
		public bool AutoHeight { get; set; } = true;
		public bool AllowFocused { get; set; } = true;
		public bool AllowMouseWheel { get; set; } = true;
		public BorderStyles BorderStyle { get; set; } = BorderStyles.Default;
		public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
		public string NullText { get; set; } = "";
		public object Tag { get; set; }
		public bool ReadOnly { get { return _bReadOnly; } set { _bReadOnly = value; OnPropertiesChanged(); } }
		public bool Enabled { get { return _bEnabled; } set { _bEnabled = value; OnPropertiesChanged(); } }
		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
		public AppearanceObject Appearance { get { return _appearance; } }
		public AppearanceObject AppearanceDisabled { get { return _appearanceDisabled; } }
		public AppearanceObject AppearanceFocused { get { return _appearanceFocused; } }
		public AppearanceObject AppearanceReadOnly { get { return _appearanceReadOnly; } }
		public FormatInfo DisplayFormat { get { return _displayFormat; } }
		public FormatInfo EditFormat { get { return _editFormat; } }

		/// <summary>The editor whose settings these are (none for an item of a grid or bar).</summary>
		public BaseEdit OwnerEdit { get; private set; }
		/// <summary>Whether the settings are being initialised (the designer's code): the editor shows them at EndInit.</summary>
		public bool IsLockUpdate { get { return _iLockUpdate > 0; } }

		/// <summary>The name of the editor this item makes.</summary>
		public virtual string EditorTypeName { get { return GetType().Name.Replace("RepositoryItem", ""); } }

		#endregion

		#region Methods

		public void BeginInit() { if (_iLockUpdate++ == 0) OnBeginInit(); }
		public void EndInit() { if (_iLockUpdate > 0 && --_iLockUpdate == 0) OnEndInit(); OnPropertiesChanged(); }
		public void BeginUpdate() { BeginInit(); }
		public void EndUpdate() { EndInit(); }

		/// <summary>Called when an initialisation (of the designer's code) begins.</summary>
		protected virtual void OnBeginInit() { }

		/// <summary>Called when an initialisation ends.</summary>
		protected virtual void OnEndInit() { }

		/// <summary>Makes an editor with a copy of these settings and handlers.</summary>
		public BaseEdit CreateEditor()
		{
			BaseEdit edit = CreateEditorCore();
			edit.Properties.Assign(this);
			return edit;
		}

		/// <summary>Makes the editor of this kind.</summary>
		protected virtual BaseEdit CreateEditorCore() { return new TextEdit(); }

		/// <summary>Takes over the settings and handlers of another item.</summary>
		public virtual void Assign(RepositoryItem item)
		{
			if (item == null || item == this) return;
			BeginUpdate();
			try
			{
				for (Type t = item.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				{
					if (!t.IsAssignableFrom(GetType())) continue;
					foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					{
						if (p.GetIndexParameters().Length > 0 || p.Name == "Name") continue;
						object value = p.GetValue(item, null);
						if (p.CanWrite && p.GetSetMethod() != null)
							p.SetValue(this, value, null);
						else
							AssignMember(p.GetValue(this, null), value);
					}
				}
				Events.AddHandlers(item.Events);
			}
			finally { EndUpdate(); }
		}

		/// <summary>Copies a read-only member (appearance, mask, collection) of another item.</summary>
		private static void AssignMember(object target, object source)
		{
			if (target == null || source == null) return;
			if (target is AppearanceObject a) a.Assign((AppearanceObject)source);
			else if (target is Mask.MaskProperties m) m.Assign((Mask.MaskProperties)source);
			else if (target is FormatInfo f) { f.FormatString = ((FormatInfo)source).FormatString; f.FormatType = ((FormatInfo)source).FormatType; }
			else if (target is EditorButtonCollection b) b.Assign((EditorButtonCollection)source);
			else if (target is IList l && source is IEnumerable s && !(target is Array))
			{
				l.Clear();
				foreach (object o in s) l.Add(o);
			}
		}

		/// <summary>The text shown for a value (through CustomDisplayText where handled).</summary>
		public virtual string GetDisplayText(object editValue)
		{
			string text = editValue == null || editValue is DBNull ? NullText : FormatDisplayText(editValue);
			CustomDisplayTextEventHandler handler = (CustomDisplayTextEventHandler)Events[EventCustomDisplayText];
			if (handler != null)
			{
				CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(editValue, text);
				handler(OwnerEdit ?? (object)this, e);
				text = e.DisplayText;
			}
			return text;
		}

		/// <summary>The text of a value that is set, before CustomDisplayText.</summary>
		protected virtual string FormatDisplayText(object editValue) { return DisplayFormat.GetDisplayText(editValue); }

		#endregion

		#region Raising events (for the editors)

		/// <summary>Binds the item to the editor it belongs to.</summary>
		internal void SetOwner(BaseEdit owner) { OwnerEdit = owner; }

		/// <summary>Raises EditValueChanging; false where a handler cancelled the change.</summary>
		internal bool RaiseEditValueChanging(object sender, object oldValue, object newValue)
		{
			ChangingEventHandler handler = (ChangingEventHandler)Events[EventEditValueChanging];
			if (handler == null) return true;
			ChangingEventArgs e = new ChangingEventArgs(oldValue, newValue);
			handler(sender, e);
			return !e.Cancel;
		}

		internal void RaiseEditValueChanged(object sender) { ((EventHandler)Events[EventEditValueChanged])?.Invoke(sender, EventArgs.Empty); }
		internal void RaiseClick(object sender, EventArgs e) { ((EventHandler)Events[EventClick])?.Invoke(sender, e); }
		internal void RaiseMouseDown(object sender, MouseEventArgs e) { ((MouseEventHandler)Events[EventMouseDown])?.Invoke(sender, e); }

		/// <summary>Raises an event kept under the given key.</summary>
		internal void RaiseEvent(object key, object sender, EventArgs e) { Events[key]?.DynamicInvoke(sender, e); }
		internal void AddEvent(object key, Delegate value) { Events.AddHandler(key, value); }
		internal void RemoveEvent(object key, Delegate value) { Events.RemoveHandler(key, value); }

		/// <summary>Shows changed settings on the owning editor.</summary>
		protected void OnPropertiesChanged()
		{
			if (_iLockUpdate == 0) (OwnerEdit as IPropertiesOwner)?.ApplyProperties();
		}

		#endregion
	}
}
