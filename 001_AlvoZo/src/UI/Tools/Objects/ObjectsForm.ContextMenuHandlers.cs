/*
 * Part of ObjectsForm: a type-range check for the Tallavel objects, a refresh that rebuilds the
 * categories and the objects grid and then asks AlvoZoNET to render, and the context menu
 * handlers. The handlers pass straight through to CreateObject, FocusFeature and
 * RequestFeatureContextMenu. The overloads without arguments first read the focused feature's id,
 * context and data source from AlvoZoNET.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using AlvoZo.NET;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using System;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.Objects
{
    public partial class ObjectsForm : TemplateToolControl
    {
        #region Private methods

        /// <summary>
        /// Whether the type is one of the telecom masts and cabinets (the Tallavel types), which
        /// need the PDB objects licence feature.
        /// </summary>
        private static bool IsTkomObject(int iType)
        {
            // Both bounds are inclusive, so any type id numerically between the two constants
            // counts; this holds only while those type ids stay contiguous.
            return iType >= ObjectSettings.ObjectWrapper.ObjectTypeTallavelMfg18Gbt && iType <= ObjectSettings.ObjectWrapper.ObjectTypeTallavelMiniNvt;
        }

        /// <summary>
        /// Rebuilds the categories before the objects grid, then requests one render for both.
        /// </summary>
        private void UpdateLicensing()
        {
            UpdateCategories();
            UpdateObjectsGrid();

            AlvoZoNET.RequestRender();
        }

        #endregion

        #region Context menu handlers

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

            // Fills the locals by reference with the currently focused feature; the base flag is
            // read but not passed on.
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

            // Same lookup as the parameterless focus handler, but the result feeds the context
            // menu request.
            AlvoZoNET.GetFocusFeature(ref iId, ref strContext, ref strDataSource, ref bBase);

            #endregion

            RequestFeatureContextMenu(iId, strContext, strDataSource);
        }

        #endregion
    }
}
