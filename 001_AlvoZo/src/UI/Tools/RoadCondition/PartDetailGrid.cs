/*
 * Shows a list of street parts in a WinForms DataGridView, keeps each row's cell colours and
 * tooltips in step with the part's status and values, and pushes status colours onto the part's 3D
 * overlay material and the 2D map. Either Set overload wraps the parts in a BindingList, builds
 * the columns on the first call only, binds the grid, then walks the rows in the same order as the
 * input list to tag, colour and tooltip them. Edits made in the grid raise PropertyChanged on a
 * binding, which stamps the part with the time and user, recolours its row and notifies the form's
 * other tabs and data manager. Colour changes are gathered in a dictionary and handed to
 * RoadConditionLayerTools.FinishUpdateOverlayColors in one batch.
 */
using AlvoZo.XML.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.RoadCondition
{
	/// <summary>
	/// Controller that attaches to a grid owned by the form; the grid itself is not created or
	/// disposed here.
	/// </summary>
	public class PartDetailGrid : IDisposable
    {
	    /// <summary>
	    /// Owning form; supplies the data manager, highlighter, tabs, user name and renderer used
	    /// throughout.
	    /// </summary>
	    private readonly RoadConditionForm _control;
		private readonly DataGridView _gv;
		/// <summary>
		/// Current rows' binding objects; each one has OnPartPropertyChanged attached until
		/// ClearGrid detaches it.
		/// </summary>
		private BindingList<StreetPartBinding> _bindingSource;
		/// <summary>
		/// Set once columns are built, so later Set calls keep the existing columns.
		/// </summary>
		private bool bColumnsInitiated;

		/// <summary>
		/// Grid event handlers are attached once here and live as long as the grid.
		/// </summary>
		public PartDetailGrid( RoadConditionForm control, DataGridView gv )
		{
			_control = control;
			_gv = gv;
			_gv.Validating += GvOnValidating;
		    _gv.EditingControlShowing += GvOnEditingControlShowing;
		    _gv.DataError += GVOnDataError;
		}

	    /// <summary>
	    /// Only detaches part handlers and empties the binding list; grid event handlers stay
	    /// attached.
	    /// </summary>
	    public void Dispose()
	    {
			ClearGrid();
	    }

		private void GVOnDataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Binding and formatting errors from the grid are shown in a message box rather than
			// thrown.
			global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(_control, "dgError", e.Exception, true);
		}

	    private void GvOnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
	    {
	        // The grid reuses one editing control, so the handler is removed before being added to
	        // keep exactly one subscription.
	        if (e.Control is ComboBox cb)
	        {
	            cb.SelectedIndexChanged -= cb_SelectedIndexChanged;
	            cb.SelectedIndexChanged += cb_SelectedIndexChanged;
	            // Stores the index at open time, letting cb_SelectedIndexChanged tell a real
	            // change from the initial selection.
	            cb.Tag = cb.SelectedIndex;
	        }
	    }

	    private void cb_SelectedIndexChanged(object sender, EventArgs e)
	    {
	        try
	        {
	            // Only the grid's combo editing control is handled; any other sender is ignored.
	            var cb = sender as DataGridViewComboBoxEditingControl;
	            if (cb == null)
	                return;
	            // Fires only when a valid item differs from the stored index, e.g. stored 0 and
	            // picked 2; the Tag then becomes 2 so the same pick does not commit twice.
	            if (cb.SelectedIndex >= 0 && (int)cb.Tag != cb.SelectedIndex)
	            {
	                cb.Tag = cb.SelectedIndex;
	                // EndEdit is posted through BeginInvoke so the commit runs after the combo
	                // finishes its own selection handling, writing the value to the bound object
	                // without leaving the cell.
	                _gv.BeginInvoke((Func<bool>)_gv.EndEdit);
	            }
	        }
	            
	        catch (Exception)
	        {
	            
	        }
	    }

	    private void GvOnValidating(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs)
		{
			
		}

		/// <summary>
		/// Unsubscribes before clearing so old bindings no longer mark the form dirty or recolour
		/// rows.
		/// </summary>
		private void ClearGrid()
		{
			if (_bindingSource != null)
			{
				foreach (var part in _bindingSource)
				{
					part.PropertyChanged -= OnPartPropertyChanged;
				}
				_bindingSource.Clear();
			}
		}

		/// <summary>
		/// Builds columns by hand; AutoGenerateColumns is off, so only properties added here
		/// appear.
		/// </summary>
		private void InitColums()
		{
			_gv.Columns.Clear();

			_gv.AutoGenerateColumns = false;
			_gv.AutoSize = true;
			_gv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			_gv.ShowCellToolTips = true;

			// Without a loaded layer the grid is left with no columns, though the caller still
			// marks columns as initiated.
			if (_control == null || _control._dataManager == null || _control._dataManager.TheLayer == null)
				return;

			// Columns are chosen by position in the array GetProperties returns, so the grid
			// layout depends on that array's order.
			var piList = typeof(StreetPartBinding).GetProperties();

			var propName = piList[0].Name;
			_gv.Columns.Add(CreateTextBox(propName, Properties.Resources.strConditionSurface, null, true));

			propName = piList[1].Name;
			_gv.Columns.Add(CreateComboBoxWithEnums(typeof(StreetPartWorkingStatus), propName, Properties.Resources.strConditionStatus));

			propName = piList[2].Name;
			_gv.Columns.Add(CreateTextBox(propName, Properties.Resources.strConditionScreenshots, null, false));

			// Display order differs from property order: index 6 comes before 3, 5 and 4.
			propName = piList[6].Name;
			_gv.Columns.Add(CreateTextBox(propName, "dgBumpsTitle", Properties.Resources.strConditionBumps, true));

			propName = piList[3].Name;
			_gv.Columns.Add(CreateTextBox(propName, "dgCracksTitle", Properties.Resources.strConditionCracks, true));

			propName = piList[5].Name;
			_gv.Columns.Add(CreateTextBox(propName, "dgMendsTitle", Properties.Resources.strConditionMends, true));

			propName = piList[4].Name;
			_gv.Columns.Add(CreateTextBox(propName, "dgSurfaceDamagesTitle", Properties.Resources.strConditionSurfaceDamage, true));

			propName = piList[14].Name;
			_gv.Columns.Add(CreateTextBox(propName, "dgLaneGroovesTitle", Properties.Resources.strConditionLaneGrooves, true));

			propName = piList[15].Name;
			_gv.Columns.Add(CreateTextBox(propName, "dgRavellingTitle", null, true));

			propName = piList[16].Name;
			_gv.Columns.Add(CreateTextBox(propName, "dgDepressionTitle", null, true));

			propName = piList[17].Name;
			_gv.Columns.Add(CreateTextBox(propName, "dgPatchingTitle", null, true));

			// alte oder neue Abschnittsnotizen
			propName = piList[18].Name;
			// The old-notes column is added only when the layer has that attribute column (index
			// not -1); the new-notes column is always added and editable.
			if (_control._dataManager.TheLayer.OldConditionAttributeColumnIndex != -1)
				_gv.Columns.Add(CreateTextBox(propName, Properties.Resources.strConditionNoteOld1, Properties.Resources.strConditionNoteOld2, true));

			propName = piList[19].Name;
			_gv.Columns.Add(CreateTextBox(propName, Properties.Resources.strConditionNoteNew1, Properties.Resources.strConditionNoteNew2, false));

			propName = piList[20].Name;
			// The renovated checkbox appears only when the layer has the renovated attribute
			// column.
			if (_control._dataManager.TheLayer.RenovatedAttributeColumnIndex != -1)
				_gv.Columns.Add(CreateCheckBox(propName, Properties.Resources.strConditionRenovated, null, true));
		}

		/// <summary>
		/// Linear search by reference; returns null when nothing is bound or the part is not in the
		/// current list.
		/// </summary>
		public StreetPartBinding GetBinding( StreetPart part )
		{
			if (_bindingSource != null)
			{
				foreach (var b in _bindingSource)
				{
					if (b.GetPart() == part) return b;
				}
			}
			return null;
		}

	    /// <summary>
	    /// Variant for callers that already hold binding objects; the bindings are reused, not
	    /// copied.
	    /// </summary>
	    public void Set(IList<StreetPartBinding> parts, IPartIsDone isPartDone)
		{
			ClearGrid();

			// Columns are built once per grid, so a layer change after the first call does not add
			// or remove the optional columns.
			if (!bColumnsInitiated)
			{
				InitColums();
				bColumnsInitiated = true;
			}

			// Replaces _bindingSource with a new list before it is bound to the grid.
			InitBindingSource( parts, isPartDone );

			_gv.DataSource = _bindingSource;

			var idx = 0;
			// set color
			Dictionary<int, string> updatedColors = new Dictionary<int, string>(); // assetIdx, hexcolorstring
			// Assumes grid rows appear in the same order as parts, pairing row i with parts[i].
			foreach (DataGridViewRow row in _gv.Rows)
			{
				// The row Tag holds the StreetPart itself, which OnPartPropertyChanged and
				// RefreshGridValues use to find the part for a row.
				var part = parts[idx++].GetPart();
				UpdateColor(row, part, updatedColors);
				row.Tag = part;

				var ttiptext = GetToolTipText(part);
				foreach (DataGridViewCell cell in row.Cells)
				{
					cell.ToolTipText = ttiptext;
				}
			}

			// Applies all collected overlay colour changes at once after every row is coloured.
			RoadConditionLayerTools.FinishUpdateOverlayColors(updatedColors, _control._tab1, _control._dataManager.TheLayer);

			// Clears the grid's default selection of the first cell when the grid has rows and
			// more than two columns.
			if (_gv.Rows.Count > 0 && _gv.ColumnCount > 2)
			    _gv.Rows[0].Cells[0].Selected = false;
			// Keeps the existing super highlight if there is one, otherwise highlights the first
			// part; an empty list changes nothing.
			if (parts.Count > 0)
				_control._highlighter.SetSuperHighlight(_control._highlighter.SuperHightlightPart ?? parts[0].GetPart(), null);
		}

		/// <summary>
		/// Takes over existing bindings: each gets the done checker and the change handler before
		/// being added.
		/// </summary>
		private void InitBindingSource(IList<StreetPartBinding> parts, IPartIsDone isPartDone)
		{
			_bindingSource = new BindingList<StreetPartBinding>();
			{
				foreach (var part in parts)
				{
					part.IsPartDone = isPartDone;
					part.PropertyChanged += OnPartPropertyChanged;
					_bindingSource.Add(part);
				}
			}
		}


	    /// <summary>
	    /// Wraps raw parts, numbering the bindings 0, 1, 2… in list order.
	    /// </summary>
	    private void InitBindingSource( IList<StreetPart> parts, IPartIsDone isPartDone )
		{
			_bindingSource = new BindingList<StreetPartBinding>();
			int idx = 0;
			foreach( var part in parts )
			{
				StreetPartBinding spPart = new StreetPartBinding( idx++, part );
				spPart.IsPartDone = isPartDone;
				spPart.PropertyChanged += OnPartPropertyChanged;
				_bindingSource.Add( spPart );
			}
		}

		/// <summary>
		/// Raw-part variant; unlike the other overload it selects the highlighted part's row and
		/// redraws the 2D map when colours changed.
		/// </summary>
		public void Set(IList<StreetPart> parts, IPartIsDone isPartDone)
		{
			ClearGrid();

			if (!bColumnsInitiated)
			{
				// create upper grids
				InitColums();
				bColumnsInitiated = true;
			}

			InitBindingSource( parts, isPartDone );

			_gv.DataSource = _bindingSource;

			var idx = 0;
			// set color
			Dictionary<int, string> updatedColors = new Dictionary<int, string>(); // assetIdx, hexcolorstring
			foreach (DataGridViewRow row in _gv.Rows)
			{
				var part = parts[idx++];
				UpdateColor(row, part, updatedColors);
				row.Tag = part;

				var ttiptext = GetToolTipText(part);
				foreach (DataGridViewCell cell in row.Cells)
				{
					cell.ToolTipText = ttiptext;
				}
				// Reference comparison, so only the exact highlighted instance has its first cell
				// selected.
				if (_control._highlighter.SuperHightlightPart == part)
					row.Cells[0].Selected = true;
			}

			// Checked before the call so the map is redrawn only when at least one overlay colour
			// was recorded.
			var hasChanges = updatedColors.Count > 0;
			RoadConditionLayerTools.FinishUpdateOverlayColors(updatedColors, _control._tab1, _control._dataManager.TheLayer);
			if (hasChanges)
				_control._tab1.Update2DMap();
		}

		/// <summary>
		/// Tooltip text is street name / part name, then last edit time and user.
		/// </summary>
		private string GetToolTipText(StreetPart part)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(part.Parent.Parent.StreetName).Append("/").Append(part.Name).AppendLine(":");
			sb.AppendLine();
			// An unset LastEdited (default DateTime) prints nothing after "edited: ".
			sb.Append("edited: ").Append(default(DateTime) != part.LastEdited ? part.LastEdited.ToShortDateString() + " " + part.LastEdited.ToShortTimeString() : "").AppendLine();
			sb.Append("user: ").Append(part.LastEditedUser).AppendLine();
			return sb.ToString();
		}

		/// <summary>
		/// Colours every cell of one row from the part's status and values, then sets the overlay
		/// material; updatedColors collects changes for a later batch and may be null.
		/// </summary>
		private void UpdateColor(DataGridViewRow row, StreetPart part, Dictionary<int, string> updatedColors = null)
		{
			// Parts without an overlay leave the row uncoloured and skip rendering.
			if (part == null || part.Overlay == null)
				return;

			Overlay overlay = (Overlay)part.Overlay;
			var oTag = overlay.Tag;
			Color backcolor = oTag.Color;

			Color c2D = Color.White;
			// c2D is the default cell colour; any status not listed keeps white.
			switch (part.Status)
			{
				case StreetPartWorkingStatus.TODO:
					c2D = RoadConditionForm.DefaultTodoColor;
					break;
				case StreetPartWorkingStatus.DONE:
					c2D = RoadConditionForm.DefaultDoneColor;
					backcolor = RoadConditionForm.DefaultDoneColor;
					break;
				case StreetPartWorkingStatus.MARKED_intern:
					c2D = RoadConditionForm.DefaultMarkedColor_i;
					backcolor = RoadConditionForm.DefaultMarkedColor_i;
					break;
				case StreetPartWorkingStatus.MARKED_extern:
					c2D = RoadConditionForm.DefaultMarkedColor_e;
					backcolor = RoadConditionForm.DefaultMarkedColor_e;
					break;
				default:
					break;
			}

			// Same positional property indexes as InitColums; both must stay in step with the
			// binding's property order.
			var piList = typeof(StreetPartBinding).GetProperties();

			// Columns listed here get the missing-value colour when their text is "?", otherwise
			// the status colour.
			var propNameOfLengthColumns = new List<string> { piList[6].Name, piList[7].Name, piList[8].Name, piList[9].Name, piList[10].Name, piList[11].Name, piList[13].Name, piList[14].Name, piList[3].Name, piList[4].Name, piList[5].Name, piList[15].Name, piList[16].Name, piList[17].Name };
			var propNameOfGWColumn = piList[18].Name;
			var propNameOfGWInverseColumm = piList[19].Name;
			var propNameOfConColums = piList[20].Name;

			foreach (DataGridViewCell cell in row.Cells)
			{
				try
				{
					bool bIsLengthColumn = false;
					foreach (var name in propNameOfLengthColumns)
					{
						// Matching uses Contains on the data property name, so a name that is a
						// substring of another also matches.
						var shortname = name.Replace("StreetPartBinding.", "");
						if (cell.OwningColumn.DataPropertyName.Contains(shortname))
						{
							bIsLengthColumn = true;
							break;
						}
					}
					if (bIsLengthColumn)
					{
						// For example a cracks cell showing "?" turns the missing-value colour
						// while its neighbours take the status colour.
						cell.Style.BackColor = cell.FormattedValue.ToString() == "?" ? RoadConditionForm.DefaultMissingValueColor : c2D;
					}
					else if (propNameOfConColums == cell.OwningColumn.DataPropertyName)
					{
						cell.Style.BackColor = part.Condition.IsConsistent() ? c2D : RoadConditionForm.DefaultMissingValueColor;
					}
					else if (propNameOfGWColumn == cell.OwningColumn.DataPropertyName)
					{
						// Comma decimals are converted to a dot before invariant parsing; an empty
						// cell becomes -1, which falls in the first band.
						cell.Style.BackColor = GetGWColor(cell.Value != null ? Double.Parse(cell.Value.ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture) : -1);
					}
					else if (propNameOfGWInverseColumm == cell.OwningColumn.DataPropertyName)
					{
						// "?" gets the missing-value colour; any other value is converted with the
						// invariant culture and banded by GetGWColor.
						cell.Style.BackColor = cell.FormattedValue.ToString() == "?" ? RoadConditionForm.DefaultMissingValueColor : GetGWColor(Convert.ToDouble(cell.Value, System.Globalization.CultureInfo.InvariantCulture));
					}
					else
					{
						cell.Style.BackColor = c2D;
					}
					// Text colour is chosen against whatever background was just set so it stays
					// readable.
					cell.Style.ForeColor = global::Shared.Core.CoreTools.GetContrastTextColorFromBackColor( cell.Style.BackColor );
				}
				catch ( Exception ex )
				{
					// A failure in one cell is logged and the loop moves on to the next cell.
					log4net.LogManager.GetLogger( this.GetType() ).Error( ex );
				}
			}

			// color first cell (which is normally colored)
			var tag = ((Overlay)part.Overlay).Tag;
			// The first cell always shows the overlay's own colour, overriding the status colour
			// set in the loop.
			row.Cells[0].Style.BackColor = tag.Color;
			row.Cells[0].Style.ForeColor = global::Shared.Core.CoreTools.GetContrastTextColorFromBackColor( row.Cells[0].Style.BackColor );

			// Material colour is set under the "Status" key and written back to the overlay;
			// updatedColors records the change when given.
			var material = overlay.GetPartMaterial();
			material.SetColor(backcolor, updatedColors, "Status");
			overlay.SetPartMaterial(material);

			// Triggers a render for each row coloured, so Set and RefreshGridValues render once
			// per row.
			_control.Runtime.Render();
		}

	    /// <summary>
	    /// Maps a value to one of eight half-step bands, then to four colours.
	    /// </summary>
	    private static Color GetGWColor(double dGW)
		{
			int iCat;
			// Bands are [..1.5), [1.5,2), [2,2.5), … [4,4.5) and 4.5 upwards; e.g. 2.7 falls in
			// band 4.
			if (dGW < 1.5) //GWKategorie.sgehrgut)
			{
				iCat = 1;
			}
			else if (dGW >= 1.5 && dGW < 2.0) //GWKategorie.sgut)
			{
				iCat = 2;
			}
			else if (dGW >= 2.0 && dGW < 2.5) //GWKategorie.sgutlbefriedigend)
			{
				iCat = 3;
			}
			else if (dGW >= 2.5 && dGW < 3.0) //GWKategorie.sbefriedigendlgutlgerade)
			{
				iCat = 4;
			}
			else if (dGW >= 3.0 && dGW < 3.5) //GWKategorie.sbefriedigendlgerade)
			{
				iCat = 5;
			}
			else if (dGW >= 3.5 && dGW < 4.0) //GWKategorie.sbefriedigendlunteremgrenzwert)
			{
				iCat = 6;
			}
			else if (dGW >= 4.0 && dGW < 4.5) //GWKategorie.sgeradelunbrauchbar)
			{
				iCat = 7;
			}
			else
			{
				iCat = 8;
			}

			// Bands 2–5 share YellowGreen and 6–7 share Yellow, so 2.7 gives YellowGreen and 4.5
			// or more gives Red.
			switch (iCat)
			{
				case 1: //GWKategorie.sgehrgut:
					return Color.DodgerBlue;
				case 2: //GWKategorie.sgut:
				case 3: //GWKategorie.sgutlbefriedigend:
				case 4: //GWKategorie.sbefriedigendlgutlgerade:
				case 5: //GWKategorie.sbefriedigendlgerade:
					return Color.YellowGreen;
				case 6: //GWKategorie.sbefriedigendlunteremgrenzwert:
				case 7: //GWKategorie.sgeradelunbrauchbar:
					return Color.Yellow;
				case 8: //GWKategorie.sunbrauchbar:
				default:
					return Color.Red;
			}
		}

		/// <summary>
		/// Runs for any property change on a bound part, whether from grid edits or code.
		/// </summary>
		private void OnPartPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Any change marks the form dirty, before the row is looked up.
			_control.SetDirtyFlag();

			var sp = (StreetPartBinding)sender;
			var part = sp.GetPart();

			// Every change stamps the current time and the form's user on the part, so the tooltip
			// refresh below shows the new values.
			part.LastEdited = DateTime.Now;
			part.LastEditedUser = _control.User;

			// Finds the row by the part stored in Tag; if none matches, only the dirty flag and
			// edit stamp are applied.
			DataGridViewRow row = null;
			foreach (DataGridViewRow r in _gv.Rows)
			{
				if (r.Tag == part)
				{
					row = r;
					break;
				}
			}
			if (row != null)
			{
                var ttiptext = GetToolTipText(part);
				foreach (DataGridViewCell cell in row.Cells)
				{
					cell.ToolTipText = ttiptext;
                }

				bool bRequiresGridRefresh = false;
				// A status change updates the tabs, recolours the row, saves the part and
				// refreshes the wizard row, without a grid refresh.
				if (e.PropertyName == "Status")
				{
					var spb = (StreetPartBinding)sender;
					if (spb.Status == StreetPartWorkingStatus.DONE && spb.Condition2 == "?")
					{
						// consistency check
						spb.Status = StreetPartWorkingStatus.TODO;
					}
					// UI fast changes
					_control._tab3.UpdateSectionStatus( part );
					_control._tab4.UpdatePartStatus( part );
					// COLOR 
					UpdateColor(row, part);
					// master data
					_control._dataManager.UpdatePartInDB( part );
					// Wizzard
					if (_control._formParts != null && _control._formParts.FormWizard != null)
					{
						_control._formParts.FormWizard.RefreshRow();
					}
				}
				else if (e.PropertyName.StartsWith("StreetPartBinding."))
				{
					// COLOR 
					UpdateColor(row, part);
					// mark as dirty
					bRequiresGridRefresh = true;
				}
				else if (e.PropertyName == "ScreenshotChannels")
				{
					bRequiresGridRefresh = true;
				}
				else if (e.PropertyName == "AttributeValues") // after opening a geo project and adding attributes to that layer
				{
					if (_control._formParts != null)
						_control._formParts.RefreshGrid();
				}

				if (bRequiresGridRefresh)
				{
					RefreshGridValues();
				}
			}
		}

		/// <summary>
		/// Recolours every row; if the caller passes a dictionary it collects the colour changes
		/// and must finish them itself, otherwise they are finished here.
		/// </summary>
		public void RefreshGridValues( Dictionary<int, string> updatedColors = null )
		{
			// Decided before the null replacement, since afterwards updatedColors is never null.
			var bUpdateMap = updatedColors == null;
			if (updatedColors == null)
				updatedColors = new Dictionary<int, string>();

			// Commits any open edit and repaints before recolouring, so FormattedValue checks in
			// UpdateColor see current values.
			_gv.EndEdit();
			_gv.Refresh();
			_gv.Parent.Refresh();

			// update color
			foreach (DataGridViewRow row in _gv.Rows)
			{
				UpdateColor(row, (StreetPart)row.Tag, updatedColors);
			}

			if (bUpdateMap)
			{
				RoadConditionLayerTools.FinishUpdateOverlayColors(updatedColors, _control._tab1, _control._dataManager.TheLayer);
			}
		}

		/// <summary>
		/// Text column bound to the given property; the name doubles as header text, and sorting is
		/// turned off.
		/// </summary>
		private DataGridViewTextBoxColumn CreateTextBox( string propname, string name, string tooltip, bool bReadOnly )
		{
			var t = new DataGridViewTextBoxColumn();
			t.ReadOnly = bReadOnly;
			t.DataPropertyName = propname;
			t.Name = name;
			if ( !string.IsNullOrEmpty( tooltip ) )
				t.ToolTipText = tooltip;
			t.SortMode = DataGridViewColumnSortMode.NotSortable;
			return t;
		}

		/// <summary>
		/// Combo column listing every value of the enum, with ValueType set so the cell holds the
		/// enum value.
		/// </summary>
		private DataGridViewComboBoxColumn CreateComboBoxWithEnums( Type type, string propname, string name )
		{
			DataGridViewComboBoxColumn c = new DataGridViewComboBoxColumn();
			// Enum.GetValues returns the values in enum order, which becomes the drop-down order.
			c.DataSource = Enum.GetValues( type );
			c.ValueType = type;
			c.DataPropertyName = propname;
			c.Name = name;
			c.SortMode = DataGridViewColumnSortMode.NotSortable;
			return c;
		}

		/// <summary>
		/// Checkbox column built like CreateTextBox: bound property, name, optional tooltip,
		/// sorting off.
		/// </summary>
		private DataGridViewCheckBoxColumn CreateCheckBox( string propname, string name, string tooltip, bool bReadOnly )
		{
			var t = new DataGridViewCheckBoxColumn();
			t.ReadOnly = bReadOnly;
			t.DataPropertyName = propname;
			t.Name = name;
			if ( !string.IsNullOrEmpty( tooltip ) )
				t.ToolTipText = tooltip;
			t.SortMode = DataGridViewColumnSortMode.NotSortable;
			return t;
		}
	}
}
