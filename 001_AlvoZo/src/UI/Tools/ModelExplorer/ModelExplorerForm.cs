/*
 * Shows the open model's parts in a grid and keeps them in step with AlvoZoNET. Each part is a
 * VariantWrapper row held in ModelExplorerSettings that groups cloud, panorama and mesh variant
 * indices under one name. OnModelLoaded either rebuilds the part list from AlvoZoNET's variant
 * counts or pushes the saved Active flags back, then sends colors, reapplies every concealment and
 * refreshes the grid. Grid clicks, toolbar buttons and the part and segment popup menus change a
 * part or a concealment, write the change to AlvoZoNET, request a render and set Dirty. The popup
 * menus find their target through the Tag of a static bar item, which the right-click handlers set
 * just before showing the menu. Panorama visibility and map redraws after concealment changes
 * happen only once RegisterPanoramaTool has supplied a panorama tool.
 */
using DevExpress.Data;
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using log4net;
using AlvoZo.NET;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.Panorama;
using AlvoZo.XML.Tools;
using Shared.UI.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using static AlvoZo.XML.Tools.ModelExplorerSettings;

namespace AlvoZo.UI.Tools.ModelExplorer
{
   public class ModelExplorerForm : TemplateToolControl
   {
      #region Members

      /// <summary>
      /// Status-bar item that shows the lock state. InitializeUi switches it to the unlocked glyph
      /// and hint, and ResetUi switches it back to locked.
      /// </summary>
      private readonly DevExpress.XtraBars.BarStaticItem _barItemExplorer;
      /// <summary>
      /// Notification bar given to CalleToControl while a concealment configuration form is open.
      /// The close handler clears it again.
      /// </summary>
      private readonly ModelExplorerNotificationBar _notificationBar;
      /// <summary>
      /// Map form passed to the constructor. It is redrawn after concealment or metadata changes,
      /// but only when a panorama tool is also registered.
      /// </summary>
      private readonly MapForm _formMap;
      /// <summary>
      /// Set only by RegisterPanoramaTool and null until then. Every use checks for null first.
      /// </summary>
      private PanoramaForm _formPanorama;
      private System.ComponentModel.IContainer components;
      private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
      private DevExpress.XtraBars.Bar _barModel;
      private DevExpress.XtraBars.BarButtonItem _barBtnShowAll;
      private DevExpress.XtraBars.BarButtonItem _barBtnHideAll;
      private DevExpress.XtraBars.BarButtonItem _barBtnAutoActivation;
      private DevExpress.XtraGrid.GridControl _gridModel;
      /// <summary>
      /// Master view with one row per VariantWrapper in settings.Variants. Its single detail level
      /// is _gvConcealments.
      /// </summary>
      private DevExpress.XtraGrid.Views.Grid.GridView _gvModel;
      private DevExpress.XtraGrid.Columns.GridColumn _colActive;
      private RepositoryItemCheckEdit repositoryItemCheckEdit1;
      private DevExpress.XtraGrid.Columns.GridColumn _colCaption;
      private DevExpress.XtraBars.BarButtonItem _barBtnColorizePanoramaByPart;
      /// <summary>
      /// The cloud, panorama and mesh columns are unbound booleans filled by
      /// OnModelGridCustomUnboundColumnData. They are never written back.
      /// </summary>
      private DevExpress.XtraGrid.Columns.GridColumn _colCloud;
      private DevExpress.XtraGrid.Columns.GridColumn _colPanorama;
      /// <summary>
      /// Unbound color column whose get and set both go through VariantWrapper.Color in
      /// OnModelGridCustomUnboundColumnData.
      /// </summary>
      private DevExpress.XtraGrid.Columns.GridColumn _colColor;
      private RepositoryItemColorPickEdit repositoryItemColorPickEdit1;
      private DevExpress.XtraBars.BarButtonItem _barBtnColorizeCloudByPart;
      /// <summary>
      /// Part menu. OnModelGridRowCellClick stores its target VariantWrapper in _barLblPart.Tag
      /// before showing it.
      /// </summary>
      private DevExpress.XtraBars.PopupMenu _pmPart;
      private DevExpress.XtraBars.BarStaticItem _barLblPart;
      private DevExpress.XtraBars.BarButtonItem _barBtnNavigate;
      private DevExpress.XtraBars.BarButtonItem _barBtnActive;
      /// <summary>
      /// Template for the detail view listing a part's Concealment entries. A validated detail row
      /// reapplies concealments for that part's panorama route.
      /// </summary>
      private DevExpress.XtraGrid.Views.Grid.GridView _gvConcealments;
      private DevExpress.XtraGrid.Columns.GridColumn _colConcealmentActive;
      private RepositoryItemCheckEdit repositoryItemCheckEdit2;
      private DevExpress.XtraGrid.Columns.GridColumn _colConcealmentStart;
      private DevExpress.XtraGrid.Columns.GridColumn _colConcealmentEnd;
      private DevExpress.XtraGrid.Columns.GridColumn _colConcealmentEdit;
      private RepositoryItemButtonEdit repositoryItemButtonEdit1;
      private DevExpress.XtraBars.BarStaticItem _barLblSegment;
      /// <summary>
      /// Segment menu. OnConcealmentsGridRowCellClick stores its target Concealment in
      /// _barLblSegment.Tag before showing it.
      /// </summary>
      private DevExpress.XtraBars.PopupMenu _pmSegment;
      private DevExpress.XtraBars.BarButtonItem _barBtnSegmentActive;
      private DevExpress.XtraBars.BarButtonItem _barBtnSegmentNavigate;
      private DevExpress.XtraBars.BarButtonItem _barBtnSegmentRemove;
      private DevExpress.XtraGrid.Columns.GridColumn _colMesh;
      private DevExpress.XtraBars.BarButtonItem _barBtnColorizeMeshByPart;

      #endregion
      // ************************************************************************
      #region Properties

      public bool PanoramaMarkersColoredByPart
      {
         // Reads the cached setting, not AlvoZoNET's visibility flag. OnModelLoaded and
         // OnColorizePanoramaByPartBtnClick keep the two in step.
         get
         {
            return ((ModelExplorerSettings)_settings).ColorizePanoramaByPart;
         }
      }

      #endregion
      // ************************************************************************
      #region Construction

      public ModelExplorerForm(MapForm formMap)
      {
         // This call is required by the designer.
         InitializeComponent();

         // Set settings reference.
         _settings = new ModelExplorerSettings(GetType().FullName);

         // Set reference to map form.
         _formMap = formMap;

         // Create notification bar.
         _notificationBar = new ModelExplorerNotificationBar();

         // Create bar item "explorer within status bar.
         _barItemExplorer = new DevExpress.XtraBars.BarStaticItem();
         // The indicator starts in the locked state. InitializeUi unlocks it only once AlvoZoNET
         // reports a loaded model.
         _barItemExplorer.Glyph = global::AlvoZo.Properties.Resources.imgLock16;
         _barItemExplorer.Hint = global::AlvoZo.Properties.Resources.strFeatureLocked;
         _barItemExplorer.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
         _barItemExplorer.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         // _barStatus comes from the base control, so adding the item here places the lock
         // indicator in the shared status bar for the form's lifetime.
         _barStatus.ItemLinks.Add(_barItemExplorer);
      }
      /// <summary>
      /// Stores the panorama tool and subscribes to its metadata event, so toggle states and
      /// panorama visibility refresh once that tool has loaded its metadata.
      /// </summary>
      internal void RegisterPanoramaTool(PanoramaForm formPanorama)
      {
         _formPanorama = formPanorama;
         _formPanorama.PanoramaMetadataLoaded += OnPanoramaToolMetadataLoaded;
      }

      #endregion
      // ************************************************************************
      #region Methods

