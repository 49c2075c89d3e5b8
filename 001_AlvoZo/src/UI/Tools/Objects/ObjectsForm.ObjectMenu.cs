/*
 * Event handlers that tie the objects grid and its context menus to the native scene objects
 * reached through AlvoZoNET. Each native call names an object by an index plus the category name
 * from ObjectCategoryProperties. Grid edits and focus changes write values from an ObjectWrapper
 * row into the native object. The context-menu handlers take their target wrapper from
 * _barLblObject.Tag and act only when GetObjectIndex finds it. Handlers that change an object
 * usually request a render, set Dirty, and refresh the grid, the preview or the map. All handlers
 * except the type-menu popup catch exceptions, log them and show an error dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using log4net;
using NetTopologySuite.Features;
using AlvoZo.NET;
using AlvoZo.UI.Controls;
using AlvoZo.UI.Forms;
using AlvoZo.UI.Tools.Map;
using AlvoZo.Utils;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using Shared.Geo;
using Shared.UI.Forms;
using SlimMath;

namespace AlvoZo.UI.Tools.Objects
{
    public partial class ObjectsForm : TemplateToolControl
    {
        /// <summary>
        /// Runs when an edited grid row is committed. It copies the wrapper's visibility, caption
        /// and colour into the native object, redraws, and marks the preview and the map as out of
        /// date. The finally block accepts the row in every case, so an exception in a native call
        /// still leaves the edited values in the wrapper; the user only sees the error dialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectsGridValidateRow(object sender, ValidateRowEventArgs e)
        {
            try
            {
                // The native calls take the data-source index, not the visual row handle. The row
                // handle changes when the grid is sorted or grouped; the data-source index does
                // not.
                int iRow = _gvObjects.GetDataSourceRowIndex(e.RowHandle);
    
                string strCategory = ((ObjectSettings)_settings).ObjectCategoryProperties.Name;
    
                ObjectSettings.ObjectWrapper objectWrapper =
                    (ObjectSettings.ObjectWrapper)e.Row;
    
                // The native API takes the flag as an int, so true becomes 1 and false becomes 0.
                AlvoZoNET.SetObjectVisible(
                    iRow, strCategory, objectWrapper.Visible ? 1 : 0);
    
                AlvoZoNET.SetObjectCaption(
                    iRow, strCategory, objectWrapper.Caption);
    
                AlvoZoNET.SetObjectColor(
                    iRow, strCategory,
                    objectWrapper.ColorRed, objectWrapper.ColorGreen,
                    objectWrapper.ColorBlue, objectWrapper.ColorAlpha);
    
                // One render request after all three setters, so the view redraws once with every
                // change applied.
                AlvoZoNET.RequestRender();
    
                Dirty = true;
    
                // The preview and the map form are optional, so each is refreshed only if it
                // exists.
                if (_prvObjects != null)
                {
                    _prvObjects.MarkDirty();
                }
    
                if (_formMap != null)
                {
                    _formMap.UpdateMap();
                }
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(
                    this,
                    Properties.Resources.strError,
                    exception);
            }
            finally
            {
                // Always accepts the row, so the grid never keeps the user stuck in an invalid-row
                // state, even when an exception occurred above.
                e.Valid = true;
            }
        }
        
        /// <summary>
        /// Supplies and stores the value of the unbound colour column. On read, the four channel
        /// bytes become one Color. For example, alpha 255, red 200, green 100 and blue 0 give ARGB
        /// (255, 200, 100, 0). On write, the Color is split back into its channels on the wrapper
        /// only. The native object gets them when the row is validated in OnObjectsGridValidateRow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectsGridCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            try
            {
                ObjectSettings.ObjectWrapper objectWrapper =
                    (ObjectSettings.ObjectWrapper)e.Row;
    
                // Only the colour column is handled; other unbound columns get no value here.
                if (e.Column == _colColor)
                {
                    if (e.IsGetData)
                    {
                        e.Value = Color.FromArgb(
                            objectWrapper.ColorAlpha,
                            objectWrapper.ColorRed,
                            objectWrapper.ColorGreen,
                            objectWrapper.ColorBlue);
                    }
                    else
                    {
                        // Map areas keep their stored colour. A colour chosen for them is dropped,
                        // and the cell shows the old colour again on the next read.
                        if (objectWrapper.Type != (int)AlvoZoNET.XObjectType.xMapArea)
                        {
                            // The cast expects the editor to hand back a Color; any other value
                            // throws and ends in the catch block.
                            Color color = (Color)e.Value;
                            objectWrapper.ColorAlpha = color.A;
                            objectWrapper.ColorRed = color.R;
                            objectWrapper.ColorGreen = color.G;
                            objectWrapper.ColorBlue = color.B;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(
                    this,
                    Properties.Resources.strError,
                    exception);
            }
        }
        
        /// <summary>
        /// Keeps the remove button, the selected-object group, the 3D selection and the navigator
        /// caption in step with the focused grid row. Data rows have non-negative handles. Group
        /// rows have negative handles, so they disable the buttons and only show their group text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectsGridFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Set before the try block so that the enabled state is updated even if a later step
            // throws.
            _barBtnObjectsRemove.Enabled = (_grpSelectedObject.Enabled = e.FocusedRowHandle >= 0);
            try
            {
                // Reads the view's current focus rather than e.FocusedRowHandle. Both are then
                // tested the same way for rows at zero or above.
                int iRow = _gvObjects.FocusedRowHandle;
                if (iRow >= 0)
                {
                    ObjectSettings.ObjectWrapper objectWrapper =
                        (ObjectSettings.ObjectWrapper)_gvObjects.GetRow(iRow);
                    if (objectWrapper != null)
                    {
                        string strCategory = ((ObjectSettings)_settings).ObjectCategoryProperties.Name;
                        // _bUpdating stays set while the native selection is pushed. Code that
                        // checks the flag during this call can then tell that the change came from
                        // the grid.
                        if (!_bUpdating)
                        {
                            _bUpdating = true;
    
                            int iDataSourceRow = _gvObjects.GetDataSourceRowIndex(e.FocusedRowHandle);
    
                            // Erneutes Setzen der Selektion im 3D-Fenster, damit Markierung beim Ändern der Zeilenauswahl von der Textur- zur Objektliste auf der Toolbox sichtbar bleibt
                            int iSelected = AlvoZoNET.IsObjectSelected(
                                iDataSourceRow, strCategory);
                            // A result of 1 means already selected. Selecting and rendering happen
                            // only when this call returns any other value, which avoids needless
                            // redraws.
                            if (iSelected != 1)
                            {
                                AlvoZoNET.SetObjectSelected(
                                    iDataSourceRow, strCategory, 1);
                                AlvoZoNET.RequestRender();
                            }
    
                            _bUpdating = false;
                        }
    
                        // The navigator shows category, separator and caption. For example,
                        // category "Trees" and caption "Oak" give "Trees", then the resource
                        // separator, then "Oak".
                        _gridObjects.EmbeddedNavigator.TextStringFormat =
                            objectWrapper.Category + Properties.Resources.strGridNavigatorSeparator + objectWrapper.Caption;
                    }
                }
                else if (_gvObjects.IsGroupRow(iRow))
                {
                    // Reached only for negative handles. A group row shows its own display text,
                    // such as the grouped category, in the navigator.
                    string strFormat = _gvObjects.GetGroupRowDisplayText(iRow);
                    _gridObjects.EmbeddedNavigator.TextStringFormat = strFormat;
                }
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(
                    this,
                    Properties.Resources.strError,
                    exception);
            }
        }
        
        /// <summary>
        /// Starts interactive editing in the 3D view for the object the context menu was opened on.
        /// Editing starts only after the licence check passes and the wrapper still resolves to an
        /// index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectPlacementModeBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ObjectSettings.ObjectWrapper objectWrapper =
                    (ObjectSettings.ObjectWrapper)_barLblObject.Tag;
    
                // Objects for which IsTallavelObject is true need the "3DPW" licence feature. When
                // the check fails, the edit is not started.
                if (IsTallavelObject(objectWrapper.Type) &&
                    !Program.LicenseClient.CheckFeature("3DPW", true))
                {
                    return;
                }
    
                // GetObjectIndex maps the wrapper to the index the native layer uses. When it
                // returns false, nothing is started.
                if (GetObjectIndex(objectWrapper, out int iRow))
                {
                    AlvoZoNET.StartObjectEdit(
                        iRow, ((ObjectSettings)_settings).ObjectCategoryProperties.Name);
                }
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(
                    this,
                    Properties.Resources.strError,
                    exception);
            }
        }
        
        /// <summary>
        /// Toggles the menu object's visibility. The wrapper is flipped first and its new value is
        /// then pushed to the native object. The grid is refreshed so the visible column shows the
        /// change. The map is updated as well, since it also draws the object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectVisibleBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ObjectSettings.ObjectWrapper objectWrapper =
                    (ObjectSettings.ObjectWrapper)_barLblObject.Tag;
    
                if (GetObjectIndex(objectWrapper, out int iRow))
                {
                    objectWrapper.Visible = !objectWrapper.Visible;
                    AlvoZoNET.SetObjectVisible(
                        iRow, ((ObjectSettings)_settings).ObjectCategoryProperties.Name, objectWrapper.Visible ? 1 : 0);
                    AlvoZoNET.RequestRender();
                    UpdateObjectsGrid();
    
                    Dirty = true;
    
                    if (_formMap != null)
                    {
                        _formMap.UpdateMap();
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(
                    this,
                    Properties.Resources.strError,
                    exception);
            }
        }
        
        /// <summary>
        /// Moves the menu object to the category named by the clicked menu item's caption. Only the
        /// wrapper's Category changes; nothing is sent to the native layer. The first item's
        /// caption is strNoCategory, so choosing it stores that text as the category. The index
        /// from GetObjectIndex only serves as a check that the object exists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectMoveCategoryBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ObjectSettings settings = (ObjectSettings)_settings;
                ObjectSettings.ObjectWrapper objectWrapper =
                    (ObjectSettings.ObjectWrapper)_barLblObject.Tag;
    
                if (GetObjectIndex(objectWrapper, out int iRow))
                {
                    string strCategory = e.Item.Caption;
                    objectWrapper.Category = strCategory;
                    UpdateObjectsGrid();
    
                    Dirty = true;
                }
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(
                    this,
                    Properties.Resources.strError,
                    exception);
            }
        }
        
        /// <summary>
        /// Rebuilds the category submenu each time the object menu opens, so it always matches the
        /// current category list. The same pass sets the object label caption and the visibility
        /// toggle's pressed state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectsMenuBeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ObjectSettings objects = (ObjectSettings)_settings;
                ObjectSettings.ObjectWrapper objectWrapper =
                    (ObjectSettings.ObjectWrapper)_barLblObject.Tag;
    
                // The links are copied out first because removing an item from the bar manager
                // also removes its links. Enumerating ItemLinks directly while removing would
                // change the collection under the loop.
                List<BarItemLink> BarMenuObjectCategoriesBarItemLinks = new List<BarItemLink>();
                foreach (BarItemLink barItemLink in _barMenuObjectCategories.ItemLinks)
                {
                    BarMenuObjectCategoriesBarItemLinks.Add(barItemLink);
                }
                foreach (BarItemLink barItemLink in BarMenuObjectCategoriesBarItemLinks)
                {
                    _mgrBar.Items.Remove(barItemLink.Item);
                }
                
                // When the object is not found, the submenu stays empty and is disabled below.
                if (GetObjectIndex(objectWrapper, out int iRow))
                {
                    // The label reads as caption followed by category in parentheses, e.g. "Oak
                    // (Trees)".
                    _barLblObject.Caption = objectWrapper.Caption + " (" + objectWrapper.Category + ")";
                    _barBtnObjectVisible.Down = objectWrapper.Visible;
                    
                    // The no-category entry always comes first, followed by one entry per
                    // category. With categories "A" and "B" the submenu holds three items.
                    BarButtonItem barButtonItem = new BarButtonItem(_mgrBar, Properties.Resources.strNoCategory);
                    barButtonItem.ItemClick += OnObjectMoveCategoryBtnClick;
                    _barMenuObjectCategories.AddItem(barButtonItem);
                    foreach (string strCategory in objects.Categories)
                    {
                        barButtonItem = new BarButtonItem(_mgrBar, strCategory);
                        barButtonItem.ItemClick += OnObjectMoveCategoryBtnClick;
                        _barMenuObjectCategories.ItemLinks.Add(barButtonItem);
                    }
                }
                // An empty submenu, which only happens when the object was not found, is disabled
                // rather than shown blank.
                _barMenuObjectCategories.Enabled = _barMenuObjectCategories.ItemLinks.Count > 0;
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(
                    this,
                    Properties.Resources.strError,
                    exception);
            }
        }
        
        /// <summary>
        /// Offers a new object based on the menu object. It reads the source's size, colour and
        /// geometry type from the native layer and opens InsertForm with them. After OK it either
        /// creates a copy at once (AddCopy) or prepares _nextObjectWrapper and starts a measurement
        /// (Point, Line, Orientation). Objects for which IsTallavelObject is true pass the same
        /// licence check as placement.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectCopyPasteBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ObjectSettings settings = (ObjectSettings)_settings;
                ObjectSettings.ObjectWrapper objectWrapper =
                    (ObjectSettings.ObjectWrapper)_barLblObject.Tag;
    
                // Copying objects for which IsTallavelObject is true needs the same "3DPW" licence
                // check as placement.
                if (IsTallavelObject(objectWrapper.Type) &&
                    !Program.LicenseClient.CheckFeature("3DPW", true))
                {
                    return;
                }
                
                if (GetObjectIndex(objectWrapper, out int iRow))
                {
                    // The native X, Y and Z dimensions are passed to the form as depth, width and
                    // height, in that order.
                    float fDepth = AlvoZoNET.GetObjectDimensionX(
                        iRow, settings.ObjectCategoryProperties.Name);
                    float fWidth = AlvoZoNET.GetObjectDimensionY(
                        iRow, settings.ObjectCategoryProperties.Name);
                    float fHeight = AlvoZoNET.GetObjectDimensionZ(
                        iRow, settings.ObjectCategoryProperties.Name);
    
                    int iRed = AlvoZoNET.GetObjectColorRed(
                        iRow, settings.ObjectCategoryProperties.Name);
                    int iGreen = AlvoZoNET.GetObjectColorGreen(
                        iRow, settings.ObjectCategoryProperties.Name);
                    int iBlue = AlvoZoNET.GetObjectColorBlue(
                        iRow, settings.ObjectCategoryProperties.Name);
                    int iAlpha = AlvoZoNET.GetObjectColorAlpha(
                        iRow, settings.ObjectCategoryProperties.Name);
    
                    int iObjectGeometryType = AlvoZoNET.GetObjectGeometryType(
                        iRow, settings.ObjectCategoryProperties.Name);
    
                    // The form is prefilled from the source object and gets the settings as well.
                    InsertForm form = new InsertForm(iObjectGeometryType, fDepth, fWidth, fHeight,
                        iRed, iGreen, iBlue, iAlpha, settings);
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        // The new object's category comes from the toolbar category combo, not
                        // from the source object. A null EditValue throws here and is reported
                        // through the catch block.
                        string strCategory = _barComboCategories.EditValue.ToString();
    
                        switch (form.InsertMode)
                        {
                        // Creates a native object of the chosen type right away. A negative index
                        // means creation failed, and then nothing else is done.
                        case AlvoZoProject.ObjectInsertMode.AddCopy :
                            {
                                iRow = AlvoZoNET.CreateObject(
                                    form.ObjectType, settings.ObjectCategoryProperties.Name);
                                if (iRow >= 0)
                                {
                                    // The copy starts out at the position of the camera with index
                                    // 0. Its direction is read alongside for the offset applied
                                    // below.
                                    Vector3d positionCurrentCamera = new Vector3d(
                                        AlvoZoNET.GetCameraPositionX(0),
                                        AlvoZoNET.GetCameraPositionY(0),
                                        AlvoZoNET.GetCameraPositionZ(0));
                                    Vector3d directionCurrentCamera = new Vector3d(
                                        AlvoZoNET.GetCameraDirectionX(0),
                                        AlvoZoNET.GetCameraDirectionY(0),
                                        AlvoZoNET.GetCameraDirectionZ(0));
    
                                    ObjectSettings.ObjectWrapper copyObjectWrapper =
                                        new ObjectSettings.ObjectWrapper();
                                    copyObjectWrapper.Visible = true;
                                    copyObjectWrapper.Category = strCategory;
                                    copyObjectWrapper.Type = form.ObjectType;
                                    copyObjectWrapper.ColorRed = form.ObjectColor.R;
                                    copyObjectWrapper.ColorGreen = form.ObjectColor.G;
                                    copyObjectWrapper.ColorBlue = form.ObjectColor.B;
                                    copyObjectWrapper.ColorAlpha = form.ObjectColor.A;
                                    copyObjectWrapper.PositionX = positionCurrentCamera.X;
                                    copyObjectWrapper.PositionY = positionCurrentCamera.Y;
                                    copyObjectWrapper.PositionZ = positionCurrentCamera.Z;
                                    
                                    // For types with fixed dimensions, the size is read back from
                                    // the newly created native object. This is the size the native
                                    // layer gave it, and the form's values are ignored.
                                    if (HasFixedDimensions(copyObjectWrapper.Type))
                                    {
                                        copyObjectWrapper.DimensionX = AlvoZoNET.GetObjectDimensionX(
                                            iRow, settings.ObjectCategoryProperties.Name);
                                        copyObjectWrapper.DimensionY = AlvoZoNET.GetObjectDimensionY(
                                            iRow, settings.ObjectCategoryProperties.Name);
                                        copyObjectWrapper.DimensionZ = AlvoZoNET.GetObjectDimensionZ(
                                            iRow, settings.ObjectCategoryProperties.Name);
                                    }
                                    else
                                    {
                                        copyObjectWrapper.DimensionX = form.ObjectDepth;
                                        copyObjectWrapper.DimensionY = form.ObjectWidth;
                                        copyObjectWrapper.DimensionZ = form.ObjectHeight;
                                    }
                                    
                                    // The source's texture name is kept only if the new type
                                    // supports textures; otherwise the texture is cleared.
                                    if (HasTextureSupport(copyObjectWrapper.Type))
                                    {
                                        copyObjectWrapper.Texture = objectWrapper.Texture;
                                    }
                                    else
                                    {
                                        copyObjectWrapper.Texture = string.Empty;
                                    }
                                    
                                    // The caption is either asked from the user, with the existing
                                    // captions passed to NewObjectForm, or read from the native
                                    // object. The StringBuilder serves as a 512-character buffer
                                    // that the native call fills.
                                    if (settings.NewObjectCaptionInputRequest)
                                    {
                                        NewObjectForm newObjectForm = new NewObjectForm(
                                            Properties.Resources.icoObjects, settings.Captions);
                                        newObjectForm.ShowDialog(this);
                                        copyObjectWrapper.Caption = newObjectForm.Caption;
                                        AlvoZoNET.SetObjectCaption(
                                            iRow, settings.ObjectCategoryProperties.Name, copyObjectWrapper.Caption);
                                    }
                                    else
                                    {
                                        System.Text.StringBuilder strCaption =
                                            new System.Text.StringBuilder(512);
                                        AlvoZoNET.GetObjectCaption(
                                            iRow, settings.ObjectCategoryProperties.Name, strCaption);
                                        copyObjectWrapper.Caption = strCaption.ToString();
                                    }
                                    
                                    // The wrapper is added before its position is finalised.
                                    // Because the list holds the same instance, the position set
                                    // below is what the list sees.
                                    settings.ObjectList.Add(copyObjectWrapper);
                                    
                                    // The copy is placed 5 units along the current camera view
                                    // direction, in the direction's own units. For example, a
                                    // camera at (10, 20, 1.5) looking along (1, 0, 0) puts the
                                    // object at (15, 20, 1.5). The wrapper added to the list above
                                    // takes the same shifted position.
                                    positionCurrentCamera = positionCurrentCamera + 5.0 * directionCurrentCamera;
                                    copyObjectWrapper.PositionX = positionCurrentCamera.X;
                                    copyObjectWrapper.PositionY = positionCurrentCamera.Y;
                                    copyObjectWrapper.PositionZ = positionCurrentCamera.Z;
        
                                    // The native object then gets the same shifted position,
                                    // dimensions and colour as the wrapper.
                                    AlvoZoNET.SetObjectPosition(
                                        iRow, settings.ObjectCategoryProperties.Name,
                                        positionCurrentCamera.X,
                                        positionCurrentCamera.Y,
                                        positionCurrentCamera.Z);
                                    
                                    AlvoZoNET.SetObjectDimensions(
                                        iRow, settings.ObjectCategoryProperties.Name,
                                        copyObjectWrapper.DimensionX,
                                        copyObjectWrapper.DimensionY,
                                        copyObjectWrapper.DimensionZ);
                                    
                                    AlvoZoNET.SetObjectColor(
                                        iRow, settings.ObjectCategoryProperties.Name,
                                        form.ObjectColor.R, form.ObjectColor.G, form.ObjectColor.B,
                                        form.ObjectColor.A);
                                    
                                    // The texture path is the project file's directory combined
                                    // with DataPath followed directly by the texture name. Since
                                    // this is plain concatenation, DataPath must carry its own
                                    // trailing separator; for example, "data\" plus "wood.png"
                                    // becomes "<project directory>\data\wood.png".
                                    if (!string.IsNullOrEmpty(copyObjectWrapper.Texture) &&
                                       HasTextureSupport(copyObjectWrapper.Type))
                                    {
                                        AlvoZoNET.SetObjectTexture(
                                            iRow, settings.ObjectCategoryProperties.Name,
                                            Path.Combine(
                                                Path.GetDirectoryName(Project.Filename),
                                                settings.DataPath + objectWrapper.Texture));
                                    }
                                    
                                    // Grid refresh, redraw and Dirty follow only a successful
                                    // creation.
                                    UpdateObjectsGrid();
    
                                    AlvoZoNET.RequestRender();
    
                                    Dirty = true;
                                }
                            }
                            break;
                        // Point mode creates no native object yet. It keeps the chosen type,
                        // colour, size and texture in _nextObjectWrapper with _bActive set, then
                        // starts a point measurement in the measurement category with offset 0. No
                        // position or caption is set here.
                        case AlvoZoProject.ObjectInsertMode.Point :
                            {
                                _bActive = true;
        
                                _nextObjectWrapper = new ObjectSettings.ObjectWrapper();
                                _nextObjectWrapper.Visible = true;
                                _nextObjectWrapper.Category = strCategory;
                                _nextObjectWrapper.Type = form.ObjectType;
                                _nextObjectWrapper.ColorRed = form.ObjectColor.R;
                                _nextObjectWrapper.ColorGreen = form.ObjectColor.G;
                                _nextObjectWrapper.ColorBlue = form.ObjectColor.B;
                                _nextObjectWrapper.ColorAlpha = form.ObjectColor.A;
                                _nextObjectWrapper.DimensionX = form.ObjectDepth;
                                _nextObjectWrapper.DimensionY = form.ObjectWidth;
                                _nextObjectWrapper.DimensionZ = form.ObjectHeight;
                                
                                if (HasTextureSupport(_nextObjectWrapper.Type))
                                {
                                    _nextObjectWrapper.Texture = objectWrapper.Texture;
                                }
                                else
                                {
                                    _nextObjectWrapper.Texture = string.Empty;
                                }
                                
                                AlvoZoNET.StartMeasurement(
                                    (int)AlvoZoNET.XMeasurementMode.xMeasurementPoint,
                                    ((ObjectSettings)_settings).MeasurementCategoryProperties.Name, 0);
                            }
                            break;
                        // Line mode prepares the same pending wrapper as Point mode, but starts a
                        // line measurement.
                        case AlvoZoProject.ObjectInsertMode.Line :
                            {
                                _bActive = true;
        
                                _nextObjectWrapper = new ObjectSettings.ObjectWrapper();
                                _nextObjectWrapper.Visible = true;
                                _nextObjectWrapper.Category = strCategory;
                                _nextObjectWrapper.Type = form.ObjectType;
                                _nextObjectWrapper.ColorRed = form.ObjectColor.R;
                                _nextObjectWrapper.ColorGreen = form.ObjectColor.G;
                                _nextObjectWrapper.ColorBlue = form.ObjectColor.B;
                                _nextObjectWrapper.ColorAlpha = form.ObjectColor.A;
                                _nextObjectWrapper.DimensionX = form.ObjectDepth;
                                _nextObjectWrapper.DimensionY = form.ObjectWidth;
                                _nextObjectWrapper.DimensionZ = form.ObjectHeight;
                                if (HasTextureSupport(_nextObjectWrapper.Type))
                                {
                                    _nextObjectWrapper.Texture = objectWrapper.Texture;
                                }
                                else
                                {
                                    _nextObjectWrapper.Texture = string.Empty;
                                }
                                
                                AlvoZoNET.StartMeasurement(
                                    (int)AlvoZoNET.XMeasurementMode.xMeasurementLine,
                                    ((ObjectSettings)_settings).MeasurementCategoryProperties.Name, 0);
                            }
                            break;
                        // Orientation mode prepares the same pending wrapper, but starts a compass
                        // measurement. It passes the form's InsertOffset instead of 0.
                        case AlvoZoProject.ObjectInsertMode.Orientation :
                            {
                                _bActive = true;
        
                                _nextObjectWrapper = new ObjectSettings.ObjectWrapper();
                                _nextObjectWrapper.Visible = true;
                                _nextObjectWrapper.Category = strCategory;
                                _nextObjectWrapper.Type = form.ObjectType;
                                _nextObjectWrapper.ColorRed = form.ObjectColor.R;
                                _nextObjectWrapper.ColorGreen = form.ObjectColor.G;
                                _nextObjectWrapper.ColorBlue = form.ObjectColor.B;
                                _nextObjectWrapper.ColorAlpha = form.ObjectColor.A;
                                _nextObjectWrapper.DimensionX = form.ObjectDepth;
                                _nextObjectWrapper.DimensionY = form.ObjectWidth;
                                _nextObjectWrapper.DimensionZ = form.ObjectHeight;
                                if (HasTextureSupport(_nextObjectWrapper.Type))
                                {
                                    _nextObjectWrapper.Texture = objectWrapper.Texture;
                                }
                                else
                                {
                                    _nextObjectWrapper.Texture = string.Empty;
                                }
                                
                                AlvoZoNET.StartMeasurement(
                                    (int)AlvoZoNET.XMeasurementMode.xMeasurementCompass, 
                                    ((ObjectSettings)_settings).MeasurementCategoryProperties.Name, form.InsertOffset);
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(
                    this,
                    Properties.Resources.strError,
                    exception);
            }
        }
    
        /// <summary>
        /// Deletes the menu object after a Yes/No confirmation. The wrapper is removed from
        /// ObjectList only when the native RemoveObject returns a value above 0. If the native
        /// removal fails, the list, grid and view all stay as they were.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectRemoveBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ObjectSettings settings = (ObjectSettings)_settings;
                ObjectSettings.ObjectWrapper objectWrapper =
                    (ObjectSettings.ObjectWrapper)_barLblObject.Tag;
                
                // The dialog result is nullable, so a dialog closed without a choice counts the
                // same as No.
                DialogResult? result = TemplateMessageBox.ShowDialog(
                    this,
                    Properties.Resources.strDeleteObjectTitle,
                    Properties.Resources.strDeleteObjectQuestion,
                    SystemIcons.Question,
                    MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    if (GetObjectIndex(objectWrapper, out int iRow))
                    {
                        if (AlvoZoNET.RemoveObject(
                            iRow, settings.ObjectCategoryProperties.Name) > 0)
                        {
                            settings.ObjectList.Remove(objectWrapper);
                            UpdateObjectsGrid();
        
                            AlvoZoNET.RequestRender();
        
                            Dirty = true;
    
                            if (_prvObjects != null)
                            {
                                _prvObjects.MarkDirty();
                            }
    
                            if (_formMap != null)
                            {
                                _formMap.UpdateMap();
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(
                    this,
                    Properties.Resources.strError,
                    exception);
            }
        }
        
        /// <summary>
        /// Moves the view to the menu object by passing its wrapper to NavigateToObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnObjectNavigateBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ObjectSettings.ObjectWrapper objectSettings =
                    (ObjectSettings.ObjectWrapper)_barLblObject.Tag;
                NavigateToObject(objectSettings);
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(
                    this,
                    Properties.Resources.strError,
                    exception);
            }
        }
    
        /// <summary>
        /// Prepares the type menu for the focused data row. Each item is shown pressed when its
        /// caption equals GetObjectTypeString for the row's type. The three old MFG15 types stay
        /// disabled. Copy is disabled for map areas. This handler has no try/catch, so an exception
        /// here is not shown in the error dialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnTypeMenuBeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int iRow = _gvObjects.FocusedRowHandle;
            if (iRow >= 0)
            {
                ObjectSettings.ObjectWrapper objectWrapper =
                    (ObjectSettings.ObjectWrapper)_gvObjects.GetRow(iRow);
                if (objectWrapper != null)
                {
                    foreach (BarItemLink barItemLink in _pmType.ItemLinks)
                    {
                        // Alte MFG15-Typen (inkl. Etower links und rechts) nur im Modell kombinieren, nicht manuell erstellen
                        barItemLink.Item.Enabled = !(barItemLink.Item.Caption == Properties.Resources.strObjectTallavelMfg15Old ||
                            barItemLink.Item.Caption == Properties.Resources.strObjectTallavelMfg15EtowerLeftOld ||
                            barItemLink.Item.Caption == Properties.Resources.strObjectTallavelMfg15EtowerRightOld);
    
                        ((BarButtonItem)barItemLink.Item).Down =
                            (GetObjectTypeString(objectWrapper.Type) == barItemLink.Item.Caption);
                    }
                    _barBtnObjectCopy.Enabled = (objectWrapper.Type != (int)AlvoZoNET.XObjectType.xMapArea);
                }
            }
        }

        /// <summary>
        /// Changes the focused object's geometry type to the one named by the clicked item's
        /// caption. The wrapper's type and dimensions change only when the native
        /// SetObjectGeometryType returns a value above 0. SetObjectDimensions then derives sizes
        /// for the new type, and those sizes are sent to the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnTypeMenuBtnClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ObjectSettings settings = (ObjectSettings)_settings;
                int iRow = _gvObjects.FocusedRowHandle;
                if (iRow >= 0)
                {
                    ObjectSettings.ObjectWrapper objectWrapper = 
                        (ObjectSettings.ObjectWrapper)_gvObjects.GetRow(iRow);
                    if (objectWrapper != null)
                    {
                        if (GetObjectIndex(objectWrapper, out int index))
                        {
                            // GetObjectType turns a menu caption back into a type value. It must
                            // agree with GetObjectTypeString so that the popup marks the right
                            // item afterwards.
                            int iObjectGeometryType = GetObjectType(e.Item.Caption);
                            
                            if (AlvoZoNET.SetObjectGeometryType(
                                index, settings.ObjectCategoryProperties.Name,
                                iObjectGeometryType) > 0)
                            {
                                objectWrapper.Type = iObjectGeometryType;
    
                                // Recomputes the wrapper's dimensions for the new type before they
                                // are pushed to the native object below.
                                SetObjectDimensions(objectWrapper);
    
                                AlvoZoNET.SetObjectGeometryType(
                                    index, settings.ObjectCategoryProperties.Name,
                                    objectWrapper.Type);
                                AlvoZoNET.SetObjectDimensions(
                                    index, settings.ObjectCategoryProperties.Name,
                                    objectWrapper.DimensionX, objectWrapper.DimensionY, objectWrapper.DimensionZ);
    
                                UpdateObjectsGrid();
        
                                AlvoZoNET.RequestRender();
        
                                Dirty = true;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.GetLogger(GetType()).Error(exception.Message, exception);
                TemplateMessageBox.ShowDialog(
                    this,
                    Properties.Resources.strError,
                    exception);
            }
        }
    }
}
