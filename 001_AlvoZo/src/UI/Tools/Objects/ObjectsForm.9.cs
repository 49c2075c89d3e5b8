using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using AlvoZo.NET;
using AlvoZo.XML.Projects;
using System;
using System.Windows.Forms;
using GInfo = AlvoZo.Shared.GeoTagInfo;
using GVCI = AlvoZo.Shared.GeoViewClickInfo;
using OGP = AlvoZo.Shared.ObjectGridPosition;
using OMA = AlvoZo.XML.Projects.AlvoZoProject.ObjectsMarkupArea;

namespace AlvoZo.UI.Tools.Objects
{
    public partial class ObjectsForm : TemplateToolControl
    {
        #region Private methods

        private void UpdateLicensing()
        {
            // Categories are refreshed before the grid so the grid is rebuilt against the current
            // category list, then one render shows both.
            UpdateCategories();
            UpdateObjectsGrid();

            AlvoZoNET.RequestRender();
        }

        #endregion

        #region Context menu handlers

        /// <summary>
        /// Thin wrapper so the method can be bound as a context menu callback.
        /// </summary>
        private void CreateObjectHandler(int iType, AlvoZoProject.ObjectInsertMode mode)
        {
            CreateObject(iType, mode);
        }

        private void FocusFeatureHandler(int iId, string strContext, string strDataSource)
        {
            FocusFeature(iId, strContext, strDataSource);
        }

        private void FocusFeatureHandler()
        {
            #region Unmanaged code

            int iId = -1;
            string strContext = "", strDataSource = "";
            bool bBase = false;

            // The initial values stand when the engine reports no focused feature; the base flag
            // is read but not used here.
            AlvoZoNET.GetFocusFeature(ref iId, ref strContext, ref strDataSource, ref bBase);

            #endregion

            FocusFeature(iId, strContext, strDataSource);
        }

        private void FeatureContextMenuHandler(int iId, string strContext, string strDataSource)
        {
            RequestFeatureContextMenu(iId, strContext, strDataSource);
        }

        private void FeatureContextMenuHandler()
        {
            #region Unmanaged code

            int iId = -1;
            string strContext = "", strDataSource = "";
            bool bBase = false;

            // Same query as the focus handler; the menu is built for whatever feature the engine
            // currently has in focus.
            AlvoZoNET.GetFocusFeature(ref iId, ref strContext, ref strDataSource, ref bBase);

            #endregion

            RequestFeatureContextMenu(iId, strContext, strDataSource);
        }

        #endregion

        #region COM callbacks

        public void OnObjectContextMenuRequested(int iType, string strId, int iLayer, string strCategory)
        {
            // These callbacks arrive from the native engine, possibly off the UI thread;
            // BeginInvoke queues the work on the control's thread without blocking the caller, so
            // the engine is not held while the grid or menus update.
            BeginInvoke((Action)(() => ShowObjectContextMenu(iType, strId, iLayer, strCategory)));
        }

        public void OnMeasurementStarted(int iIndex, string strCategory, int iType)
        {
            BeginInvoke((Action)(() => MeasureEditStarted(iIndex, strCategory, iType)));
        }

        public void OnMeasurementSegmentAdded(int iIndex, string strCategory, int iType, float fDistance, float fHeightDifference, float fArea, float fTimestamp)
        {
            BeginInvoke((Action)(() => MeasureSegmentAdded(iIndex, strCategory, iType, fDistance, fHeightDifference, fArea, fTimestamp)));
        }

        public void OnMeasurementStopped(int iIndex, string strCategory, int iType, float fDistance, float fHeightDifference, float fArea, float fTimestamp)
        {
            BeginInvoke((Action)(() => MeasurementStopped(iIndex, strCategory, iType, fDistance, fHeightDifference, fArea, fTimestamp)));
        }

        public void OnObjectSelected(int iIndex, string strCategory, int bSelected)
        {
            // The extra true argument selects the internal overload; without it this call would
            // recurse into itself.
            BeginInvoke((Action)(() => OnObjectSelected(iIndex, strCategory, bSelected, true)));
        }

        public void OnObjectUpdated(int iParam, string strCategory)
        {
            // The render request runs immediately on the calling thread, before the queued UI
            // update, so the view refreshes without waiting for the message loop.
            AlvoZoNET.RequestRender(iParam);

            BeginInvoke((Action)(() => UpdateObjectInformation(iParam, strCategory)));
        }

        public void OnObjectEditStopped(int iParam, string strCategory)
        {
            BeginInvoke((Action)(() => ObjectEditStopped(iParam, strCategory)));
        }

        public void OnObjectEditStarted(int iParam, string strCategory)
        {
            BeginInvoke((Action)(() => ObjectEditStarted(iParam, strCategory)));
        }

        #endregion
    }
}