      private void UpdatePartsGrid()
      {
         // Does nothing until the window handle exists. Calls made before the form is shown are
         // dropped, and InitializeUi refreshes the grid again later.
         if (!IsHandleCreated)
         {
            return;
         }
         ModelExplorerSettings settings = (ModelExplorerSettings)_settings;
         // Focus is remembered as a list index rather than a row handle, because handles can
         // change when the grid rebinds or refreshes. For example, if handle 2 shows list item 5,
         // item 5 is looked up again afterwards. A negative handle is kept as is and skipped on
         // restore.
         int iFocusedRowHandle = _gvModel.FocusedRowHandle;
         if (iFocusedRowHandle >= 0)
         {
            iFocusedRowHandle = _gvModel.GetDataSourceRowIndex(iFocusedRowHandle);
         }
         try
         {
            // BeginUpdate holds repaints until EndUpdate in the finally block. The rebind, refresh
            // and refocus therefore paint once, and the lock is released even after an exception.
            _gridModel.BeginUpdate();

            // The binding is replaced only when settings hold a different list instance. Otherwise
            // the same list stays bound, and RefreshDataSource below picks up changes made to it
            // in place.
            if (_gridModel.DataSource != settings.Variants)
            {
               _gridModel.DataSource = settings.Variants;
            }
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
         finally
         {
            // Runs even after a failed rebind, so the grid shows the list's current contents.
            _gridModel.RefreshDataSource();
            if (iFocusedRowHandle >= 0)
            {
               // Turns the saved list index back into a row handle. A negative result means the
               // item is no longer shown, and focus stays wherever the grid put it.
               iFocusedRowHandle = _gvModel.GetRowHandle(iFocusedRowHandle);
               if (iFocusedRowHandle >= 0)
               {
                  _gvModel.FocusedRowHandle = iFocusedRowHandle;
                  _gvModel.MakeRowVisible(iFocusedRowHandle);
               }
            }
            _gridModel.EndUpdate();
         }
      }
      /// <summary>
      /// Looks the part up by its name key and returns its color, or Color.Empty when no part has
      /// that name. OnModelLoaded names parts by their variant index as text, so
      /// GetColorForPart("3") finds the part built for index 3.
      /// </summary>
      public Color GetColorForPart(string strId)
      {
         Color color = Color.Empty;
         ModelExplorerSettings settings = (ModelExplorerSettings)_settings;
         if (settings.VariantsByName.ContainsKey(strId))
         {
            color = settings.VariantsByName[strId].Color;
         }
         return color;
      }
      /// <summary>
      /// Scans every part's Concealments list with == and returns the first part holding the given
      /// concealment, or null if none does. The cost grows with the total number of concealments.
      /// </summary>
      private VariantWrapper GetVariantFromConcealment(ModelExplorerSettings.Concealment serConcealment)
      {
         ModelExplorerSettings settings = (ModelExplorerSettings)_settings;
         foreach (VariantWrapper serVariant in settings.Variants)
         {
            foreach (ModelExplorerSettings.Concealment serConcealmentIn in serVariant.Concealments)
            {
               if (serConcealment == serConcealmentIn)
               {
                  return serVariant;
               }
            }
         }
         return null;
      }
      /// <summary>
      /// Rebuilds AlvoZoNET's concealments inside a begin/end transaction. A route of 0 or more
      /// clears only that route and re-adds the active concealments of the first part whose
      /// PanoramaVariant equals it. A negative route, as OnModelLoaded passes with -1, clears
      /// everything and re-adds the active concealments of every part.
      /// </summary>
      private void ApplyConcealments(int iRoute)
      {
         ModelExplorerSettings settings = (ModelExplorerSettings)_settings;

         try
         {
            AlvoZoNET.BeginConcealmentTransaction();

            if (iRoute >= 0)
            {
               // Only this route is cleared, so concealments on other routes stay as they were.
               AlvoZoNET.ClearVariantConcealments(iRoute);

               VariantWrapper serVariant = null;
               foreach (VariantWrapper serVariantIn in settings.Variants)
               {
                  // Matches on the single PanoramaVariant index, not the PanoramaVariants list. If
                  // no part matches, the route stays cleared with nothing re-added.
                  if (serVariantIn.PanoramaVariant == iRoute)
                  {
                     serVariant = serVariantIn;
                     break;
                  }
               }
               if (serVariant is not null)
               {
                  foreach (ModelExplorerSettings.Concealment serConcealment in serVariant.Concealments)
                  {
                     // Inactive concealments stay in the settings but are not sent. Toggling
                     // Active and reapplying hides or restores a segment without losing it.
                     if (serConcealment.Active)
                     {
                        // Each added concealment's Id is overwritten with whatever AddConcealment
                        // returns, so Ids reflect the latest apply.
                        serConcealment.Id = AlvoZoNET.AddConcealment(serVariant.PanoramaVariant, serConcealment.StartTimestamp, serConcealment.EndTimestamp);
                     }
                  }
               }
            }
            else
            {
               AlvoZoNET.ClearAllConcealments();

               foreach (VariantWrapper serVariant in settings.Variants)
               {
                  foreach (ModelExplorerSettings.Concealment serConcealment in serVariant.Concealments)
                  {
                     if (serConcealment.Active)
                     {
                        serConcealment.Id = AlvoZoNET.AddConcealment(serVariant.PanoramaVariant, serConcealment.StartTimestamp, serConcealment.EndTimestamp);
                     }
                  }
               }
            }
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
         }
         finally
         {
            // In finally, so the transaction is closed even when adding fails. Errors here are
            // only logged, never shown to the user.
            AlvoZoNET.EndConcealmentTransaction();
         }

         // Runs after the transaction, even if adding failed. The map is redrawn only when a
         // panorama tool is registered as well.
         if (_formPanorama is not null)
         {
            _formPanorama.UpdatePanoramaVisiblity(settings.Variants);
            if (_formMap is not null)
            {
               _formMap.UpdateMap();
            }
         }
      }

      #endregion
      // ************************************************************************
      #region Callbacks

      private void OnPanoramaToolMetadataLoaded(object sender, EventArgs e)
      {
         try
         {
            // OnSettingsChanged posts itself to the UI thread if needed. The visibility and map
            // updates below run on whichever thread raised the event.
            OnSettingsChanged();
            if (_formPanorama is not null)
            {
               ModelExplorerSettings settings = (ModelExplorerSettings)_settings;
               _formPanorama.UpdatePanoramaVisiblity(settings.Variants);
               if (_formMap is not null)
               {
                  _formMap.UpdateMap();
               }
            }
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
         }
      }
      /// <summary>
      /// Rebuilds each part's Active flag from AlvoZoNET. A part is active if any of its cloud,
      /// panorama or mesh variants reports a value above zero. A part with no variants ends up
      /// inactive.
      /// </summary>
      private void OnActiveVariantsChanged()
      {
         try
         {
            VariantWrapper serLastActive = null;
            ModelExplorerSettings settings = (ModelExplorerSettings)_settings;
            foreach (VariantWrapper serVariant in settings.Variants)
            {
               // Cleared first because the loops below can only set the flag to true. A part whose
               // variants all went inactive therefore reads false.
               serVariant.Active = false;

               foreach (int iCloudVariant in serVariant.CloudVariants)
               {
                  if (AlvoZoNET.IsCloudVariantActive(iCloudVariant) > 0)
                  {
                     serVariant.Active = true;
                  }
               }
               foreach (int iPanoVariant in serVariant.PanoramaVariants)
               {
                  if (AlvoZoNET.IsPanoramaVariantActive(iPanoVariant) > 0)
                  {
                     serVariant.Active = true;
                  }
               }
               foreach (int iMeshVariant in serVariant.MeshVariants)
               {
                  if (AlvoZoNET.IsMeshVariantActive(iMeshVariant) > 0)
                  {
                     serVariant.Active = true;
                  }
               }
               if (serVariant.Active)
               {
                  // Overwritten on every active part, so after the loop it holds the last active
                  // part in list order.
                  serLastActive = serVariant;
               }
            }

            // The grid is refreshed before refocusing, so the row handles looked up below match
            // the refreshed rows.
            UpdatePartsGrid();

            // With auto-activation on, focus moves to the last active part. For example, with
            // parts A, B and C where A and C are active, C's row is focused and scrolled into
            // view.
            if (settings.AutoActivation)
            {
               if (serLastActive is not null)
               {
                  int iIndex = settings.Variants.IndexOf(serLastActive);
                  int iRowHandle = _gvModel.GetRowHandle(iIndex);
                  if (iRowHandle >= 0)
                  {
                     _gvModel.FocusedRowHandle = iRowHandle;
                     _gvModel.MakeRowVisible(iRowHandle);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
         }
      }
      private void OnSettingsChanged()
      {
         // Without a handle, BeginInvoke cannot be used and InvokeRequired reports false. The call
         // is dropped instead, and InitializeUi calls it again later.
         if (!IsHandleCreated)
         {
            return;
         }
         // When called from another thread, the same method is re-posted to the control's thread
         // with BeginInvoke and this call returns at once. The toggle buttons are only touched on
         // the UI thread.
         if (InvokeRequired)
         {
            BeginInvoke(new MethodInvoker(OnSettingsChanged));
            return;
         }
         try
         {
            // Button states are read back from AlvoZoNET's visibility flags rather than from the
            // settings, so flags changed elsewhere through SetVisible show here too.
            _barBtnAutoActivation.Down = AlvoZoNET.IsVisible((int)AlvoZo_VISIBLE.MODELEXPLORER_AUTOACTIVATION) > 0;
            _barBtnColorizePanoramaByPart.Down = AlvoZoNET.IsVisible((int)AlvoZo_VISIBLE.PANORAMA_COLORIZE_BYPART) > 0;
            _barBtnColorizeCloudByPart.Down = AlvoZoNET.IsVisible((int)AlvoZo_VISIBLE.CLOUD_COLORIZE_BYPART) > 0;
            _barBtnColorizeMeshByPart.Down = AlvoZoNET.IsVisible((int)AlvoZo_VISIBLE.MESH_COLORIZE_BYPART) > 0;
            // Each colorize button is enabled only when the model has at least one variant of that
            // kind. A count of zero disables it.
            _barBtnColorizePanoramaByPart.Enabled = AlvoZoNET.GetPanoramaVariantCount() > 0;
            _barBtnColorizeCloudByPart.Enabled = AlvoZoNET.GetCloudVariantCount() > 0;
            _barBtnColorizeMeshByPart.Enabled = AlvoZoNET.GetMeshVariantCount() > 0;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }

      #endregion
      // ************************************************************************
      #region Overrides TemplateToolControl

      protected override void InitializeUi()
      {
         try
         {
            OnSettingsChanged();

            // Only a return value of exactly 1 counts as loaded. Otherwise the content panel keeps
            // its current enabled state and the lock stays shown.
            if (AlvoZoNET.IsModelLoaded() == 1)
            {
               _pnlContent.Enabled = Enabled = true;
               // Active flags are synced from AlvoZoNET before the final grid refresh below.
               OnActiveVariantsChanged();

               // Master-detail expansion, and with it the concealment rows, is enabled only when
               // the license client reports a super user.
               _gvModel.OptionsDetail.EnableMasterViewMode = global::AlvoZo.Program.LicenseClient.IsSuperUser();
               _barItemExplorer.Glyph = global::AlvoZo.Properties.Resources.imgLockOpen16;
               _barItemExplorer.Hint = global::AlvoZo.Properties.Resources.strFeatureUnlocked;

               UpdatePartsGrid();
            }
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      protected override void ResetUi()
      {
         try
         {
            AlvoZoNET.SettingsChanged -= OnSettingsChanged;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
         finally
         {
            // Everything in finally runs even if unsubscribing throws. The form always returns to
            // the locked, disabled state with Dirty cleared.
            _barItemExplorer.Glyph = global::AlvoZo.Properties.Resources.imgLock16;
            _barItemExplorer.Hint = global::AlvoZo.Properties.Resources.strFeatureLocked;

            // The chained assignment sets all five to false, disabling the colorize buttons, the
            // control itself and the content panel together.
            _barBtnColorizePanoramaByPart.Enabled = _barBtnColorizeCloudByPart.Enabled = _barBtnColorizeMeshByPart.Enabled = Enabled = _pnlContent.Enabled = false;

            Dirty = false;
         }
      }

      /// <summary>
      /// Brings AlvoZoNET in line with the settings when a model opens, in this order: push the
      /// four toggle flags, subscribe to variant changes, decide whether the model changed, rebuild
      /// the parts or push saved Active flags, push colors, reapply all concealments, refresh the
      /// grid. base.OnModelLoaded runs in finally even after a failure.
      /// </summary>
      protected override void OnModelLoaded()
      {
         try
         {
            ModelExplorerSettings settings = (ModelExplorerSettings)_settings;

            // The settings are the source of the four flags here. From then on, OnSettingsChanged
            // reads them back from AlvoZoNET.
            AlvoZoNET.SetVisible((int)AlvoZo_VISIBLE.MODELEXPLORER_AUTOACTIVATION, settings.AutoActivation ? 1 : 0);
            AlvoZoNET.SetVisible((int)AlvoZo_VISIBLE.PANORAMA_COLORIZE_BYPART, settings.ColorizePanoramaByPart ? 1 : 0);
            AlvoZoNET.SetVisible((int)AlvoZo_VISIBLE.CLOUD_COLORIZE_BYPART, settings.ColorizeCloudByPart ? 1 : 0);
            AlvoZoNET.SetVisible((int)AlvoZo_VISIBLE.MESH_COLORIZE_BYPART, settings.ColorizeMeshByPart ? 1 : 0);

            // Subscribed on every model load and removed again in OnModelClosed, so each open
            // model has one handler.
            AlvoZoNET.ActiveVariantsChanged += OnActiveVariantsChanged;

            string strModelPath = Project.ModelPath;
            bool bModelChanged = false;
            // The path comparison is skipped when both paths are null or empty, so two empty paths
            // never count as a change. Any other difference, including empty against non-empty,
            // does count.
            if (!string.IsNullOrEmpty(strModelPath) || !string.IsNullOrEmpty(settings.LastModelPath))
            {
               bModelChanged = strModelPath != settings.LastModelPath;
            }
            // A default project always counts as changed and rebuilds the list.
            if (Project.IsDefault)
            {
               bModelChanged = true;
            }
            settings.LastModelPath = strModelPath;

            int iCloudVariantCount = AlvoZoNET.GetCloudVariantCount();
            int iPanoVariantCount = AlvoZoNET.GetPanoramaVariantCount();
            int iMeshVariantCount = AlvoZoNET.GetMeshVariantCount();
            // A change in any of the three counts also forces a rebuild. For example, the same
            // path now holding 4 cloud variants instead of 3 rebuilds the list.
            if (settings.LastCloudVariantCount != iCloudVariantCount || settings.LastPanoramaVariantCount != iPanoVariantCount || settings.LastMeshVariantCount != iMeshVariantCount)
            {
               bModelChanged = true;
            }
            // The current values are stored so that the next load compares against this model.
            settings.LastCloudVariantCount = iCloudVariantCount;
            settings.LastPanoramaVariantCount = iPanoVariantCount;
            settings.LastMeshVariantCount = iMeshVariantCount;

            if (bModelChanged)
            {
               // The list is cleared, then refilled by the three loops. Cloud, panorama and mesh
               // variants with the same index share one name key, so a later loop that finds that
               // name in VariantsByName extends the existing part instead of adding another.
               settings.Variants.Clear();
               for (int iVariant = 0; iVariant < iCloudVariantCount; iVariant++)
               {
                  StringBuilder sbName = new StringBuilder(256);
                  AlvoZoNET.GetCloudVariantName(iVariant, sbName);
                  // The caption is the index, followed by ": " and the name only when the name is
                  // non-empty. For example, index 2 named North gives "2: North", and an unnamed
                  // index 2 gives "2".
                  string strCaption = iVariant.ToString() + (sbName.Length > 0 ? ": " : "") + sbName.ToString();
                  UInt32 lPointCount = (UInt32)AlvoZoNET.GetVariantPointCount(iVariant);
                  // The count is unsigned, so this only catches zero. A cloud variant without
                  // points gets an empty caption and is not added to CloudVariants.
                  if (lPointCount <= 0)
                  {
                     strCaption = "";
                  }

                  string strName = iVariant.ToString();
                  VariantWrapper serVariant = null;
                  if (settings.VariantsByName.ContainsKey(strName))
                  {
                     serVariant = settings.VariantsByName[strName];
                     // An existing caption is kept and only an empty one is filled in. If cloud
                     // index 1 had no points and left "", the panorama loop can still supply "1:
                     // …".
                     if (string.IsNullOrEmpty(serVariant.Caption))
                     {
                        serVariant.Caption = strCaption;
                     }
                  }
                  else
                  {
                     serVariant = new VariantWrapper(strName, strCaption);
                     settings.Variants.Add(serVariant);
                  }
                  if (lPointCount > 0)
                  {
                     serVariant.CloudVariants.Add(iVariant);
                  }
                  // Every part touched during a rebuild starts active, whatever Active flag it had
                  // before.
                  serVariant.Active = true;
               }

               for (int iVariant = 0; iVariant < iPanoVariantCount; iVariant++)
               {
                  StringBuilder sbName = new StringBuilder(256);
                  AlvoZoNET.GetPanoramaVariantName(iVariant, sbName);
                  string strCaption = iVariant.ToString() + (sbName.Length > 0 ? ": " : "") + sbName.ToString();
                  // Same rule as for clouds: a panorama variant with zero images gets an empty
                  // caption and is left out of PanoramaVariants.
                  UInt32 lImageCount = (UInt32)AlvoZoNET.GetVariantPanoramaCount(iVariant);
                  if (lImageCount <= 0)
                  {
                     strCaption = "";
                  }

                  string strName = iVariant.ToString();
                  VariantWrapper serVariant = null;
                  if (settings.VariantsByName.ContainsKey(strName))
                  {
                     serVariant = settings.VariantsByName[strName];
                     if (string.IsNullOrEmpty(serVariant.Caption))
                     {
                        serVariant.Caption = strCaption;
                     }
                  }
                  else
                  {
                     serVariant = new VariantWrapper(strName, strCaption);
                     settings.Variants.Add(serVariant);
                  }
                  if (lImageCount > 0)
                  {
                     serVariant.PanoramaVariants.Add(iVariant);
                  }
                  serVariant.Active = true;
               }

               for (int iVariant = 0; iVariant < iMeshVariantCount; iVariant++)
               {
                  StringBuilder sbName = new StringBuilder(256);
                  // Mesh captions are the bare name without the index prefix. Every mesh index is
                  // added to MeshVariants, with no content check.
                  AlvoZoNET.GetMeshVariantName(iVariant, sbName);
                  string strName = iVariant.ToString();
                  VariantWrapper serVariant = null;
                  if (settings.VariantsByName.ContainsKey(strName))
                  {
                     serVariant = settings.VariantsByName[strName];
                     if (string.IsNullOrEmpty(serVariant.Caption))
                     {
                        serVariant.Caption = sbName.ToString();
                     }
                  }
                  else
                  {
                     serVariant = new VariantWrapper(strName, sbName.ToString());
                     settings.Variants.Add(serVariant);
                  }
                  serVariant.MeshVariants.Add(iVariant);
                  serVariant.Active = true;
               }
            }
            else
            {
               // For an unchanged model, the saved Active flag of each part is written to every
               // variant index the part holds.
               foreach (VariantWrapper serVariant in settings.Variants)
               {
                  foreach (int iCloudVariant in serVariant.CloudVariants)
                  {
                     AlvoZoNET.SetCloudVariantActive(iCloudVariant, serVariant.Active ? 1 : 0);
                  }
                  foreach (int iPanoVariant in serVariant.PanoramaVariants)
                  {
                     AlvoZoNET.SetPanoramaVariantActive(iPanoVariant, serVariant.Active ? 1 : 0);
                  }
                  foreach (int iMeshVariant in serVariant.MeshVariants)
                  {
                     AlvoZoNET.SetMeshVariantActive(iMeshVariant, serVariant.Active ? 1 : 0);
                  }
               }
            }
            // Colors are pushed in both branches. The last argument is 0 here, while
            // OnModelGridValidateRow passes 1.
            foreach (VariantWrapper serVariant in settings.Variants)
            {
               foreach (int iPanoVariant in serVariant.PanoramaVariants)
               {
                  AlvoZoNET.SetPanoramaVariantColor(iPanoVariant, serVariant.Color.R, serVariant.Color.G, serVariant.Color.B, serVariant.Color.A, 0);
               }
               foreach (int iCloudVariant in serVariant.CloudVariants)
               {
                  AlvoZoNET.SetCloudVariantColor(iCloudVariant, serVariant.Color.R, serVariant.Color.G, serVariant.Color.B, serVariant.Color.A, 0);
               }
               foreach (int iMeshVariant in serVariant.MeshVariants)
               {
                  AlvoZoNET.SetMeshVariantColor(iMeshVariant, serVariant.Color.R, serVariant.Color.G, serVariant.Color.B, serVariant.Color.A, 0);
               }
            }

            // -1 takes the clear-all path, so every part's active concealments are re-added for
            // this model.
            ApplyConcealments(-1);

            UpdatePartsGrid();
         }
         catch (Exception)
         {
            // Don't display error, since we can't call any native functions.
            // Calling any functions at this point will result in an corrupt CalleTo instance.
            if (System.Diagnostics.Debugger.IsAttached)
            {
               // Breaks only when a debugger is attached. Otherwise the exception is swallowed
               // with no log entry.
               System.Diagnostics.Debugger.Break();
            }
         }
         finally
         {
            // Runs even when the body failed, so the base class always handles the load.
            base.OnModelLoaded();
         }
      }
      protected override void OnModelClosed()
      {
         try
         {
            // Pairs with the subscription made in OnModelLoaded, so reopening a model does not add
            // a second handler.
            AlvoZoNET.ActiveVariantsChanged -= OnActiveVariantsChanged;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            if (System.Diagnostics.Debugger.IsAttached)
            {
               System.Diagnostics.Debugger.Break();
            }
         }
         finally
         {
            base.OnModelClosed();
         }
      }

      public override void SaveContext(string strDirectory, bool bAutoSave)
      {
         // The base save runs first, before the part list is cleared below.
         base.SaveContext(strDirectory, bAutoSave);
         try
         {
            ModelExplorerSettings settings = (ModelExplorerSettings)_settings;
            // A manual save of a default project empties the part list. A default project counts
            // as changed on the next load anyway, so OnModelLoaded rebuilds the list from
            // AlvoZoNET.
            if (Project.IsDefault && !bAutoSave)
            {
               settings.Variants.Clear();
            }
         }
         catch (Exception)
         {
            if (System.Diagnostics.Debugger.IsAttached)
            {
               System.Diagnostics.Debugger.Break();
            }
         }
         finally
         {
            // Only a manual save clears Dirty. An autosave leaves the form marked as changed.
            if (!bAutoSave)
            {
               Dirty = false;
            }
         }
      }

      #endregion
      // ************************************************************************
      #region Additional Callbacks

      private void OnConcealmentConfigurationFormClosed(object sender, EventArgs e)
      {
         try
         {
            ConcealmentConfigurationForm form = (ConcealmentConfigurationForm)sender;
            // Detaches itself so the closed form no longer references this handler.
            form.Closed -= OnConcealmentConfigurationFormClosed;

            // Undoes what OnConfigureConcealmentBtnClick set up: the notification bar is removed
            // and the grid is enabled again. This happens whether the form was confirmed or
            // cancelled.
            CalleToControl.NotificationBar = null;
            _gridModel.Enabled = true;
            if (form.DialogResult == DialogResult.OK)
            {
               // Only OK applies changes, and only for the route that the form reports in its
               // Variant property.
               ApplyConcealments(form.Variant);
               Dirty = true;
            }
            // The focused view may be a concealment detail view, so refreshing it shows the edited
            // rows.
            BaseView focusedView = _gridModel.FocusedView;
            if (focusedView is not null)
            {
               focusedView.RefreshData();
            }
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnSegmentMenuBeforePopup(object sender, CancelEventArgs e)
      {
         try
         {
            // The Tag was set by OnConcealmentsGridRowCellClick just before ShowPopup. The header
            // shows the index range, so StartIndex 10 and EndIndex 25 give "10 - 25".
            ModelExplorerSettings.Concealment serConcealment = (ModelExplorerSettings.Concealment)_barLblSegment.Tag;
            _barLblSegment.Caption = serConcealment.StartIndex.ToString() + " - " + serConcealment.EndIndex.ToString();

            _barBtnSegmentActive.Down = serConcealment.Active;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnActiveSegmentBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
            ModelExplorerSettings.Concealment serConcealment = (ModelExplorerSettings.Concealment)_barLblSegment.Tag;
            // The flag is flipped before reapplying, so ApplyConcealments sends or drops this
            // segment for the owning part's panorama route.
            serConcealment.Active = !serConcealment.Active;

            VariantWrapper serVariant = GetVariantFromConcealment(serConcealment);
            if (serVariant is not null)
            {
               ApplyConcealments(serVariant.PanoramaVariant);

               // Finds the master row by caption text, starting at row 0, so parts sharing a
               // caption resolve to the first of them. If the caption is not found, the detail
               // refresh and the Dirty flag are both skipped.
               int iIndex = _gvModel.LocateByDisplayText(0, _colCaption, serVariant.Caption);
               if (iIndex >= 0)
               {
                  // Relation index 0 is the only level, the concealments view. The result is null
                  // when that row's detail is not expanded.
                  BaseView detailView = _gvModel.GetDetailView(iIndex, 0);
                  if (detailView is not null)
                  {
                     detailView.RefreshData();
                  }
                  Dirty = true;
               }
            }
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnRemoveSegmentBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
            ModelExplorerSettings.Concealment serConcealment = (ModelExplorerSettings.Concealment)_barLblSegment.Tag;

            VariantWrapper serVariant = GetVariantFromConcealment(serConcealment);
            if (serVariant is not null)
            {
               // Asks for confirmation. Any answer other than Yes, including a null result, leaves
               // the concealment in place.
               DialogResult? dlgRes = TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strDeleteObjectTitle, global::AlvoZo.Properties.Resources.strDeleteObjectQuestion, SystemIcons.Question, MessageBoxButtons.YesNo);
               if (dlgRes == DialogResult.Yes)
               {
                  // Removed from the settings before reapplying, so the route is cleared and
                  // rebuilt without this segment.
                  serVariant.Concealments.Remove(serConcealment);
                  ApplyConcealments(serVariant.PanoramaVariant);

                  int iIndex = _gvModel.LocateByDisplayText(0, _colCaption, serVariant.Caption);
                  if (iIndex >= 0)
                  {
                     BaseView detailView = _gvModel.GetDetailView(iIndex, 0);
                     if (detailView is not null)
                     {
                        detailView.RefreshData();
                     }
                     Dirty = true;
                  }
               }
            }
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnNavigateSegmentBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
            ModelExplorerSettings.Concealment serConcealment = (ModelExplorerSettings.Concealment)_barLblSegment.Tag;

            // An index of 0 or more means a panorama image is open, so panorama mode is left
            // before navigating.
            if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
            {
               AlvoZoNET.ExitPanoramaMode();
            }
            // The target is the position of the segment's start image. The three coordinates go to
            // NavigateToPosition with 3000 as its last argument.
            double dX = AlvoZoNET.GetPanoramaImagePositionX(serConcealment.StartIndex);
            double dY = AlvoZoNET.GetPanoramaImagePositionY(serConcealment.StartIndex);
            double dZ = AlvoZoNET.GetPanoramaImagePositionZ(serConcealment.StartIndex);
            AlvoZoNET.NavigateToPosition(dX, dY, dZ, 3000);
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnPartMenuBeforePopup(object sender, CancelEventArgs e)
      {
         try
         {
            VariantWrapper serVariant = (VariantWrapper)_barLblPart.Tag;
            // Parts with an empty caption, such as a cloud variant without points, show the
            // not-available text instead.
            _barLblPart.Caption = string.IsNullOrEmpty(serVariant.Caption) ? global::AlvoZo.Properties.Resources.strNotAvailable : serVariant.Caption;

            _barBtnActive.Down = serVariant.Active;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnNavigateBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
            VariantWrapper variant = (VariantWrapper)_barLblPart.Tag;
            // Only the first index of one kind is used, preferring cloud, then panorama, then
            // mesh. A part with no variants does nothing.
            if (variant.CloudVariants.Count > 0)
            {
               AlvoZoNET.NavigateToCloudVariant(variant.CloudVariants[0]);
            }
            else if (variant.PanoramaVariants.Count > 0)
            {
               AlvoZoNET.NavigateToPanoramaVariant(variant.PanoramaVariants[0]);
            }
            else if (variant.MeshVariants.Count > 0)
            {
               AlvoZoNET.NavigateToMeshVariant(variant.MeshVariants[0]);
            }
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnActiveBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
            VariantWrapper variant = (VariantWrapper)_barLblPart.Tag;
            // Flips the part and writes the new flag to every cloud, panorama and mesh index it
            // holds. It then requests a render and refreshes the grid so the check box matches.
            variant.Active = !variant.Active;
            foreach (int iCloudVariant in variant.CloudVariants)
            {
               AlvoZoNET.SetCloudVariantActive(iCloudVariant, variant.Active ? 1 : 0);
            }
            foreach (int iPanoVariant in variant.PanoramaVariants)
            {
               AlvoZoNET.SetPanoramaVariantActive(iPanoVariant, variant.Active ? 1 : 0);
            }
            foreach (int iMeshVariant in variant.MeshVariants)
            {
               AlvoZoNET.SetMeshVariantActive(iMeshVariant, variant.Active ? 1 : 0);
            }
            AlvoZoNET.RequestRender();

            UpdatePartsGrid();
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnColorizeCloudByPartBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
            ModelExplorerSettings settings = (ModelExplorerSettings)_settings;
            // Down already holds the toggled state when ItemClick fires. It is stored in the
            // settings, mirrored to AlvoZoNET, and the settings event is fired so listeners reread
            // the flags.
            settings.ColorizeCloudByPart = _barBtnColorizeCloudByPart.Down;
            AlvoZoNET.SetVisible((int)AlvoZo_VISIBLE.CLOUD_COLORIZE_BYPART, _barBtnColorizeCloudByPart.Down ? 1 : 0);
            AlvoZoNET.FireSettingsChangedEvent();
            AlvoZoNET.RequestRender();

            Dirty = true;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnColorizePanoramaByPartBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
            ModelExplorerSettings settings = (ModelExplorerSettings)_settings;
            // Same sequence as the cloud toggle. PanoramaMarkersColoredByPart reads the value
            // stored here.
            settings.ColorizePanoramaByPart = _barBtnColorizePanoramaByPart.Down;
            AlvoZoNET.SetVisible((int)AlvoZo_VISIBLE.PANORAMA_COLORIZE_BYPART, _barBtnColorizePanoramaByPart.Down ? 1 : 0);
            AlvoZoNET.FireSettingsChangedEvent();
            AlvoZoNET.RequestRender();

            Dirty = true;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnColorizeMeshByPartBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
            ModelExplorerSettings settings = (ModelExplorerSettings)_settings;
            // Same sequence as the cloud toggle, applied to the mesh colorize flag.
            settings.ColorizeMeshByPart = _barBtnColorizeMeshByPart.Down;
            AlvoZoNET.SetVisible((int)AlvoZo_VISIBLE.MESH_COLORIZE_BYPART, _barBtnColorizeMeshByPart.Down ? 1 : 0);
            AlvoZoNET.FireSettingsChangedEvent();
            AlvoZoNET.RequestRender();

            Dirty = true;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnModelGridRowCellClick(object sender, RowCellClickEventArgs e)
      {
         try
         {
            // Negative handles are special rows such as the new-item row, so clicks on them are
            // ignored.
            if (e.RowHandle >= 0)
            {
               if (e.Button == MouseButtons.Left)
               {
                  if (e.Column == _colActive)
                  {
                     VariantWrapper variant = (VariantWrapper)_gvModel.GetRow(e.RowHandle);
                     // Updates the row object and repaints its row first, then pushes the new flag
                     // to every variant index the part holds.
                     variant.Active = !variant.Active;
                     _gvModel.RefreshRow(e.RowHandle);
                     foreach (int iCloudVariant in variant.CloudVariants)
                     {
                        AlvoZoNET.SetCloudVariantActive(iCloudVariant, variant.Active ? 1 : 0);
                     }
                     foreach (int iPanoVariant in variant.PanoramaVariants)
                     {
                        AlvoZoNET.SetPanoramaVariantActive(iPanoVariant, variant.Active ? 1 : 0);
                     }
                     foreach (int iMeshVariant in variant.MeshVariants)
                     {
                        AlvoZoNET.SetMeshVariantActive(iMeshVariant, variant.Active ? 1 : 0);
                     }
                     AlvoZoNET.RequestRender();
                     // Toggled here, so the cell's check editor doesn't toggle it back.
                     e.Handled = true;
                  }
               }
               else if (e.Button == MouseButtons.Right)
               {
                  VariantWrapper variant = (VariantWrapper)_gvModel.GetRow(e.RowHandle);
                  // Stores the clicked part where OnPartMenuBeforePopup and the part menu handlers
                  // read it. The menu opens at the click point converted to screen coordinates.
                  _barLblPart.Tag = variant;
                  _pmPart.ShowPopup(_gridModel.PointToScreen(e.Location));
               }
            }
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnModelGridCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
      {
         try
         {
            // Backs the unbound columns. Color is read and written through VariantWrapper.Color,
            // while the three kind flags are derived and read-only.
            VariantWrapper serVariant = (VariantWrapper)e.Row;
            if (e.Column == _colColor)
            {
               if (e.IsGetData)
               {
                  e.Value = serVariant.Color;
               }
               else
               {
                  serVariant.Color = (Color)e.Value;
               }
            }
            else if (e.Column == _colCloud)
            {
               if (e.IsGetData)
               {
                  // A part counts as having clouds if its single CloudVariant index is 0 or more,
                  // or its CloudVariants list is non-empty. For example, CloudVariant -1 with list
                  // [2] shows true.
                  e.Value = serVariant.CloudVariant >= 0 || serVariant.CloudVariants.Count > 0;
               }
            }
            else if (e.Column == _colPanorama)
            {
               if (e.IsGetData)
               {
                 e.Value = serVariant.PanoramaVariant >= 0 || serVariant.PanoramaVariants.Count > 0;
               }
            }
            else if (e.Column == _colMesh)
            {
               if (e.IsGetData)
               {
                  // Meshes are judged by the list alone.
                  e.Value = serVariant.MeshVariants.Count > 0;
               }
            }
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnModelGridValidateRow(object sender, ValidateRowEventArgs e)
      {
         try
         {
            // Runs when an edited row is committed. It pushes Active and Color to every variant
            // index of the part, with 1 as the last color argument, then requests a render.
            VariantWrapper serVariant = (VariantWrapper)e.Row;
            foreach (int iCloudVariant in serVariant.CloudVariants)
            {
               AlvoZoNET.SetCloudVariantActive(iCloudVariant, serVariant.Active ? 1 : 0);
               AlvoZoNET.SetCloudVariantColor(iCloudVariant, serVariant.Color.R, serVariant.Color.G, serVariant.Color.B, serVariant.Color.A, 1);
            }
            foreach (int iPanoVariant in serVariant.PanoramaVariants)
            {
               AlvoZoNET.SetPanoramaVariantActive(iPanoVariant, serVariant.Active ? 1 : 0);
               AlvoZoNET.SetPanoramaVariantColor(iPanoVariant, serVariant.Color.R, serVariant.Color.G, serVariant.Color.B, serVariant.Color.A, 1);

            }
            foreach (int iMeshVariant in serVariant.MeshVariants)
            {
               AlvoZoNET.SetMeshVariantActive(iMeshVariant, serVariant.Active ? 1 : 0);
               AlvoZoNET.SetMeshVariantColor(iMeshVariant, serVariant.Color.R, serVariant.Color.G, serVariant.Color.B, serVariant.Color.A, 1);
            }
            AlvoZoNET.RequestRender();

            Dirty = true;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
         finally
         {
            // Set in finally, so the row is always accepted, even when pushing to AlvoZoNET failed
            // and the error was shown instead.
            e.Valid = true;
         }
      }
      private void OnActiveEditValueChanged(object sender, EventArgs e)
      {
         // Closing the editor and posting the row at once commits a check-box change immediately,
         // which raises ValidateRow and pushes the flag.
         _gvModel.CloseEditor();
         _gvModel.UpdateCurrentRow();
      }
      private void OnShowAllBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
            ModelExplorerSettings settings = (ModelExplorerSettings)_settings;
            foreach (VariantWrapper serVariant in settings.Variants)
            {
               // Sets every part active and writes that to all of its variant indices.
               // UpdatePartsGrid then repaints the check boxes.
               serVariant.Active = true;
               foreach (int iCloudVariant in serVariant.CloudVariants)
               {
                  AlvoZoNET.SetCloudVariantActive(iCloudVariant, serVariant.Active ? 1 : 0);
               }
               foreach (int iPanoVariant in serVariant.PanoramaVariants)
               {
                  AlvoZoNET.SetPanoramaVariantActive(iPanoVariant, serVariant.Active ? 1 : 0);
               }
               foreach (int iMeshVariant in serVariant.MeshVariants)
               {
                  AlvoZoNET.SetMeshVariantActive(iMeshVariant, serVariant.Active ? 1 : 0);
               }
            }
            UpdatePartsGrid();

            Dirty = true;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnHideAllBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
            ModelExplorerSettings settings = (ModelExplorerSettings)_settings;
            foreach (VariantWrapper serVariant in settings.Variants)
            {
               // Mirror of show-all: every part and every variant index it holds is set inactive.
               serVariant.Active = false;
               foreach (int iCloudVariant in serVariant.CloudVariants)
               {
                  AlvoZoNET.SetCloudVariantActive(iCloudVariant, serVariant.Active ? 1 : 0);
               }
               foreach (int iPanoVariant in serVariant.PanoramaVariants)
               {
                  AlvoZoNET.SetPanoramaVariantActive(iPanoVariant, serVariant.Active ? 1 : 0);
               }
               foreach (int iMeshVariant in serVariant.MeshVariants)
               {
                  AlvoZoNET.SetMeshVariantActive(iMeshVariant, serVariant.Active ? 1 : 0);
               }
            }
            UpdatePartsGrid();

            Dirty = true;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnAutoActivationBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         try
         {
            ModelExplorerSettings settings = (ModelExplorerSettings)_settings;
            // Stored in the settings, which OnActiveVariantsChanged reads to decide whether to
            // move focus, and mirrored to AlvoZoNET for the toggle state.
            settings.AutoActivation = _barBtnAutoActivation.Down;
            AlvoZoNET.SetVisible((int)AlvoZo_VISIBLE.MODELEXPLORER_AUTOACTIVATION, settings.AutoActivation ? 1 : 0);
            AlvoZoNET.FireSettingsChangedEvent();

            Dirty = true;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnConcealmentActiveEditValueChanged(object sender, EventArgs e)
      {
         // Commits the check box in whichever view holds focus, normally a concealment detail
         // view. This raises its ValidateRow so the change is reapplied.
         if (_gridModel.FocusedView is not null)
         {
            _gridModel.FocusedView.CloseEditor();
            _gridModel.FocusedView.UpdateCurrentRow();
         }
      }
      private void OnConcealmentsGridRowCellClick(object sender, RowCellClickEventArgs e)
      {
         try
         {
            // Right is tested as a bit, so a click that reports more than one button still opens
            // the menu.
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
            {
               // The row is read from the clicked column's own view, which is the detail view of
               // that part, not the _gvConcealments template.
               ModelExplorerSettings.Concealment variant = (ModelExplorerSettings.Concealment)e.Column.View.GetRow(e.RowHandle);
               _barLblSegment.Tag = variant;
               _pmSegment.ShowPopup(_gridModel.PointToScreen(e.Location));
            }
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }
      private void OnConcealmentsGridValidateRow(object sender, ValidateRowEventArgs e)
      {
         try
         {
            // sender is the detail view instance. Its SourceRow is the parent part, whose
            // PanoramaVariant selects the route to rebuild.
            GridView view = (GridView)sender;
            ModelExplorerSettings.VariantWrapper serVariant = (ModelExplorerSettings.VariantWrapper)view.SourceRow;
            ApplyConcealments(serVariant.PanoramaVariant);

            Dirty = true;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
         finally
         {
            e.Valid = true;
         }
      }
      private void OnConfigureConcealmentBtnClick(object sender, ButtonPressedEventArgs e)
      {
         try
         {
            // Concealments cannot be configured in a default project. The user is told to save
            // first and nothing opens.
            if (Project.IsDefault)
            {
               TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strWarning, global::AlvoZo.Properties.Resources.strProjectSaveRequired, SystemIcons.Warning, MessageBoxButtons.OK);
               return;
            }

            // The button sits in a detail view, so the focused view's SourceRow is the parent
            // part. The focused concealment is passed for editing, or null when no data row is
            // focused, such as the new-item row.
            ModelExplorerSettings.VariantWrapper serVariant = (ModelExplorerSettings.VariantWrapper)_gridModel.FocusedView.SourceRow;
            int iRowHandle = ((GridView)_gridModel.FocusedView).FocusedRowHandle;
            ModelExplorerSettings.Concealment serConcealment = null;
            if (iRowHandle >= 0)
            {
               serConcealment = (ModelExplorerSettings.Concealment)((GridView)_gridModel.FocusedView).GetFocusedRow();
            }
            ConcealmentConfigurationForm form = new ConcealmentConfigurationForm(serVariant, serConcealment);
            form.Closed += OnConcealmentConfigurationFormClosed;
            // Shown modeless with this form as owner. The grid stays disabled and the notification
            // bar stays set until OnConcealmentConfigurationFormClosed runs.
            form.Show(this);
            _gridModel.Enabled = false;

            _notificationBar.Text = global::AlvoZo.Properties.Resources.strNotificationModelSegmentConcealmentStarted;
            CalleToControl.NotificationBar = _notificationBar;
         }
         catch (Exception ex)
         {
            ILog log = LogManager.GetLogger(this.GetType());
            log.Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex);
         }
      }

      #endregion
      // ************************************************************************
      #region Windows Form Designer generated code

      protected override void Dispose(bool disposing)
      {
         // components owns the two popup menus created with it in InitializeComponent, so they are
         // disposed here.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      /// <summary>
      /// Builds the part master view with _gvConcealments as its only detail level, the standalone
      /// toolbar and the part and segment menus, and attaches every handler in this form. Bar item
      /// Ids run from 1 to 13, below _mgrBar's MaxItemId of 14.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         ComponentResourceManager resources = new ComponentResourceManager(typeof(ModelExplorerForm));
         DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
         this._gvConcealments = new DevExpress.XtraGrid.Views.Grid.GridView();
         this._colConcealmentActive = new DevExpress.XtraGrid.Columns.GridColumn();
         this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
         this._colConcealmentStart = new DevExpress.XtraGrid.Columns.GridColumn();
         this._colConcealmentEnd = new DevExpress.XtraGrid.Columns.GridColumn();
         this._colConcealmentEdit = new DevExpress.XtraGrid.Columns.GridColumn();
         this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
         this._gridModel = new DevExpress.XtraGrid.GridControl();
         this._gvModel = new DevExpress.XtraGrid.Views.Grid.GridView();
         this._colActive = new DevExpress.XtraGrid.Columns.GridColumn();
         this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
         this._colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
         this._colCloud = new DevExpress.XtraGrid.Columns.GridColumn();
         this._colPanorama = new DevExpress.XtraGrid.Columns.GridColumn();
         this._colMesh = new DevExpress.XtraGrid.Columns.GridColumn();
         this._colColor = new DevExpress.XtraGrid.Columns.GridColumn();
         this.repositoryItemColorPickEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
         this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
         this._barModel = new DevExpress.XtraBars.Bar();
         this._barBtnShowAll = new DevExpress.XtraBars.BarButtonItem();
         this._barBtnHideAll = new DevExpress.XtraBars.BarButtonItem();
         this._barBtnAutoActivation = new DevExpress.XtraBars.BarButtonItem();
         this._barBtnColorizePanoramaByPart = new DevExpress.XtraBars.BarButtonItem();
         this._barBtnColorizeCloudByPart = new DevExpress.XtraBars.BarButtonItem();
         this._barBtnColorizeMeshByPart = new DevExpress.XtraBars.BarButtonItem();
         this._pmPart = new DevExpress.XtraBars.PopupMenu(this.components);
         this._barLblPart = new DevExpress.XtraBars.BarStaticItem();
         this._barBtnActive = new DevExpress.XtraBars.BarButtonItem();
         this._barBtnNavigate = new DevExpress.XtraBars.BarButtonItem();
         this._pmSegment = new DevExpress.XtraBars.PopupMenu(this.components);
         this._barLblSegment = new DevExpress.XtraBars.BarStaticItem();
         this._barBtnSegmentActive = new DevExpress.XtraBars.BarButtonItem();
         this._barBtnSegmentNavigate = new DevExpress.XtraBars.BarButtonItem();
         this._barBtnSegmentRemove = new DevExpress.XtraBars.BarButtonItem();
         this._pnlContent.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._gvConcealments)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._gridModel)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._gvModel)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._pmPart)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._pmSegment)).BeginInit();
         this.SuspendLayout();
         // 
         // _hlpProvider
         // 
         resources.ApplyResources(this._hlpProvider, "_hlpProvider");
         // 
         // _pnlContent
         // 
         resources.ApplyResources(this._pnlContent, "_pnlContent");
         this._pnlContent.Controls.Add(this._gridModel);
         this._pnlContent.Controls.Add(this.standaloneBarDockControl1);
         this._hlpProvider.SetHelpKeyword(this._pnlContent, resources.GetString("_pnlContent.HelpKeyword"));
         this._hlpProvider.SetHelpNavigator(this._pnlContent, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_pnlContent.HelpNavigator"))));
         this._hlpProvider.SetHelpString(this._pnlContent, resources.GetString("_pnlContent.HelpString"));
         this._hlpProvider.SetShowHelp(this._pnlContent, ((bool)(resources.GetObject("_pnlContent.ShowHelp"))));
         // 
         // _barStatus
         // 
         this._barStatus.OptionsBar.AllowQuickCustomization = false;
         this._barStatus.OptionsBar.DisableClose = true;
         this._barStatus.OptionsBar.DisableCustomization = true;
         this._barStatus.OptionsBar.DrawDragBorder = false;
         this._barStatus.OptionsBar.UseWholeRow = true;
         resources.ApplyResources(this._barStatus, "_barStatus");
         // 
         // _barBtnPreferences
         // 
         resources.ApplyResources(this._barBtnPreferences, "_barBtnPreferences");
         // 
         // _mgrBar
         // 
         this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barModel});
         this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories2")))});
         this._mgrBar.DockControls.Add(this.standaloneBarDockControl1);
         this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barBtnShowAll,
            this._barBtnHideAll,
            this._barBtnAutoActivation,
            this._barBtnColorizePanoramaByPart,
            this._barBtnColorizeCloudByPart,
            this._barLblPart,
            this._barBtnActive,
            this._barBtnNavigate,
            this._barLblSegment,
            this._barBtnSegmentActive,
            this._barBtnSegmentNavigate,
            this._barBtnSegmentRemove,
            this._barBtnColorizeMeshByPart});
         this._mgrBar.MaxItemId = 14;
         // 
         // _gvConcealments
         // 
         resources.ApplyResources(this._gvConcealments, "_gvConcealments");
         this._gvConcealments.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colConcealmentActive,
            this._colConcealmentStart,
            this._colConcealmentEnd,
            this._colConcealmentEdit});
         this._gvConcealments.GridControl = this._gridModel;
         this._gvConcealments.Name = "_gvConcealments";
         this._gvConcealments.OptionsCustomization.AllowColumnMoving = false;
         this._gvConcealments.OptionsCustomization.AllowFilter = false;
         this._gvConcealments.OptionsCustomization.AllowGroup = false;
         this._gvConcealments.OptionsCustomization.AllowQuickHideColumns = false;
         this._gvConcealments.OptionsMenu.EnableColumnMenu = false;
         this._gvConcealments.OptionsMenu.EnableFooterMenu = false;
         this._gvConcealments.OptionsMenu.EnableGroupPanelMenu = false;
         this._gvConcealments.OptionsSelection.EnableAppearanceFocusedCell = false;
         this._gvConcealments.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
         this._gvConcealments.OptionsView.ShowGroupPanel = false;
         this._gvConcealments.RowCellClick += OnConcealmentsGridRowCellClick;
         this._gvConcealments.ValidateRow += OnConcealmentsGridValidateRow;
         // 
         // _colConcealmentActive
         // 
         resources.ApplyResources(this._colConcealmentActive, "_colConcealmentActive");
         this._colConcealmentActive.ColumnEdit = this.repositoryItemCheckEdit2;
         this._colConcealmentActive.FieldName = "Active";
         this._colConcealmentActive.Name = "_colConcealmentActive";
         this._colConcealmentActive.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
         this._colConcealmentActive.OptionsColumn.AllowIncrementalSearch = false;
         this._colConcealmentActive.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
         this._colConcealmentActive.OptionsColumn.AllowMove = false;
         this._colConcealmentActive.OptionsColumn.AllowShowHide = false;
         this._colConcealmentActive.OptionsColumn.AllowSize = false;
         this._colConcealmentActive.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
         this._colConcealmentActive.OptionsColumn.FixedWidth = true;
         this._colConcealmentActive.OptionsFilter.AllowFilter = false;
         // 
         // repositoryItemCheckEdit2
         // 
         resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
         this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
         this.repositoryItemCheckEdit2.EditValueChanged += OnConcealmentActiveEditValueChanged;
         // 
         // _colConcealmentStart
         // 
         resources.ApplyResources(this._colConcealmentStart, "_colConcealmentStart");
         this._colConcealmentStart.FieldName = "StartIndex";
         this._colConcealmentStart.Name = "_colConcealmentStart";
         this._colConcealmentStart.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
         this._colConcealmentStart.OptionsColumn.AllowIncrementalSearch = false;
         this._colConcealmentStart.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
         this._colConcealmentStart.OptionsColumn.AllowMove = false;
         this._colConcealmentStart.OptionsColumn.AllowShowHide = false;
         this._colConcealmentStart.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
         this._colConcealmentStart.OptionsColumn.ReadOnly = true;
         this._colConcealmentStart.OptionsFilter.AllowFilter = false;
         // 
         // _colConcealmentEnd
         // 
         resources.ApplyResources(this._colConcealmentEnd, "_colConcealmentEnd");
         this._colConcealmentEnd.FieldName = "EndIndex";
         this._colConcealmentEnd.Name = "_colConcealmentEnd";
         this._colConcealmentEnd.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
         this._colConcealmentEnd.OptionsColumn.AllowIncrementalSearch = false;
         this._colConcealmentEnd.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
         this._colConcealmentEnd.OptionsColumn.AllowMove = false;
         this._colConcealmentEnd.OptionsColumn.AllowShowHide = false;
         this._colConcealmentEnd.OptionsColumn.AllowSize = false;
         this._colConcealmentEnd.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
         this._colConcealmentEnd.OptionsColumn.ReadOnly = true;
         this._colConcealmentEnd.OptionsFilter.AllowFilter = false;
         // 
         // _colConcealmentEdit
         // 
         resources.ApplyResources(this._colConcealmentEdit, "_colConcealmentEdit");
         this._colConcealmentEdit.ColumnEdit = this.repositoryItemButtonEdit1;
         this._colConcealmentEdit.FieldName = "_colConcealmentEdit";
         this._colConcealmentEdit.Name = "_colConcealmentEdit";
         this._colConcealmentEdit.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
         this._colConcealmentEdit.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
         this._colConcealmentEdit.OptionsColumn.AllowMove = false;
         this._colConcealmentEdit.OptionsColumn.AllowShowHide = false;
         this._colConcealmentEdit.OptionsColumn.AllowSize = false;
         this._colConcealmentEdit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
         this._colConcealmentEdit.OptionsColumn.FixedWidth = true;
         this._colConcealmentEdit.OptionsColumn.ShowCaption = false;
         this._colConcealmentEdit.OptionsFilter.AllowFilter = false;
         this._colConcealmentEdit.UnboundType = DevExpress.Data.UnboundColumnType.Object;
         // 
         // repositoryItemButtonEdit1
         // 
         resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
         this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.repositoryItemButtonEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemButtonEdit1.Mask.AutoComplete")));
         this.repositoryItemButtonEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemButtonEdit1.Mask.BeepOnError")));
         this.repositoryItemButtonEdit1.Mask.EditMask = resources.GetString("repositoryItemButtonEdit1.Mask.EditMask");
         this.repositoryItemButtonEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemButtonEdit1.Mask.IgnoreMaskBlank")));
         this.repositoryItemButtonEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemButtonEdit1.Mask.MaskType")));
         this.repositoryItemButtonEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemButtonEdit1.Mask.PlaceHolder")));
         this.repositoryItemButtonEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemButtonEdit1.Mask.SaveLiteral")));
         this.repositoryItemButtonEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemButtonEdit1.Mask.ShowPlaceHolders")));
         this.repositoryItemButtonEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemButtonEdit1.Mask.UseMaskAsDisplayFormat")));
         this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
         this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
         this.repositoryItemButtonEdit1.ButtonClick += OnConfigureConcealmentBtnClick;
         // 
         // _gridModel
         // 
         resources.ApplyResources(this._gridModel, "_gridModel");
         this._gridModel.Cursor = System.Windows.Forms.Cursors.Default;
         // 
         // 
         // 
         this._gridModel.EmbeddedNavigator.AccessibleDescription = resources.GetString("_gridModel_EmbeddedNavigator.AccessibleDescription");
         this._gridModel.EmbeddedNavigator.AccessibleName = resources.GetString("_gridModel_EmbeddedNavigator.AccessibleName");
         ((DevExpress.XtraEditors.BaseControl)this._gridModel.EmbeddedNavigator).AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("_gridModel_EmbeddedNavigator.AllowHtmlTextInToolTip")));
         this._gridModel.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_gridModel_EmbeddedNavigator.Anchor")));
         this._gridModel.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_gridModel_EmbeddedNavigator.BackgroundImage")));
         this._gridModel.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("_gridModel_EmbeddedNavigator.BackgroundImageLayout")));
         this._gridModel.EmbeddedNavigator.Buttons.Append.Enabled = false;
         this._gridModel.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("_gridModel_EmbeddedNavigator.Buttons.Append");
         this._gridModel.EmbeddedNavigator.Buttons.Append.Visible = false;
         this._gridModel.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
         this._gridModel.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("_gridModel_EmbeddedNavigator.Buttons.CancelEdit");
         this._gridModel.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
         this._gridModel.EmbeddedNavigator.Buttons.Edit.Enabled = false;
         this._gridModel.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("_gridModel_EmbeddedNavigator.Buttons.Edit");
         this._gridModel.EmbeddedNavigator.Buttons.Edit.Visible = false;
         this._gridModel.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
         this._gridModel.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("_gridModel_EmbeddedNavigator.Buttons.EndEdit");
         this._gridModel.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
         this._gridModel.EmbeddedNavigator.Buttons.Remove.Enabled = false;
         this._gridModel.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("_gridModel_EmbeddedNavigator.Buttons.Remove");
         this._gridModel.EmbeddedNavigator.Buttons.Remove.Visible = false;
         this._gridModel.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_gridModel_EmbeddedNavigator.ImeMode")));
         this._gridModel.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("_gridModel_EmbeddedNavigator.MaximumSize")));
         this._gridModel.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("_gridModel_EmbeddedNavigator.TextLocation")));
         ((DevExpress.XtraEditors.BaseControl)this._gridModel.EmbeddedNavigator).ToolTip = resources.GetString("_gridModel_EmbeddedNavigator.ToolTip");
         ((DevExpress.XtraEditors.BaseControl)this._gridModel.EmbeddedNavigator).ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("_gridModel_EmbeddedNavigator.ToolTipIconType")));
         ((DevExpress.XtraEditors.BaseControl)this._gridModel.EmbeddedNavigator).ToolTipTitle = resources.GetString("_gridModel_EmbeddedNavigator.ToolTipTitle");
         this._hlpProvider.SetHelpKeyword(this._gridModel, resources.GetString("_gridModel.HelpKeyword"));
         this._hlpProvider.SetHelpNavigator(this._gridModel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_gridModel.HelpNavigator"))));
         this._hlpProvider.SetHelpString(this._gridModel, resources.GetString("_gridModel.HelpString"));
         gridLevelNode1.LevelTemplate = this._gvConcealments;
         gridLevelNode1.RelationName = "_gvConcealments";
         this._gridModel.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
         this._gridModel.MainView = this._gvModel;
         this._gridModel.MenuManager = this._mgrBar;
         this._gridModel.Name = "_gridModel";
         this._gridModel.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemColorPickEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemButtonEdit1});
         this._hlpProvider.SetShowHelp(this._gridModel, ((bool)(resources.GetObject("_gridModel.ShowHelp"))));
         this._gridModel.ShowOnlyPredefinedDetails = true;
         this._gridModel.UseEmbeddedNavigator = true;
         this._gridModel.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gvModel,
            this._gvConcealments});
         // 
         // _gvModel
         // 
         resources.ApplyResources(this._gvModel, "_gvModel");
         this._gvModel.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colActive,
            this._colCaption,
            this._colCloud,
            this._colPanorama,
            this._colMesh,
            this._colColor});
         this._gvModel.GridControl = this._gridModel;
         this._gvModel.Name = "_gvModel";
         this._gvModel.OptionsCustomization.AllowColumnMoving = false;
         this._gvModel.OptionsCustomization.AllowFilter = false;
         this._gvModel.OptionsCustomization.AllowGroup = false;
         this._gvModel.OptionsCustomization.AllowQuickHideColumns = false;
         this._gvModel.OptionsDetail.AllowExpandEmptyDetails = true;
         this._gvModel.OptionsDetail.AllowZoomDetail = false;
         this._gvModel.OptionsDetail.ShowDetailTabs = false;
         this._gvModel.OptionsMenu.EnableColumnMenu = false;
         this._gvModel.OptionsMenu.EnableFooterMenu = false;
         this._gvModel.OptionsMenu.EnableGroupPanelMenu = false;
         this._gvModel.OptionsSelection.EnableAppearanceFocusedCell = false;
         this._gvModel.OptionsView.ShowGroupPanel = false;
         this._gvModel.RowCellClick += OnModelGridRowCellClick;
         this._gvModel.ValidateRow += OnModelGridValidateRow;
         this._gvModel.CustomUnboundColumnData += OnModelGridCustomUnboundColumnData;
         // 
         // _colActive
         // 
         resources.ApplyResources(this._colActive, "_colActive");
         this._colActive.ColumnEdit = this.repositoryItemCheckEdit1;
         this._colActive.FieldName = "Active";
         this._colActive.Name = "_colActive";
         this._colActive.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
         this._colActive.OptionsColumn.AllowMove = false;
         this._colActive.OptionsColumn.AllowShowHide = false;
         this._colActive.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
         this._colActive.OptionsColumn.FixedWidth = true;
         this._colActive.OptionsFilter.AllowFilter = false;
         // 
         // repositoryItemCheckEdit1
         // 
         resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
         this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
         this.repositoryItemCheckEdit1.EditValueChanged += OnActiveEditValueChanged;
         // 
         // _colCaption
         // 
         resources.ApplyResources(this._colCaption, "_colCaption");
         this._colCaption.FieldName = "Caption";
         this._colCaption.Name = "_colCaption";
         this._colCaption.OptionsColumn.AllowEdit = false;
         this._colCaption.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
         this._colCaption.OptionsColumn.AllowMove = false;
         this._colCaption.OptionsColumn.AllowShowHide = false;
         this._colCaption.OptionsColumn.ReadOnly = true;
         this._colCaption.OptionsFilter.AllowFilter = false;
         // 
         // _colCloud
         // 
         resources.ApplyResources(this._colCloud, "_colCloud");
         this._colCloud.FieldName = "_colCloud";
         this._colCloud.Name = "_colCloud";
         this._colCloud.OptionsColumn.AllowEdit = false;
         this._colCloud.OptionsColumn.AllowFocus = false;
         this._colCloud.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
         this._colCloud.OptionsColumn.AllowMove = false;
         this._colCloud.OptionsColumn.AllowShowHide = false;
         this._colCloud.OptionsColumn.AllowSize = false;
         this._colCloud.OptionsColumn.FixedWidth = true;
         this._colCloud.OptionsColumn.ReadOnly = true;
         this._colCloud.OptionsFilter.AllowAutoFilter = false;
         this._colCloud.OptionsFilter.AllowFilter = false;
         this._colCloud.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
         // 
         // _colPanorama
         // 
         resources.ApplyResources(this._colPanorama, "_colPanorama");
         this._colPanorama.FieldName = "_colPanorama";
         this._colPanorama.Name = "_colPanorama";
         this._colPanorama.OptionsColumn.AllowEdit = false;
         this._colPanorama.OptionsColumn.AllowFocus = false;
         this._colPanorama.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
         this._colPanorama.OptionsColumn.AllowMove = false;
         this._colPanorama.OptionsColumn.AllowShowHide = false;
         this._colPanorama.OptionsColumn.AllowSize = false;
         this._colPanorama.OptionsColumn.FixedWidth = true;
         this._colPanorama.OptionsColumn.ReadOnly = true;
         this._colPanorama.OptionsFilter.AllowAutoFilter = false;
         this._colPanorama.OptionsFilter.AllowFilter = false;
         this._colPanorama.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
         // 
         // _colMesh
         // 
         resources.ApplyResources(this._colMesh, "_colMesh");
         this._colMesh.FieldName = "_colMesh";
         this._colMesh.Name = "_colMesh";
         this._colMesh.OptionsColumn.AllowEdit = false;
         this._colMesh.OptionsColumn.AllowFocus = false;
         this._colMesh.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
         this._colMesh.OptionsColumn.AllowMove = false;
         this._colMesh.OptionsColumn.AllowShowHide = false;
         this._colMesh.OptionsColumn.AllowSize = false;
         this._colMesh.OptionsColumn.FixedWidth = true;
         this._colMesh.OptionsColumn.ReadOnly = true;
         this._colMesh.OptionsFilter.AllowAutoFilter = false;
         this._colMesh.OptionsFilter.AllowFilter = false;
         this._colMesh.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
         // 
         // _colColor
         // 
         resources.ApplyResources(this._colColor, "_colColor");
         this._colColor.ColumnEdit = this.repositoryItemColorPickEdit1;
         this._colColor.FieldName = "_colColor";
         this._colColor.Name = "_colColor";
         this._colColor.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
         this._colColor.OptionsColumn.AllowMove = false;
         this._colColor.OptionsColumn.AllowShowHide = false;
         this._colColor.OptionsColumn.AllowSize = false;
         this._colColor.OptionsColumn.FixedWidth = true;
         this._colColor.OptionsFilter.AllowAutoFilter = false;
         this._colColor.OptionsFilter.AllowFilter = false;
         this._colColor.UnboundType = DevExpress.Data.UnboundColumnType.Object;
         // 
         // repositoryItemColorPickEdit1
         // 
         resources.ApplyResources(this.repositoryItemColorPickEdit1, "repositoryItemColorPickEdit1");
         this.repositoryItemColorPickEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorPickEdit1.Buttons"))))});
         this.repositoryItemColorPickEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemColorPickEdit1.Mask.AutoComplete")));
         this.repositoryItemColorPickEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemColorPickEdit1.Mask.BeepOnError")));
         this.repositoryItemColorPickEdit1.Mask.EditMask = resources.GetString("repositoryItemColorPickEdit1.Mask.EditMask");
         this.repositoryItemColorPickEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemColorPickEdit1.Mask.IgnoreMaskBlank")));
         this.repositoryItemColorPickEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemColorPickEdit1.Mask.MaskType")));
         this.repositoryItemColorPickEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemColorPickEdit1.Mask.PlaceHolder")));
         this.repositoryItemColorPickEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemColorPickEdit1.Mask.SaveLiteral")));
         this.repositoryItemColorPickEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemColorPickEdit1.Mask.ShowPlaceHolders")));
         this.repositoryItemColorPickEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemColorPickEdit1.Mask.UseMaskAsDisplayFormat")));
         this.repositoryItemColorPickEdit1.Name = "repositoryItemColorPickEdit1";
         // 
         // standaloneBarDockControl1
         // 
         resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
         this.standaloneBarDockControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("standaloneBarDockControl1.Appearance.FontSizeDelta")));
         this.standaloneBarDockControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("standaloneBarDockControl1.Appearance.FontStyleDelta")));
         this.standaloneBarDockControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("standaloneBarDockControl1.Appearance.GradientMode")));
         this.standaloneBarDockControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("standaloneBarDockControl1.Appearance.Image")));
         this.standaloneBarDockControl1.CausesValidation = false;
         this._hlpProvider.SetHelpKeyword(this.standaloneBarDockControl1, resources.GetString("standaloneBarDockControl1.HelpKeyword"));
         this._hlpProvider.SetHelpNavigator(this.standaloneBarDockControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("standaloneBarDockControl1.HelpNavigator"))));
         this._hlpProvider.SetHelpString(this.standaloneBarDockControl1, resources.GetString("standaloneBarDockControl1.HelpString"));
         this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
         this._hlpProvider.SetShowHelp(this.standaloneBarDockControl1, ((bool)(resources.GetObject("standaloneBarDockControl1.ShowHelp"))));
         // 
         // _barModel
         // 
         this._barModel.BarName = "Tools";
         this._barModel.DockCol = 0;
         this._barModel.DockRow = 0;
         this._barModel.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
         this._barModel.FloatLocation = new System.Drawing.Point(377, 275);
         this._barModel.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnShowAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnHideAll),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnAutoActivation, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnColorizePanoramaByPart, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnColorizeCloudByPart),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnColorizeMeshByPart)});
         this._barModel.OptionsBar.AllowCollapse = true;
         this._barModel.OptionsBar.AllowDelete = true;
         this._barModel.OptionsBar.AllowQuickCustomization = false;
         this._barModel.OptionsBar.AllowRename = true;
         this._barModel.OptionsBar.DisableClose = true;
         this._barModel.OptionsBar.DisableCustomization = true;
         this._barModel.OptionsBar.DrawBorder = false;
         this._barModel.OptionsBar.DrawDragBorder = false;
         this._barModel.OptionsBar.UseWholeRow = true;
         this._barModel.StandaloneBarDockControl = this.standaloneBarDockControl1;
         resources.ApplyResources(this._barModel, "_barModel");
         // 
         // _barBtnShowAll
         // 
         resources.ApplyResources(this._barBtnShowAll, "_barBtnShowAll");
         this._barBtnShowAll.CategoryGuid = new System.Guid("4db96259-598f-441c-b7e4-12e0f62686cb");
         this._barBtnShowAll.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnShowAll.Glyph")));
         this._barBtnShowAll.Id = 1;
         this._barBtnShowAll.Name = "_barBtnShowAll";
         this._barBtnShowAll.ItemClick += OnShowAllBtnClick;
         // 
         // _barBtnHideAll
         // 
         resources.ApplyResources(this._barBtnHideAll, "_barBtnHideAll");
         this._barBtnHideAll.CategoryGuid = new System.Guid("4db96259-598f-441c-b7e4-12e0f62686cb");
         this._barBtnHideAll.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnHideAll.Glyph")));
         this._barBtnHideAll.Id = 2;
         this._barBtnHideAll.Name = "_barBtnHideAll";
         this._barBtnHideAll.ItemClick += OnHideAllBtnClick;
         // 
         // _barBtnAutoActivation
         // 
         resources.ApplyResources(this._barBtnAutoActivation, "_barBtnAutoActivation");
         this._barBtnAutoActivation.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
         this._barBtnAutoActivation.CategoryGuid = new System.Guid("4db96259-598f-441c-b7e4-12e0f62686cb");
         this._barBtnAutoActivation.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnAutoActivation.Glyph")));
         this._barBtnAutoActivation.Id = 3;
         this._barBtnAutoActivation.Name = "_barBtnAutoActivation";
         this._barBtnAutoActivation.ItemClick += OnAutoActivationBtnClick;
         // 
         // _barBtnColorizePanoramaByPart
         // 
         resources.ApplyResources(this._barBtnColorizePanoramaByPart, "_barBtnColorizePanoramaByPart");
         this._barBtnColorizePanoramaByPart.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
         this._barBtnColorizePanoramaByPart.CategoryGuid = new System.Guid("4db96259-598f-441c-b7e4-12e0f62686cb");
         this._barBtnColorizePanoramaByPart.Glyph = global::AlvoZo.Properties.Resources.imgColoredMarker16;
         this._barBtnColorizePanoramaByPart.Id = 4;
         this._barBtnColorizePanoramaByPart.Name = "_barBtnColorizePanoramaByPart";
         this._barBtnColorizePanoramaByPart.ItemClick += OnColorizePanoramaByPartBtnClick;
         // 
         // _barBtnColorizeCloudByPart
         // 
         resources.ApplyResources(this._barBtnColorizeCloudByPart, "_barBtnColorizeCloudByPart");
         this._barBtnColorizeCloudByPart.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
         this._barBtnColorizeCloudByPart.CategoryGuid = new System.Guid("4db96259-598f-441c-b7e4-12e0f62686cb");
         this._barBtnColorizeCloudByPart.Glyph = global::AlvoZo.Properties.Resources.imgColoredPoints16;
         this._barBtnColorizeCloudByPart.Id = 5;
         this._barBtnColorizeCloudByPart.Name = "_barBtnColorizeCloudByPart";
         this._barBtnColorizeCloudByPart.ItemClick += OnColorizeCloudByPartBtnClick;
         // 
         // _barBtnColorizeMeshByPart
         // 
         resources.ApplyResources(this._barBtnColorizeMeshByPart, "_barBtnColorizeMeshByPart");
         this._barBtnColorizeMeshByPart.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
         this._barBtnColorizeMeshByPart.CategoryGuid = new System.Guid("4db96259-598f-441c-b7e4-12e0f62686cb");
         this._barBtnColorizeMeshByPart.Glyph = global::AlvoZo.Properties.Resources.imgColoredMesh16;
         this._barBtnColorizeMeshByPart.Id = 13;
         this._barBtnColorizeMeshByPart.Name = "_barBtnColorizeMeshByPart";
         this._barBtnColorizeMeshByPart.ItemClick += OnColorizeMeshByPartBtnClick;
         // 
         // _pmPart
         // 
         this._pmPart.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblPart),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnActive, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNavigate, true)});
         this._pmPart.Manager = this._mgrBar;
         this._pmPart.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("_pmPart.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
         this._pmPart.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_pmPart.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
         this._pmPart.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_pmPart.MenuAppearance.HeaderItemAppearance.GradientMode")));
         this._pmPart.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("_pmPart.MenuAppearance.HeaderItemAppearance.Image")));
         this._pmPart.Name = "_pmPart";
         this._pmPart.BeforePopup += OnPartMenuBeforePopup;
         // 
         // _barLblPart
         // 
         resources.ApplyResources(this._barLblPart, "_barLblPart");
         this._barLblPart.CategoryGuid = new System.Guid("6109177c-7a45-4df5-ab97-57befc500ac4");
         this._barLblPart.Glyph = global::AlvoZo.Properties.Resources.imgExplorer16;
         this._barLblPart.Id = 6;
         this._barLblPart.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblPart.ItemAppearance.Disabled.Font")));
         this._barLblPart.ItemAppearance.Disabled.FontSizeDelta = ((int)(resources.GetObject("_barLblPart.ItemAppearance.Disabled.FontSizeDelta")));
         this._barLblPart.ItemAppearance.Disabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblPart.ItemAppearance.Disabled.FontStyleDelta")));
         this._barLblPart.ItemAppearance.Disabled.Options.UseFont = true;
         this._barLblPart.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblPart.ItemAppearance.Hovered.Font")));
         this._barLblPart.ItemAppearance.Hovered.FontSizeDelta = ((int)(resources.GetObject("_barLblPart.ItemAppearance.Hovered.FontSizeDelta")));
         this._barLblPart.ItemAppearance.Hovered.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblPart.ItemAppearance.Hovered.FontStyleDelta")));
         this._barLblPart.ItemAppearance.Hovered.Options.UseFont = true;
         this._barLblPart.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblPart.ItemAppearance.Normal.Font")));
         this._barLblPart.ItemAppearance.Normal.FontSizeDelta = ((int)(resources.GetObject("_barLblPart.ItemAppearance.Normal.FontSizeDelta")));
         this._barLblPart.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblPart.ItemAppearance.Normal.FontStyleDelta")));
         this._barLblPart.ItemAppearance.Normal.Options.UseFont = true;
         this._barLblPart.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblPart.ItemAppearance.Pressed.Font")));
         this._barLblPart.ItemAppearance.Pressed.FontSizeDelta = ((int)(resources.GetObject("_barLblPart.ItemAppearance.Pressed.FontSizeDelta")));
         this._barLblPart.ItemAppearance.Pressed.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblPart.ItemAppearance.Pressed.FontStyleDelta")));
         this._barLblPart.ItemAppearance.Pressed.Options.UseFont = true;
         this._barLblPart.ItemInMenuAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblPart.ItemInMenuAppearance.Disabled.Font")));
         this._barLblPart.ItemInMenuAppearance.Disabled.FontSizeDelta = ((int)(resources.GetObject("_barLblPart.ItemInMenuAppearance.Disabled.FontSizeDelta")));
         this._barLblPart.ItemInMenuAppearance.Disabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblPart.ItemInMenuAppearance.Disabled.FontStyleDelta")));
         this._barLblPart.ItemInMenuAppearance.Disabled.Options.UseFont = true;
         this._barLblPart.ItemInMenuAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblPart.ItemInMenuAppearance.Hovered.Font")));
         this._barLblPart.ItemInMenuAppearance.Hovered.FontSizeDelta = ((int)(resources.GetObject("_barLblPart.ItemInMenuAppearance.Hovered.FontSizeDelta")));
         this._barLblPart.ItemInMenuAppearance.Hovered.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblPart.ItemInMenuAppearance.Hovered.FontStyleDelta")));
         this._barLblPart.ItemInMenuAppearance.Hovered.Options.UseFont = true;
         this._barLblPart.ItemInMenuAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblPart.ItemInMenuAppearance.Normal.Font")));
         this._barLblPart.ItemInMenuAppearance.Normal.FontSizeDelta = ((int)(resources.GetObject("_barLblPart.ItemInMenuAppearance.Normal.FontSizeDelta")));
         this._barLblPart.ItemInMenuAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblPart.ItemInMenuAppearance.Normal.FontStyleDelta")));
         this._barLblPart.ItemInMenuAppearance.Normal.Options.UseFont = true;
         this._barLblPart.ItemInMenuAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblPart.ItemInMenuAppearance.Pressed.Font")));
         this._barLblPart.ItemInMenuAppearance.Pressed.FontSizeDelta = ((int)(resources.GetObject("_barLblPart.ItemInMenuAppearance.Pressed.FontSizeDelta")));
         this._barLblPart.ItemInMenuAppearance.Pressed.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblPart.ItemInMenuAppearance.Pressed.FontStyleDelta")));
         this._barLblPart.ItemInMenuAppearance.Pressed.Options.UseFont = true;
         this._barLblPart.Name = "_barLblPart";
         this._barLblPart.TextAlignment = System.Drawing.StringAlignment.Near;
         // 
         // _barBtnActive
         // 
         resources.ApplyResources(this._barBtnActive, "_barBtnActive");
         this._barBtnActive.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
         this._barBtnActive.CategoryGuid = new System.Guid("6109177c-7a45-4df5-ab97-57befc500ac4");
         this._barBtnActive.Id = 8;
         this._barBtnActive.Name = "_barBtnActive";
         this._barBtnActive.ItemClick += OnActiveBtnClick;
         // 
         // _barBtnNavigate
         // 
         resources.ApplyResources(this._barBtnNavigate, "_barBtnNavigate");
         this._barBtnNavigate.CategoryGuid = new System.Guid("6109177c-7a45-4df5-ab97-57befc500ac4");
         this._barBtnNavigate.Id = 7;
         this._barBtnNavigate.Name = "_barBtnNavigate";
         this._barBtnNavigate.ItemClick += OnNavigateBtnClick;
         // 
         // _pmSegment
         // 
         this._pmSegment.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblSegment),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnSegmentActive, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnSegmentNavigate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnSegmentRemove, true)});
         this._pmSegment.Manager = this._mgrBar;
         this._pmSegment.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("_pmSegment.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
         this._pmSegment.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_pmSegment.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
         this._pmSegment.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_pmSegment.MenuAppearance.HeaderItemAppearance.GradientMode")));
         this._pmSegment.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("_pmSegment.MenuAppearance.HeaderItemAppearance.Image")));
         this._pmSegment.Name = "_pmSegment";
         this._pmSegment.BeforePopup += OnSegmentMenuBeforePopup;
         // 
         // _barLblSegment
         // 
         resources.ApplyResources(this._barLblSegment, "_barLblSegment");
         this._barLblSegment.CategoryGuid = new System.Guid("c564e528-6801-4164-9079-2ff798c4e76e");
         this._barLblSegment.Glyph = global::AlvoZo.Properties.Resources.imgExplorer16;
         this._barLblSegment.Id = 9;
         this._barLblSegment.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblSegment.ItemAppearance.Disabled.Font")));
         this._barLblSegment.ItemAppearance.Disabled.FontSizeDelta = ((int)(resources.GetObject("_barLblSegment.ItemAppearance.Disabled.FontSizeDelta")));
         this._barLblSegment.ItemAppearance.Disabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblSegment.ItemAppearance.Disabled.FontStyleDelta")));
         this._barLblSegment.ItemAppearance.Disabled.Options.UseFont = true;
         this._barLblSegment.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblSegment.ItemAppearance.Hovered.Font")));
         this._barLblSegment.ItemAppearance.Hovered.FontSizeDelta = ((int)(resources.GetObject("_barLblSegment.ItemAppearance.Hovered.FontSizeDelta")));
         this._barLblSegment.ItemAppearance.Hovered.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblSegment.ItemAppearance.Hovered.FontStyleDelta")));
         this._barLblSegment.ItemAppearance.Hovered.Options.UseFont = true;
         this._barLblSegment.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblSegment.ItemAppearance.Normal.Font")));
         this._barLblSegment.ItemAppearance.Normal.FontSizeDelta = ((int)(resources.GetObject("_barLblSegment.ItemAppearance.Normal.FontSizeDelta")));
         this._barLblSegment.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblSegment.ItemAppearance.Normal.FontStyleDelta")));
         this._barLblSegment.ItemAppearance.Normal.Options.UseFont = true;
         this._barLblSegment.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblSegment.ItemAppearance.Pressed.Font")));
         this._barLblSegment.ItemAppearance.Pressed.FontSizeDelta = ((int)(resources.GetObject("_barLblSegment.ItemAppearance.Pressed.FontSizeDelta")));
         this._barLblSegment.ItemAppearance.Pressed.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblSegment.ItemAppearance.Pressed.FontStyleDelta")));
         this._barLblSegment.ItemAppearance.Pressed.Options.UseFont = true;
         this._barLblSegment.ItemInMenuAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblSegment.ItemInMenuAppearance.Disabled.Font")));
         this._barLblSegment.ItemInMenuAppearance.Disabled.FontSizeDelta = ((int)(resources.GetObject("_barLblSegment.ItemInMenuAppearance.Disabled.FontSizeDelta")));
         this._barLblSegment.ItemInMenuAppearance.Disabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblSegment.ItemInMenuAppearance.Disabled.FontStyleDelta")));
         this._barLblSegment.ItemInMenuAppearance.Disabled.Options.UseFont = true;
         this._barLblSegment.ItemInMenuAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblSegment.ItemInMenuAppearance.Hovered.Font")));
         this._barLblSegment.ItemInMenuAppearance.Hovered.FontSizeDelta = ((int)(resources.GetObject("_barLblSegment.ItemInMenuAppearance.Hovered.FontSizeDelta")));
         this._barLblSegment.ItemInMenuAppearance.Hovered.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblSegment.ItemInMenuAppearance.Hovered.FontStyleDelta")));
         this._barLblSegment.ItemInMenuAppearance.Hovered.Options.UseFont = true;
         this._barLblSegment.ItemInMenuAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblSegment.ItemInMenuAppearance.Normal.Font")));
         this._barLblSegment.ItemInMenuAppearance.Normal.FontSizeDelta = ((int)(resources.GetObject("_barLblSegment.ItemInMenuAppearance.Normal.FontSizeDelta")));
         this._barLblSegment.ItemInMenuAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblSegment.ItemInMenuAppearance.Normal.FontStyleDelta")));
         this._barLblSegment.ItemInMenuAppearance.Normal.Options.UseFont = true;
         this._barLblSegment.ItemInMenuAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblSegment.ItemInMenuAppearance.Pressed.Font")));
         this._barLblSegment.ItemInMenuAppearance.Pressed.FontSizeDelta = ((int)(resources.GetObject("_barLblSegment.ItemInMenuAppearance.Pressed.FontSizeDelta")));
         this._barLblSegment.ItemInMenuAppearance.Pressed.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblSegment.ItemInMenuAppearance.Pressed.FontStyleDelta")));
         this._barLblSegment.ItemInMenuAppearance.Pressed.Options.UseFont = true;
         this._barLblSegment.Name = "_barLblSegment";
         this._barLblSegment.TextAlignment = System.Drawing.StringAlignment.Near;
         // 
         // _barBtnSegmentActive
         // 
         resources.ApplyResources(this._barBtnSegmentActive, "_barBtnSegmentActive");
         this._barBtnSegmentActive.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
         this._barBtnSegmentActive.CategoryGuid = new System.Guid("c564e528-6801-4164-9079-2ff798c4e76e");
         this._barBtnSegmentActive.Id = 10;
         this._barBtnSegmentActive.Name = "_barBtnSegmentActive";
         this._barBtnSegmentActive.ItemClick += OnActiveSegmentBtnClick;
         // 
         // _barBtnSegmentNavigate
         // 
         resources.ApplyResources(this._barBtnSegmentNavigate, "_barBtnSegmentNavigate");
         this._barBtnSegmentNavigate.CategoryGuid = new System.Guid("c564e528-6801-4164-9079-2ff798c4e76e");
         this._barBtnSegmentNavigate.Id = 11;
         this._barBtnSegmentNavigate.Name = "_barBtnSegmentNavigate";
         this._barBtnSegmentNavigate.ItemClick += OnNavigateSegmentBtnClick;
         // 
         // _barBtnSegmentRemove
         // 
         resources.ApplyResources(this._barBtnSegmentRemove, "_barBtnSegmentRemove");
         this._barBtnSegmentRemove.CategoryGuid = new System.Guid("c564e528-6801-4164-9079-2ff798c4e76e");
         this._barBtnSegmentRemove.Id = 12;
         this._barBtnSegmentRemove.Name = "_barBtnSegmentRemove";
         this._barBtnSegmentRemove.ItemClick += OnRemoveSegmentBtnClick;
         // 
         // ModelExplorerForm
         // 
         resources.ApplyResources(this, "$this");
         this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ModelExplorerForm.Appearance.Font")));
         this.Appearance.FontSizeDelta = ((int)(resources.GetObject("ModelExplorerForm.Appearance.FontSizeDelta")));
         this.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("ModelExplorerForm.Appearance.FontStyleDelta")));
         this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ModelExplorerForm.Appearance.GradientMode")));
         this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ModelExplorerForm.Appearance.Image")));
         this.Appearance.Options.UseFont = true;
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
         this._hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
         this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
         this._hlpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
         this.LargeIcon = ((System.Drawing.Image)(resources.GetObject("$this.LargeIcon")));
         this.Name = "ModelExplorerForm";
         this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
         this.SmallIcon = ((System.Drawing.Image)(resources.GetObject("$this.SmallIcon")));
         this._pnlContent.ResumeLayout(false);
         this._pnlContent.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._gvConcealments)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._gridModel)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._gvModel)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._pmPart)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._pmSegment)).EndInit();
         this.ResumeLayout(false);
      }
      #endregion
   }
}
