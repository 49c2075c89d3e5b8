/*
 * Adapts the viewer interface onto the AlvoZoNET calls: rendering, model state, screenshots and
 * model events pass straight through, while NavigateTo computes a camera pose above a chosen
 * overlay. NavigateTo reads the current camera and the overlay's bounding box, places the camera a
 * short way back from and above the target, then either flies there or, when asked, switches to a
 * nearby panorama instead. If a callback is given, a one-shot WinForms timer calls it later
 * through TimoOnTick, which tears the timer down before invoking it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;
using AlvoZo.NET;
using GeoAPI.Geometries;
using AlvoZo.Shared.Classes;
using AlvoZo.UI.Forms;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.RoadCondition;

namespace AlvoZo
{
    public class ICityViewerImpl : ICityViewer
    {
        private readonly AlvoZoForm _form3d;

        public ICityViewerImpl(AlvoZoForm form3d)
        {
            _form3d = form3d;
        }

        public void Render()
        {
            AlvoZoNET.RequestRender();
        }

        public IntPtr RenderControlHandle { get { return RenderControl.Handle; } }

        public Control RenderControl { get { return TemplateToolControl.CalleToControl.RenderControl; } }

        /// <summary>
        /// Is model loaded to CityViewer
        /// </summary>
        public bool IsModelLoaded { get { return AlvoZoNET.IsModelLoaded() == 1; } }


        public void NavigateTo(Overlay ov, double dLayerOffset, bool bFindPanorama, FuncIn<object> delOnStopped, object delOnStoppedObj)
        {
            UI.Tools.RoadCondition.BoundingBox3D selectedBBox = ov.BoundingBox;

            bool bOrthoImg = false;
            // The range of sight is used as the view distance; it caps the target radius below, so large
            // areas do not push the camera too far out.
            float distanceInMeter = AlvoZoNET.GetFactor(AlvoZoNET.CS_CAMERA_RANGE_OF_SIGHT);

            double dCurrPosX = AlvoZoNET.GetCameraPositionX(0);
            double dCurrPosY = AlvoZoNET.GetCameraPositionY(0);
            double dCurrPosZ = AlvoZoNET.GetCameraPositionZ(0);
            GeoVector3 vectorCurrPos = new GeoVector3(dCurrPosX, dCurrPosY, dCurrPosZ);

            GeoVector3 vectorToIPoint = new GeoVector3(selectedBBox.Center);

            float fBBBRadius = (float)selectedBBox.SphereRadius;

            {
                // Worked example: a range of sight of 200 gives a cap of 50, so an 80 m bounding
                // sphere is treated as 50.
                if (fBBBRadius > distanceInMeter / 4)
                    fBBBRadius = distanceInMeter / 4;
            }

            // The height above the target is at least 5 and at least the box height, and the
            // back-off distance is twice the radius but at least 5; with a radius of 50 and a box
            // height of 12 this gives fHorHeight 50 and fHorDist 100.
            float fHorHeight = Math.Max(Math.Max(fBBBRadius, 5.0f), selectedBBox.Height);
            
            float fHorDist   = Math.Max(5.0f, fBBBRadius*2);


            IVertex vectorNewPos, vectorDir;
            GeoVector3 newCameraPosition;
            if (bOrthoImg || vectorCurrPos == null)
            {
                vectorNewPos = new GeoVector3((IVertex) vectorToIPoint) - (IVertex) new GeoVector3(0.0f, 0.0f, fHorDist);
            }
            else
            {
                // Places the new point on the line from the camera to the target, fHorDist short
                // of the target: a camera 300 away with fHorDist 100 moves 200 toward the target,
                // and a camera nearer than fHorDist gets a negative NewDist that moves it back,
                // away from the target.
                IVertex distVector = new GeoVector3(vectorToIPoint - (IVertex)vectorCurrPos);
                decimal curDist    = GeoVector3.Length(distVector);

                decimal NewDist     = curDist - (decimal)fHorDist;
                
                GeoVector3.Normalize(distVector);
                GeoVector3.Mult(distVector, NewDist);
                vectorNewPos = vectorCurrPos + distVector;
            }

            // Z is overwritten after either branch, so the camera sits fHorHeight plus the layer
            // offset above the target and vectorDir points down toward it.
            vectorNewPos.Z = vectorToIPoint.Z + (decimal)fHorHeight + (decimal)dLayerOffset;

            vectorDir = vectorToIPoint - vectorNewPos;
            GeoVector3.Normalize(vectorDir);

            newCameraPosition = new GeoVector3(vectorNewPos);

            {
                // Any active panorama is left first, so each navigation starts from free camera
                // mode.
                if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
                    AlvoZoNET.ExitPanoramaMode();
            }
            
            bool moveCameraAsDefault = true;
            {
                if (bFindPanorama)
                {
                    // A target Z of zero is taken as unplaced and replaced by the terrain level;
                    // otherwise the target's own height is used as the look-at height.
                    double targetZ = vectorToIPoint.Z == decimal.Zero
                        ? AlvoZoNET.GetTerrainLevelAtPosition((double)vectorToIPoint.X, (double)vectorToIPoint.Y, AlvoZoNET.GetCameraPositionZ(0))
                        : (double)vectorToIPoint.Z;

                    // The search centres on the target's X and Y but passes the current camera
                    // height, not targetZ.
                    int panIdx = AlvoZoNET.GetNearestPanoramaImage((double)vectorToIPoint.X, (double)vectorToIPoint.Y, dCurrPosZ, 50); // 50 meter search radius of panoramas within images database

                    if (panIdx >= 0)
                    {
                        // When a panorama is found, the free-camera flight below is skipped and
                        // the view is set from that panorama, looking at the target.
                        moveCameraAsDefault = false;
                        // prevent accidental smooth switching to next pano
                        AlvoZoNET.SetCurrentPanoramaImageIndexWithTarget(panIdx, 0, (double)vectorToIPoint.X, (double)vectorToIPoint.Y, targetZ);    
                    }
                }
            }

            if (moveCameraAsDefault)
                AlvoZoNET.NavigateToPositionDirection((double)newCameraPosition.X, (double)newCameraPosition.Y, (double)newCameraPosition.Z, (double)vectorDir.X, (double)vectorDir.Y,
                    (double)vectorDir.Z, 3000);


            {
                if (delOnStopped != null)
                {
                    // Each call creates its own timer, which carries the callback and its argument
                    // in Tag; its first tick after 2500 ms runs them through TimoOnTick.
                    var timer         = new Timer();
                    timer.Tick += TimoOnTick;
                    timer.Interval    = 2500;
                    timer.Tag         = new global::Shared.Core.Common.Pair<FuncIn<object>, object>(delOnStopped, delOnStoppedObj);
                    timer.Start();
                }
            }
        }

        private void TimoOnTick(object sender, EventArgs eventArgs)
        {
            try
            {
                var timer   = (Timer) sender;
                // A null Tag means this timer has already fired, so an extra queued tick does
                // nothing.
                if (timer.Tag == null)
                    return;

                // The timer is stopped, cleared, unsubscribed and disposed before the callback
                // runs, so the callback is called at most once; any exception it throws is caught
                // and logged.
                timer.Stop();
                var invoker = ((global::Shared.Core.Common.Pair<FuncIn<object>, object>) timer.Tag);
                timer.Tag = null;
                timer.Tick -= TimoOnTick;
                timer.Dispose();
                invoker.V1(invoker.V2);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            }
        }

        public bool SaveScreenshot(string absFileName, object imageFileFormat)
        {
            // The last argument is 1 when the license check fails and 0 when it passes. Success is
            // judged only by the file being present afterwards.
            int bTextBelow = Program.LicenseClient.CheckLicenseStatus(false) ? 0 : 1;
            AlvoZoNET.SaveScreenshot(absFileName, 0, 0, bTextBelow);
            return File.Exists(absFileName);
        }

        #region Events

        #region        [                ---=== Handlers ===---              ]
        /// <summary>
        /// Subscriptions go straight to the AlvoZoNET events, so removing a handler needs the same
        /// delegate instance that was added.
        /// </summary>
        public event SimpleVoidCallback ModelLoaded
        {
            add { AlvoZoNET.ModelLoaded += value; }
            remove { AlvoZoNET.ModelLoaded -= value; }
        }

        public event SimpleVoidCallback ModelClosed
        {
            add { AlvoZoNET.ModelClosed += value; }
            remove { AlvoZoNET.ModelClosed -= value; }
        }
        #endregion

        #endregion
    }

}
