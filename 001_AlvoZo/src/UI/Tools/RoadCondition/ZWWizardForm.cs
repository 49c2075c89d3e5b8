/*
 * Edits the condition values of one street part. Text boxes, a row of radio checks and colour-hint
 * track bars feed per-field TextChanged handlers; each handler writes the parsed value into the
 * part's Condition, gives the bound StreetPartBinding a formatted score string, saves the part
 * through the data manager and reloads the focused grid row. The attribute grid is a server-mode
 * XPO source over the layer's SQLite table. InitGrid builds it once in the constructor, and
 * SetPart narrows it to one row per part with a fixed filter. The shared _bChanging flag silences
 * the text handlers while fields are blanked in bulk. Tab and Return walk a fixed focus list, and
 * moving past its last entry runs SetDone, which can mark the part DONE through IsPartDone before
 * closing. Condition patterns are XML files in the workspace's ZWPattern folder; selecting one
 * writes its attributes into the grid row and its values into the text boxes, which fire the same
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.EditForm;
using DevExpress.XtraGrid.EditForm.Helpers;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using log4net;
using AlvoZo.NET;
using AlvoZo.UI.Forms;
using AlvoZo.Utils;
using AlvoZo.XML;
using AlvoZo.XML.Tools;
using Shared.Sqlite.Utils;
using Shared.UI.Controls;
using Shared.UI.Controls.Grid;
using Shared.UI.Forms;
using BasePersistentClass = AlvoZo.Utils.SqliteDataBindingHelper.BasePersistentClass;
using static AlvoZo.XML.Tools.VectorDataSettings;

namespace AlvoZo.UI.Tools.RoadCondition
{
    internal partial class ZWWizardForm :	DevExpress.XtraEditors.XtraForm,
											IWizardForm,
											AlvoZo.UI.Tools.RoadCondition.IPartIsDone
	{
		/// <summary>
		/// Rating levels exchanged between the AUN radio checks and the AUN text box as integers 0
		/// to 5. ClearFields turns a stored ZWAUN_text back into a level with Enum.Parse, so the
		/// member names must match the texts already stored with parts.
		/// </summary>
		public enum ZWAUNEnum
		{
			nicht_bewerted = 0,
			sehr_schwach,
			schwach,
			deutlich,
			stark,
			sehr_stark
		}

		/// <summary>
		/// Colour-hint helpers, each binding a track bar, picture box and text box together. The
		/// constructor creates only RIS, OBS, SPT and FLI; _TrackAUN stays null, which is why the
		/// Closed handler tests it before disposing.
		/// </summary>
		private ColorHintTrackbar _TrackAUN = null;
		private ColorHintTrackbar _TrackFLI = null;
		private ColorHintTrackbar _TrackOBS = null;
		private ColorHintTrackbar _TrackRIS = null;
		private ColorHintTrackbar _TrackSPT = null;

		/// <summary>
		/// The owning road-condition form supplies the data manager, the screenshot runtime and the
		/// remembered edit-form position; _grid wraps the plain _gv grid that shows the current
		/// binding.
		/// </summary>
		private RoadConditionForm _control = null;
		private PartDetailGrid _grid = null;

		/// <summary>
		/// Order used by Tab and Return; SetInput and SetNextInput index into it, and moving on
		/// from the last entry (_btnExit) calls SetDone instead of moving focus.
		/// </summary>
		private List<Control> _listFocusOrder = null;
		/// <summary>
		/// Patterns loaded from the ZWPattern folder, kept sorted and mirrored item for item into
		/// _listBoxPattern.
		/// </summary>
		private List<ConditionPattern> _listPattern = null;

		/// <summary>
		/// Values typed into edit-form editors, keyed by field name, with null for a cleared value.
		/// Emptied whenever an edit form is prepared and copied into the part only when the row
		/// validates.
		/// </summary>
		public Dictionary<string, string> _dicAttributes = new Dictionary<string, string>();

		/// <summary>
		/// True only while SetPart blanks the text boxes, so their TextChanged handlers return
		/// early instead of writing -1 values into the part that is being left.
		/// </summary>
		private bool _bChanging = false;
		/// <summary>
		/// _partbinding stays null while the placeholder part is shown, so every handler checks it
		/// before writing score strings to it.
		/// </summary>
		private StreetPart _part = null;
		private StreetPartBinding _partbinding = null;

		/// <summary>
		/// InitializeComponent must run first because every later step touches designer fields; the
		/// grid is built last, once the patterns and colour-hint bars are in place.
		/// </summary>
		public ZWWizardForm(RoadConditionForm control, EventHandler onBtnZwBetonWizardClick)
		{
			InitializeComponent();
			Closing += OnClosing;
			// Overrides the designer's true so the wizard stays usable while the grid's edit form
			// is open.
			_gvData.DisableOnEditFormOpen = false;
			_control = control;
			// CheckedChanged also fires when the cement radio is unchecked; only the change to
			// checked raises the callback.
			_radioCement.CheckedChanged += (sender, args) =>
			{
				if (_radioCement.Checked &&
					onBtnZwBetonWizardClick != null)
				{
					onBtnZwBetonWizardClick(this, EventArgs.Empty);
				}
			};

			_grid = new PartDetailGrid(control, _gv);

			_listFocusOrder = new List<Control>();
			_listFocusOrder.Add(_textAUN);
			_listFocusOrder.Add(_textRIS);
			_listFocusOrder.Add(_textFLI);
			_listFocusOrder.Add(_textOBS);
			_listFocusOrder.Add(_checkOBS);
			_listFocusOrder.Add(_textSPT);
			_listFocusOrder.Add(_btnExit);

			_listPattern = new List<ConditionPattern>();
			// Without the folder the pattern list stays empty; files for which
			// ConditionPattern.Load returns null are skipped.
			if (Directory.Exists(Path.Combine(_dataManager.Config.PathWorkspace, "ZWPattern")))
			{
				string[] patternfiles = Directory.GetFiles(Path.Combine(_dataManager.Config.PathWorkspace, "ZWPattern"), "*.pattern.xml");
				foreach (string patternfile in patternfiles)
				{
					ConditionPattern p = ConditionPattern.Load(patternfile);
					if (p != null)
					{
						_listPattern.Add(p);
					}
				}
				if (_listPattern.Count > 0)
				{
					// The first pattern serves as the comparer for the sort, so an empty list is
					// left unsorted because there is no instance to use.
					_listPattern.Sort(_listPattern[0]);
				}
				_listBoxPattern.Items.AddRange(_listPattern.ToArray());
			}
			// AUN gets no colour-hint bar here; its level is shown through the radio checks.
			_TrackRIS = new ColorHintTrackbar(_trackbarRIS, _picboxRIS, _textRIS, new int[] { 1, 15, 25 }, 1.0);
			_TrackOBS = new ColorHintTrackbar(_trackbarOBS, _picboxOBS, _textOBS, new int[] { 1, 25, 40 }, 1.0);
			_TrackSPT = new ColorHintTrackbar(_trackbarSPT, _picboxSPT, _textSPT, new int[] { 4, 20, 30 }, 1.0);
			_TrackFLI = new ColorHintTrackbar(_trackbarFLI, _picboxFLI, _textFLI, new int[] { 1, 25, 40 }, 1.0);
			
			// Focusing a control needs the form to be visible, so the initial focus and the
			// select-all wiring wait for Shown.
			Shown += (a, b) =>
			{
				SetInput(0);

				// select all values in TextBox if user "tabs" into it
				TextEditAutoSelectAll.WireSelectAllOnFocus(_textAUN);
				TextEditAutoSelectAll.WireSelectAllOnFocus(_textFLI);
				TextEditAutoSelectAll.WireSelectAllOnFocus(_textOBS);
				TextEditAutoSelectAll.WireSelectAllOnFocus(_textRIS);
				TextEditAutoSelectAll.WireSelectAllOnFocus(_textSPT);
			};
			// The grid's server-mode source is disposed and then detached, so the grid no longer
			// holds a disposed object after the window closes.
			Closed += (a, b) =>
			{
				if (_TrackAUN != null)
				{
					_TrackAUN.Dispose();
				}
				_TrackOBS.Dispose();
				_TrackSPT.Dispose();
				_TrackRIS.Dispose();
				_TrackFLI.Dispose();

				if (_gridData.DataSource != null)
				{
					IDisposable d = _gridData.DataSource as IDisposable;
					if (d != null)
					{
						d.Dispose();
					}
					_gridData.DataSource = null;
				}
			};

			// SetPart later casts DataSource to XPServerCollectionSource without a check, so the
			// source bound here must stay of that type.
			InitGrid(_dataManager._factory.GetConnection(_dataManager.TheLayer, null), _dataManager.TheLayer);
		}

		private void InitGrid(DbConnection conn, RoadConditionSettings.LayerWrapper wrapper)
		{
			try
			{
				// A previous source is disposed before the columns are rebuilt, so a repeated call
				// does not leave an open server-mode collection behind.
				if (_gridData.DataSource != null)
				{
					XPServerCollectionSource cs = (XPServerCollectionSource)_gridData.DataSource;
					cs.Dispose();
					_gridData.DataSource = null;
				}

				_gvData.Columns.Clear();

				// geometry column will be skipped
				string gname = null, type = null, id = null;
				SqliteHelper.GetGeometryInfo(conn, wrapper.Name, out gname, out type, out id);
				// When no geometry column is reported, "Geometry" is assumed so the skip tests
				// below still have a name to compare against.
				if (String.IsNullOrEmpty(gname))
				{
					gname = "Geometry";
				}

				///// check for existing "leftover" ZW columns

				List<string> columnnames = new List<string>();
				bool bZWAUN = false;
				bool bZWFLI = false;
				bool bZWRIS = false;
				bool bZWOBS = false;

				using (DbCommand cmd = conn.CreateCommand())
				{
					cmd.CommandText = "PRAGMA table_info(\"" + wrapper.Name.Replace("\"", "\"\"") + "\");";
					using (DbDataReader rdr = cmd.ExecuteReader())
					{
						while (rdr.Read())
						{
							columnnames.Add(rdr.GetString(1));
						}
						for (int i = 0; i < columnnames.Count; i++)
						{
							if (columnnames[i].ToLower() == gname.ToLower())
							{
								// skip geometry column
								continue;
							}
							if (columnnames[i] == "ZWAUN") bZWAUN = true;
							if (columnnames[i] == "ZWFLI") bZWFLI = true;
							if (columnnames[i] == "ZWOBS") bZWOBS = true;
							if (columnnames[i] == "ZWRIS") bZWRIS = true;
						}
					}
				} // using

				XPServerCollectionSource source = SqliteDataBindingHelper.CreateServerModeTableSource(conn, wrapper.Name, false, null);
				if (source != null)
				{
					// Columns were cleared above, so this offset starts at 0 and a field's Index
					// maps directly onto a visible position.
					int nextfixedcol = _gvData.Columns.Count;

					foreach (string columnname in columnnames)
					{
						if (columnname == gname)
						{
							// skip geometry column
							continue;
						}

						// A column gets a grid column when the layer marks it special or when it
						// is not one of the street-part columns; those columns whose FieldWrapper
						// is Hidden are left out.
						if (wrapper.IsSpecialAttribute(columnname) || !RoadConditionLayerTools.AllStreetPartColumnNames.Contains(columnname))
						{
							// fixed datasource columns
							FieldWrapper f = null;
							if (wrapper.Fields.ContainsKey(columnname))
							{
								f = wrapper.Fields[columnname];
								if (f.Hidden)
								{
									continue;
								}
							}

							GridColumn column = _gvData.Columns.AddVisible(columnname);
							// -1 marks a column as not yet placed; the two passes after the loop
							// give each placed column a position.
							column.OptionsEditForm.VisibleIndex = column.VisibleIndex = -1;
							column.Caption = columnname;

							column.Tag = f;
							if (f != null)
							{
								column.OptionsEditForm.CaptionLocation = EditFormColumnCaptionLocation.Near;
								column.OptionsEditForm.ColumnSpan = 1;
								if (!String.IsNullOrEmpty(f.FormCaption))
								{
									column.OptionsEditForm.Caption = column.Caption = f.FormCaption;
								}
								column.OptionsColumn.ReadOnly = f.ReadOnly;
								// The editor follows the field type. For a spin field with
								// NumericDigits 2 the mask is f2, values are floats and the
								// increment is 1 / 10^2 = 0.01; with 0 digits it is an integer
								// spin stepping by 1.
								switch (f.Type)
								{
									case FieldWrapper.FieldType.DateTime:
										RepositoryItemDateEdit r0 = new RepositoryItemDateEdit();
										r0.CalendarTimeEditing = DefaultBoolean.True;
										r0.Mask.UseMaskAsDisplayFormat = true;
										r0.Mask.EditMask = "yyyy-MM-dd";

										column.ColumnEdit = r0;
										break;
									case FieldWrapper.FieldType.Text:
										// Exactly one line gives a plain text editor; any other
										// line count gives a memo editor showing that many lines.
										if (f.TextLines == 1)
										{
											RepositoryItemTextEdit r1 = new RepositoryItemTextEdit();
											column.ColumnEdit = r1;
										}
										else
										{
											RepositoryItemMemoEdit r2 = new RepositoryItemMemoEdit();
											r2.AcceptsReturn = true;
											r2.WordWrap = true;
											r2.LinesCount = f.TextLines;
											column.ColumnEdit = r2;
										}
										break;
									case FieldWrapper.FieldType.TextCombo:
										column.ColumnEdit = new RepositoryItemComboBox();
										break;
									case FieldWrapper.FieldType.BooleanCheck:
										RepositoryItemCheckEdit r3 = new RepositoryItemCheckEdit();
										// Lock check boxes re-evaluate which edit-form editors
										// stay enabled each time they are toggled.
										if (f.LocksForm)
										{
											r3.CheckedChanged += OnFeatureFormLockCheckedChanged;
										}
										column.ColumnEdit = r3;
										break;
									case FieldWrapper.FieldType.NumericSpin:
										RepositoryItemSpinEdit r4 = new RepositoryItemSpinEdit();
										r4.IsFloatValue = f.NumericDigits > 0;
										r4.Mask.EditMask = "f" + f.NumericDigits;
										r4.Mask.UseMaskAsDisplayFormat = true;

										r4.MinValue = Convert.ToDecimal(f.NumericMinimum);
										r4.MaxValue = Convert.ToDecimal(f.NumericMaximum);
										r4.Increment = Convert.ToDecimal(1.0 / Math.Pow(10.0, (double)f.NumericDigits));

										column.ColumnEdit = r4;
										break;
									case FieldWrapper.FieldType.Binary:
									case FieldWrapper.FieldType.BinaryScreenshot:
										column.OptionsColumn.AllowGroup = column.OptionsColumn.AllowSort = DefaultBoolean.False;
										break;
								}
								column.OptionsColumn.AllowEdit = !f.ReadOnly;
							}

							column.OptionsFilter.AllowFilter = false;
							column.OptionsColumn.AllowGroup = DefaultBoolean.False;
							column.OptionsColumn.AllowSort = DefaultBoolean.False;
							column.OptionsColumn.AllowMove = false;
							column.OptionsColumn.AllowShowHide = false;
						}
					}
					// Each layer field that has a grid column is placed at nextfixedcol plus its
					// Index, in the order given by VectorLayerFieldSorter.
					List<FieldWrapper> sortedList = wrapper.FieldList;
					sortedList.Sort(new VectorLayerFieldSorter());
					foreach (FieldWrapper fw in sortedList)
					{
						GridColumn column = _gvData.Columns[fw.Name];
						if (column != null)
						{
							column.OptionsEditForm.VisibleIndex = column.VisibleIndex = nextfixedcol + fw.Index;
						}
					}
					// Columns still at -1 are appended after the sorted ones. With 10 columns,
					// offset 0 and 7 layer fields that all have columns, 3 remain: the first
					// unplaced column gets 10 - 3 = 7, the next 8, the last 9.
					int remainingUnsortedColumns = _gvData.Columns.Count - nextfixedcol - sortedList.Count;
					for (int i = 0; i < _gvData.Columns.Count; i++)
					{
						GridColumn column = _gvData.Columns[i];
						if (column.VisibleIndex < 0)
						{
							column.OptionsEditForm.VisibleIndex = column.VisibleIndex = _gvData.Columns.Count - remainingUnsortedColumns;
							remainingUnsortedColumns--;
						}
					}
					// The edit-form caption names the layer's id attribute, or part_id when the
					// layer names none.
					_gvData.OptionsEditForm.FormCaptionFormat = "BAB3D-Streckenabschnitt " + (!String.IsNullOrEmpty(wrapper.IdAttribute) ? wrapper.IdAttribute : "part_id") + ": ({0})";

					_gridData.DataSource = source;
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex);
			}
			finally
			{
				// Runs after an error too, so the grid is redrawn and its columns fitted to
				// whatever was set up before the failure.
				_gridData.RefreshDataSource();
				_gvData.BestFitColumns();
			}
		}

		/// <summary>
		/// Toggled lock boxes inside the edit form: the form's Tag holds the bindable controls
		/// stored by OnDataGridEditFormPrepared, and every control but the sender is enabled or
		/// disabled from the check state. Without a Tag nothing changes.
		/// </summary>
		void OnFeatureFormLockCheckedChanged(object sender, EventArgs e)
		{
			try
			{
				CheckEdit ce = (CheckEdit)sender;
				Form f = ce.FindForm();
				if (f != null && f.Tag != null)
				{
					bool bLockState = ce.Checked;

					EditFormBindableControlsCollection coll = (EditFormBindableControlsCollection)f.Tag;
					UpdateFeatureFormState(ce, bLockState, coll);
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
			}
		}

		/// <summary>
		/// Read through the owning form on every use, so the manager currently held by _control is
		/// always the one used.
		/// </summary>
		private RoadConditionDataManager _dataManager
		{
			get { return _control._dataManager; }
		}

		/// <summary>
		/// Text editors also scroll to their caret after taking the focus.
		/// </summary>
		private void SetInput(int idx)
		{
			Control c = _listFocusOrder[idx];
			c.Focus();

			if (c is TextEdit)
			{
				TextEdit t = (TextEdit)c;
				t.ScrollToCaret();
			}
		}

		/// <summary>
		/// When the active control itself is not in the focus list, its parent is tried, so an
		/// editor whose inner box holds the focus is still found. Returns false for focus outside
		/// the list, letting the key be handled normally.
		/// </summary>
		private bool SetNextInput()
		{
			int idx = _listFocusOrder.IndexOf(ActiveControl);
			if (idx == -1)
			{
				idx = _listFocusOrder.IndexOf(ActiveControl.Parent);
			}
			if (idx != -1)
			{
				if (idx < _listFocusOrder.Count - 1)
				{
					SetInput(idx + 1);
				}
				else
				{
					SetDone();
				}
				return true;
			}
			return false;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Only plain Tab and Return are taken over; Shift+Tab carries the Shift flag, so it
			// differs from Keys.Tab and falls through to the base handling.
			if (keyData == Keys.Tab ||
				keyData == Keys.Return)
			{
				if (SetNextInput())
				{
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Marks the part DONE only if it is still TODO, has a condition value (-1 means none)
		/// and all mandatory fields are filled; the form closes in every case once a part is bound.
		/// </summary>
		private void SetDone()
		{
			if (_partbinding == null)
			{
				return;
			}
			// The -1 test comes before IsPartDone, so a part without a condition value never opens
			// the edit form for missing fields and is simply closed.
			if (_partbinding.Status == StreetPartWorkingStatus.TODO &&
				_part.Condition.ConditionValue != -1 &&
				IsPartDone(_part, true))
			{
				_partbinding.Status = StreetPartWorkingStatus.DONE;
			}
			Close();
		}

		/// <summary>
		/// An open edit form is ended through CloseEditFormEx before the wizard window goes away.
		/// </summary>
		private void OnClosing(object sender, CancelEventArgs cancelEventArgs)
		{
			if (_gvData.IsEditFormOpen)
			{
				_gvData.CloseEditFormEx();
			}
		}

		/// <summary>
		/// Both this override and the Closed handler from the constructor run on close; this one
		/// releases the summary grid.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			_grid.Dispose();
			base.OnClosed(e);
		}

		/// <summary>
		/// Rounds to the nearest level, so 2.6 checks _radioAUN3; Math.Round rounds halves to even,
		/// so 2.5 gives 2. Zero and values outside 1..5 match no case and leave the radios
		/// unchanged.
		/// </summary>
		private void SetZWAUNRadioBoxes(double zwaun)
		{
			int z = (int)Math.Round(zwaun);
			switch ((ZWAUNEnum)z)
			{
				case ZWAUNEnum.sehr_schwach:
					_radioAUN1.Checked = true;
					break;
				case ZWAUNEnum.schwach:
					_radioAUN2.Checked = true;
					break;
				case ZWAUNEnum.deutlich:
					_radioAUN3.Checked = true;
					break;
				case ZWAUNEnum.stark:
					_radioAUN4.Checked = true;
					break;
				case ZWAUNEnum.sehr_stark:
					_radioAUN5.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Switches the wizard to another binding, or to a placeholder part for null. An open edit
		/// form is closed first and reopened at the same location; if it refuses to close, the
		/// switch is abandoned. Loading the new values through ClearFields runs with _bChanging
		/// false, so the text handlers store and save them again.
		/// </summary>
		public void SetPart(StreetPartBinding part)
		{
			// Rebinding the same part leaves focus, fields and edit form as they are.
			if (Equals(part, _partbinding))
			{
				return;
			}

			bool bEditFormOpen = _gvData.IsEditFormOpen;
			Point ptLocation = Point.Empty;
			if (bEditFormOpen)
			{
				ptLocation = _gvData.EditForm.Location;
				if (!_gvData.CloseEditFormEx())
				{
					return;
				}
			}

			// Blanking under _bChanging keeps the handlers from writing -1 values into the
			// outgoing part.
			_bChanging = true;
			// clear old values
			foreach (Control ctrl in _listFocusOrder)
			{
				if (ctrl is TextEdit)
				{
					ctrl.Text = "";
				}
			}
			_bChanging = false;

			_partbinding = part;
			bool bSetNotClearPart = true;

			// The placeholder gets a parent section, street and layer because the code below reads
			// Parent.Parent.Layer for the edit-form column count; _partbinding stays null for it.
			if (part == null)
			{
				part = new StreetPartBinding(0, new StreetPart(-1));
				part.GetPart().Parent = new StreetSection();
				part.GetPart().Parent.Parent = new Street("Vorschlag", 0);
				part.GetPart().Parent.Parent.Layer = new RoadConditionSettings.LayerWrapper("Vorschlag");
				bSetNotClearPart = false;
			}

			Text = part.PartName;
			_part = part.GetPart();
			// Attributes gathered while editing the previous part are dropped before the new
			// values are loaded.
			_part._dicAttributes.Clear();
			ClearFields(false);

			// The grid is narrowed below to the row whose OGC_FID equals this PK_UID; for the
			// placeholder the id is -1.
			int uid = part.GetPart().PK_UID;
			((XPServerCollectionSource)_gridData.DataSource).FixedFilterString = "OGC_FID = " + uid.ToString();

			_gvData.OptionsEditForm.EditFormColumnCount = _part.Parent.Parent.Layer.EditFormColumnCount;

			// The placeholder is not passed on, so RefreshGrid shows an empty list for it.
			if (!bSetNotClearPart)
			{
				part = null;
			}

			if (bEditFormOpen)
			{
				_gvData.ShowEditForm();
				if (_gvData.IsEditFormOpen)
				{
					_gvData.EditForm.Location = ptLocation;
				}
			}
			RefreshGrid(part);
			// Focus returns to the AUN box, the first entry of the focus list, for each new part.
			SetInput(0);
		}

		public void RefreshGrid()
		{
			RefreshGrid(_partbinding);
		}

		/// <summary>
		/// Shows the given binding in the summary grid, or an empty list for null, with this form
		/// as the IPartIsDone callback.
		/// </summary>
		private void RefreshGrid(StreetPartBinding part)
		{
			IPartIsDone iface = this;

			if (part != null)
			{
				_grid.Set(new List<StreetPartBinding> { part }, iface);
			}
			else
			{
				_grid.Set(new List<StreetPartBinding>(), iface);
			}
		}

		/// <summary>
		/// Loads the editors from the current part. With bClearStatus a Done part is set back to
		/// TODO. A selected pattern is deselected so choosing it again reapplies it.
		/// </summary>
		private void ClearFields(bool bClearStatus)
		{
			if (_part == null)
			{
				_radioInvisibla.Checked = true;					// no radio checked
				_textAUN.Text = "";
				_textFLI.Text = "";
				_textRIS.Text = "";
				_textOBS.Text = "";
				_checkOBS.Checked = false;
				_textSPT.Text = "";
				_textENTW_L.Text = "";
				_textENTW_R.Text = "";
				_textHSU.Text = "";
			}
			else
			{
				// ZWAUN_text holds an enum member name; when present it selects the radio and the
				// numeric ZWAUN fills the text box.
				string zwaun_text = _part.Condition.ZWAUN_text;			// String
				double zwaun = _part.Condition.ZWAUN;

				// Checking the hidden radio resets the group; its change handler may blank the AUN
				// text and binding, which the branches below then overwrite.
				_radioInvisibla.Checked = true;							// no radio checked
				if (!String.IsNullOrEmpty(zwaun_text))					// nominal value
				{
					int valueAUN = Convert.ToInt32(Enum.Parse(typeof(ZWAUNEnum), _part.Condition.ZWAUN_text));
					SetZWAUNRadioBoxes(valueAUN);
					_textAUN.Text = zwaun.ToString(CultureInfo.InvariantCulture);
				}
				else if (zwaun != -1.0)									// have a value but without an ENUM string
				{
					double d = _part.Condition.ZWAUN;
					SetZWAUNRadioBoxes((int)Math.Round(_part.Condition.ZWAUN));
					_textAUN.Text = d.ToString(CultureInfo.InvariantCulture);
				}
				else													// AUN = -1.0
				{
					_textAUN.Text = "";
				}

				// -1.0 stands for not set and leaves the box empty. Each assignment fires that
				// box's TextChanged handler, which stores, scores and saves the value again.
				_textFLI.Text = (_part.Condition.ZWFLI_percent != -1.0 ? _part.Condition.ZWFLI_percent.ToString() : "");
				_textRIS.Text = (_part.Condition.ZWRIS_percent != -1.0 ? _part.Condition.ZWRIS_percent.ToString() : "");
				_textOBS.Text = (_part.Condition.ZWOBS_percent != -1.0 ? _part.Condition.ZWOBS_percent.ToString() : "");
				_checkOBS.Checked = _part.Condition.ZWOBS_Ausbrueche;
				_textSPT.Text = (_part.Condition.ZWSPT_percent != -1.0 ? _part.Condition.ZWSPT_percent.ToString() : "");
				_textENTW_L.Text = (_part.Condition.ZWENTW_L != -1.0 ? _part.Condition.ZWENTW_L.ToString() : "");
				_textENTW_R.Text = (_part.Condition.ZWENTW_R != -1.0 ? _part.Condition.ZWENTW_R.ToString() : "");
				_textHSU.Text = _part.Condition.ZWHSU;
			}

			// revert status as well
			if (bClearStatus &&
				_partbinding != null &&
				_partbinding.Status == StreetPartWorkingStatus.DONE)
			{
				_partbinding.Status = StreetPartWorkingStatus.TODO;
			}
			// Deselecting raises SelectedIndexChanged, which applies no pattern when nothing is
			// selected; choosing the same pattern again then reapplies it.
			if (_listBoxPattern.SelectedIndex != -1)
			{
				_listBoxPattern.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// button group change
		/// <para />to reflect changes in AUN value and update a corresponding StreetPartBinding 
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="e">not used</param>
		private void OnRadioAUNCheckedChanged(object sender, EventArgs e)
		{
			if (_bChanging)
			{
				return;
			}

			// Stays nicht_bewerted when only the hidden radio is checked.
			ZWAUNEnum value = ZWAUNEnum.nicht_bewerted;
			if (_radioAUN1.Checked) value = ZWAUNEnum.sehr_schwach;
			else if (_radioAUN2.Checked) value = ZWAUNEnum.schwach;
			else if (_radioAUN3.Checked) value = ZWAUNEnum.deutlich;
			else if (_radioAUN4.Checked) value = ZWAUNEnum.stark;
			else if (_radioAUN5.Checked) value = ZWAUNEnum.sehr_stark;

			// A real level stores its enum name in the part and its number in the text box, which
			// fires OnZWAUNTextChanged to save; _radioAUN4 writes stark and 4.
			if (!_radioInvisibla.Checked)
			{
				_part.Condition.ZWAUN_text = value.ToString();
				// set the textbox to the nominal value and trigger the ValueChanged event
				_textAUN.Text = ((int)value).ToString();
				if (_partbinding != null)
				{
					_partbinding.ZWAUN = _textAUN.Text;
				}
			}
			else
			{
				_textAUN.Text = "";
				if (_partbinding != null)
				{
					_partbinding.ZWAUN = BAB3DStrings.NOT_SET;
				}
			}
		}

		/// <summary>
		/// Reloads the focused row's persistent object from the database and redraws that row, so
		/// values just written by UpdatePartInDB appear; any failure is only logged.
		/// </summary>
		public void RefreshRow()
		{
			try
			{
				BasePersistentClass p = (BasePersistentClass)_gvData.GetRow(_gvData.FocusedRowHandle);
				p.Reload();
				_gvData.RefreshRow(_gvData.FocusedRowHandle);
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
			}
		}

		/// <summary>
		/// Reads a comma as the decimal point, corrects values between 5 and 100, and for 0..5 sets
		/// the radios and the binding's formatted value. Text that does not parse still leads to a
		/// save and row reload.
		/// </summary>
		private void OnZWAUNTextChanged(object sender, EventArgs e)
		{
			if (_bChanging)
			{
				return;
			}

			// clear buttons which may have been set
			if (string.IsNullOrEmpty(_textAUN.Text))
			{
				_radioInvisibla.Checked = true;
			}

			double dValue;

			if (double.TryParse(_textAUN.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out dValue))
			{
				// Worked values: 35 becomes 3.5, 23.3 becomes 2.33, 7 is clamped to 5.0, and 233
				// stays 233, which is outside 0..5 and so never reaches the radios or the binding.
				if (dValue > 5.0 && dValue < 100.0)
				{
					// possible wrong input of 35 or 233 as 3.5 or 2.33 resp.
					if (dValue < 10.0)
					{
						dValue = 5.0;
					}
					else
					{
						dValue /= 10.0;
					}
					// Writing the corrected text raises this handler again with that text before
					// the outer call goes on.
					_textAUN.Text = dValue.ToString("0." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
				}

				// Formatting keeps up to AP9Parameter.Digits decimals with a point, so 3.50 shows
				// as 3.5 and 3.0 as 3.
				if (dValue >= 0.0 && dValue <= 5.0)
				{
					SetZWAUNRadioBoxes(dValue);
					_textAUN.Text = dValue.ToString("0." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);

					if (_partbinding != null)
					{
						_partbinding.ZWAUN = dValue.ToString("0." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
					}
				}
			}

			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}
		
		/// <summary>
		/// Stores the raw RIS input in the part, gives the binding the score from
		/// AP9Parameter.calculateZWRIS or NOT_SET, then saves the part and reloads the grid row.
		/// FLI, OBS and SPT follow the same steps with their own calculation.
		/// </summary>
		private void OnZWRISTextChanged(object sender, EventArgs e)
		{
			if (_bChanging)
			{
				return;
			}

			double dRISvalue;		// original ZW-factor (0,...)

			// Empty, unparsable or negative input is stored as -1.0 (not set). A comma is read as
			// the decimal point, as the pattern and the bar write a point.
			if (String.IsNullOrEmpty(_textRIS.Text) || !double.TryParse(_textRIS.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out dRISvalue) || dRISvalue < 0.0)
			{
				dRISvalue = -1.0;
			}

			_part.Condition.ZWRIS_percent = dRISvalue;
			if (_partbinding != null)
			{
				if (dRISvalue >= 0.0)
				{
					// The binding receives the calculated score, not the typed input, formatted
					// with a point and at most AP9Parameter.Digits decimals.
					_partbinding.ZWRIS = AP9Parameter.calculateZWRIS(dRISvalue, true).ToString("0." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
				}
				else
				{
					_partbinding.ZWRIS = BAB3DStrings.NOT_SET;
				}
			}
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		/// <summary>
		/// Same steps as OnZWRISTextChanged, with calculateZWFLI for the binding's score.
		/// </summary>
		private void OnZWFLITextChanged(object sender, EventArgs e)
		{
			if (_bChanging)
			{
				return;
			}

			double dValue;

			if (String.IsNullOrEmpty(_textFLI.Text) || !double.TryParse(_textFLI.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out dValue) || dValue < 0.0)
			{
				dValue = -1.0;
			}

			_part.Condition.ZWFLI_percent = dValue;
			if (_partbinding != null)
			{
				if (dValue >= 0.0)
				{
					_partbinding.ZWFLI = AP9Parameter.calculateZWFLI(dValue, true).ToString("0." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
				}
				else
				{
					_partbinding.ZWFLI = BAB3DStrings.NOT_SET;
				}
			}
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		/// <summary>
		/// Runs even while _bChanging is set. ZWOBA is recomputed only when an OBS percent is
		/// stored, that is, not -1.0; the part is saved either way.
		/// </summary>
		private void OnCheckOBSCheckedChanged(object sender, EventArgs e)
		{
			bool bChanged = (_part.Condition.ZWOBS_Ausbrueche != _checkOBS.Checked);
			_part.Condition.ZWOBS_Ausbrueche = _checkOBS.Checked;

			if (_part.Condition.ZWOBS_percent != -1.0 && _partbinding != null)
			{
				_partbinding.ZWOBA = new ZWOBAstr(AP9Parameter.calculateZWOBS(_part.Condition.ZWOBS_percent, true).d.ToString("0." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture));
			}
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		/// <summary>
		/// Unlike RIS, FLI and SPT, the OBS score passes the current _checkOBS state to
		/// calculateZWOBS and wraps the .d member of its result in a ZWOBSstr.
		/// </summary>
		private void OnZWOBSTextChanged(object sender, EventArgs e)
		{
			if (_bChanging)
			{
				return;
			}

			double dValue;

			if (String.IsNullOrEmpty(_textOBS.Text) || !double.TryParse(_textOBS.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out dValue) || dValue < 0.0)
			{
				dValue = -1.0;
			}

			_part.Condition.ZWOBS_percent = dValue;
			if (_partbinding != null)
			{
				if (dValue >= 0.0)
				{
					_partbinding.ZWOBS = new ZWOBSstr(AP9Parameter.calculateZWOBS(dValue, _checkOBS.Checked).d.ToString("0." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture));
				}
				else
				{
					_partbinding.ZWOBS = new ZWOBSstr(BAB3DStrings.NOT_SET);
				}
			}
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		/// <summary>
		/// Same steps as OnZWRISTextChanged, with calculateZWSPT; SPT has no Validating handler, so
		/// text that does not parse is only stored as -1.0.
		/// </summary>
		private void OnZWSPTTextChanged(object sender, EventArgs e)
		{
			if (_bChanging)
			{
				return;
			}

			double dValue;

			if (String.IsNullOrEmpty(_textSPT.Text) || !double.TryParse(_textSPT.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out dValue) || dValue < 0.0)
			{
				dValue = -1.0;
			}

			_part.Condition.ZWSPT_percent = dValue;
			if (_partbinding != null)
			{
				if (dValue >= 0.0)
				{
					_partbinding.ZWSPT = AP9Parameter.calculateZWSPT(dValue, true).ToString("0." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
				}
				else
				{
					_partbinding.ZWSPT = BAB3DStrings.NOT_SET;
				}
			}
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		/// <summary>
		/// Empty text passes. Text that does not parse as a number, with a comma read as the
		/// decimal point, keeps the focus, is selected in full and shows the parse message until
		/// OnTextBoxValidated clears it.
		/// </summary>
		private void OnTextBoxValidating(object sender, CancelEventArgs e)
		{
			TextEdit tb = (TextEdit)sender;
			if (String.IsNullOrEmpty(tb.Text))
			{
				return;
			}
			try
			{
				double dValue = Double.Parse(tb.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture);
			}
			catch (Exception ex)
			{
				e.Cancel = true;
				tb.Select(0, tb.Text.Length);
				errorProvider1.SetError(tb, ex.Message);
			}
		}

		/// <summary>
		/// Parses with the current culture, without the comma replacement the ZW boxes use; the
		/// binding gets the formatted value, or NOT_SET when empty, unparsable or negative.
		/// </summary>
		private void OnENTW_LTextChanged(object sender, EventArgs e)
		{
			if (_bChanging)
			{
				return;
			}

			double dValue;

			if (String.IsNullOrEmpty(_textENTW_L.Text) || !double.TryParse(_textENTW_L.Text, out dValue) || dValue < 0.0)
			{
				dValue = -1.0;
			}

			if (_partbinding != null)
			{
				if (dValue >= 0.0)
				{
					_partbinding.ZWENTW_L = dValue.ToString("0." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
				}
				else
				{
					_partbinding.ZWENTW_L = BAB3DStrings.NOT_SET;
				}
			}
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		/// <summary>
		/// Same steps as OnENTW_LTextChanged, for the right side.
		/// </summary>
		private void OnENTW_RTextChanged(object sender, EventArgs e)
		{
			if (_bChanging)
			{
				return;
			}

			double dValue;

			if (String.IsNullOrEmpty(_textENTW_R.Text) || !double.TryParse(_textENTW_R.Text, out dValue) || dValue < 0.0)
			{
				dValue = -1.0;
			}

			if (_partbinding != null)
			{
				if (dValue >= 0.0)
				{
					_partbinding.ZWENTW_R = dValue.ToString("0." + new string('#', AP9Parameter.Digits), CultureInfo.InvariantCulture);
				}
				else
				{
					_partbinding.ZWENTW_R = BAB3DStrings.NOT_SET;
				}
			}
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		/// <summary>
		/// Free text: an empty box becomes null on the binding, anything else is passed on as
		/// typed.
		/// </summary>
		private void OnHSUTextChanged(object sender, EventArgs e)
		{
			if (_bChanging)
			{
				return;
			}

			string value;
			if (String.IsNullOrEmpty(_textHSU.Text))
			{
				value = null;
			}
			else
			{
				value = _textHSU.Text;
			}

			if (_partbinding != null)
			{
				_partbinding.ZWHSU = value;
			}
			_control._dataManager.UpdatePartInDB(_part);
			RefreshRow();
		}

		private void OnTextBoxValidated(object sender, EventArgs e)
		{
			TextEdit tb = (TextEdit)sender;
			errorProvider1.SetError(tb, "");
		}

		/// <summary>
		/// After the same division by ten as the text handler, the value must lie in 1..5: 35 gives
		/// 3.5 and passes, while 7 becomes 0.7 and 0 stays 0, and both are rejected with the
		/// message shown and the focus kept.
		/// </summary>
		private void OnZWAUNBoxValidating(object sender, CancelEventArgs e)
		{
			TextEdit tb = (TextEdit)sender;
			if (String.IsNullOrEmpty(tb.Text))
			{
				return;
			}
			try
			{
				double dValue = Double.Parse(tb.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture);
				if (dValue > 5.0 && dValue < 100.0)
				{
					// possible wrong input of 35 or 233 as 3.5 or 2.33 resp.
					dValue /= 10.0;
				}
				if (dValue < 1.0 || dValue > 5.0)
				{
					throw new Exception("Fehler: Der Wert muss im Bereich 1..5 sein.");
				}

				SetZWAUNRadioBoxes(dValue);
			}
			catch (Exception ex)
			{
				e.Cancel = true;
				tb.Select(0, tb.Text.Length);
				errorProvider1.SetError(tb, ex.Message);
			}
		}

		private void OnAlwaysOnTopCheckedChanged(object sender, EventArgs e)
		{
			TopMost = _checkAlwaysOnTop.Checked;
		}

		private void OnBtnExitClick(object sender, EventArgs e)
		{
			SetDone();
		}

		private void OnBtnClearClick(object sender, EventArgs e)
		{
			if (_partbinding != null)
			{
				_partbinding.ClearValues();
			}

			ClearFields(true);
		}

		/// <summary>
		/// Saves a PNG under the workspace's screenshots folder with the next name suggested for
		/// the part, then records that name in the part and binding, saves the part and refreshes
		/// both grids. A failed save shows an error and records nothing.
		/// </summary>
		private void OnBtnScreenshotClick(object sender, EventArgs e)
		{
			string suggested = StreetPartBinding.GetNextScreenShotName(_part);
			string dirpath = Path.Combine(_control._dataManager.Config.PathWorkspace, "screenshots"); 
			if (!Directory.Exists(dirpath))
			{
				Directory.CreateDirectory(dirpath);
			}
			string fullpath = Path.Combine(dirpath, suggested);
			if (!_control.Runtime.SaveScreenshot(
				fullpath,
				"PNG"))
			{
				TemplateMessageBox.ShowDialog(this, "Fehler beim Speichern des Schirmfotos.", suggested, SystemIcons.Error, MessageBoxButtons.OK);
				return;
			}

			if (_part.ScreenShots == null)
			{
				_part.ScreenShots = new List<string>();
			}
			_part.ScreenShots.Add(suggested);
			if (_partbinding != null)
			{
				_partbinding.SetScreenShots(_part.ScreenShots);
			}

			_dataManager.UpdatePartInDB(_part);

			// display a nice thumbnail
			_grid.RefreshGridValues(null);
			RefreshRow();
		}

		/// <summary>
		/// Saves the part's status, attributes and condition under the typed name; a pattern with
		/// the same name is replaced in the list and its file written again. An empty name does
		/// nothing, and the attribute dictionary is copied before it goes into the pattern.
		/// </summary>
		private void OnBtnNewPatternClick(object sender, EventArgs e)
		{
			if (!String.IsNullOrEmpty(_textPatternName.Text))
			{
				ConditionPattern pattern = null;
				pattern = _listPattern.Find(pp => pp.Name == _textPatternName.Text);

				string strInfo;
				if (pattern != null)
				{
					_listPattern.Remove(pattern);
					strInfo = "Muster '" + _textPatternName.Text + "' überschrieben.";
				}
				else
				{
					strInfo = "Muster '" + _textPatternName.Text + "' neu angelegt.";
				}

				Dictionary<string, string> dicAttributes = new Dictionary<string, string>(_part._dicAttributes);

				pattern = new ConditionPattern(
					_textPatternName.Text,
					_part.Status,
					dicAttributes,
					_part.Condition);
				_listPattern.Add(pattern);
				pattern.Save(Path.Combine(_dataManager.Config.PathWorkspace, "ZWPattern"));

				// As in the constructor, a pattern instance serves as the comparer; the list box
				// is then refilled from the sorted list.
				_listPattern.Sort(pattern);
				_listBoxPattern.Items.Clear();
				_listBoxPattern.Items.AddRange(_listPattern.ToArray());

				TemplateMessageBox.ShowDialog(_control, "Condition-Muster geändert", strInfo, SystemIcons.Information, MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Removes only the first selected pattern from list, disk and list box; the break ends the
		/// loop before the changed collection would be enumerated again.
		/// </summary>
		private void OnBtnDeleteClick(object sender, EventArgs e)
		{
			foreach(ConditionPattern p in _listBoxPattern.SelectedItems)
			{
				_listPattern.Remove(p);
				// filename string is platform specific
				string file = Path.Combine(_dataManager.Config.PathWorkspace, "ZWPattern") + @"\" + p.Name + ".pattern.xml";
				if (File.Exists(file))
				{
					File.Delete(file);
				}
				_listBoxPattern.Items.Remove(p);
				break;
			}
		}

		/// <summary>
		/// Delete is enabled only while something is selected; just the first selected pattern is
		/// applied.
		/// </summary>
		private void OnListViewPatternSelectedIndexChanged(object sender, EventArgs e)
		{
			_btnDelete.Enabled = _listBoxPattern.SelectedItems.Count > 0;

			foreach (ConditionPattern p in _listBoxPattern.SelectedItems)
			{
				ApplyPattern(p);
				break; // only process first selected pattern
			}
		}

		/// <summary>
		/// Writes the pattern's attributes into the focused grid row and commits it, sets the text
		/// boxes and the OBS check, whose handlers score and save each value, copies the status to
		/// the binding and refreshes the summary grid.
		/// </summary>
		public void ApplyPattern(ConditionPattern p)
		{
			if (p._dicAttributes.Count > 0)
			{
				foreach (KeyValuePair<string, string> kvp in p._dicAttributes)
				{
					GridColumn col = _gvData.Columns[kvp.Key];
					//check if the datamanager has this column has read only
					bool PatternAllowsWriting = true;
					// A key counts as read-only when any layer field with that name is ReadOnly.
					foreach (var x in _dataManager.TheLayer.FieldList)
					{
						if ((x.Name == kvp.Key) && (x.ReadOnly))
						{
							PatternAllowsWriting = false;
						}
					}

					if (PatternAllowsWriting)
						_gvData.SetRowCellValue(_gvData.FocusedRowHandle, col, kvp.Value);
				}

				_gvData.UpdateCurrentRow();
			}

			_bChanging = false;

			// the actual screen values will be set, evaluated and output in EditText's TextChanged 
			if (p.ZWAUN != -1.0)
			{
				_textAUN.Text = p.ZWAUN.ToString();
			}
			else
			{
				_textAUN.Text = "";
			}
			if (p.ZWFLI_percent != -1.0)
			{
				_textFLI.Text = p.ZWFLI_percent.ToString(CultureInfo.InvariantCulture);
			}
			else
			{
				_textFLI.Text = "";
			}
			if (p.ZWOBS_percent != -1.0)
			{
				_textOBS.Text = p.ZWOBS_percent.ToString(CultureInfo.InvariantCulture);
			}
			else
			{
				_textOBS.Text = "";
			}
			if (p.ZWSPT_percent != -1.0)
			{
				_textSPT.Text = p.ZWSPT_percent.ToString(CultureInfo.InvariantCulture);
			}
			else
			{
				_textSPT.Text = "";
			}
			if (p.ZWRIS_percent != -1.0)
			{
				_textRIS.Text = p.ZWRIS_percent.ToString(CultureInfo.InvariantCulture);
			}
			else
			{
				_textRIS.Text = "";
			}
			_checkOBS.Checked = p.ZWOBS_Ausbrueche;

			// A pattern's status is dropped when no part is bound.
			if (p.Status.HasValue && _partbinding != null)
			{
				_partbinding.Status = p.Status.Value;
			}

			_bChanging = false;
			IPartIsDone iface = this;
			if (_partbinding != null)
			{
				_grid.Set(new List<StreetPartBinding> { _partbinding }, iface);
			}
			else
			{
				_grid.Set(new List<StreetPartBinding>(), iface);
			}
		}

		/// <summary>
		/// Explicit IWizardForm members forward to the form's own Close and Location.
		/// </summary>
		void IWizardForm.Close()
		{
			Close();
		}

		Point IWizardForm.Location
		{
			get { return Location; }
			set { Location = value	; }
		}
		private void OnDataGridRowCellClick(object sender, RowCellClickEventArgs e)
		{
			try
			{
				// Left clicks on check-box columns other than the first are marked handled and
				// return early; other clicks go on to the grid's default handling.
				if (e.RowHandle >= 0)
				{
					if (e.Button == MouseButtons.Left)
					{
						BasePersistentClass rowObject = (BasePersistentClass)_gvData.GetRow(e.RowHandle);
						RoadConditionSettings.LayerWrapper w = _dataManager.TheLayer;
						// The id attribute falls back to part_id when the layer names none.
						string idAttribute = !String.IsNullOrEmpty(w.IdAttribute) ? w.IdAttribute : "part_id";
						string id = rowObject.GetMemberValue(idAttribute).ToString();

						if (e.Column != _gvData.Columns[0] &&
							e.Column.ColumnEdit is RepositoryItemCheckEdit)
						{
							bool bEnabled = false;
							foreach (FieldWrapper fw in w.FieldList)
							{
								if (fw.Type == FieldWrapper.FieldType.BooleanCheck &&
									fw.LocksForm &&
									!e.Column.FieldName.Equals(fw.Name))
								{
									int bVal = Convert.ToInt32(rowObject.GetMemberValue(fw.Name));
									if (bVal == 1)
									{
										bEnabled = true;
									}
								}
							}
							e.Handled = true;
							return;
						}
					}
					else if (e.Button == MouseButtons.Right)
					{
						BasePersistentClass rowObject = _gvData.GetRow(e.RowHandle) as BasePersistentClass;
						if (rowObject != null)
						{
							RoadConditionSettings.LayerWrapper w = _dataManager.TheLayer;
							string idAttribute = !String.IsNullOrEmpty(w.IdAttribute) ? w.IdAttribute : "part_id";

							string id = rowObject.GetMemberValue(idAttribute).ToString();
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
			}
		}

		/// <summary>
		/// A checked lock box disables every other bindable editor, an unchecked one enables them;
		/// the source box itself stays as it is.
		/// </summary>
		private void UpdateFeatureFormState(Control controlSource, bool bState, EditFormBindableControlsCollection coll)
		{
			foreach (Control control in coll)
			{
				if (control == controlSource)
				{
					continue;
				}
				control.Enabled = !bState;
			}
		}

		private void OnDataGridEditFormShowing(object sender, ShowingPopupEditFormEventArgs e)
		{
			// The popup edit form gets no close, maximize or minimize box in its title bar.
			e.EditForm.CloseBox = e.EditForm.MaximizeBox = e.EditForm.MinimizeBox = false;
		}

		/// <summary>
		/// Restores the last edit-form position if it still fits on screen, clears the collected
		/// attributes, fills combo editors with each field's options, applies lock states and marks
		/// screenshot pictures. The bindable controls go into the form's Tag for
		/// OnFeatureFormLockCheckedChanged.
		/// </summary>
		private void OnDataGridEditFormPrepared(object sender, EditFormPreparedEventArgs e)
		{
			Form f = e.Panel.Parent as Form;
			// FormOnClosed records where the form was left and unsubscribes itself, so the
			// position is stored once per form.
			f.Closed += FormOnClosed;
			if (_control._DataGridEditFormLocation != null &&
				AlvoZoForm.GeometryIsValidLocation(_control._DataGridEditFormLocation.Value, f.Size))
			{
				f.StartPosition = FormStartPosition.Manual;
				f.Location = _control._DataGridEditFormLocation.Value;
			}
			else
			{
				f.StartPosition = FormStartPosition.WindowsDefaultLocation;
			}

			_dicAttributes.Clear();

			RoadConditionSettings.LayerWrapper w = _dataManager.TheLayer;
			foreach (FieldWrapper fw in w.FieldList)
			{
				if (fw.Type == FieldWrapper.FieldType.TextCombo)
				{
					ComboBoxEdit c = (ComboBoxEdit)e.BindableControls[fw.Name];
					if (c != null)
					{
						c.Properties.Items.Clear();
						c.Properties.Items.AddRange(fw.TextOptions);
						c.Properties.Sorted = fw.SortOptions;
						if (fw.RestrictOptions)
						{
							// A restricted option list makes the combo pick-only, with no free
							// typing.
							c.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
						}
					}
				}
				if (fw.Type == FieldWrapper.FieldType.BooleanCheck && fw.LocksForm)
				{
					CheckEdit c = (CheckEdit)e.BindableControls[fw.Name];
					// the following will disable/enbable all editors except for "our" check box
					UpdateFeatureFormState(c, c.Checked, e.BindableControls);	
				}
				if (fw.Type == FieldWrapper.FieldType.BinaryScreenshot)
				{
					PictureEdit p = (PictureEdit)e.BindableControls[fw.Name];
					p.ToolTip = AlvoZo.Properties.Resources.strEditFormImageHint;
					p.Cursor = Cursors.Hand;
				}
			}
			f.Tag = e.BindableControls;
		}

		private void FormOnClosed(object sender, EventArgs eventArgs)
		{
			// The stored location is reused by the next edit form if GeometryIsValidLocation
			// accepts it.
			Form f = sender as Form;
			if (f != null)
			{
				f.Closed -= FormOnClosed;
				_control._DataGridEditFormLocation = f.Location;
			}
		}

		private void OnFeatureGridFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
		}

		/// <summary>
		/// After a grid row is saved, the binding is notified so the summary grid redraws, new
		/// values of adaptive combo fields join their option lists, and the row's id is passed to
		/// AlvoZoNET.UpdateFeatures before a render is requested.
		/// </summary>
		private void OnDataGridRowUpdated(object sender, RowObjectEventArgs e)
		{
			try
			{
				RoadConditionSettings.LayerWrapper w = _dataManager.TheLayer;
				BasePersistentClass rowObject = (BasePersistentClass)e.Row;
				_partbinding.FirePropertyChanged("DetailAttribut");		// refreshes grid completely (for images)

				//check all dropdownfields if we need to add new options
				string idAttribute = !String.IsNullOrEmpty(w.IdAttribute) ? w.IdAttribute : "part_id";
				foreach (FieldWrapper fw in w.FieldList)
				{
					if (fw.Type == FieldWrapper.FieldType.TextCombo)
					{
						if (fw.AdaptiveOptionList)
						{
							object value = rowObject.GetMemberValue(fw.Name);
							if (value != null)
							{
								string s = value.ToString();
								if (!string.IsNullOrEmpty(s))
								{
									// Each distinct non-empty value is added once; later saves of
									// the same text find it already present.
									if (!fw.TextOptions.Contains(s))
									{
										fw.TextOptions.Add(s);
									}
								}
							}
						}
					}
				}

				string id = rowObject.GetMemberValue(idAttribute).ToString();
				int layerId = w.LayerId;
				AlvoZoNET.UpdateFeatures(layerId, "DataGrid", new string[] { id });
				AlvoZoNET.RequestRender();
				_gvData.RefreshRow(e.RowHandle);
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex);
			}
		}

		/// <summary>
		/// Maps the unbound Bearbeitet column between the stored integer and a boolean: any
		/// non-zero value reads as true, and a written true or false is stored back as 1 or 0. Rows
		/// the server-mode source has not loaded yet are skipped.
		/// </summary>
		private void OnDataGridCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			if (e.Row is NotLoadedObject || e.Row == null)
			{
				return;
			}

			if (e.IsGetData)
			{
				switch (e.Column.Name)
				{
					case "Bearbeitet":
						BasePersistentClass p = (BasePersistentClass)e.Row;
						int i = Convert.ToInt32(p.GetMemberValue("Bearbeitet"));
						e.Value = (i != 0);
						break;

					default:
						break;
				}
			}
			else
			{
				switch (e.Column.Name)
				{
					case "Bearbeitet":
						// cast value from object to it's original type
						int i = Convert.ToInt32(e.Value);
						// write the value back to the row object
						BasePersistentClass p = (BasePersistentClass)e.Row;
						p.SetMemberValue("Bearbeitet", i);
						break;

					default:
						break;
				}
			}
		}

		/// <summary>
		/// Every mandatory field with a grid column must be non-blank after trimming; missing names
		/// are listed one per line in the error text. Only a valid row copies the collected
		/// attributes into the part.
		/// </summary>
		private void OnDataGridValidateRow(object sender, ValidateRowEventArgs e)
		{
			List<FieldWrapper> missing = new List<FieldWrapper>();
			foreach (FieldWrapper fw in _dataManager.TheLayer.FieldList)
			{
				if (fw.Mandatory)
				{
					GridColumn col = _gvData.Columns[fw.Name];
					if (col != null)
					{
						object value = _gvData.GetRowCellValue(e.RowHandle, col);
						if (value == null || String.IsNullOrEmpty(value.ToString().Trim()))
						{
							missing.Add(fw);
							e.Valid = false;
						}
					}
				}
			}

			if (!e.Valid)
			{
				foreach (FieldWrapper fw in missing)
				{
					e.ErrorText = e.ErrorText + fw.Name + Environment.NewLine;
				}
				e.ErrorText += Environment.NewLine;
				return;
			}

			foreach (KeyValuePair<string, string> kvp in _dicAttributes)
			{
				if (kvp.Value == null)
				{
					_part._dicAttributes[kvp.Key] = null;
				}
				else
				{
					_part._dicAttributes[kvp.Key] = kvp.Value;
				}
			}
		}

		/// <summary>
		/// Only edits made in the edit form are recorded, under the field's name: null for an empty
		/// value, otherwise the text from RoadConditionDataManager.AsString.
		/// </summary>
		private void OnDataGridValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			EditFormValidateEditorEventArgs args = e as EditFormValidateEditorEventArgs;
			if (args == null)
			{
				return;
			}

			foreach (FieldWrapper fw in _dataManager.TheLayer.FieldList)
			{
				if (fw.Name == args.Column.FieldName)
				{
					object value = e.Value;
					if (value == null || String.IsNullOrEmpty(value.ToString()))
					{
						_dicAttributes[fw.Name] = null;
					}
					else
					{
						_dicAttributes[fw.Name] = RoadConditionDataManager.AsString(value, false);
					}
				}
			}
		}

		/// <summary>
		/// Lets the grid display its default error message for an invalid row.
		/// </summary>
		/// <param name="sender">NOT USED</param>
		/// <param name="e">event handler</param>
		private void OnInvalidRowException(object sender, InvalidRowExceptionEventArgs e)
		{
			e.ExceptionMode = ExceptionMode.DisplayError;
		}

		/// <summary>
		/// Follows ActiveControl through nested containers down to the innermost focused control; a
		/// container with no active control yields null, and a non-container is returned as is.
		/// </summary>
		public static Control FindFocusedControl(Control control)
		{
			ContainerControl container = control as ContainerControl;
			while (container != null)
			{
				control = container.ActiveControl;
				container = control as ContainerControl;
			}
			return control;
		}

		/// <summary>
		/// Checks whether all mandatory fields of the part are filled.
		/// </summary>
		/// <param name="part">StreetPart containing the full part information</param>
		/// <param name="b">true if the edit form should pop up when part is uncomplete</param>
		/// <returns>true if Part is completely done</returns>
		public bool IsPartDone(StreetPart part, bool b)
		{
			bool bOk = true;
			try
			{
				foreach (FieldWrapper w in _dataManager.TheLayer.FieldList)
				{
					if (w.Mandatory)
					{
						GridColumn col = _gvData.Columns[w.Name];
						object value = _gvData.GetRowCellValue(0, col);
						if (value == null || String.IsNullOrEmpty(value.ToString().Trim()))
						{
							if (b)
							{
								Control ctl = FindFocusedControl(this);
								_gvData.ShowEditForm();
								if (ctl != null)
								{
									ctl.Focus();
									// Not moved on from the last entry: there SetNextInput calls
									// SetDone, and SetDone calls IsPartDone again with b set.
									if (_listFocusOrder.IndexOf(ctl) < _listFocusOrder.Count - 1)
										SetNextInput();
								}
							}
							bOk = false;
							break;
						}
					}
				}

				if (!bOk &&
					b)
				{
					// The second pass starts again from true and fails on the first mandatory
					// field still blank.
					bOk = true;
					foreach (FieldWrapper w in _dataManager.TheLayer.FieldList)
					{
						if (w.Mandatory)
						{
							GridColumn col = _gvData.Columns[w.Name];
							object value = _gvData.GetRowCellValue(0, col);
							if (value == null || String.IsNullOrEmpty(value.ToString().Trim()))
							{
								bOk = false;
								break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
			}
			return bOk;
		}
	}
}
