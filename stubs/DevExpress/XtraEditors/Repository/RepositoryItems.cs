// Stands in for DevExpress (DevExpress.XtraEditors.Repository): the plain stand-in over WinForms (see shared/DESIGN.md).
// The settings that an editor shows are handed to it when they change; the rest are plain properties.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>The settings of a text editor.</summary>
	public class RepositoryItemTextEdit : RepositoryItem
	{
		private readonly MaskProperties _mask = new MaskProperties();
		private int _iMaxLength;
		private bool _bUseSystemPasswordChar;
		private char _chPasswordChar;
		private CharacterCasing _casing;
		private string _strNullValuePrompt = "";

		public MaskProperties Mask { get { return _mask; } }
		public int MaxLength { get { return _iMaxLength; } set { _iMaxLength = value; OnPropertiesChanged(); } }
		public bool UseSystemPasswordChar { get { return _bUseSystemPasswordChar; } set { _bUseSystemPasswordChar = value; OnPropertiesChanged(); } }
		public char PasswordChar { get { return _chPasswordChar; } set { _chPasswordChar = value; OnPropertiesChanged(); } }
		public CharacterCasing CharacterCasing { get { return _casing; } set { _casing = value; OnPropertiesChanged(); } }
		public string NullValuePrompt { get { return _strNullValuePrompt; } set { _strNullValuePrompt = value ?? ""; OnPropertiesChanged(); } }
		public bool NullValuePromptShowForEmptyValue { get; set; }
		public bool ValidateOnEnterKey { get; set; }
		public HorzAlignment HorizontalAlignment { get; set; }

		protected override BaseEdit CreateEditorCore() { return new TextEdit(); }

		/// <summary>Where the mask is the display format, a number or date is shown as its numeric or date mask gives it.</summary>
		protected override string FormatDisplayText(object editValue)
		{
			bool bNumber = _mask.MaskType == MaskType.Numeric && !(editValue is DateTime);
			bool bDate = (_mask.MaskType == MaskType.DateTime || _mask.MaskType == MaskType.DateTimeAdvancingCaret) && editValue is DateTime;
			if (_mask.UseMaskAsDisplayFormat && (bNumber || bDate) && !string.IsNullOrEmpty(_mask.EditMask) && editValue is IFormattable f)
				return f.ToString(_mask.EditMask, _mask.Culture ?? CultureInfo.CurrentCulture);
			return base.FormatDisplayText(editValue);
		}
	}

	/// <summary>The settings of a memo editor.</summary>
	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		private bool _bAcceptsReturn = true;
		private bool _bAcceptsTab;
		private bool _bWordWrap = true;
		private ScrollBars _scrollBars = ScrollBars.Vertical;

		public bool AcceptsReturn { get { return _bAcceptsReturn; } set { _bAcceptsReturn = value; OnPropertiesChanged(); } }
		public bool AcceptsTab { get { return _bAcceptsTab; } set { _bAcceptsTab = value; OnPropertiesChanged(); } }
		public bool WordWrap { get { return _bWordWrap; } set { _bWordWrap = value; OnPropertiesChanged(); } }
		public ScrollBars ScrollBars { get { return _scrollBars; } set { _scrollBars = value; OnPropertiesChanged(); } }
		public int LinesCount { get; set; }

		protected override BaseEdit CreateEditorCore() { return new MemoEdit(); }
	}

	/// <summary>The settings of a text editor with buttons.</summary>
	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		internal static readonly object EventButtonClick = new object();
		internal static readonly object EventButtonPressed = new object();

		private readonly EditorButtonCollection _buttons = new EditorButtonCollection();
		private TextEditStyles _textEditStyle;
		private EditorButton _defaultButton;
		private bool _bDefaultButtonsPending;

		public RepositoryItemButtonEdit()
		{
			_buttons.CollectionChanged += delegate { OnPropertiesChanged(); };
			AddDefaultButtons(_buttons);
			_defaultButton = _buttons.Count == 1 ? _buttons[0] : null;
		}

		/// <summary>Raised when a button is clicked.</summary>
		public event ButtonPressedEventHandler ButtonClick { add { AddEvent(EventButtonClick, value); } remove { RemoveEvent(EventButtonClick, value); } }
		/// <summary>Raised when a button is pressed down.</summary>
		public event ButtonPressedEventHandler ButtonPressed { add { AddEvent(EventButtonPressed, value); } remove { RemoveEvent(EventButtonPressed, value); } }

		public EditorButtonCollection Buttons { get { return _buttons; } }
		public TextEditStyles TextEditStyle { get { return _textEditStyle; } set { _textEditStyle = value; OnPropertiesChanged(); } }
		public BorderStyles ButtonsStyle { get; set; }

		/// <summary>The designer's code adds the buttons itself: the untouched default button makes way for them.</summary>
		protected override void OnBeginInit()
		{
			if (_buttons.Count == 1 && _buttons[0] == _defaultButton && _defaultButton.Tag == null)
			{
				_buttons.Clear();
				_bDefaultButtonsPending = true;
			}
		}

		/// <summary>Where the designer's code added no buttons, the default button comes back.</summary>
		protected override void OnEndInit()
		{
			if (_bDefaultButtonsPending && _buttons.Count == 0) _buttons.Add(_defaultButton);
			_bDefaultButtonsPending = false;
		}

		/// <summary>The buttons an editor of this kind starts with.</summary>
		protected virtual void AddDefaultButtons(EditorButtonCollection buttons) { buttons.Add(new EditorButton()); }

		/// <summary>The layout of the editor's buttons.</summary>
		public virtual object CreateViewInfo() { return new ViewInfo.ButtonEditViewInfo(this); }

		/// <summary>The painter of the editor's buttons.</summary>
		public virtual object CreatePainter() { return new Drawing.ButtonEditPainter(); }

		protected override BaseEdit CreateEditorCore() { return new ButtonEdit(); }

		/// <summary>Raises ButtonPressed and ButtonClick for a button.</summary>
		internal void RaiseButtonClick(object sender, EditorButton button)
		{
			ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
			RaiseEvent(EventButtonPressed, sender, e);
			RaiseEvent(EventButtonClick, sender, e);
		}
	}

	/// <summary>The settings of a combo box editor.</summary>
	public class RepositoryItemComboBox : RepositoryItemButtonEdit
	{
		internal static readonly object EventSelectedIndexChanged = new object();
		internal static readonly object EventSelectedValueChanged = new object();

		private readonly ComboBoxItemCollection _items = new ComboBoxItemCollection();
		private int _iDropDownRows = 7;
		private bool _bSorted;

		public event EventHandler SelectedIndexChanged { add { AddEvent(EventSelectedIndexChanged, value); } remove { RemoveEvent(EventSelectedIndexChanged, value); } }
		public event EventHandler SelectedValueChanged { add { AddEvent(EventSelectedValueChanged, value); } remove { RemoveEvent(EventSelectedValueChanged, value); } }

		public ComboBoxItemCollection Items { get { return _items; } }
		public int DropDownRows { get { return _iDropDownRows; } set { _iDropDownRows = value; OnPropertiesChanged(); } }
		public bool Sorted { get { return _bSorted; } set { _bSorted = value; OnPropertiesChanged(); } }
		public bool ImmediatePopup { get; set; }
		/// <summary>
		/// CycleOnDblClick, AutoComplete, ImmediatePopup and PopupSizeable are only stored; the
		/// stub's ComboBoxEdit never reads them, unlike DevExpress, where a double click steps to
		/// the next item and typing completes from the list.
		/// </summary>
		public bool CycleOnDblClick { get; set; } = true;
		public bool AutoComplete { get; set; } = true;
		public bool PopupSizeable { get; set; }

		protected override void AddDefaultButtons(EditorButtonCollection buttons) { buttons.Add(new EditorButton(ButtonPredefines.Combo)); }
		protected override BaseEdit CreateEditorCore() { return new ComboBoxEdit(); }
	}

	/// <summary>The settings of a combo box of images.</summary>
	public class RepositoryItemImageComboBox : RepositoryItemComboBox
	{
		public object SmallImages { get; set; }
		public object LargeImages { get; set; }
	}

	/// <summary>The settings of a spin editor.</summary>
	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		private decimal _dMinValue;
		private decimal _dMaxValue;
		private decimal _dIncrement = 1m;
		private bool _bIsFloatValue = true;

		public RepositoryItemSpinEdit() { Mask.MaskType = MaskType.Numeric; }

		public decimal MinValue { get { return _dMinValue; } set { _dMinValue = value; OnPropertiesChanged(); } }
		public decimal MaxValue { get { return _dMaxValue; } set { _dMaxValue = value; OnPropertiesChanged(); } }
		public decimal Increment { get { return _dIncrement; } set { _dIncrement = value; OnPropertiesChanged(); } }
		public bool IsFloatValue { get { return _bIsFloatValue; } set { _bIsFloatValue = value; OnPropertiesChanged(); } }
		public bool AllowNullInput { get; set; }

		protected override void AddDefaultButtons(EditorButtonCollection buttons) { buttons.Add(new EditorButton(ButtonPredefines.SpinUp)); }
		protected override BaseEdit CreateEditorCore() { return new SpinEdit(); }
	}

	/// <summary>The settings of a date editor.</summary>
	public class RepositoryItemDateEdit : RepositoryItemButtonEdit
	{
		public RepositoryItemDateEdit() { Mask.MaskType = MaskType.DateTime; }

		public DefaultBoolean CalendarTimeEditing { get; set; }
		public DateTime MinValue { get; set; }
		public DateTime MaxValue { get; set; }

		protected override void AddDefaultButtons(EditorButtonCollection buttons) { buttons.Add(new EditorButton(ButtonPredefines.Combo)); }
	}

	/// <summary>The settings of a colour editor.</summary>
	public class RepositoryItemColorEdit : RepositoryItemButtonEdit
	{
		public bool StoreColorAsInteger { get; set; }
		public bool ShowSystemColors { get; set; } = true;
		public bool ShowWebColors { get; set; } = true;

		protected override void AddDefaultButtons(EditorButtonCollection buttons) { buttons.Add(new EditorButton(ButtonPredefines.Combo)); }
		/// <summary>
		/// The editor made here is a ColorPickEdit, unlike DevExpress, where
		/// RepositoryItemColorEdit makes a ColorEdit.
		/// </summary>
		protected override BaseEdit CreateEditorCore() { return new ColorPickEdit(); }
	}

	/// <summary>The settings of a colour pick editor.</summary>
	public class RepositoryItemColorPickEdit : RepositoryItemColorEdit
	{
		public bool ShowMoreColorsButton { get; set; } = true;
		public bool ShowCustomColors { get; set; } = true;
	}

	/// <summary>The settings of a check editor.</summary>
	public class RepositoryItemCheckEdit : RepositoryItem
	{
		internal static readonly object EventCheckedChanged = new object();

		private string _strCaption = "";
		private CheckStyles _checkStyle = CheckStyles.Standard;
		private HorzAlignment _glyphAlignment;
		private bool _bAllowGrayed;

		public RepositoryItemCheckEdit() { RadioGroupIndex = -1; }

		public event EventHandler CheckedChanged { add { AddEvent(EventCheckedChanged, value); } remove { RemoveEvent(EventCheckedChanged, value); } }

		public string Caption { get { return _strCaption; } set { _strCaption = value ?? ""; OnPropertiesChanged(); } }
		public CheckStyles CheckStyle { get { return _checkStyle; } set { _checkStyle = value; OnPropertiesChanged(); } }
		public int RadioGroupIndex { get; set; }
		public HorzAlignment GlyphAlignment { get { return _glyphAlignment; } set { _glyphAlignment = value; OnPropertiesChanged(); } }
		public bool AllowGrayed { get { return _bAllowGrayed; } set { _bAllowGrayed = value; OnPropertiesChanged(); } }
		public bool AutoWidth { get; set; }
		public bool FullFocusRect { get; set; }
		public string DisplayValueChecked { get; set; }
		public string DisplayValueUnchecked { get; set; }
		public string DisplayValueGrayed { get; set; }
		public object ValueChecked { get; set; } = true;
		public object ValueUnchecked { get; set; } = false;
		public object ValueGrayed { get; set; }

		protected override BaseEdit CreateEditorCore() { return new CheckEdit(); }
	}

	/// <summary>The settings of a toggle switch.</summary>
	public class RepositoryItemToggleSwitch : RepositoryItemCheckEdit
	{
		internal static readonly object EventToggled = new object();

		private string _strOnText = "On";
		private string _strOffText = "Off";
		private bool _bShowText = true;

		public event EventHandler Toggled { add { AddEvent(EventToggled, value); } remove { RemoveEvent(EventToggled, value); } }

		public string OnText { get { return _strOnText; } set { _strOnText = value; OnPropertiesChanged(); } }
		public string OffText { get { return _strOffText; } set { _strOffText = value; OnPropertiesChanged(); } }
		public bool ShowText { get { return _bShowText; } set { _bShowText = value; OnPropertiesChanged(); } }

		protected override BaseEdit CreateEditorCore() { return new ToggleSwitch(); }
	}

	/// <summary>The settings of a track bar.</summary>
	public class RepositoryItemTrackBar : RepositoryItem
	{
		internal static readonly object EventValueChanged = new object();

		private readonly AppearanceObject _labelAppearance = new AppearanceObject();
		private int _iMinimum;
		private int _iMaximum = 10;
		private int _iTickFrequency = 1;
		private int _iSmallChange = 1;
		private int _iLargeChange = 5;
		private TickStyle _tickStyle = TickStyle.BottomRight;
		private Orientation _orientation = Orientation.Horizontal;

		public event EventHandler ValueChanged { add { AddEvent(EventValueChanged, value); } remove { RemoveEvent(EventValueChanged, value); } }

		public int Minimum { get { return _iMinimum; } set { _iMinimum = value; OnPropertiesChanged(); } }
		public int Maximum { get { return _iMaximum; } set { _iMaximum = value; OnPropertiesChanged(); } }
		public int TickFrequency { get { return _iTickFrequency; } set { _iTickFrequency = value; OnPropertiesChanged(); } }
		public int SmallChange { get { return _iSmallChange; } set { _iSmallChange = value; OnPropertiesChanged(); } }
		public int LargeChange { get { return _iLargeChange; } set { _iLargeChange = value; OnPropertiesChanged(); } }
		public TickStyle TickStyle { get { return _tickStyle; } set { _tickStyle = value; OnPropertiesChanged(); } }
		public Orientation Orientation { get { return _orientation; } set { _orientation = value; OnPropertiesChanged(); } }
		public bool ShowValueToolTip { get; set; }
		public bool ShowLabels { get; set; }
		public AppearanceObject LabelAppearance { get { return _labelAppearance; } }

		protected override BaseEdit CreateEditorCore() { return new TrackBarControl(); }
	}

	/// <summary>The settings of a track bar with a range.</summary>
	public class RepositoryItemRangeTrackBar : RepositoryItemTrackBar
	{
		protected override BaseEdit CreateEditorCore() { return new RangeTrackBarControl(); }
	}

	/// <summary>A range of a range track bar.</summary>
	public struct TrackBarRange
	{
		public TrackBarRange(int minimum, int maximum) { Minimum = minimum; Maximum = maximum; }

		public int Minimum { get; set; }
		public int Maximum { get; set; }

		public override string ToString() { return Minimum + " - " + Maximum; }
	}

	/// <summary>The settings of a picture editor.</summary>
	public class RepositoryItemPictureEdit : RepositoryItem
	{
		private PictureSizeMode _sizeMode = PictureSizeMode.Clip;

		public PictureSizeMode SizeMode { get { return _sizeMode; } set { _sizeMode = value; OnPropertiesChanged(); } }
		public ContentAlignment PictureAlignment { get; set; } = ContentAlignment.MiddleCenter;
		public PictureStoreMode PictureStoreMode { get; set; }
		public bool ShowMenu { get; set; } = true;
		public bool ShowScrollBars { get; set; }
		public DefaultBoolean ShowZoomSubMenu { get; set; }
		public int ZoomPercent { get; set; } = 100;

		protected override BaseEdit CreateEditorCore() { return new PictureEdit(); }
	}

	/// <summary>The settings of a progress bar.</summary>
	public class RepositoryItemProgressBar : RepositoryItem
	{
		private int _iMinimum;
		private int _iMaximum = 100;
		private int _iStep = 10;

		public int Minimum { get { return _iMinimum; } set { _iMinimum = value; OnPropertiesChanged(); } }
		public int Maximum { get { return _iMaximum; } set { _iMaximum = value; OnPropertiesChanged(); } }
		public int Step { get { return _iStep; } set { _iStep = value; OnPropertiesChanged(); } }
		/// <summary>
		/// ShowTitle, PercentView, ProgressViewStyle, StartColor and EndColor are only stored; the
		/// stub's ProgressBarControl reads none of them, unlike DevExpress, where ShowTitle draws
		/// the position on the bar (as a percentage with PercentView).
		/// </summary>
		public bool ShowTitle { get; set; }
		public bool PercentView { get; set; } = true;
		public ProgressViewStyle ProgressViewStyle { get; set; }
		public Color StartColor { get; set; }
		public Color EndColor { get; set; }

		protected override BaseEdit CreateEditorCore() { return new ProgressBarControl(); }
	}

	/// <summary>The settings of a marquee progress bar.</summary>
	public class RepositoryItemMarqueeProgressBar : RepositoryItem
	{
		private bool _bStopped;
		private int _iMarqueeAnimationSpeed = 100;

		public bool Stopped { get { return _bStopped; } set { _bStopped = value; OnPropertiesChanged(); } }
		public int MarqueeAnimationSpeed { get { return _iMarqueeAnimationSpeed; } set { _iMarqueeAnimationSpeed = value; OnPropertiesChanged(); } }
		/// <summary>
		/// ShowTitle and ProgressViewStyle are only stored; the stub's MarqueeProgressBarControl
		/// never reads them, unlike DevExpress, where ShowTitle draws the editor's text on the bar.
		/// </summary>
		public bool ShowTitle { get; set; }
		public ProgressViewStyle ProgressViewStyle { get; set; }

		protected override BaseEdit CreateEditorCore() { return new MarqueeProgressBarControl(); }
	}

	/// <summary>Repository items kept together (of a grid, a bar manager or a persistent repository).</summary>
	public class RepositoryItemCollection : CollectionBase
	{
		public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }

		/// <summary>The item of the given name, or null.</summary>
		public RepositoryItem this[string name]
		{
			get { foreach (RepositoryItem item in List) if (item.Name == name) return item; return null; }
		}

		public int Add(RepositoryItem item) { return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }
		public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem item in items) Add(item); }
		public void Remove(RepositoryItem item) { List.Remove(item); }
		public bool Contains(RepositoryItem item) { return List.Contains(item); }
		public int IndexOf(RepositoryItem item) { return List.IndexOf(item); }
	}

	/// <summary>A component holding repository items that several controls share.</summary>
	public class PersistentRepository : Component
	{
		private readonly RepositoryItemCollection _items = new RepositoryItemCollection();

		public PersistentRepository() { }
		public PersistentRepository(IContainer container) : this() { container?.Add(this); }

		public RepositoryItemCollection Items { get { return _items; } }
	}
}
