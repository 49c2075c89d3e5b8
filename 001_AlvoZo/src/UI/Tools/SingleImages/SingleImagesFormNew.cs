/*
 * Shows the single images exported beside a loaded model, one per sensor, in dockable panels that
 * follow the current panorama image. When a model loads, LoadMetadata reads the metadata file from
 * the export folder and indexes its images by panorama index. Each registered dock panel gets a
 * SingleImages view, whose selected camera picks one sensor's image. UpdateSingleImages runs on
 * the panorama event, on load and for each new panel: it decodes the files for the current index
 * on pool threads, optionally adds an auto-gamma pass, and pushes one shared sensor-to-image map
 * to every view. Bitmaps handed to views are tracked in _listImages and disposed when replaced or
 * when the model closes, and the docking layout is saved to and restored from a file under the
 * project's data path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Common.Logging;
using DevExpress.XtraBars;
using ImageMagick;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.XML.Tools;
using Shared.Core;
using Shared.Formats.singleimages;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.SingleImages
{
    public class SingleImagesFormNew : TemplateToolControl
    {
        /// <summary>
        /// Maps a panorama index to the metadata images listed for it. An image is added under each
        /// index in its PanoramaIndex, so it can sit in several lists. Built by LoadMetadata and
        /// read by UpdateSingleImages only while _metadata is set.
        /// </summary>
        private Dictionary<int, List<SingleImage>> _dicSingleImages;
        /// <summary>
        /// Null while no metadata is loaded; the handlers check it and then disable the content or
        /// do nothing.
        /// </summary>
        private SingleImagesMetaData _metadata;

        /// <summary>
        /// One SingleImages view per registered dock panel, added in dockManager1_RegisterDockPanel
        /// and removed when its panel closes; each image update is pushed to all of them.
        /// </summary>
        private readonly List<SingleImages> _listImageForms;
        /// <summary>
        /// Bitmaps owned by this form that views show or may still be drawing: the current batch
        /// plus plain images replaced by gamma ones. They are disposed when the next update
        /// completes or when the model closes.
        /// </summary>
        private readonly List<IDisposable> _listImages;

        /// <summary>
        /// Panorama index whose images were last requested; -1 means none, so the next update with
        /// a valid index always loads.
        /// </summary>
        private int _iSingleImagesLoadedIndex;
        /// <summary>
        /// Sensor name to (file name, bitmap) for the current batch, handed by reference to every
        /// view. Each batch creates a new dictionary, and a running update compares references to
        /// learn whether a later update or a model close has superseded it.
        /// </summary>
        private Dictionary<string, (string file, Image image)> _dicCurrentlyLoaded;

        /// <summary>
        /// Toolbar item that adds a new image panel, running the same handler as the hidden
        /// button1.
        /// </summary>
        BarButtonItem _barAdd;

        /// <summary>
        /// Set once InitializeUi has run; OnModelLoaded restores the docking layout only after
        /// that.
        /// </summary>
        private bool _bInitialized;
        private bool _bUpdating;
        /// <summary>
        /// True only after a layout file was restored without error; while false, the Load handler
        /// creates a first panel itself.
        /// </summary>
        private bool _bDockingStateLoaded;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SingleImagesFormNew()
        {
            // Must run first: it creates dockManager1 and button1, which the lines below use.
            InitializeComponent();

            HasProperties = true;

            button1.Visible = false;

            // The item is added to the base class's bar manager and shown through a link in its
            // status bar.
            _barAdd = new BarButtonItem { Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right, Id = 67451368, Caption = "Docking", ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Default };
            _barAdd.ItemClick += button1_Click_1;
            _mgrBar.Items.AddRange(new BarItem[] { _barAdd });

            this._barStatus.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this._barAdd)
            });

            // Settings are keyed by the full type name, so they are shared by every instance of
            // this tool.
            _settings = new SingleImagesSettings(GetType().FullName);

            //title text
            Caption = Resources.strSingleImages + " - New";
            Description = string.Empty;

            button1.BringToFront();

            _listImageForms = new List<SingleImages>();

            _listImages = new List<IDisposable>();

            _iSingleImagesLoadedIndex = -1;

            // Each time panorama mode is entered, the images are refreshed for the index AlvoZoNET
            // reports as current.
            AlvoZoNET.PanoramaModeEntered += AlvoZonetOnPanoramaImageLoaded;

            ((UserControl)this).Load += SingleImagesFormNew_Shown;

            // The layout is saved when the window handle goes away, but only while a model is
            // loaded, since the save path comes from the project.
            HandleDestroyed += (sender, args) =>
            {
                if (AlvoZoNET.IsModelLoaded() == 1)
                {
                    SaveDockingState();
                }
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPreferencesBtnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dialog edits the shared settings object in place. OK marks the tool dirty;
            // because of the |=, Cancel never clears an earlier Dirty.
            var frm = new SingleImagesToolPropertiesForm((SingleImagesSettings)_settings, this);

            var bModified = frm.ShowDialog(this) == DialogResult.OK;
            
            Dirty |= bModified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeUi()
        {
            try
            {
                // Set before the model check, so a model loaded later still gets its layout
                // restored in OnModelLoaded.
                _bInitialized = true;
                //if project is loaded lets initialize the stuff
                if (AlvoZoNET.IsModelLoaded() == 1)
                {
                    LoadDockingState();
                }

            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ResetUi()
        {
            // The finally block disables the content and the control again, so the tool ends
            // disabled and not dirty even when the try throws.
            _bUpdating = true;

            try
            {
                _pnlTop.Enabled = true;
                _pnlContent.Enabled = Enabled = false;
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);
                TemplateMessageBox.ShowDialog(this, Resources.strError, exc, true);
            }
            finally
            {
                _bUpdating = false;

                _pnlContent.Enabled = Enabled = false;
                Dirty = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnModelLoaded()
        {
            // Cleared first because LoadMetadata returns at once while metadata is set; otherwise
            // a newly loaded model would keep the previous model's metadata.
            _metadata = null;
            LoadMetadata();

            // No metadata file, or one that failed to load: the top panel stays visible, the
            // content is disabled and no layout is restored.
            if (_metadata == null)
            {
                _pnlContent.Enabled = Enabled = false;
                _pnlTop.Visible = true;
                return;
            }

            _pnlContent.Enabled = Enabled = true;
            _pnlTop.Visible = false;

            // Before InitializeUi has run, the restore is left to InitializeUi.
            if (_bInitialized)
            {
                LoadDockingState();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnModelClosed()
        {
            _pnlContent.Enabled = Enabled = false;
            _pnlTop.Visible = true;

            // Views are told to show nothing, so they let go of the map before the bitmaps are
            // disposed below.
            foreach (var form in _listImageForms)
            {
                form.UpdateImage(null);
            }

            // The reset index forces a full reload for the next model. A running update sees the
            // null map as a replacement and stops.
            _iSingleImagesLoadedIndex = -1;
            _dicCurrentlyLoaded = null;

            // Dispose errors are swallowed so one failing image does not keep the rest from being
            // released.
            foreach (var image in _listImages)
            {
                try
                {
                    image.Dispose();
                }
                catch (Exception)
                {

                }
            }

            _listImages.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SingleImagesFormNew_Shown(object sender, EventArgs e)
        {
            // When no saved layout was restored, one floating panel docked as a tabbed document is
            // created so an image view exists; this raises RegisterDockPanel.
            if (!_bDockingStateLoaded && AlvoZoNET.IsModelLoaded() == 1 && _metadata != null)
            {
                var panel = dockManager1.AddPanel(DevExpress.XtraBars.Docking.DockingStyle.Float);
                panel.DockedAsTabbedDocument = true;
            }

            // Also shows the images for the current index right away if a model is already loaded.
            UpdateSingleImages();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tabbedView1_QueryControl(object sender, DevExpress.XtraBars.Docking2010.Views.QueryControlEventArgs e)
        {
            // Documents named "DocumentControl" get a SingleImages view. Any other name breaks
            // into an attached debugger, but still gets a view.
            if (e.Document.ControlName == "DocumentControl")
            {
                e.Control = new SingleImages(this);
            }
            else
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }

                e.Control = new SingleImages(this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button1_Click_1(object sender, EventArgs e)
        {
            // Adding the panel raises RegisterDockPanel, which fills it with a SingleImages view.
            var panel = dockManager1.AddPanel(DevExpress.XtraBars.Docking.DockingStyle.Float);
            panel.DockedAsTabbedDocument = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dockManager1_RegisterDockPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
        {
            // Without metadata the panel stays empty and is not tracked, so it gets no image
            // updates.
            if (_metadata == null)
            {
                return;
            }

            // The view and its panel reference each other through DockPanel and Tag;
            // Panel_ClosedPanel uses the Tag to find the view to drop.
            SingleImages form = new SingleImages(this);
            form.DockPanel = e.Panel;
            form.DockPanel.Tag = form;
            e.Panel.ClosedPanel += Panel_ClosedPanel;
            e.Panel.Controls.Add(form);
            form.Dock = DockStyle.Fill;

            var lSensorsAll = new List<string>();
            var lSensorsLeft = new List<string>();

            // lSensorsAll fills the view's combobox; lSensorsLeft keeps only the sensors that no
            // existing view has selected yet.
            foreach (var sensor in _metadata.Sensors)
            {
                lSensorsAll.Add(sensor);
                lSensorsLeft.Add(sensor);
            }//for

            var iPanelCount = dockManager1.Panels.Count;

            // Remove
            foreach (var singleImageForm in _listImageForms)
            {
                // Strikes each sensor already selected in another view, so a new view starts on a
                // different camera.
                if (singleImageForm != null && !string.IsNullOrEmpty(singleImageForm.SelectedCamera))
                {
                    lSensorsLeft.Remove(singleImageForm.SelectedCamera);
                }
            }

            // The first free sensor in metadata order becomes the new selection, or null when all
            // are taken. Example: sensors A, B, C with views on A and C leaves B.
            var strSelected = lSensorsLeft.Count > 0 ? lSensorsLeft[0] : null;

            var bDopanelNameExists = lSensorsAll.Contains(form.DockPanel.Text);
            form.UpdateCombobox(lSensorsAll, strSelected);
            // Listed before the update below, so the new view also receives the current map.
            _listImageForms.Add(form);

            // Usually the index is unchanged, so this only pushes the existing map again, now
            // including the new view.
            UpdateSingleImages();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Panel_ClosedPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
        {
            var panel = e.Panel;

            if (panel != null)
            {
                var iCountBefore = dockManager1.Panels.Count;

                // Dropping the panel from the manager and the view from the list stops image
                // updates to it.
                dockManager1.RemovePanel(panel);

                var iCountAfter = dockManager1.Panels.Count;

                var form = panel.Tag as SingleImages;
                if (form != null)
                {
                    _listImageForms.Remove(form);
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadMetadata()
        {
            try
            {
                // Metadata is loaded only once per loaded model. Later calls return at once while it
                // is set.
                if (_metadata != null)
                {
                    return;
                }

                // Without a project or model path there is no folder to search, so _metadata stays
                // null.
                if (Project == null || string.IsNullOrEmpty(Project.ModelPath))
                {
                    return;
                }

                var strFolder = Path.GetDirectoryName(Project.ModelPath);
                strFolder = Path.Combine(strFolder, SingleImagesMetaData.strExportFolderName);

                var filename = SingleImagesMetaData.FindMetadataFilename(strFolder);

                // The name found is checked on disk; a file that does not exist means no metadata.
                if (File.Exists(filename))
                {
                    try
                    {
                        _metadata = new SingleImagesMetaData();
                        _metadata.Load(filename);

                        // Example: an image whose PanoramaIndex is {4, 5} ends up in both
                        // _dicSingleImages[4] and _dicSingleImages[5].
                        _dicSingleImages = new Dictionary<int, List<SingleImage>>();

                        foreach (var singleImage in _metadata.Images)
                        {
                            foreach (var p in singleImage.PanoramaIndex)
                            {
                                if (!_dicSingleImages.TryGetValue(p, out var lSingleImages))
                                {
                                    _dicSingleImages[p] = lSingleImages = new List<SingleImage>();
                                }

                                lSingleImages.Add(singleImage);
                            }//for
                        }//for
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }

                        // A load or parse failure leaves no half-loaded metadata. A partly filled
                        // _dicSingleImages may remain, but it is read only while _metadata is set.
                        _metadata = null;
                    }
                }
                else
                {
                    _metadata = null;
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(GetType()).Error(exc.Message, exc);

                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void AlvoZonetOnPanoramaImageLoaded(int iParam, int bExternal)
        {
            // The event arguments are ignored; the current index is read back from AlvoZoNET.
            UpdateSingleImages();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async void UpdateSingleImages_Draw(bool bForce = false)
        {
            // Repaints every view with the map it already holds, without reading or decoding
            // anything.
            foreach (var form in _listImageForms)
            {
                form.Invalidate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async void UpdateSingleImages(bool bForce = false)
        {
            try
            {
                var settings = (SingleImagesSettings)_settings;

                var iIndex = AlvoZoNET.GetCurrentPanoramaImageIndex();

                // Without a model, metadata or a valid index nothing happens, and views keep
                // whatever they show.
                if (AlvoZoNET.IsModelLoaded() == 1 && _metadata != null && iIndex >= 0)
                {
                    if (_iSingleImagesLoadedIndex != iIndex || bForce)
                    {
                        if (Debugger.IsAttached)
                        {
                            var timestampPano = AlvoZoNET.GetCurrentPanoramaImageTimestamp();
                            var strPanoName = new StringBuilder(512);
                            AlvoZoNET.GetCurrentPanoramaImageFilename(strPanoName);
                            var iRouteIndex = AlvoZoNET.GetPanoramaImageRoute(iIndex);
                            var strEnt = strPanoName.ToString();
                            if (iRouteIndex >= 0)
                            {
                                if (strEnt.StartsWith(iRouteIndex.ToString()))
                                {
                                    strEnt = strEnt.Substring(iRouteIndex.ToString().Length).Trim('\\', '/');
                                }
                            }
                        }

                        // An index with no metadata images leaves the views, the map and the
                        // loaded index as they were.
                        if (_dicSingleImages.TryGetValue(iIndex, out var lSingleImages))
                        {
                            // Sorts the stored list in place: sensors that no view selects come
                            // first, sensors selected in some view come last, and each group is
                            // ordered by sensor name. Example: views on B, sensors A, B, C gives
                            // A, C, B. Decodes start and are awaited in this order.
                            lSingleImages.Sort((a, b) =>
                            {
                                bool bAIsFirstInOneOfTheActiveSensors = false;
                                foreach (var control in _listImageForms)
                                {
                                    if (a.Sensor == control.SelectedCamera)
                                    {
                                        bAIsFirstInOneOfTheActiveSensors = true;
                                    }
                                }

                                bool bBIsFirstInOneOfTheActiveSensors = false;
                                foreach (var control in _listImageForms)
                                {
                                    if (b.Sensor == control.SelectedCamera)
                                    {
                                        bBIsFirstInOneOfTheActiveSensors = true;
                                    }
                                }

                                if (bAIsFirstInOneOfTheActiveSensors != bBIsFirstInOneOfTheActiveSensors)
                                {
                                    if (bAIsFirstInOneOfTheActiveSensors)
                                    {
                                        return 1;
                                    }
                                    else if (bBIsFirstInOneOfTheActiveSensors)
                                    {
                                        return -1;
                                    }
                                }

                                return Comparer<string>.Default.Compare(a.Sensor, b.Sensor);
                            });


                            // One entry per image found: sensor, file name, a plain decode task
                            // and, with AutoGamma, a gamma decode task; both tasks decode the same
                            // bytes.
                            var lSingleImageInfo = new List<(string Cam, string strName, Task<Image> taskFirstStage, Task<Image> taskSecondStage)>();

                            foreach (var singleImage in lSingleImages)
                            {
                                // Each file is looked up by image name in the export folder next
                                // to the model; a missing file is skipped and its sensor gets no
                                // image.
                                var filenameSource = Path.GetDirectoryName(Project.ModelPath);
                                filenameSource = Path.Combine(filenameSource, SingleImagesMetaData.strExportFolderName);
                                filenameSource = Path.Combine(filenameSource, singleImage.Name);

                                if (File.Exists(filenameSource))
                                {
                                    // The file is read once on this thread; the tasks only decode
                                    // from memory, each through its own stream.
                                    var bytes = File.ReadAllBytes(filenameSource);

                                    if (settings.AutoGamma)
                                    {
                                        // Both tasks start at once and run in parallel, so the
                                        // plain image can be shown while the gamma version is
                                        // still being computed.
                                        lSingleImageInfo.Add((singleImage.Sensor, singleImage.Name, Task.Run(() =>
                                        {
                                            var imageFirstStage = ImageFromBytes(bytes);
                                            return imageFirstStage;
                                        }), Task.Run(() =>
                                        {
                                            var imageSecondStage = ImageFromBytesWithGamma(bytes);
                                            return imageSecondStage;
                                        })));
                                    }
                                    else
                                    {
                                        lSingleImageInfo.Add((singleImage.Sensor, singleImage.Name, Task.Run(() =>
                                        {
                                            var imageFirstStage = ImageFromBytes(bytes);
                                            return imageFirstStage;
                                        }), null));
                                    }
                                }
                            }//for

                            // This batch's bitmaps stay here until they are handed to _listImages;
                            // the finally block disposes whatever is still held if the try throws.
                            var listImages = new List<IDisposable>();
                            try
                            {
                                // Set before the first await, so a repeat call for the same index
                                // does not start a second load. The new dictionary replaces the
                                // old one, which tells any older update still awaiting that it has
                                // been superseded.
                                _iSingleImagesLoadedIndex = iIndex;
                                var dicLoaded = new Dictionary<string, (string file, Image image)>();
                                _dicCurrentlyLoaded = dicLoaded;

                                // A newer update or a model close has replaced this map. This batch, with the
                                // image just decoded, then joins the shown images, so it is released with them.
                                bool IsReplaced(Image image)
                                {
                                    // Reference check: a later update assigns a new dictionary,
                                    // and OnModelClosed assigns null.
                                    if (_dicCurrentlyLoaded == dicLoaded)
                                        return false;
                                    if (image != null)
                                    {
                                        listImages.Add(image);
                                    }
                                    // The batch goes to _listImages instead of being disposed,
                                    // because views may still hold it. Clearing listImages keeps
                                    // the finally block from disposing it; it is released by the
                                    // next completed update or on close.
                                    _listImages.AddRange(listImages);
                                    listImages = null;
                                    return true;
                                }

                                foreach (var item in lSingleImageInfo)
                                {
                                    try
                                    {
                                        // A failed decode drops only that sensor; the loop
                                        // continues with the next image.
                                        var image = await item.taskFirstStage;
                                        if (IsReplaced(image))
                                            return;
                                        if (image != null)
                                        {
                                            listImages.Add(image);

                                            // A second image for the same sensor makes Add throw,
                                            // so only the first is shown. The second is already in
                                            // listImages and is released with the batch.
                                            _dicCurrentlyLoaded.Add(item.Cam, (item.strName, image));

                                            // Every view receives the map after each image, so
                                            // pictures appear one by one as decoding finishes.
                                            foreach (var form in _listImageForms)
                                            {
                                                form.UpdateImage(_dicCurrentlyLoaded);
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        if (Debugger.IsAttached)
                                        {
                                            Debugger.Break();
                                        }
                                    }
                                }//for

                                if (settings.AutoGamma)
                                {
                                    foreach (var item in lSingleImageInfo)
                                    {
                                        try
                                        {
                                            if (item.taskSecondStage != null)
                                            {
                                                var image = await item.taskSecondStage;
                                                if (IsReplaced(image))
                                                    return;
                                                if (image != null)
                                                {
                                                    Image imagePrev = null;
                                                    if (_dicCurrentlyLoaded.TryGetValue(item.Cam, out var valuePrev))
                                                    {
                                                        imagePrev = valuePrev.image;
                                                    }

                                                    // The plain bitmap being replaced moves to
                                                    // _listImages, not disposed now, because views may
                                                    // still be drawing it. The final dispose of
                                                    // _listImages below releases it.
                                                    if (imagePrev != null)
                                                    {
                                                        var bRemSucc = listImages.Remove(imagePrev);
                                                        _listImages.Add(imagePrev);
                                                    }

                                                    // valuePrev is a copy of the tuple. If the sensor
                                                    // had no plain image, TryGetValue left it at
                                                    // default, so the gamma image is stored with a null
                                                    // file name.
                                                    valuePrev.image = image;
                                                    listImages.Add(image);

                                                    _dicCurrentlyLoaded[item.Cam] = valuePrev;

                                                    foreach (var form in _listImageForms)
                                                    {
                                                        form.UpdateImage(_dicCurrentlyLoaded);
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            if (Debugger.IsAttached)
                                            {
                                                Debugger.Break();
                                            }
                                        }
                                    }//for
                                }

                                // Final push after both stages, so views hold the newest map
                                // before any old bitmap is disposed.
                                foreach (var form in _listImageForms)
                                {
                                    form.UpdateImage(_dicCurrentlyLoaded);
                                }

                                // Only now are the previous batch and the replaced plain bitmaps
                                // disposed, and this batch becomes the tracked set. Disposing them
                                // before the push above could leave views drawing disposed images.
                                CoreTools.DisposeAllSafely(_listImages);

                                _listImages.Clear();
                                _listImages.AddRange(listImages);
                                listImages = null;
                            }
                            finally
                            {
                                // listImages is still set here only when the try threw; this
                                // batch's bitmaps are then disposed, with errors ignored.
                                CoreTools.DisposeAllSafely(listImages, ErrorHandling.Ignore);
                            }
                        }
                    }
                    else
                    {
                        // Same index and no force: the current map is pushed again, for example to
                        // a newly added view.
                        foreach (var form in _listImageForms)
                        {
                            form.UpdateImage(_dicCurrentlyLoaded);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.GetLogger(typeof(SingleImagesFormNew)).Error(exc);
                TemplateMessageBox.ShowDialog(null, exc.Message, exc, true);
            }
        }


        Image ImageFromBytes(byte[] arr)
        {
            // Copies the decoded image into a new Bitmap, because an Image from Image.FromStream
            // needs its stream to stay open. The copy lets the stream and the source image be
            // disposed here.
            using (var ms = new MemoryStream(arr))
            using (var image = Image.FromStream(ms))
            {
                return new Bitmap(image);
            }
        }


        Image ImageFromBytesWithGamma(byte[] arr)
        {
            // Applies ImageMagick's automatic gamma correction, then converts through BMP bytes
            // into a GDI+ Bitmap. The BMP stream is passed to the Bitmap, which needs it for its
            // lifetime, so it is not disposed here.
            using (var ms = new MemoryStream(arr))
            using (var magickImage = new MagickImage(ms))
            {
                magickImage.AutoGamma();

                var bitmap = new Bitmap(new MemoryStream(magickImage.ToByteArray(MagickFormat.Bmp)));
                return bitmap;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveDockingState()
        {
            // Writes the dock manager layout to DockingState.bin in the settings' DataPath, taken
            // relative to the project file's folder, creating the folder when needed. Skipped
            // without metadata or for the default project; FileMode.Create overwrites an earlier
            // file.
            if (_metadata != null && !Project.IsDefault)
            {
                var strDataPath = Path.Combine(Path.GetDirectoryName(Project.Filename), _settings.DataPath);

                if (!string.IsNullOrEmpty(strDataPath))
                {
                    if (!Directory.Exists(strDataPath))
                    {
                        Directory.CreateDirectory(strDataPath);
                    }

                    strDataPath = Path.Combine(strDataPath, "DockingState.bin");

                    using (var fs = new FileStream(strDataPath, FileMode.Create))
                    {
                        this.dockManager1.SaveLayoutToStream(fs);
                    }
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SaveContext(string strDirectory, bool bAutoSave)
        {
            // Saves the base context, then the docking layout for any project that is not the
            // default one.
            base.SaveContext(strDirectory, bAutoSave);

            var settings = (SingleImagesSettings)_settings;

            if (!Project.IsDefault)
            {
                SaveDockingState();
            }
        }

        /// <summary>
        /// Set only around the RestoreLayoutFromStream call in LoadDockingState.
        /// </summary>
        internal bool DockingStateLoading { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadDockingState()
        {
            // Cleared first, so a missing folder or file, or a failed restore, leaves it false and
            // the Load handler creates a first panel.
            _bDockingStateLoaded = false;

            var strDataPath = Path.Combine(Path.GetDirectoryName(Project.Filename), _settings.DataPath);

            if (!string.IsNullOrEmpty(strDataPath) && Directory.Exists(strDataPath))
            {
                strDataPath = Path.Combine(strDataPath, "DockingState.bin");

                if (File.Exists(strDataPath))
                {
                    try
                    {
                        using (var fs = new FileStream(strDataPath, FileMode.Open, FileAccess.Read))
                        {
                            DockingStateLoading = true;
                            this.dockManager1.RestoreLayoutFromStream(fs);
                            DockingStateLoading = false;

                            _bDockingStateLoaded = true;
                        }

                        // A restored layout with no panels gets one new panel, as the Docking
                        // button would add.
                        if (dockManager1.Panels.Count == 0)
                        {
                            button1_Click_1(this, EventArgs.Empty);
                        }
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }

                        // On a failed restore the user may delete the layout file, so the next
                        // load starts with a fresh panel.
                        var result = TemplateMessageBox.ShowDialog(null, Resources.strError, Resources.strErrorLoadingDockingState + Environment.NewLine + strDataPath, SystemIcons.Question, MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            CoreTools.SafeDeleteFile(strDataPath);
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager();
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager();
            this.document1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document();
            this.documentGroup1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup();
            this.button1 = new System.Windows.Forms.Button();
            this.document2 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document();
            this.documentGroup2 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.document1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.document2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentGroup2)).BeginInit();
            this.SuspendLayout();
            // 
            // documentManager1
            // 
            this.documentManager1.ContainerControl = this;
            this.documentManager1.View = this.tabbedView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView1});
            this.tabbedView1.QueryControl += new DevExpress.XtraBars.Docking2010.Views.QueryControlEventHandler(this.tabbedView1_QueryControl);
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            this.dockManager1.RegisterDockPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dockManager1_RegisterDockPanel);
            // 
            // document1
            // 
            this.document1.Caption = "DocumentControl";
            this.document1.ControlName = "DocumentControl";
            this.document1.FloatLocation = new System.Drawing.Point(297, 352);
            this.document1.FloatSize = new System.Drawing.Size(515, 296);
            this.document1.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
            this.document1.Properties.AllowFloat = DevExpress.Utils.DefaultBoolean.False;
            this.document1.Properties.AllowFloatOnDoubleClick = DevExpress.Utils.DefaultBoolean.False;
            // 
            // documentGroup1
            // 
            this.documentGroup1.Items.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document[] {
            this.document1});
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(12, 415);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Docking";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // document2
            // 
            this.document2.Caption = "DocumentControl";
            this.document2.ControlName = "DocumentControl";
            this.document2.FloatLocation = new System.Drawing.Point(393, 349);
            this.document2.FloatSize = new System.Drawing.Size(515, 296);
            this.document2.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
            this.document2.Properties.AllowFloat = DevExpress.Utils.DefaultBoolean.False;
            this.document2.Properties.AllowFloatOnDoubleClick = DevExpress.Utils.DefaultBoolean.False;
            // 
            // documentGroup2
            // 
            this.documentGroup2.Items.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document[] {
            this.document2});
            // 
            // UC_Single_Images
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.button1);
            this.Name = "UC_Single_Images";
            this.Text = "UC_Single_Images";
            this.LargeIcon = global::AlvoZo.Properties.Resources.imgSharpen32;
            this.SmallIcon = global::AlvoZo.Properties.Resources.imgSharpen16;
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.document1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.document2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentGroup2)).EndInit();
            this.ResumeLayout(false);

        }

        private IContainer components;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document document1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup documentGroup1;
        private Button button1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document document2;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup documentGroup2;
    }
}
