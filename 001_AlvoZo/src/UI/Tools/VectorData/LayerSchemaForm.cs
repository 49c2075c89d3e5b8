/*
 * Edits the column layout of a vector layer's SQLite table on a temporary copy of its data file,
 * so nothing reaches the layer until an OK close. On load the file is copied into a fresh temp
 * folder and a connection is opened on it. The cloned field settings are then merged with the
 * table's columns into _listFields, which the grid shows. Add, drop and rename commands run on a
 * worker thread (AlterTableMethod), which hands back to the UI thread to re-read the columns and
 * refresh the grid. On an OK close the copy is written next to the source under a new name, and
 * the wrapper gets the new path, the form options and the fields in list order; on a cancel the
 * role attributes are restored and the copy is discarded.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;

using Microsoft.Data.Sqlite;
using log4net;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;

using SharpMap.Layers;

using Shared.Core;
using Shared.Sqlite.Utils;

using AlvoZo.XML.Tools;
using AlvoZo.Utils;
using Shared.UI.Forms;
using System.Windows.Forms;

#endregion

namespace AlvoZo.UI.Tools.VectorData
{
	public class LayerSchemaForm : TemplateDialogForm
	{
		#region Private Types
		/// <summary>
		/// Element 0 of the parameter array handed to AlterTableMethod; selects which SqliteHelper
		/// call runs.
		/// </summary>
		private enum TableCommandType
		{
			AddColumn,
			DropColumn,
			RenameColumn
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Set as soon as any table command is started, whether or not that command later succeeds.
		/// </summary>
		public bool Dirty { get; protected set; }

		#endregion

		#region Private fields

		/// <summary>
		/// Layer settings being edited. UpdateFields clears its role attributes in place when their
		/// column disappears; source, options and fields are written only on an OK close.
		/// </summary>
		private readonly IDataSettingsShared _wrapper;

		// The role attributes as the dialog found them; a cancel puts back any that a dropped
		// column cleared.
		private readonly string[] _arrRoleAttributes;

		/// <summary>
		/// Holds the temp folder first and then the path of the copy inside it. OnFormClosing
		/// deletes that folder unless the close is refused.
		/// </summary>
		private string _strTempFilename;
		/// <summary>
		/// Connection to the temp copy, used both by UpdateFields on the UI thread and by
		/// AlterTableMethod on the worker thread.
		/// </summary>
		private DbConnection _conn;

		/// <summary>
		/// Working field list of clones. Its order is the order written back as each field's Index
		/// on an OK close.
		/// </summary>
		private readonly List<VectorDataSettings.FieldWrapper> _listFields;
		/// <summary>
		/// Maps the name of each non-skipped column in the table to its normalized type. It is
		/// rebuilt on every UpdateFields, and it decides which list entries survive.
		/// </summary>
		private readonly Dictionary<string, SqliteHelper.FieldDataType> _dicFieldTypes;

		/// <summary>
		/// Non-null while a table command runs; OnFormClosing refuses to close until
		/// AlterTableMethod resets it.
		/// </summary>
		private Thread _threadProcessing;

		#endregion Private fields

		#region Constructors

		public LayerSchemaForm(IDataSettingsShared wrapper)
		{
			InitializeComponent();

			_dicFieldTypes = new Dictionary<string, SqliteHelper.FieldDataType>();

			_wrapper = wrapper;
			// The order Action, Color, Height, Label, Scale, Symbol must match the indices 0 to 5
			// that OnFormClosing uses to restore them.
			_arrRoleAttributes = new[] { _wrapper.ActionAttribute, _wrapper.ColorAttribute, _wrapper.HeightAttribute, _wrapper.LabelAttribute, _wrapper.ScaleAttribute, _wrapper.SymbolAttribute };

			_listFields = new List<VectorDataSettings.FieldWrapper>();
			foreach(VectorDataSettings.FieldWrapper fieldItem in _wrapper.Fields.Values)
			{
				// Cloned so that grid and dialog edits change only these copies until
				// OnFormClosing hands them to the wrapper.
				VectorDataSettings.FieldWrapper field = (VectorDataSettings.FieldWrapper)fieldItem.Clone();
				_listFields.Add(field);
			}
		}
		#endregion
		#region Private methods

		/// <summary>
		/// Returns the localized caption of the first role, checked in the order Id, Action, Color,
		/// Height, Label, Scale, Symbol, whose attribute equals the field name, or an empty string
		/// if none does. It feeds the Function column and FieldEditForm.
		/// </summary>
		protected virtual string GetFieldFunction(VectorDataSettings.FieldWrapper field)
		{
			string strResult = String.Empty;

			if(_wrapper.IdAttribute == field.Name)
			{
				strResult = Strings.AttributeId;
			}
			else if(_wrapper.ActionAttribute == field.Name)
			{
				strResult = Strings.AttributeAction;
			}
			else if(_wrapper.ColorAttribute == field.Name)
			{
				strResult = Strings.AttributeColor;
			}
			else if(_wrapper.HeightAttribute == field.Name)
			{
				strResult = Strings.AttributeHeight;
			}
			else if(_wrapper.LabelAttribute == field.Name)
			{
				strResult = Strings.AttributeLabel;
			}
			else if(_wrapper.ScaleAttribute == field.Name)
			{
				strResult = Strings.AttributeScale;
			}
			else if(_wrapper.SymbolAttribute == field.Name)
			{
				strResult = Strings.AttributeSymbol;
			}

			return strResult;
		}

		/// <summary>
		/// Uses an exact, case-sensitive comparison; true means the column already has an entry,
		/// whose settings UpdateFields then keeps.
		/// </summary>
		private bool TestNameCollision(string strName)
		{
			foreach(VectorDataSettings.FieldWrapper fieldItem in _listFields)
			{
				if(fieldItem.Name.Equals(strName))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Id, geometry, EPSG and timestamp columns belong to the layer itself, so they get neither
		/// a grid row nor a type entry. The method is virtual so that derived forms can skip more
		/// columns.
		/// </summary>
		protected virtual bool SkipColumnName(string column)
		{
			return column == VectorLayer.FieldNameId ||
				   column == VectorLayer.FieldNameGeometry ||
				   column == VectorLayer.FieldNameEpsg ||
				   column == VectorLayer.FieldNameTimestampDate ||
				   column == VectorLayer.FieldNameTimestampTime;
		}

		/// <summary>
		/// Syncs the list with the given connection and returns the live list itself, not a copy.
		/// </summary>
		public List<VectorDataSettings.FieldWrapper> GetFields(DbConnection conn)
		{
			UpdateFields(conn);

			return _listFields;
		}
		private void UpdateFields()
		{
			UpdateFields(_conn);
		}

		/// <summary>
		/// Makes two passes. The first records the type of every column and appends a new entry for
		/// each column not yet listed. The second removes entries whose column is gone and clears
		/// any role attribute that named them. For example, after dropping the column named by
		/// HeightAttribute, that attribute becomes null and its row disappears.
		/// </summary>
		private void UpdateFields(DbConnection conn)
		{
			// Dictionary.Add below throws on a name that is already present, so the map has to be
			// emptied before it is refilled.
			_dicFieldTypes.Clear();

			List<(string Name, string Type)> listColumns = SqliteHelper.GetTableColumns(conn, _wrapper.Name, true, false, true);
			foreach((string columnName, string typeName) in listColumns)
			{
				if(SkipColumnName(columnName))
				{
					continue;
				}

				SqliteHelper.FieldDataType dataType = SqliteHelper.NormalizeTypeName(typeName);

				_dicFieldTypes.Add(columnName, dataType);

				// An existing entry keeps its settings; only its type in the map is refreshed.
				if(TestNameCollision(columnName))
				{
					continue;
				}

				VectorDataSettings.FieldWrapper field = new VectorDataSettings.FieldWrapper(columnName);

				// Int32 becomes numeric with 0 digits and Double becomes numeric with 4. A type
				// not covered here keeps the FieldWrapper's default Type.
				switch(dataType)
				{
					case SqliteHelper.FieldDataType.FieldTypeInt32:
						field.Type = VectorDataSettings.FieldWrapper.FieldType.Numeric;
						field.NumericDigits = 0;
						break;
					case SqliteHelper.FieldDataType.FieldTypeDouble:
						field.Type = VectorDataSettings.FieldWrapper.FieldType.Numeric;
						field.NumericDigits = 4;
						break;
					case SqliteHelper.FieldDataType.FieldTypeDateTime:
						field.Type = VectorDataSettings.FieldWrapper.FieldType.Timestamp;
						break;
					case SqliteHelper.FieldDataType.FieldTypeString:
						field.Type = VectorDataSettings.FieldWrapper.FieldType.Text;
						break;
					case SqliteHelper.FieldDataType.FieldTypeBoolean:
						field.Type = VectorDataSettings.FieldWrapper.FieldType.CheckBox;
						break;
					case SqliteHelper.FieldDataType.FieldTypeBlob:
						field.Type = VectorDataSettings.FieldWrapper.FieldType.Blob;
						break;
				}

				_listFields.Add(field);
			}

			// The removals are collected first, because removing from a List while iterating it
			// with foreach throws InvalidOperationException.
			List<VectorDataSettings.FieldWrapper> itemsToRemove = new List<VectorDataSettings.FieldWrapper>();
			foreach (VectorDataSettings.FieldWrapper fieldItem in _listFields)
			{
				if(!_dicFieldTypes.ContainsKey(fieldItem.Name))
				{
					if(!string.IsNullOrEmpty(_wrapper.ActionAttribute) &&
						_wrapper.ActionAttribute == fieldItem.Name)
					{
						_wrapper.ActionAttribute = null;
					}

					if(!string.IsNullOrEmpty(_wrapper.ColorAttribute) &&
						_wrapper.ColorAttribute == fieldItem.Name)
					{
						_wrapper.ColorAttribute = null;
					}

					if(!string.IsNullOrEmpty(_wrapper.HeightAttribute) &&
						_wrapper.HeightAttribute == fieldItem.Name)
					{
						_wrapper.HeightAttribute = null;
					}

					if(!string.IsNullOrEmpty(_wrapper.LabelAttribute) &&
						_wrapper.LabelAttribute == fieldItem.Name)
					{
						_wrapper.LabelAttribute = null;
					}

					if(!string.IsNullOrEmpty(_wrapper.ScaleAttribute) &&
						_wrapper.ScaleAttribute == fieldItem.Name)
					{
						_wrapper.ScaleAttribute = null;
					}

					if(!string.IsNullOrEmpty(_wrapper.SymbolAttribute) &&
						_wrapper.SymbolAttribute == fieldItem.Name)
					{
						_wrapper.SymbolAttribute = null;
					}

					itemsToRemove.Add(fieldItem);
				}
			}
			foreach (VectorDataSettings.FieldWrapper fieldItem in itemsToRemove)
			{
				_listFields.Remove(fieldItem);
			}
		}

		/// <summary>
		/// Rebinds the grid to _listFields while keeping focus on the same list position. The
		/// focused handle is turned into a data-source index before the refresh and back into a
		/// handle afterwards. If that index no longer maps to a row, the negative handle skips the
		/// restore.
		/// </summary>
		private void UpdateFieldGrid()
		{
			// retain current position
			int nRowRetain = _gvSchema.FocusedRowHandle;
			if(nRowRetain >= 0)
			{
				nRowRetain = _gvSchema.GetDataSourceRowIndex(nRowRetain);
			}

			try
			{
				_gridSchema.BeginUpdate();

				_gridSchema.DataSource = _listFields;
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(
						this,
						Properties.Resources.strError,
						ex);
			}
			finally
			{
				// Runs in finally, so the grid re-reads the list and EndUpdate matches BeginUpdate
				// even when the rebind throws.
				_gridSchema.RefreshDataSource();

				// restore position
				if(nRowRetain >= 0)
				{
					nRowRetain = _gvSchema.GetRowHandle(nRowRetain);
					if(nRowRetain >= 0)
					{
						_gvSchema.FocusedRowHandle = nRowRetain;
						_gvSchema.MakeRowVisible(nRowRetain);
					}
				}

				_gridSchema.EndUpdate();
			}
		}

		/// <summary>
		/// Marks the form dirty and starts the worker with the command array. It then disables the
		/// grid and toolbar and shows the wait form. OnProcessingFinished or OnProcessingError undo
		/// the disabling and close the wait form.
		/// </summary>
		private void ProcessTableCommand(object[] arrParams)
		{
			Dirty = true;

			_threadProcessing = new Thread(AlterTableMethod);
			_threadProcessing.Start(arrParams);

			//
			// Show wait form splash screen
			//

			try
			{
				_gridSchema.Enabled = standaloneBarDockControl1.Enabled = false;

				_mgrSplash.ShowWaitForm();
				_mgrSplash.SetWaitFormCaption(Properties.Resources.strPleaseWait);
				_mgrSplash.SetWaitFormDescription(Properties.Resources.strLoading);
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
			}
		}
		#endregion

		#region Event- and Public methods

		#region Form Loading
		/// <summary>
		/// The temp folder is deleted and recreated first, because File.Copy without overwrite
		/// throws when the target already exists. The connection, the form options and the merged
		/// field list are then set up from the copy.
		/// </summary>
		private void OnFormLoad(object sender, EventArgs e)
		{
			try
			{
				//
				// Copy file to temp
				//

				string strFilename = _wrapper.SourceAbs;
				_strTempFilename = PathHelper.GetTempFolder("EditLayer");
				if(Directory.Exists(_strTempFilename))
				{
					Directory.Delete(_strTempFilename, true);
				}
				Directory.CreateDirectory(_strTempFilename);
				// The copy keeps the file name of Source inside the temp folder.
				_strTempFilename = Path.Combine(_strTempFilename, Path.GetFileName(_wrapper.Source));

				File.Copy(strFilename, _strTempFilename);

				//
				// Open connection
				//

				SqliteConnectionStringBuilder csb = new SqliteConnectionStringBuilder();
				csb.DataSource = _strTempFilename;
				string connString = csb.ConnectionString;
				_conn = SqliteHelper.GetSqliteConnection(connString, true);

				//
				// Set form options
				//

				_udColumnCount.Value = _wrapper.EditFormColumnCount;
				_checkMeasureAttribute.Checked = _wrapper.ShowMeasureAttribute;
				_checkTimestampAttribute.Checked = _wrapper.ShowTimestampAttribute;

				//
				// Get schema
				//

				_listFields.Sort(new VectorLayerFieldSorter());
				// Runs after the sort, so existing fields come first in sorted order and any
				// column without settings is appended after them in table order.
				UpdateFields();
				UpdateFieldGrid();
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(
						this,
						Properties.Resources.strError,
						ex);
			}
		}
		#endregion

		#region Form Closing
		/// <summary>
		/// Refuses to close while a command runs. Otherwise it disposes the connection and then
		/// either restores the role attributes (Cancel) or copies the edited file back and rewrites
		/// the wrapper. Any exception keeps the form open, and the finally block then reopens the
		/// connection on the temp copy.
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			bool bCopied = false;
			try
			{
				// The worker still uses _conn, so disposing it here would pull the connection out
				// from under a running command.
				if(_threadProcessing != null)
				{
					e.Cancel = true;
					return;
				}

				// Disposed before both paths, so that neither the copy-back nor the temp folder
				// deletion meets an open handle from this form.
				if(_conn != null)
				{
					_conn.Dispose();
					_conn = null;
				}

				// check form result
				if(DialogResult == DialogResult.Cancel)
				{
					_wrapper.ActionAttribute = _arrRoleAttributes[0];
					_wrapper.ColorAttribute = _arrRoleAttributes[1];
					_wrapper.HeightAttribute = _arrRoleAttributes[2];
					_wrapper.LabelAttribute = _arrRoleAttributes[3];
					_wrapper.ScaleAttribute = _arrRoleAttributes[4];
					_wrapper.SymbolAttribute = _arrRoleAttributes[5];
					return;
				}

				//
				// Clear connection pool to get rid of file locks
				//

				GC.Collect();
				// Finalizers run on their own thread; waiting here lets unreachable connection
				// objects release the file before TestFileAccess and the copy.
				GC.WaitForPendingFinalizers();

				//
				// Copy the file back, if it is readable
				//

				if(CoreTools.TestFileAccess(_strTempFilename, false))
				{
					// Set before copying, so an exception from here on shows its own error in the
					// catch rather than the generic failure message below.
					bCopied = true;

					//
					// Use a new name for each modified version to get rid of (immediate) web content caching issues on the client
					//

					string pathNew = Path.Combine(Path.GetDirectoryName(_wrapper.SourceAbs), CoreTools.GetMD5HashAsString(DateTime.Now.ToString()));

					// The new copy is written before the old file goes, so a failed copy leaves the
					// layer on its old file.
					File.Copy(_strTempFilename, pathNew, true);

					// A failure to delete the old file only breaks into an attached debugger. The
					// layer still switches to the new file and the old one stays on disk.
					try
					{
						// A save within the same second gets the old file's name; that file is the
						// new copy then.
						if(File.Exists(_wrapper.SourceAbs) && _wrapper.SourceAbs != pathNew)
						{
							CoreTools.SafeDeleteFile(_wrapper.SourceAbs, false);
						}
					}
					catch (Exception)
					{
						if(Debugger.IsAttached)
						{
							Debugger.Break();
						}
					}

					// Source gets only the file name, while SourceAbs gets the full path built
					// from the old file's folder.
					_wrapper.Source = Path.GetFileName(pathNew);
					_wrapper.SourceAbs = pathNew;

					//
					// Apply form options (only now that the data file has the edited columns)
					//

					_wrapper.EditFormColumnCount = Convert.ToInt32(_udColumnCount.Value);
					// The spin edit limits the column count to 1 through 8, so the conversion
					// yields a value in that range.
					_wrapper.ShowMeasureAttribute = _checkMeasureAttribute.Checked;
					_wrapper.ShowTimestampAttribute = _checkTimestampAttribute.Checked;

					//
					// Apply schema
					//

					_wrapper.Fields = new Dictionary<string, VectorDataSettings.FieldWrapper>();

					// Index is set from the list position, so up and down moves persist.
					// Dictionary.Add throws on a repeated field name, which lands in the catch and
					// keeps the form open.
					for(int i = 0; i < _listFields.Count; i++)
					{
						_listFields[i].Index = i;
						_wrapper.Fields.Add(_listFields[i].Name, _listFields[i]);
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure keeps the dialog open on its temp copy, and the finally block below
				// then reopens the connection.
				e.Cancel = true;
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(
						this,
						Properties.Resources.strError,
						ex);
			}
			finally
			{
				// Avoid any file locking issues
				try
				{
					//
					// Delete temp file
					//

					string folderTemp = Path.GetDirectoryName(_strTempFilename);
					// A refused close leaves the form open on its temp copy, so the copy stays and
					// a connection closed above is opened again for the next command or save.
					if(e.Cancel)
					{
						if(_conn == null)
						{
							SqliteConnectionStringBuilder csb = new SqliteConnectionStringBuilder();
							csb.DataSource = _strTempFilename;
							_conn = SqliteHelper.GetSqliteConnection(csb.ConnectionString, true);
						}
					}
					else if (Directory.Exists(folderTemp))
					{
						// Removes the whole temp folder, not only the copy.
						Directory.Delete(folderTemp, true);
					}
				}
				catch (Exception)
				{
					if(Debugger.IsAttached)
					{
						Debugger.Break();
					}
				}
			}

			// bCopied stays false on every path that does not reach the copy-back branch,
			// including the early returns above, and each of those paths ends here.
			if(!bCopied)
			{
				//
				// Show error
				//

				TemplateMessageBox.ShowDialog(
					this,
					Properties.Resources.strError,
					Properties.Resources.strVectorLayerModificationFailed,
					SystemIcons.Error);
			}
		}
		#endregion

		#region Save button event
		/// <summary>
		/// Setting DialogResult on a modal form closes it, which raises OnFormClosing with
		/// DialogResult.OK.
		/// </summary>
		private void OnOkBtnClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}
		#endregion

		#region Field settings
		/// <summary>
		///   Field dialog editor
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ButtonPressedEventArgs" /> instance containing the event data.</param>
		private void OnFieldSettingsBtnClick(object sender, ButtonPressedEventArgs e)
		{
			try
			{
				VectorDataSettings.FieldWrapper field = (VectorDataSettings.FieldWrapper)_gvSchema.GetRow(_gvSchema.FocusedRowHandle);

				// The indexer throws KeyNotFoundException for a field with no column in the map;
				// the catch below reports it.
				SqliteHelper.FieldDataType dataType = _dicFieldTypes[field.Name];

				string function = GetFieldFunction(field);

				// Captured before the dialog because FieldEditForm edits the same FieldWrapper
				// object; a changed name means the table column must be renamed too.
				string fieldName = field.Name;

				FieldEditForm dlg = new FieldEditForm(field, dataType, function, _listFields, _wrapper, _conn);
				if(dlg.ShowDialog(this) == DialogResult.OK)
				{
					if(!fieldName.Equals(field.Name))
					{
						object[] arrParams = new object[] { TableCommandType.RenameColumn, fieldName, field.Name, null };
						ProcessTableCommand(arrParams);
					}
					else
					{
						// update sorting
						UpdateFieldGrid();
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(
						this,
						Properties.Resources.strError,
						ex);
			}
		}
		#endregion

		#region Add field
		/// <summary>
		/// Turns the dialog's type and default text into an SQL type name and default literal, then
		/// queues AddColumn. Int32 and Boolean defaults go through Convert.ToInt32, so non-integer
		/// text throws FormatException into the catch. DateTime and Blob ignore the default.
		/// </summary>
		private void OnAddItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				NewFieldForm dlg = new NewFieldForm(_wrapper, _listFields);
				if(dlg.ShowDialog(this) == DialogResult.OK)
				{
					string fieldName = dlg.FieldName;
					string defaultValue = dlg.DefaultValue;
					object paramDefaultValue = null;
					string paramFieldType;
					switch(dlg.FieldDataType)
					{
						case SqliteHelper.FieldDataType.FieldTypeString:
							paramFieldType = SqliteHelper.FieldTypeString;
							if(!string.IsNullOrEmpty(defaultValue))
							{
								// Quoted as an SQL literal with inner quotes doubled, so O'Brien
								// becomes 'O''Brien'.
								paramDefaultValue = "'" + defaultValue.Replace("'", "''") + "'";
							}
							break;
						case SqliteHelper.FieldDataType.FieldTypeInt32:
							paramFieldType = SqliteHelper.FieldTypeInt32;
							if(!string.IsNullOrEmpty(defaultValue))
							{
								paramDefaultValue = Convert.ToInt32(defaultValue);
							}
							break;
						case SqliteHelper.FieldDataType.FieldTypeDateTime:
							paramFieldType = SqliteHelper.FieldTypeDateTime;
							break;
						case SqliteHelper.FieldDataType.FieldTypeDouble:
							paramFieldType = SqliteHelper.FieldTypeDouble;
							if(!string.IsNullOrEmpty(defaultValue))
							{
								// Parsed in the current culture, as the dialog's numeric mask shows
								// it, and re-emitted with the invariant culture, so the SQL default
								// always uses '.' as the separator. For example, "2,50" under a
								// comma culture becomes "2.5".
								paramDefaultValue = Convert.ToDouble(defaultValue, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
							}
							break;
						case SqliteHelper.FieldDataType.FieldTypeBoolean:
							paramFieldType = SqliteHelper.FieldTypeBoolean;
							if(!string.IsNullOrEmpty(defaultValue))
							{
								// The boolean default is stored as an integer, for example "1".
								paramDefaultValue = Convert.ToInt32(defaultValue);
							}
							break;
						case SqliteHelper.FieldDataType.FieldTypeBlob:
							paramFieldType = SqliteHelper.FieldTypeBlob;
							break;
						default:
							// Any type outside these six aborts the add before a command is
							// queued.
							throw new ArgumentException();
					}

					object[] arrParams = new object[] { TableCommandType.AddColumn, fieldName, paramFieldType, paramDefaultValue };
					ProcessTableCommand(arrParams);
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(
						this,
						Properties.Resources.strError,
						ex);
			}
		}
		#endregion

		#region Delete field
		/// <summary>
		/// Drops the focused field's column after a Yes in the confirmation dialog. The column
		/// named by IdAttribute is never dropped.
		/// </summary>
		private void OnRemoveItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				if(_gvSchema.FocusedRowHandle < 0)
				{
					return;
				}

				VectorDataSettings.FieldWrapper field = (VectorDataSettings.FieldWrapper)_gvSchema.GetRow(_gvSchema.FocusedRowHandle);

				if(field != null)
				{
					if(!string.IsNullOrEmpty(_wrapper.IdAttribute) &&
						field.Name == _wrapper.IdAttribute)
					{
						return;
					}

					DialogResult? dlgResult = TemplateMessageBox.ShowDialog(
						this,
						Properties.Resources.strDeleteFieldTitle,
						Properties.Resources.strDeleteFieldQuestion,
						SystemIcons.Question,
						MessageBoxButtons.YesNo);

					if(dlgResult == DialogResult.Yes)
					{
						object[] arrParams = new object[] { TableCommandType.DropColumn, field.Name };
						ProcessTableCommand(arrParams);
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(
						this,
						Properties.Resources.strError,
						ex);
			}
		}
		#endregion

		#region Item Move
		/// <summary>
		/// Moves the focused field one place up in the list and moves focus with it before
		/// rebinding. For example, an item at index 2 is reinserted at 1, the focus handle goes
		/// from 2 to 1, and UpdateFieldGrid keeps the moved item focused.
		/// </summary>
		private void OnUpItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				object row = _gvSchema.GetFocusedRow();
				if(row == null)
				{
					return;
				}

				VectorDataSettings.FieldWrapper item = (VectorDataSettings.FieldWrapper)_gvSchema.GetFocusedRow();
				int nOldIndex = _listFields.IndexOf(item);
				// Index 0 cannot move up, and -1 (not found) fails the test as well.
				if(nOldIndex > 0)
				{
					_listFields.RemoveAt(nOldIndex);
					_listFields.Insert(nOldIndex - 1, item);
					_gvSchema.FocusedRowHandle = _gvSchema.FocusedRowHandle - 1;
					UpdateFieldGrid();
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(
						this,
						Properties.Resources.strError,
						ex);
			}
		}

		private void OnDownItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				object row = _gvSchema.GetFocusedRow();
				if(row == null)
				{
					return;
				}

				VectorDataSettings.FieldWrapper item = (VectorDataSettings.FieldWrapper)_gvSchema.GetFocusedRow();
				int nOldIndex = _listFields.IndexOf(item);
				// The last item cannot move further down.
				if(nOldIndex >= 0 && nOldIndex < _listFields.Count - 1)
				{
					_listFields.RemoveAt(nOldIndex);
					_listFields.Insert(nOldIndex + 1, item);
					_gvSchema.FocusedRowHandle = _gvSchema.FocusedRowHandle + 1;
					UpdateFieldGrid();
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(
						this,
						Properties.Resources.strError,
						ex);
			}
		}
		#endregion
		#region Field Settings

		/// <summary>
		/// Fills the two unbound read-only columns: the type from the map, left empty when the name
		/// has no entry, and the role caption from GetFieldFunction. Set requests are ignored.
		/// </summary>
		private void OnSchemaGridCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			try
			{
				VectorDataSettings.FieldWrapper field = (VectorDataSettings.FieldWrapper)e.Row;
				if(field == null)
				{
					return;
				}

				if(e.Column == _colDataType)
				{
					if(e.IsGetData && _dicFieldTypes.ContainsKey(field.Name))
						e.Value = _dicFieldTypes[field.Name];
				}
				else if(e.Column == _colFunction)
				{
					if(e.IsGetData)
						e.Value = GetFieldFunction(field);
				}
			}
			catch(Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(
						this,
						Properties.Resources.strError,
						ex);
			}
		}

		/// <summary>
		/// Remove, Up and Down act on the focused row, so they are enabled only for a data row
		/// handle (zero or above); Add stays enabled.
		/// </summary>
		private void OnSchemaGridFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			_barBtnUp.Enabled = _barBtnDown.Enabled = _barBtnRemove.Enabled = e.FocusedRowHandle >= 0;
		}

		#endregion

		/// <summary>
		/// Commits a Hidden, ReadOnly or Mandatory checkbox change to the FieldWrapper at once
		/// instead of waiting for the row to lose focus.
		/// </summary>
		private void OnStateCheckEditValueChanged(object sender, EventArgs e)
		{
			_gvSchema.CloseEditor();
			_gvSchema.UpdateCurrentRow();
		}

		#region Background update

		/// <summary>
		/// Re-enters itself on the UI thread through BeginInvoke, then re-enables the controls,
		/// closes the wait form and re-reads the table.
		/// </summary>
		private void OnProcessingFinished()
		{
			//
			// This method is called from a background worker thread
			// We need to use Invoke mechanism to access UI thread
			//

			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(OnProcessingFinished));
				return;
			}

			_gridSchema.Enabled = standaloneBarDockControl1.Enabled = true;

			_mgrSplash.CloseWaitForm();

			// After a rename, the entry already carries the new name given by FieldEditForm, so it
			// matches the renamed column and keeps its settings.
			UpdateFields();

			UpdateFieldGrid();
		}

		/// <summary>
		/// Refreshes the grid from whatever the table now holds before reporting the error. If a
		/// rename failed, the entry with the new name has no column and is removed, and the old
		/// column comes back as a fresh entry with default settings.
		/// </summary>
		private void OnProcessingError(Exception ex)
		{
			//
			// This method is called from a background worker thread
			// We need to use Invoke mechanism to access UI thread
			//

			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => OnProcessingError(ex)));
				return;
			}

			_gridSchema.Enabled = standaloneBarDockControl1.Enabled = true;

			_mgrSplash.CloseWaitForm();

			UpdateFields();

			UpdateFieldGrid();

			LogManager.GetLogger(GetType()).Error(ex.Message, ex);

			TemplateMessageBox.ShowDialog(
					this,
					Properties.Resources.strError,
					ex);
		}

		/// <summary>
		/// Runs on the worker thread and unpacks the array by position: [1] is the column name, [2]
		/// the SQL type or the new name, [3] the default value. DropColumn arrays have only two
		/// elements. A false result from RenameColumn is turned into an exception so that it takes
		/// the error path.
		/// </summary>
		private void AlterTableMethod(object objParam)
		{
			try
			{
				object[] arrParams = (object[])objParam;

				TableCommandType commandType = (TableCommandType)arrParams[0];
				switch (commandType)
				{
					case TableCommandType.AddColumn:
						string columnName = (string)arrParams[1];
						string columnType = (string)arrParams[2];
						object defaultValue = arrParams[3];
						SqliteHelper.AddColumn(_conn, _wrapper.Name, columnName, columnType, defaultValue);
						break;
					case TableCommandType.DropColumn:
						columnName = (string)arrParams[1];
						SqliteHelper.DropColumn(_conn, _wrapper.Name, columnName);
						break;
					case TableCommandType.RenameColumn:
						string oldName = (string)arrParams[1];
						string newName = (string)arrParams[2];
						if (!SqliteHelper.RenameColumn(_conn, _wrapper.Name, oldName, newName))
							throw new Exception("Failed to rename column " + oldName);
						break;
				}

				OnProcessingFinished();
			}
			catch (Exception ex2)
			{
				OnProcessingError(ex2);
			}
			finally
			{
				// Cleared last, after the completion call is posted, so OnFormClosing keeps
				// refusing to close until the command has fully ended.
				_threadProcessing = null;
			}
		}
		#endregion

		#endregion

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires Load, FormClosing, the four toolbar items, the grid
		/// events, the settings button and the shared checkbox editor to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayerSchemaForm));
			_mgrBar = new BarManager(components);
			_barSchema = new Bar();
			_barBtnAdd = new BarButtonItem();
			_barBtnRemove = new BarButtonItem();
			_barBtnUp = new BarButtonItem();
			_barBtnDown = new BarButtonItem();
			standaloneBarDockControl1 = new StandaloneBarDockControl();
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			_gridSchema = new GridControl();
			_gvSchema = new GridView();
			_colCaption = new GridColumn();
			_colFormCaption = new GridColumn();
			_colDataType = new GridColumn();
			_colFunction = new GridColumn();
			_colHidden = new GridColumn();
			repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			_colReadOnly = new GridColumn();
			_colMandatory = new GridColumn();
			_colFieldType = new GridColumn();
			_colSettings = new GridColumn();
			repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			_btnApply = new SimpleButton();
			_mgrSplash = new SplashScreenManager(this, typeof(AlvoZo.UI.Forms.DefaultWaitForm), true, true);
			_grpAttributes = new GroupControl();
			_grpFormOptions = new GroupControl();
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
			_udColumnCount = new DevExpress.XtraEditors.SpinEdit();
			_labelMeasureAttribute = new DevExpress.XtraEditors.LabelControl();
			_labelTimestampAttribute = new DevExpress.XtraEditors.LabelControl();
			_checkMeasureAttribute = new DevExpress.XtraEditors.CheckEdit();
			_checkTimestampAttribute = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(_mgrBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_gridSchema)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_gvSchema)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_grpAttributes)).BeginInit();
			_grpAttributes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(_grpFormOptions)).BeginInit();
			_grpFormOptions.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(_udColumnCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_checkMeasureAttribute.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_checkTimestampAttribute.Properties)).BeginInit();
			SuspendLayout();
			//
			// _lblDescription
			//
			_lblDescription.Appearance.Font = (Font)resources.GetObject("_lblDescription.Appearance.Font");
			resources.ApplyResources(_lblDescription, "_lblDescription");
			_hlpProvider.SetShowHelp(_lblDescription, (bool)resources.GetObject("_lblDescription.ShowHelp"));
			//
			// _lblTitle
			//
			_lblTitle.Appearance.Font = (Font)resources.GetObject("_lblTitle.Appearance.Font");
			_hlpProvider.SetShowHelp(_lblTitle, (bool)resources.GetObject("_lblTitle.ShowHelp"));
			resources.ApplyResources(_lblTitle, "_lblTitle");
			//
			// _mgrBar
			//
			_mgrBar.Bars.AddRange(new Bar[] { _barSchema });
			_mgrBar.Categories.AddRange(new BarManagerCategory[] { (BarManagerCategory)resources.GetObject("_mgrBar.Categories") });
			_mgrBar.DockControls.Add(barDockControlTop);
			_mgrBar.DockControls.Add(barDockControlBottom);
			_mgrBar.DockControls.Add(barDockControlLeft);
			_mgrBar.DockControls.Add(barDockControlRight);
			_mgrBar.DockControls.Add(standaloneBarDockControl1);
			_mgrBar.Form = this;
			_mgrBar.Items.AddRange(new BarItem[] { _barBtnAdd, _barBtnRemove, _barBtnUp, _barBtnDown });
			_mgrBar.MaxItemId = 4;
			//
			// _barSchema
			//
			_barSchema.BarName = "EditLayer";
			_barSchema.DockCol = 0;
			_barSchema.DockRow = 0;
			_barSchema.DockStyle = BarDockStyle.Standalone;
			_barSchema.FloatLocation = new Point(337, 255);
			_barSchema.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(_barBtnAdd),
				new LinkPersistInfo(_barBtnRemove),
				new LinkPersistInfo(_barBtnUp, true),
				new LinkPersistInfo(_barBtnDown)});
			_barSchema.OptionsBar.AllowQuickCustomization = false;
			_barSchema.OptionsBar.DisableClose = true;
			_barSchema.OptionsBar.DisableCustomization = true;
			_barSchema.OptionsBar.DrawBorder = false;
			_barSchema.OptionsBar.DrawDragBorder = false;
			_barSchema.OptionsBar.UseWholeRow = true;
			_barSchema.StandaloneBarDockControl = standaloneBarDockControl1;
			resources.ApplyResources(_barSchema, "_barSchema");
			//
			// _barBtnAdd
			//
			resources.ApplyResources(_barBtnAdd, "_barBtnAdd");
			_barBtnAdd.CategoryGuid = _mgrBar.Categories[0].Guid;
			_barBtnAdd.Glyph = Properties.Resources.imgNavigatePlus16;
			_barBtnAdd.Id = 0;
			_barBtnAdd.Name = "_barBtnAdd";
			_barBtnAdd.ItemClick += new ItemClickEventHandler(OnAddItemClick);
			//
			// _barBtnRemove
			//
			resources.ApplyResources(_barBtnRemove, "_barBtnRemove");
			_barBtnRemove.CategoryGuid = _mgrBar.Categories[0].Guid;
			_barBtnRemove.Enabled = false;
			_barBtnRemove.Glyph = Properties.Resources.imgNavigateMinus16;
			_barBtnRemove.Id = 1;
			_barBtnRemove.Name = "_barBtnRemove";
			_barBtnRemove.ItemClick += new ItemClickEventHandler(OnRemoveItemClick);
			//
			// _barBtnUp
			//
			resources.ApplyResources(_barBtnUp, "_barBtnUp");
			_barBtnUp.CategoryGuid = _mgrBar.Categories[0].Guid;
			_barBtnUp.Enabled = false;
			_barBtnUp.Glyph = Properties.Resources.imgArrowUp16;
			_barBtnUp.Id = 2;
			_barBtnUp.Name = "_barBtnUp";
			_barBtnUp.ItemClick += new ItemClickEventHandler(OnUpItemClick);
			//
			// _barBtnDown
			//
			resources.ApplyResources(_barBtnDown, "_barBtnDown");
			_barBtnDown.CategoryGuid = _mgrBar.Categories[0].Guid;
			_barBtnDown.Enabled = false;
			_barBtnDown.Glyph = Properties.Resources.imgArrowDown16;
			_barBtnDown.Id = 3;
			_barBtnDown.Name = "_barBtnDown";
			_barBtnDown.ItemClick += new ItemClickEventHandler(OnDownItemClick);
			//
			// standaloneBarDockControl1
			//
			resources.ApplyResources(standaloneBarDockControl1, "standaloneBarDockControl1");
			standaloneBarDockControl1.CausesValidation = false;
			standaloneBarDockControl1.Name = "standaloneBarDockControl1";
			_hlpProvider.SetShowHelp(standaloneBarDockControl1, (bool)resources.GetObject("standaloneBarDockControl1.ShowHelp"));
			//
			// barDockControlTop
			//
			barDockControlTop.CausesValidation = false;
			resources.ApplyResources(barDockControlTop, "barDockControlTop");
			_hlpProvider.SetShowHelp(barDockControlTop, (bool)resources.GetObject("barDockControlTop.ShowHelp"));
			//
			// barDockControlBottom
			//
			barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
			_hlpProvider.SetShowHelp(barDockControlBottom, (bool)resources.GetObject("barDockControlBottom.ShowHelp"));
			//
			// barDockControlLeft
			//
			barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
			_hlpProvider.SetShowHelp(barDockControlLeft, (bool)resources.GetObject("barDockControlLeft.ShowHelp"));
			//
			// barDockControlRight
			//
			barDockControlRight.CausesValidation = false;
			resources.ApplyResources(barDockControlRight, "barDockControlRight");
			_hlpProvider.SetShowHelp(barDockControlRight, (bool)resources.GetObject("barDockControlRight.ShowHelp"));
			//
			// _gridSchema
			//
			resources.ApplyResources(_gridSchema, "_gridSchema");
			_gridSchema.Cursor = Cursors.Default;
			_gridSchema.EmbeddedNavigator.Buttons.Append.Enabled = false;
			_gridSchema.EmbeddedNavigator.Buttons.Append.Visible = false;
			_gridSchema.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
			_gridSchema.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			_gridSchema.EmbeddedNavigator.Buttons.Edit.Enabled = false;
			_gridSchema.EmbeddedNavigator.Buttons.Edit.Visible = false;
			_gridSchema.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
			_gridSchema.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			_gridSchema.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
			_gridSchema.EmbeddedNavigator.Buttons.NextPage.Visible = false;
			_gridSchema.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
			_gridSchema.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
			_gridSchema.EmbeddedNavigator.Buttons.Remove.Enabled = false;
			_gridSchema.EmbeddedNavigator.Buttons.Remove.Visible = false;
			_gridSchema.MainView = _gvSchema;
			_gridSchema.MenuManager = _mgrBar;
			_gridSchema.Name = "_gridSchema";
			_gridSchema.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				repositoryItemImageComboBox1,
				repositoryItemButtonEdit1,
				repositoryItemCheckEdit1});
			_hlpProvider.SetShowHelp(_gridSchema, (bool)resources.GetObject("_gridSchema.ShowHelp"));
			_gridSchema.UseEmbeddedNavigator = true;
			_gridSchema.ViewCollection.AddRange(new BaseView[] { _gvSchema });
			//
			// _gvSchema
			//
			_gvSchema.Columns.AddRange(new GridColumn[] {
				_colCaption,
				_colFormCaption,
				_colDataType,
				_colFunction,
				_colHidden,
				_colReadOnly,
				_colMandatory,
				_colFieldType,
				_colSettings});
			_gvSchema.GridControl = _gridSchema;
			_gvSchema.Name = "_gvSchema";
			_gvSchema.OptionsCustomization.AllowColumnMoving = false;
			_gvSchema.OptionsCustomization.AllowFilter = false;
			_gvSchema.OptionsCustomization.AllowGroup = false;
			_gvSchema.OptionsCustomization.AllowSort = false;
			_gvSchema.OptionsDetail.EnableMasterViewMode = false;
			_gvSchema.OptionsSelection.EnableAppearanceFocusedCell = false;
			_gvSchema.OptionsView.ShowGroupPanel = false;
			_gvSchema.FocusedRowChanged += new FocusedRowChangedEventHandler(OnSchemaGridFocusedRowChanged);
			_gvSchema.CustomUnboundColumnData += new CustomColumnDataEventHandler(OnSchemaGridCustomUnboundColumnData);
			//
			// _colCaption
			//
			resources.ApplyResources(_colCaption, "_colCaption");
			_colCaption.FieldName = "Name";
			_colCaption.Name = "_colCaption";
			_colCaption.OptionsColumn.AllowGroup = DefaultBoolean.False;
			_colCaption.OptionsColumn.AllowIncrementalSearch = false;
			_colCaption.OptionsColumn.AllowMove = false;
			_colCaption.OptionsColumn.AllowShowHide = false;
			_colCaption.OptionsColumn.ReadOnly = true;
			_colCaption.OptionsFilter.AllowFilter = false;
			//
			// _colFormCaption
			//
			resources.ApplyResources(_colFormCaption, "_colFormCaption");
			_colFormCaption.FieldName = "FormCaption";
			_colFormCaption.Name = "_colFormCaption";
			_colFormCaption.OptionsColumn.ReadOnly = true;
			//
			// _colDataType
			//
			resources.ApplyResources(_colDataType, "_colDataType");
			_colDataType.FieldName = "DataType";
			_colDataType.Name = "_colDataType";
			_colDataType.OptionsColumn.AllowEdit = false;
			_colDataType.OptionsColumn.AllowGroup = DefaultBoolean.False;
			_colDataType.OptionsColumn.AllowMove = false;
			_colDataType.OptionsColumn.AllowShowHide = false;
			_colDataType.OptionsColumn.ReadOnly = true;
			_colDataType.OptionsFilter.AllowFilter = false;
			_colDataType.UnboundType = UnboundColumnType.String;
			//
			// _colFunction
			//
			resources.ApplyResources(_colFunction, "_colFunction");
			_colFunction.FieldName = "Function";
			_colFunction.Name = "_colFunction";
			_colFunction.OptionsColumn.AllowEdit = false;
			_colFunction.OptionsColumn.AllowGroup = DefaultBoolean.False;
			_colFunction.OptionsColumn.AllowMove = false;
			_colFunction.OptionsColumn.AllowShowHide = false;
			_colFunction.OptionsColumn.ReadOnly = true;
			_colFunction.OptionsFilter.AllowFilter = false;
			_colFunction.UnboundType = UnboundColumnType.String;
			//
			// _colHidden
			//
			resources.ApplyResources(_colHidden, "_colHidden");
			_colHidden.ColumnEdit = repositoryItemCheckEdit1;
			_colHidden.FieldName = "Hidden";
			_colHidden.Name = "_colHidden";
			_colHidden.OptionsColumn.FixedWidth = true;
			//
			// repositoryItemCheckEdit1
			//
			resources.ApplyResources(repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			repositoryItemCheckEdit1.EditValueChanged += new EventHandler(OnStateCheckEditValueChanged);
			//
			// _colReadOnly
			//
			resources.ApplyResources(_colReadOnly, "_colReadOnly");
			_colReadOnly.ColumnEdit = repositoryItemCheckEdit1;
			_colReadOnly.FieldName = "ReadOnly";
			_colReadOnly.Name = "_colReadOnly";
			_colReadOnly.OptionsColumn.FixedWidth = true;
			//
			// _colMandatory
			//
			resources.ApplyResources(_colMandatory, "_colMandatory");
			_colMandatory.ColumnEdit = repositoryItemCheckEdit1;
			_colMandatory.FieldName = "Mandatory";
			_colMandatory.Name = "_colMandatory";
			_colMandatory.OptionsColumn.FixedWidth = true;
			//
			// _colFieldType
			//
			resources.ApplyResources(_colFieldType, "_colFieldType");
			_colFieldType.FieldName = "Type";
			_colFieldType.Name = "_colFieldType";
			_colFieldType.OptionsColumn.AllowGroup = DefaultBoolean.False;
			_colFieldType.OptionsColumn.AllowMove = false;
			_colFieldType.OptionsColumn.AllowShowHide = false;
			_colFieldType.OptionsColumn.ReadOnly = true;
			_colFieldType.OptionsFilter.AllowFilter = false;
			//
			// _colSettings
			//
			resources.ApplyResources(_colSettings, "_colSettings");
			_colSettings.ColumnEdit = repositoryItemButtonEdit1;
			_colSettings.Name = "_colSettings";
			_colSettings.OptionsColumn.AllowGroup = DefaultBoolean.False;
			_colSettings.OptionsColumn.AllowIncrementalSearch = false;
			_colSettings.OptionsColumn.AllowMerge = DefaultBoolean.False;
			_colSettings.OptionsColumn.AllowMove = false;
			_colSettings.OptionsColumn.AllowShowHide = false;
			_colSettings.OptionsColumn.FixedWidth = true;
			_colSettings.OptionsColumn.ShowCaption = false;
			_colSettings.OptionsFilter.AllowAutoFilter = false;
			_colSettings.OptionsFilter.AllowFilter = false;
			//
			// repositoryItemButtonEdit1
			//
			resources.ApplyResources(repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
			repositoryItemButtonEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton() });
			repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
			repositoryItemButtonEdit1.TextEditStyle = TextEditStyles.HideTextEditor;
			repositoryItemButtonEdit1.ButtonClick += new ButtonPressedEventHandler(OnFieldSettingsBtnClick);
			//
			// repositoryItemImageComboBox1
			//
			resources.ApplyResources(repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
			repositoryItemImageComboBox1.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines)resources.GetObject("repositoryItemImageComboBox1.Buttons"))});
			repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
			//
			// _btnApply
			//
			resources.ApplyResources(_btnApply, "_btnApply");
			_btnApply.Name = "_btnApply";
			_hlpProvider.SetShowHelp(_btnApply, (bool)resources.GetObject("_btnApply.ShowHelp"));
			_btnApply.Click += new EventHandler(OnOkBtnClick);
			//
			// _grpAttributes
			//
			resources.ApplyResources(_grpAttributes, "_grpAttributes");
			_grpAttributes.Controls.Add(_gridSchema);
			_grpAttributes.Name = "_grpAttributes";
			_hlpProvider.SetShowHelp(_grpAttributes, (bool)resources.GetObject("_grpAttributes.ShowHelp"));
			//
			// _grpFormOptions
			//
			resources.ApplyResources(_grpFormOptions, "_grpFormOptions");
			_grpFormOptions.Controls.Add(tableLayoutPanel1);
			_grpFormOptions.Name = "_grpFormOptions";
			_hlpProvider.SetShowHelp(_grpFormOptions, (bool)resources.GetObject("_grpFormOptions.ShowHelp"));
			//
			// tableLayoutPanel1
			//
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(labelControl1, 0, 0);
			tableLayoutPanel1.Controls.Add(_udColumnCount, 1, 0);
			tableLayoutPanel1.Controls.Add(_labelMeasureAttribute, 0, 1);
			tableLayoutPanel1.Controls.Add(_labelTimestampAttribute, 0, 2);
			tableLayoutPanel1.Controls.Add(_checkMeasureAttribute, 1, 1);
			tableLayoutPanel1.Controls.Add(_checkTimestampAttribute, 1, 2);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			_hlpProvider.SetShowHelp(tableLayoutPanel1, (bool)resources.GetObject("tableLayoutPanel1.ShowHelp"));
			//
			// labelControl1
			//
			resources.ApplyResources(labelControl1, "labelControl1");
			labelControl1.Appearance.Font = (Font)resources.GetObject("labelControl1.Appearance.Font");
			labelControl1.Name = "labelControl1";
			_hlpProvider.SetShowHelp(labelControl1, (bool)resources.GetObject("labelControl1.ShowHelp"));
			//
			// _udColumnCount
			//
			resources.ApplyResources(_udColumnCount, "_udColumnCount");
			_udColumnCount.MenuManager = _mgrBar;
			_udColumnCount.Name = "_udColumnCount";
			_udColumnCount.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines)resources.GetObject("_udColumnCount.Properties.Buttons"))});
			_udColumnCount.Properties.IsFloatValue = false;
			_udColumnCount.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			_udColumnCount.Properties.Mask.EditMask = resources.GetString("_udColumnCount.Properties.Mask.EditMask");
			_udColumnCount.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("_udColumnCount.Properties.Mask.UseMaskAsDisplayFormat");
			_udColumnCount.Properties.MaxValue = new decimal(new int[] { 8, 0, 0, 0 });
			_udColumnCount.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			_hlpProvider.SetShowHelp(_udColumnCount, (bool)resources.GetObject("_udColumnCount.ShowHelp"));
			//
			// _labelMeasureAttribute
			//
			resources.ApplyResources(_labelMeasureAttribute, "_labelMeasureAttribute");
			_labelMeasureAttribute.Appearance.Font = (Font)resources.GetObject("_labelMeasureAttribute.Appearance.Font");
			_labelMeasureAttribute.Name = "_labelMeasureAttribute";
			_hlpProvider.SetShowHelp(_labelMeasureAttribute, (bool)resources.GetObject("_labelMeasureAttribute.ShowHelp"));
			//
			// _labelTimestampAttribute
			//
			resources.ApplyResources(_labelTimestampAttribute, "_labelTimestampAttribute");
			_labelTimestampAttribute.Appearance.Font = (Font)resources.GetObject("_labelTimestampAttribute.Appearance.Font");
			_labelTimestampAttribute.Name = "_labelTimestampAttribute";
			_hlpProvider.SetShowHelp(_labelTimestampAttribute, (bool)resources.GetObject("_labelTimestampAttribute.ShowHelp"));
			//
			// _checkMeasureAttribute
			//
			resources.ApplyResources(_checkMeasureAttribute, "_checkMeasureAttribute");
			_checkMeasureAttribute.MenuManager = _mgrBar;
			_checkMeasureAttribute.Name = "_checkMeasureAttribute";
			_checkMeasureAttribute.Properties.AutoWidth = true;
			_checkMeasureAttribute.Properties.Caption = resources.GetString("_checkMeasureAttribute.Properties.Caption");
			_checkMeasureAttribute.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			_hlpProvider.SetShowHelp(_checkMeasureAttribute, (bool)resources.GetObject("_checkMeasureAttribute.ShowHelp"));
			//
			// _checkTimestampAttribute
			//
			resources.ApplyResources(_checkTimestampAttribute, "_checkTimestampAttribute");
			_checkTimestampAttribute.MenuManager = _mgrBar;
			_checkTimestampAttribute.Name = "_checkTimestampAttribute";
			_checkTimestampAttribute.Properties.AutoWidth = true;
			_checkTimestampAttribute.Properties.Caption = resources.GetString("_checkTimestampAttribute.Properties.Caption");
			_checkTimestampAttribute.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			_hlpProvider.SetShowHelp(_checkTimestampAttribute, (bool)resources.GetObject("_checkTimestampAttribute.ShowHelp"));
			//
			// LayerSchemaForm
			//
			AutoScaleMode = AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			Controls.Add(_grpFormOptions);
			Controls.Add(_grpAttributes);
			Controls.Add(_btnApply);
			Controls.Add(standaloneBarDockControl1);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Name = "LayerSchemaForm";
			_hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
			FormClosing += new FormClosingEventHandler(OnFormClosing);
			Load += new EventHandler(OnFormLoad);
			Controls.SetChildIndex(barDockControlTop, 0);
			Controls.SetChildIndex(barDockControlBottom, 0);
			Controls.SetChildIndex(barDockControlRight, 0);
			Controls.SetChildIndex(barDockControlLeft, 0);
			Controls.SetChildIndex(standaloneBarDockControl1, 0);
			Controls.SetChildIndex(_btnApply, 0);
			Controls.SetChildIndex(_grpAttributes, 0);
			Controls.SetChildIndex(_grpFormOptions, 0);
			((System.ComponentModel.ISupportInitialize)(_mgrBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_gridSchema)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_gvSchema)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_grpAttributes)).EndInit();
			_grpAttributes.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(_grpFormOptions)).EndInit();
			_grpFormOptions.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(_udColumnCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_checkMeasureAttribute.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_checkTimestampAttribute.Properties)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		private System.ComponentModel.IContainer components;
		 
		private BarManager _mgrBar;

		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;

		private StandaloneBarDockControl standaloneBarDockControl1;
		private Bar _barSchema;
		private BarButtonItem _barBtnAdd;
		private GridControl _gridSchema;
		private GridView _gvSchema;
		private SimpleButton _btnApply;
		private BarButtonItem _barBtnRemove;
		private GridColumn _colCaption;
		private GridColumn _colFieldType;
		private GridColumn _colDataType;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
		private GridColumn _colFunction;
		
		private GridColumn _colSettings;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
		private GroupControl _grpFormOptions;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		/// <summary>
		/// Limited to 1 through 8; its value reaches EditFormColumnCount only on an OK close.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit _udColumnCount;
		private GroupControl _grpAttributes;
		protected DevExpress.XtraEditors.LabelControl _labelMeasureAttribute;
		protected DevExpress.XtraEditors.LabelControl _labelTimestampAttribute;
		protected DevExpress.XtraEditors.CheckEdit _checkMeasureAttribute;
		protected DevExpress.XtraEditors.CheckEdit _checkTimestampAttribute;
		private BarButtonItem _barBtnUp;
		private BarButtonItem _barBtnDown;
		private GridColumn _colFormCaption;
		#region Data

		private GridColumn _colHidden;
		private GridColumn _colReadOnly;
		private GridColumn _colMandatory;
		/// <summary>
		/// Shared by the Hidden, ReadOnly and Mandatory columns, so its EditValueChanged handler
		/// commits whichever of the three was changed.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		/// <summary>
		/// Shows the wait form while a table command runs on the worker thread.
		/// </summary>
		private SplashScreenManager _mgrSplash;

		#endregion
	}
}
