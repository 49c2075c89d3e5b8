#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils.Win;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using log4net;
using Shared.Core;
using Shared.UI.Forms;
using AlvoZo.UI.Forms;
using AlvoZo.Properties;
using AlvoZo.Utils;
using AlvoZo.XML.Tools;
using static AlvoZo.XML.Tools.ObjectSettings;
using AlvoZo.NET;
using AlvoZo.UI.Tools.Map;
using AlvoZo.XML.Projects;
using SlimMath;

#endregion

namespace AlvoZo.UI.Tools.Objects
{
    /// <summary>
    /// Form class which defines objects control settings based on the pattern from <see cref="AlvoZo.UI.Forms.TemplateToolControl"/>.
    /// This form holds controls for the object tool which contain the <see cref="ObjectSettings"/> object.
    /// </summary>
    public partial class ObjectsForm : TemplateToolControl
    {
        #region Eventhandlers

        /// <summary>
        /// Called by SelectTextureBtn when the SelectTextureBtn has been clicked.
        /// Shows a <see cref="TextureChooserForm"/> to let the user select a Texture.
        /// </summary>
        /// <param name="sender">The Control which calls this eventhandler</param>
        /// <param name="e">A generic EventArgs object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTextureBtnClick(
                object sender,
                ButtonPressedEventArgs e)
        {
            try
            {
                // Get selected export data
                Int32 iHandle = _gvObjects.FocusedRowHandle;
                // Check row handle
                if (iHandle < 0) return;

                // Get selected wrapper
                ObjectSettings.ObjectWrapper wrapper = 
                        (ObjectSettings.ObjectWrapper)_gvObjects.GetRow(
                            iHandle);
                // Check wrapper
                if (wrapper == null) return;

                // Texture only available for this object type
                if (wrapper.Type != 5)
                {
                    TemplateMessageBox.ShowDialog(
                            this,
                            Resources.strInvalid,
                            Resources.strOperationNotApplicable,
                            SystemIcons.Warning);
                    return;
                }

                // Get tool settings
                ObjectSettings settings = (ObjectSettings)_settings;

                // Create and init texture chooser form
                TextureChooserForm formTexChooser = new TextureChooserForm(
                        Path.Combine(
                            Path.GetDirectoryName(
                                Project.Filename),
                            settings.DataPath));

                // The chooser dialog is shown only when the focused wrapper has an index in the
                // module; otherwise the click does nothing further.
                Int32 iIndex;
                if (GetObjectIndex(
                            wrapper,
                            out iIndex) && 
                        formTexChooser.ShowDialog(
                            this) == DialogResult.OK)
                {
                    try
                    {
                        // New Texture?
                        if (formTexChooser.IsNewTexture)
                        {
                            // Prepare source image
                            string strSource;
                            // The stream is read twice, first for the hash and then for the copy,
                            // so its position must be reset to zero between the two reads.
                            using (Stream srImage = formTexChooser.Symbol)
                            {
                                // Build hash
                                string strHash = CoreTools.GetMD5HashAsString(
                                        srImage);

                                // Reset stream position
                                srImage.Position = 0;

                                // Get target file path
                                strSource = Path.Combine(
                                        Path.GetDirectoryName(
                                            Project.Filename),
                                        settings.DataPath + strHash);

                                // Check directory
                                if (!Directory.Exists(
                                        Path.GetDirectoryName(
                                            strSource)))
                                {
                                    Directory.CreateDirectory(
                                        Path.GetDirectoryName(
                                            strSource));
                                }

                                // The texture file has to be fully written and closed before the
                                // module is given its path.
                                using (FileStream fsTexture = new FileStream(
                                        strSource,
                                        FileMode.Create,
                                        FileAccess.Write))
                                {
                                    CoreTools.CopyStream(
                                            srImage,
                                            fsTexture);
                                }
                            }

                            // Assign new texture
                            wrapper.Texture = Path.GetFileName(
                                    strSource);

                            // Assign texture to mesh object
                            AlvoZoNET.SetObjectTexture(
                                    iIndex,
                                    settings.ObjectCategoryProperties.Name,
                                    strSource);
                        }
                        else
                        {
                            // Assign chosen texture
                            wrapper.Texture = Path.GetFileName(
                                    formTexChooser.TexturePath);

                            // Assign texture to mesh object
                            AlvoZoNET.SetObjectTexture(
                                    iIndex,
                                    settings.ObjectCategoryProperties.Name,
                                    formTexChooser.TexturePath);
                        }

                        // Force rendering update
                        AlvoZoNET.RequestRender();

                        // Set project dirty
                        Dirty = true;
                    }
                    catch (Exception ex)
                    {
                        LogManager.GetLogger(
                                GetType()).Error(
                                ex.Message,
                                ex);
                        TemplateMessageBox.ShowDialog(
                                this,
                                Resources.strError,
                                ex,
                                true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(
                        GetType()).Error(
                        ex.Message,
                        ex);
                TemplateMessageBox.ShowDialog(
                        this,
                        Resources.strError,
                        ex,
                        true);
            }
        }

        /// <summary>
        /// Called by CategoryAddBtn when the CategoryAddBtn has been
        /// clicked. Shows an <see cref="NewCategoryForm"/> to let the user input the name
        /// for a new category.
        /// </summary>
        /// <param name="sender">The Control which calls this eventhandler</param>
        /// <param name="e">A generic EventArgs object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCategoryAddBtnClick(
                object sender,
                ItemClickEventArgs e)
        {
            // The license is checked before anything is shown; when it fails, no category is added
            // and no error is raised.
            if (!Program.LicenseClient.CheckLicenseStatus(
                    true)) return;

            try
            {
                NewCategoryForm formNewCategory = new NewCategoryForm(
                        Resources.icoObjects);

                // Show new category form
                if (formNewCategory.ShowDialog(this) == DialogResult.OK)
                {
                    // A name that already exists in the categories is ignored silently, with no
                    // message.
                    string strCategoryName = formNewCategory.Category;
                    ObjectSettings settings = (ObjectSettings)_settings;
                    if (!settings.Categories.Contains(strCategoryName))
                    {
                        // Add category
                        settings.Categories.Add(strCategoryName);

                        // Update categories list
                        UpdateCategories();
                        // The combo value is set after UpdateCategories so that the new entry
                        // already exists in the list when it is selected.
                        _barComboCategories.EditValue = strCategoryName;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(
                        GetType()).Error(
                        ex.Message,
                        ex);
                TemplateMessageBox.ShowDialog(
                        this,
                        Resources.strError,
                        ex,
                        true);
            }
        }

        /// <summary>
        /// Called by CategoryRemoveBtn when the CategoryRemoveBtn has
        /// been clicked. Removes the current category and all objects assigned to it.
        /// </summary>
        /// <param name="sender">The Control which calls this eventhandler</param>
        /// <param name="e">A generic EventArgs object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCategoryRemoveBtnClick(
                object sender,
                ItemClickEventArgs e)
        {
            // Confirm danger of data loss
            if (TemplateMessageBox.
                        ShowDialog(
                            this,
                            Resources.strDeleteCategory,
                            Resources.strDeleteCategoryQuestion,
                            SystemIcons.Question,
                            MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                // Get selected category
                string strCategory = ((object)_barComboCategories.EditValue).ToString();

                // Avoid deleting 'Default' category
                if (String.IsNullOrEmpty(strCategory) ||
                        strCategory == Resources.strCategoryDefault)
                {
                    return;
                }

                // Get tool settings
                ObjectSettings settings = (ObjectSettings)_settings;

                // Check objects of the selected category in the native module
                List<int> listIndizes = new List<int>();
                // Nothing is removed while this loop runs, so iterating the list here is allowed;
                // removal happens in the next loop over the collected indices.
                foreach (ObjectSettings.ObjectWrapper wrapper in settings.ObjectList)
                {
                    if (wrapper.Category == strCategory)
                    {
                        // Sort correct due to the index list is
                        // transverse and removal of objects in
                        // the module affects the whole structure
                        // of the module's object tree.
                        listIndizes.Insert(0, settings.ObjectList.IndexOf(wrapper));
                    }
                }

                // Remove objects from module
                foreach (int iIndex in listIndizes)
                {
                    // The settings list and the native module are removed at the same index in the
                    // same step, which keeps the wrapper list position equal to the native object
                    // index for the objects that remain.
                    settings.ObjectList.RemoveAt(iIndex);
                    AlvoZoNET.RemoveObject(
                            iIndex,
                            settings.ObjectCategoryProperties.Name);
                }

                // Remove category from settings
                settings.Categories.Remove(strCategory);

                // Update module
                AlvoZoNET.RequestRender();

                // Update UI
                UpdateCategories();
                UpdateObjectsGrid();
                Dirty = true;

                // Update drawing model
                if (_prvObjects != null) _prvObjects.MarkDirty();

                // Update map
                if (_formMap != null) _formMap.UpdateMap();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(
                        GetType()).Error(
                        ex.Message,
                        ex);
                TemplateMessageBox.ShowDialog(
                        this,
                        Resources.strError,
                        ex,
                        true);
            }
        }

        /// <summary>
        /// Called by CategoryRenameBtn when the CategoryRenameBtn has
        /// been clicked. Shows an <see cref="RenameCategoryForm"/> to let the user input 
        /// the new name of the selected category.
        /// </summary>
        /// <param name="sender">The Control which calls this eventhandler</param>
        /// <param name="e">A generic EventArgs object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCategoryRenameBtnClick(
                object sender,
                ItemClickEventArgs e)
        {
            if (!Program.LicenseClient.CheckLicenseStatus(
                    true)) return;

            try
            {
                // Get old name
                string strOldName = ((object)_barComboCategories.EditValue).ToString();

                // Create 'rename category'-form and set old name
                RenameCategoryForm formRenameCategory = new RenameCategoryForm(
                        ((object)_barComboCategories.EditValue).ToString(),
                        Resources.icoTapeMeasure);

                // Show 'rename category'-form
                if (formRenameCategory.ShowDialog(this) == DialogResult.OK)
                {
                    // Get new name
                    string strNewName = formRenameCategory.Category;

                    // Get tool settings
                    ObjectSettings settings = (ObjectSettings) _settings;

                    // Check objects of the selected category in the native module
                    foreach (ObjectSettings.ObjectWrapper wrapper in settings.ObjectList)
                    {
                        // Change name for every matching object
                        if (wrapper.Category == strOldName)
                        {
                            wrapper.Category = strNewName;
                        }
                    }

                    // Rename category in list
                    settings.Categories.Remove(strOldName);
                    // The new name is added without checking for duplicates, so renaming to an
                    // existing category leaves that name in the list twice.
                    settings.Categories.Add(strNewName);
                    // The combo value is set before UpdateCategories runs, so the refreshed list
                    // can restore the renamed entry.
                    _barComboCategories.EditValue = strNewName;

                    // Update UI
                    UpdateCategories();
                    UpdateObjectsGrid();

                    // Mark project dirty
                    Dirty = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(
                        GetType()).Error(
                        ex.Message,
                        ex);
                TemplateMessageBox.ShowDialog(
                        this,
                        Resources.strError,
                        ex,
                        true);
            }
        }

        /// <summary>
        /// Called when PlacementModeCheckBtn check state
        /// has been changed. Allows the user to enable the
        /// movement of the currently selected object 
        /// in combination with the <see cref="AlvoZoModule"/> and using editor primitives.
        /// </summary>
        /// <param name="sender">The Control which calls this eventhandler</param>
        /// <param name="e">A generic EventArgs object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPlacementModeCheckedChanged(
                object sender,
                EventArgs e)
        {
            // Don't react on CheckChanged-Events while form is updating
            if (_bUpdating) return;

            try
            {
                // Get tool settings
                ObjectSettings settings = (ObjectSettings)_settings;

                // Enable/Disable object placing
                int iHandle = _gvObjects.FocusedRowHandle;
                if (iHandle >= 0)
                {
                    ObjectSettings.ObjectWrapper wrapper =
                            (ObjectSettings.ObjectWrapper)_gvObjects.
                            GetRow(iHandle);
                    if (wrapper != null)
                    {
                        // Objects of the type checked by IsTkomObject need the PDB objects license
                        // feature before they can enter placement mode. When it is missing, the
                        // check button state is left as it is.
                        if (IsTkomObject(
                                wrapper.Type) &&
                                        !Program.LicenseClient.
                                            CheckFeature(
                                                ((Int32)LicenseKeys.SolrizoLicenseKey.
                                                            PDBObjects).ToString(),
                                                true))
                        {
                            return;
                        }

                        int iIndex;
                        if (GetObjectIndex(wrapper, out iIndex))
                        {
                            if (_checkPlacementMode.Checked)
                            {
                                AlvoZoNET.StartObjectEdit(iIndex, settings.ObjectCategoryProperties.Name);
                            }
                            else
                            {
                                // Stopping the edit does not depend on which object is focused;
                                // only starting it uses the object index and category.
                                AlvoZoNET.StopObjectEdit(0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(
                        GetType()).Error(
                        ex.Message,
                        ex);
                TemplateMessageBox.ShowDialog(
                        this,
                        Resources.strError,
                        ex,
                        true);
            }
        }

        /// <summary>
        /// Called by RotationImage when the RotationImage has been clicked. 
        /// Shows a <see cref="RotationForm"/>.
        /// </summary>
        /// <param name="sender">The Control which calls this eventhandler</param>
        /// <param name="e">A generic EventArgs object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRotationImageClick(
                object sender,
                EventArgs e)
        {
            if (_bUpdating) return;
            // While the form is updating, the rotation dialog is not opened.
            RotationForm formRotation = new RotationForm();
            formRotation.ShowDialog(
                    this);
        }

        /// <summary>
        /// Called by PositionX when the PositionX changed.
        /// Updates the currently selected object's value.
        /// </summary>
        /// <param name="sender">The Control which calls this eventhandler</param>
        /// <param name="e">A generic EventArgs object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPositionValueChanged(
                object sender,
                EventArgs e)
        {
            // While placement mode is on, the object is moved through the module's edit mode, so
            // changes in the numeric fields are ignored here.
            if (_bUpdating || _checkPlacementMode.Checked) return;
            
            try
            {
                // Get tool settings
                ObjectSettings settings = (ObjectSettings)_settings;

                Int32 iHandle = _gvObjects.FocusedRowHandle;
                if (iHandle >= 0)
                {
                    ObjectSettings.ObjectWrapper wrapper =
                            (ObjectSettings.ObjectWrapper)_gvObjects.
                            GetRow(iHandle);
                    int iIndex;
                    if (wrapper != null && GetObjectIndex(wrapper, out iIndex))
                    {
                        double dEasting = Convert.ToDouble(_udEasting.Value);
                        double dNorthing = Convert.ToDouble(_udNorthing.Value);
                        double dHeight = Convert.ToDouble(_udHeightPos.Value);
                        // The wrapper and the module receive the same three values, zero and
                        // negative ones included, so the saved project matches the scene.
                        wrapper.PositionX = dEasting;
                        wrapper.PositionY = dNorthing;
                        wrapper.PositionZ = dHeight;

                        // Update module
                        AlvoZoNET.SetObjectPosition(
                                iIndex,
                                settings.ObjectCategoryProperties.Name,
                                dEasting,
                                dNorthing,
                                dHeight);

                        // Force rendering update
                        AlvoZoNET.RequestRender();

                        // Set project dirty
                        Dirty = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(
                        GetType()).Error(
                        ex.Message,
                        ex);
                TemplateMessageBox.ShowDialog(
                        this,
                        Resources.strError,
                        ex,
                        true);
            }
            // The project is marked dirty even when nothing was applied or an exception occurred.
            Dirty = true;
        }

        /// <summary>
        /// Called by RotationX/Y/Z when the rotation angle has been changed.
        /// Updates the currently selected object's rotation value.
        /// </summary>
        /// <param name="sender">The Control which calls this eventhandler</param>
        /// <param name="e">A generic EventArgs object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRotationValueChanged(
                object sender,
                EventArgs e)
        {
            if (_bUpdating) return;

            try
            {
                // Get tool settings
                ObjectSettings settings = (ObjectSettings)_settings;

                Int32 iHandle = _gvObjects.FocusedRowHandle;
                if (iHandle >= 0)
                {
                    // Get selected wrapper
                    ObjectSettings.ObjectWrapper wrapper =
                            (ObjectSettings.ObjectWrapper)_gvObjects.
                            GetRow(iHandle);
                    int iIndex;
                    if (wrapper != null && GetObjectIndex(wrapper, out iIndex))
                    {
                        // Convert rotations parameters
                        Single fYaw = Convert.ToSingle(_udYaw.Value);
                        Single fPitch = Convert.ToSingle(_udPitch.Value);
                        Single fRoll = Convert.ToSingle(_udRoll.Value);

                        // Update project settings
                        wrapper.OrientationYaw = fYaw;
                        wrapper.OrientationPitch = fPitch;
                        wrapper.OrientationRoll = fRoll;

                        // Update module
                        AlvoZoNET.SetObjectOrientationYawPitchRoll(iIndex,
                                settings.ObjectCategoryProperties.Name,
                                fYaw,
                                fPitch,
                                fRoll);

                        // Force rendering update
                        AlvoZoNET.RequestRender();

                        // Set project dirty
                        Dirty = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(
                        GetType()).Error(
                        ex.Message,
                        ex);
                TemplateMessageBox.ShowDialog(
                        this,
                        Resources.strError,
                        ex,
                        true);
            }
            // The project is marked dirty even when nothing was applied or an exception occurred.
            Dirty = true;
        }

        /// <summary>
        /// Called by Width/Depth/High when value changed.
        /// Updates the currently selected object's dimension.
        /// </summary>
        /// <param name="sender">The Control which calls this eventhandler</param>
        /// <param name="e">A generic EventArgs object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDimensionValueChanged(
                object sender,
                EventArgs e)
        {
            if (_bUpdating) return;

            try
            {
                // Get tool settings
                ObjectSettings settings = (ObjectSettings)_settings;

                Int32 iHandle = _gvObjects.FocusedRowHandle;
                if (iHandle >= 0)
                {
                    // Depth is sent as the X dimension and width as the Y dimension, which is the
                    // axis order the module expects.
                    float fX = Convert.ToSingle(_udDepth.Value);
                    float fY = Convert.ToSingle(_udWidth.Value);
                    float fZ = Convert.ToSingle(_udHeight.Value);
                    ObjectSettings.ObjectWrapper wrapper =
                            (ObjectSettings.ObjectWrapper)_gvObjects.
                            GetRow(iHandle);
                    int iIndex;
                    if (wrapper != null && GetObjectIndex(wrapper, out iIndex))
                    {
                        wrapper.DimensionX = fX;
                        wrapper.DimensionY = fY;
                        wrapper.DimensionZ = fZ;

                        // Update module
                        AlvoZoNET.SetObjectDimensions(
                                iIndex,
                                settings.ObjectCategoryProperties.Name,
                                fX, 
                                fY, 
                                fZ);

                        // Force rendering update
                        AlvoZoNET.RequestRender();

                        // Set project dirty
                        Dirty = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(
                        GetType()).Error(
                        ex.Message,
                        ex);
                TemplateMessageBox.ShowDialog(
                        this,
                        Resources.strError,
                        ex,
                        true);
            }
            // The project is marked dirty even when nothing was applied or an exception occurred.
            Dirty = true;
        }

        /// <summary>
        /// Called by ObjectsImportBtn when the ObjectsImportBtn has been clicked. 
        /// Shows an <see cref="ImportMeshForm"/> to let the user select mesh sources, their location and others.
        /// After confirming the chosen objects will be created as objects.
        /// </summary>
        /// <param name="sender">The Control which calls this eventhandler</param>
        /// <param name="e">A generic EventArgs object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnObjectsImportBtnClick(
                object sender,
                ItemClickEventArgs e)
        {
            try
            {
                // Check license feature
                if (!Program.LicenseClient.CheckFeature(((int)LicenseKeys.SolrizoLicenseKey.MeshObjects).ToString(), true)) return;

                // Get tool settings
                ObjectSettings settings = (ObjectSettings)_settings;
                string strCategory = settings.ObjectCategoryProperties.Name;

                // Create and show form for object creation
                Vector3d vPosition = new Vector3d();
                ImportMeshForm formInsert = new ImportMeshForm(settings);
                if (formInsert.ShowDialog(
                            this) == DialogResult.OK)
                {
                    int iIndex; 
                    // Evalate insert mode
                    switch (formInsert.InsertMode)
                    {
                        case AlvoZoProject.ObjectInsertMode.InsertInFrontOfCamera:
                            // Calculate position
                            vPosition = new Vector3d(AlvoZoNET.GetCameraPositionX(0), AlvoZoNET.GetCameraPositionY(0), AlvoZoNET.GetCameraPositionZ(0));
                            Vector3d vDirection = new Vector3d(AlvoZoNET.GetCameraDirectionX(0), AlvoZoNET.GetCameraDirectionY(0), AlvoZoNET.GetCameraDirectionZ(0));
                            // The object is placed five units along the camera direction from the
                            // camera position, for example camera (100, 200, 10) with direction
                            // (1, 0, 0) gives (105, 200, 10).
                            vPosition = vPosition + (5.0 * vDirection);
                            break;
                        case AlvoZoProject.ObjectInsertMode.InsertPosition:
                            // Calculate position
                            vPosition += formInsert.InsertPosition + 
                                    formInsert.InsertOffset;
                            break;
                        // Any other insert mode leaves the position at the origin (0, 0, 0), and
                        // that origin is written into the wrapper and sent to the module.
                        default:
                            break;
                    }

                    // Create mesh object in the module
                    iIndex = AlvoZoNET.CreateMeshObject(strCategory, formInsert.Source);

                    // Check if mesh object was created successfully
                    if (iIndex >= 0)
                    {
                        // Create and add new object to the tool settings
                        ObjectSettings.ObjectWrapper wrapper = new ObjectSettings.ObjectWrapper()
                        {
                            Visible = true,
                            Category = _barComboCategories.EditValue.ToString(),
                            Type = 9,
                            ColorRed = 255,
                            ColorGreen = 255,
                            ColorBlue = 255,
                            ColorAlpha = 255,
                            PositionX = vPosition.X,
                            PositionY = vPosition.Y,
                            PositionZ = vPosition.Z,
                            DimensionX = AlvoZoNET.GetObjectDimensionX(iIndex, strCategory),
                            DimensionY = AlvoZoNET.GetObjectDimensionY(iIndex, strCategory),
                            DimensionZ = AlvoZoNET.GetObjectDimensionZ(iIndex, strCategory),
                            OrientationYaw = AlvoZoNET.GetObjectOrientationYaw(iIndex, strCategory),
                            OrientationPitch = AlvoZoNET.GetObjectOrientationPitch(iIndex, strCategory),
                            OrientationRoll = AlvoZoNET.GetObjectOrientationRoll(iIndex, strCategory)
                        };

                        // Set position
                        AlvoZoNET.SetObjectPosition(iIndex, strCategory,
                                vPosition.X, vPosition.Y, vPosition.Z);

                        // Update dimensions
                        AlvoZoNET.SetObjectDimensions(iIndex, strCategory,
                                wrapper.DimensionX, wrapper.DimensionY, wrapper.DimensionZ);

                        // Set color
                        AlvoZoNET.SetObjectColor(
                                iIndex,
                                strCategory,
                                wrapper.ColorRed,
                                wrapper.ColorGreen,
                                wrapper.ColorBlue,
                                wrapper.ColorAlpha);

                        // Assign texture to the mesh object
                        if (!String.IsNullOrEmpty(formInsert.Source))
                        {
                            wrapper.Texture = Path.GetFileName(formInsert.Source);
                        }

                        // Use object caption from dialog or native module
                        if (settings.NewObjectCaptionInputRequest)
                        {
                            // Let user input caption
                            NewObjectForm formNewObject = new NewObjectForm(Resources.icoObjects, settings.Captions);
                            // The dialog result is ignored; whatever caption the form holds is
                            // used, even after a cancel.
                            formNewObject.ShowDialog(this);
                            wrapper.Caption = formNewObject.Caption;

                            // Set caption
                            AlvoZoNET.SetObjectCaption(iIndex, strCategory, wrapper.Caption);

                            // Force rendering update
                            AlvoZoNET.RequestRender();
                        }
                        else
                        {
                            // Get caption from the module
                            StringBuilder strCaption = new StringBuilder(512);
                            AlvoZoNET.GetObjectCaption(
                                    iIndex,
                                    strCategory,
                                    strCaption);
                            wrapper.Caption = strCaption.ToString();
                        }

                        // Add wrapper
                        settings.ObjectList.Add(wrapper);

                        // Update module
                        AlvoZoNET.RequestRender();

                        // Update UI
                        UpdateObjectsGrid();

                        // Set project dirty
                        Dirty = true;
                    }

                    // Update drawing model
                    if (_prvObjects != null) _prvObjects.MarkDirty();

                    // Update map
                    _formMap?.UpdateMap();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(
                        GetType()).Error(
                        ex.Message,
                        ex);
                TemplateMessageBox.ShowDialog(
                        this,
                        Resources.strError,
                        ex,
                        true);
            }
        }

        /// <summary>
        /// Called by ObjectsAddBtn when the ObjectsAddBtn has been clicked. 
        /// Shows an <see cref="InsertForm"/> to let the user select insert mode, color and size.
        /// After confirming the chosen object will be created as object.
        /// </summary>
        /// <param name="sender">The Control which calls this eventhandler</param>
        /// <param name="e">A generic EventArgs object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnObjectsAddBtnClick(
                object sender,
                ItemClickEventArgs e)
        {
            try
            {
                // Get tool settings
                ObjectSettings settings = (ObjectSettings)_settings;
                string strCategory = settings.ObjectCategoryProperties.Name;

                // Create and show form for object creation
                InsertForm formInsert = new InsertForm(settings);
                if (formInsert.ShowDialog(this) == DialogResult.OK)
                {
                    // The last type and insert mode are kept before the object is created, so they
                    // are stored even if CreateObject throws.
                    _iLastType = formInsert.ObjectType;
                    _lastMode = formInsert.InsertMode;
                    CreateObject(
                            formInsert.ObjectType,
                            formInsert.InsertMode,
                            strCategory,
                            formInsert.ObjectColor,
                            formInsert.ObjectDepth,
                            formInsert.ObjectWidth,
                            formInsert.ObjectHeight,
                            formInsert.Source,
                            formInsert.InsertOffset);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(
                        GetType()).Error(
                        ex.Message,
                        ex);
                TemplateMessageBox.ShowDialog(
                        this,
                        Resources.strError,
                        ex,
                        true);
            }
        }

        #endregion
    }
}
