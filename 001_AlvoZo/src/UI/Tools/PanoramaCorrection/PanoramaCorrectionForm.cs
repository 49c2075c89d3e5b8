/*
 * Lets the user adjust per-route panorama offsets in the loaded model. When a model loads,
 * OnModelLoaded has the engine export panorama metadata to a temporary text file and groups its
 * image entries by route; InitializeUi then fills the routes list from that grouping. Selecting a
 * route loads its images and six offsets into the editors. Editing any offset writes all six back
 * and requests a render, double-clicking an image makes it the engine's current panorama image,
 * and Save writes metadata to a chosen file. The _bUpdating flag stops changes made by code from
 * firing the handlers.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using AlvoZo.Properties;
using Shared.Core.Common;
using Shared.UI.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.PanoramaCorrection
{
    internal partial class PanoramaCorrectionForm : TemplateToolControl
    {
        #region Private fields

        /// <summary>
        /// Status bar item showing the lock glyph and hint until InitializeUi finds a loaded model,
        /// then the open lock; ResetUi puts the lock back.
        /// </summary>
        private readonly BarStaticItem _barItemCorrection;
        /// <summary>
        /// Re-entrancy guard: while set, the selection and ValueChanged handlers return at once
        /// instead of reacting to changes the code itself is making.
        /// </summary>
        private bool _bUpdating;
        /// <summary>
        /// Route number mapped to its (image number, file name) pairs in file order; only
        /// OnModelLoaded assigns it, so it is null until a model has loaded.
        /// </summary>
        private IDictionary<Int32, IList<Pair<Int32, String>>> _dicImagesByRoute;

        #endregion

        #region Constructors

        public PanoramaCorrectionForm()
        {
            InitializeComponent();

            _barItemCorrection = new BarStaticItem();
            _barItemCorrection.Glyph = Resources.imgLock16;
            _barItemCorrection.Hint = Resources.strFeatureLocked;
            _barItemCorrection.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            _barItemCorrection.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            _barStatus.ItemLinks.Add(_barItemCorrection);
        }

        #endregion

        #region Template control methods

        protected override void InitializeUi()
        {
            try
            {
                // Only a return of 1 enables the panel and fills the routes; any other value
                // leaves the controls unchanged.
                if ((NET.AlvoZoNET.IsModelLoaded() == 1))
                {
                    base._pnlContent.Enabled = (this.Enabled = true);

                    // Routes appear in the dictionary's enumeration order, not sorted by number.
                    foreach(KeyValuePair<Int32, IList<Pair<Int32, String>>> kvp in _dicImagesByRoute)
                    {
                        _lbRoutes.Items.Add(new RouteItem(kvp.Key, kvp.Value));
                    }

                    _barItemCorrection.Glyph = Resources.imgLockOpen16;
                    _barItemCorrection.Hint = Resources.strFeatureUnlocked;
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);

                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }
        
        protected override void ResetUi()
        {
            // Raised so clearing the routes list does not run the selection handler.
            _bUpdating = true;
            try
            {
                _lbRoutes.Items.Clear();
                _lbImages.Items.Clear();
                _textRoute.Text = String.Empty;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);

                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                // Runs even if clearing failed, so the tool ends locked, the form disabled and not
                // dirty.
                _bUpdating = false;

                _barItemCorrection.Glyph = Resources.imgLock16;
                _barItemCorrection.Hint = Resources.strFeatureLocked;

                base._pnlContent.Enabled = (this.Enabled = false);
                base.Dirty = false;
            }
        }

        protected override void OnModelLoaded()
        {
            try
            {
                // A new dictionary per load keeps routes of an earlier model from carrying over;
                // if parsing fails partway, entries read so far stay.
                _dicImagesByRoute = new Dictionary<Int32, IList<Pair<Int32, String>>>();

                // Create a temp file and delete it if already exists
                String strFinalTempFilename = Path.Combine(Utils.PathHelper.GlobalTempPath, Path.GetFileName(Path.GetTempFileName()));
                if (File.Exists(strFinalTempFilename))
                {
                    File.Delete(strFinalTempFilename);
                }

                // A result of zero or less skips parsing and leaves the dictionary empty.
                if (NET.AlvoZoNET.SavePanoramaMetadataToText(strFinalTempFilename) > 0)
                {
                    using (StreamReader oSR = new StreamReader(strFinalTempFilename))
                    {
                        while (true)
                        {
                            String strLine = oSR.ReadLine();
                            // ReadLine returns null at end of file, so both the end and the first
                            // blank line stop reading.
                            if (String.IsNullOrEmpty(strLine))
                            {
                                break;
                            }

                            String[] strData = strLine.Split(new Char[] { ' ' });
                            // Only lines with exactly ten space-separated fields are used, so a
                            // file name containing a space is skipped. Field 0 is the image
                            // number, field 1 the route, field 3 the file name: a qualifying line
                            // starting "7 2 x pano7.jpg" adds (7, "pano7.jpg") to route 2.
                            if (strData.Length == 10)
                            {
                                Int32 iImage = Convert.ToInt32(strData[0]), iRoute = Convert.ToInt32(strData[1]);
                                String strFilename = strData[3];

                                IList<Pair<Int32, String>> listImages;
                                // The first line of a route creates its list and later lines
                                // append, keeping file order within each route.
                                if (_dicImagesByRoute.ContainsKey(iRoute))
                                {
                                    listImages = _dicImagesByRoute[iRoute];
                                }
                                else
                                {
                                    listImages = new List<Pair<Int32, String>>();
                                    _dicImagesByRoute[iRoute] = listImages;
                                }

                                listImages.Add(new Pair<Int32, String>(iImage, strFilename));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                // Load failures are only logged, not shown; an attached debugger stops here.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
            finally
            {
                // In finally, so the base class is told of the load even when export or parsing
                // failed.
                base.OnModelLoaded();
            }
        }

        #endregion

        #region Basic events handling

        private void OnSelectedRouteIndexChanged(Object sender, EventArgs e)
        {
            if (_bUpdating)
            {
                return;
            }

            // Raised before the spin boxes are set so their ValueChanged events do not write the
            // just-read offsets back to the engine.
            _bUpdating = true;

            try
            {
            // Fill in images
            _lbImages.Items.Clear();

            // With no selection the images list stays empty while the route box and spin boxes
            // keep their previous values.
            if (_lbRoutes.SelectedItem != null)
            {
                RouteItem item = (RouteItem)_lbRoutes.SelectedItem;

                // The same ImageItem objects are listed, so a double-click reads the image number
                // stored at parse time.
                _lbImages.Items.AddRange(item.Images.ToArray());

                _textRoute.Text = item.ToString();

                // Setup offset tools
                Single fYaw = NET.AlvoZoNET.GetPanoramaRouteOffsetYaw(item.Route),
                    fPitch = NET.AlvoZoNET.GetPanoramaRouteOffsetPitch(item.Route),
                    fRoll = NET.AlvoZoNET.GetPanoramaRouteOffsetRoll(item.Route),
                    fX = NET.AlvoZoNET.GetPanoramaRouteOffsetX(item.Route),
                    fY = NET.AlvoZoNET.GetPanoramaRouteOffsetY(item.Route),
                    fZ = NET.AlvoZoNET.GetPanoramaRouteOffsetZ(item.Route);

                // Assigning a value outside the spin box range of -360 to 360 throws; the catch
                // below reports it and the finally clears the flag.
                _udYaw.Value = Convert.ToDecimal(fYaw);
                _udPitch.Value = Convert.ToDecimal(fPitch);
                _udRoll.Value = Convert.ToDecimal(fRoll);
                _udX.Value = Convert.ToDecimal(fX);
                _udY.Value = Convert.ToDecimal(fY);
                _udZ.Value = Convert.ToDecimal(fZ);
            }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);

                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
            finally
            {
                _bUpdating = false;
            }
        }

        
        private void OnOffsetValueChanged(Object sender, EventArgs e)
        {
            // Skips changes made under the guard and any change while no route is selected.
            if (_bUpdating || _lbRoutes.SelectedItem == null)
            {
                return;
            }

            _bUpdating = true;

            try
            {
                RouteItem item = (RouteItem)_lbRoutes.SelectedItem;
                // All six editors are sent together, not just the changed one: raising yaw to
                // 12.50 on route 3 sends 12.5 with the current pitch, roll, X, Y and Z.
                Single fYaw = Convert.ToSingle(_udYaw.Value),
                    fPitch = Convert.ToSingle(_udPitch.Value), 
                    fRoll = Convert.ToSingle(_udRoll.Value), 
                    fX = Convert.ToSingle(_udX.Value), 
                    fY = Convert.ToSingle(_udY.Value), 
                    fZ = Convert.ToSingle(_udZ.Value);

                NET.AlvoZoNET.SetPanoramaRouteOffsets(item.Route, fYaw, fPitch, fRoll, fX, fY, fZ);
                NET.AlvoZoNET.RequestRender();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);

                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }

            // The catch swallows errors, so this line clears the guard on both paths.
            _bUpdating = false;
        }

        private void OnPanoramaListMouseDoubleClick(Object sender, MouseEventArgs e)
        {
            try
            {
                // Only the left button counts; IndexFromPoint gives -1 when no item is under the
                // pointer.
                if (e.Button == MouseButtons.Left)
                {
                    Int32 iIndex = _lbImages.IndexFromPoint(e.Location);
                    if (iIndex != -1)
                    {
                        ImageItem item = (ImageItem)(_lbImages.Items[iIndex]);
                        NET.AlvoZoNET.SetCurrentPanoramaImageIndex(item.Index, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);

                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        private void OnSaveBtnClick(Object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog oSD = new SaveFileDialog();
                oSD.Filter = "Metadata files|*.txt";
                // Cancelling does nothing; a return above zero from the engine counts as saved.
                if (oSD.ShowDialog(this) == DialogResult.OK)
                {
                    if (NET.AlvoZoNET.SavePanoramaMetadata(oSD.FileName) > 0)
                    {
                        TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strMetadataSaved);
                    }
                    else
                    {

                        TemplateMessageBox.ShowDialog(this, Resources.strError, Resources.strMetadataSavingError, SystemIcons.Error, MessageBoxButtons.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);

                TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
            }
        }

        #endregion

        #region Protected methods

        protected override void Dispose(Boolean disposing)
        {
            // Disposes the designer container when one exists, then lets the base class release
            // the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
