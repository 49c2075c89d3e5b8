/*
 * Holds the fields of a DevExpress-based tool control that lists scene objects in a grid with
 * bars, popup menus and position, rotation and scaling tabs, keeps SharpMap layers for drawing
 * them on a map, and exposes an ObjectCreated event, together with three static helpers keyed on
 * the integer object type. SetObjectDimensions writes fixed default X, Y and Z dimensions into a
 * wrapper for cabinet types and reports whether it did so. GetObjectTypeString maps a type number
 * to its resource string, and GetObjectType inverts that mapping by scanning type numbers and
 * calling GetObjectTypeString for each. The two string helpers must stay in step, since the
 * reverse lookup only finds names that the forward switch returns.
 */
#pragma warning disable SA1652

namespace AlvoZo.UI.Tools.Objects
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using DevExpress.XtraTab;
    using GeoAPI.CoordinateSystems.Transformations;
    using Newtonsoft.Json;
    using AlvoZo.Properties;
    using AlvoZo.Utils;
    using AlvoZo.XML.Projects;
    using static AlvoZo.XML.Tools.ObjectSettings;
    using SharpMap;
    using SharpMap.Layers;
    using SharpMap.Rendering.Thematics;

    /// <summary>
    /// Class for the objects form tool
    /// </summary>
    public partial class ObjectsForm : TemplateToolControl
    {
        /// <summary>
        /// Readonly, so it can be assigned only in a field initializer or in a constructor of this
        /// class; the other readonly fields below follow the same rule.
        /// </summary>
        private readonly BarStaticItem _barItemObjects;
        private bool _bUpdating;
        private bool _bActive;
        private int _iLastType;
        private AlvoZoProject.ObjectInsertMode _lastMode;
        private readonly ObjectsNotificationBar _notificationBar;
        private ObjectWrapper _nextObjectWrapper;
        /// <summary>
        /// SharpMap draws geometries through a VectorLayer and text through a LabelLayer, so
        /// objects and their captions are held as two separate layers.
        /// </summary>
        private VectorLayer _layerObjects;
        private LabelLayer _layerLabels;
        /// <summary>
        /// Typed on ObjectWrapper, the same type that the static helpers below read and write.
        /// </summary>
        private OptimizedGeometryProvider<ObjectWrapper> _prvObjects;
        /// <summary>
        /// The global:: prefix makes the name resolve from the root namespace, so an AlvoZo or Map
        /// name nested inside AlvoZo.UI.Tools.Objects cannot capture it.
        /// </summary>
        private readonly global::AlvoZo.UI.Tools.Map.MapForm _formMap;
        private IContainer components;
        /// <summary>
        /// From here on the fields are controls of the form's layout: tab pages for position,
        /// rotation and scaling, spin editors, labels, bars, popup menus, the grid and its columns.
        /// </summary>
        private GroupControl _grpSelectedObject;
        private XtraTabControl _ctrlTabs;
        private XtraTabPage _tabPosition;
        private SimpleButton _btnStreetLevel;
        private SpinEdit _udHeightPos;
        private SpinEdit _udNorthing;
        private LabelControl label6;
        private LabelControl label5;
        private LabelControl label4;
        private SpinEdit _udEasting;
        private LabelControl label3;
        private LabelControl label2;
        private LabelControl label1;
        private XtraTabPage _tabRotation;
        private LabelControl label18;
        private LabelControl label17;
        private LabelControl label16;
        private SpinEdit _udRoll;
        private LabelControl label9;
        private SpinEdit _udPitch;
        private LabelControl label8;
        private SpinEdit _udYaw;
        private PictureBox _pbYawPitchRoll;
        private LabelControl label7;
        private XtraTabPage _tabScaling;
        private SpinEdit _udDepth;
        private SpinEdit _udWidth;
        private SpinEdit _udHeight;
        private LabelControl label15;
        private LabelControl label14;
        private LabelControl label13;
        private LabelControl label12;
        private LabelControl label11;
        private LabelControl label10;
        private SimpleButton _btnTerrainLevel;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckButton _checkPlacementMode;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel3;
        private StandaloneBarDockControl standaloneBarDockControl1;
        private Bar _barObjects;
        private BarButtonItem _barBtnObjectsAdd;
        private BarButtonItem _barBtnObjectsRemove;
        private BarButtonItem _barBtnObjectsShowAll;
        private BarButtonItem _barBtnObjectsHideAll;
        private Bar _barCategories;
        private BarButtonItem _barBtnCategoriesAdd;
        private BarStaticItem _barLblCategories;
        private BarEditItem _barComboCategories;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private BarButtonItem _barBtnCategoriesRemove;
        private BarButtonItem _barBtnCategoriesRename;
        /// <summary>
        /// DevExpress splits a grid into a GridControl and a view such as this GridView that draws
        /// its rows and columns.
        /// </summary>
        private GridControl _gridObjects;
        private GridView _gvObjects;
        private BarButtonItem _barBtnObjectsExport;
        private PopupMenu _pmExport;
        private BarButtonItem _barBtnExportDxf;
        private BarButtonItem _barBtnExportExcel;
        private BarSubItem _barMenuExportShape;
        private BarButtonItem _barBtnExportShapePoints3d;
        private BarButtonItem _barBtnExportShapePolygons3d;
        private GridColumn _colVisible;
        private GridColumn _colCategory;
        private GridColumn _colCaption;
        /// <summary>
        /// A PersistentRepository holds repository items, such as the color picker and button
        /// editor below, that several editors can share.
        /// </summary>
        private PersistentRepository _repoGridControls;
        private RepositoryItemColorPickEdit _rpiCpeColor;
        private RepositoryItemButtonEdit _rpiBtnTexture;
        private GridColumn _colType;
        private GridColumn _colTexture;
        private GridColumn _colColor;
        private PopupMenu _pmType;
        private BarStaticItem _barLblObject;
        private BarButtonItem _barBtnObjectVisible;
        private PopupMenu _pmObject;
        private BarButtonItem _barBtnObjectsFind;
        private BarButtonItem _barBtnObjectRemove;
        private BarButtonItem _barBtnObjectNavigate;
        private BarButtonItem _barBtnObjectCopy;
        private BarSubItem _barMenuObjectCategories;
        private BarButtonItem barButtonItem1;
        private BarButtonItem _barBtnObjectPlacementMode;
        private ButtonEdit _btnGroup;
        private PopupMenu _pmCategory;
        private BarStaticItem _barLblCategory;
        private BarButtonItem _barBtnCategoryShowAll;
        private BarButtonItem _barBtnCategoryHideAll;
        private BarEditItem _barColorCategory;
        private RepositoryItemColorPickEdit repositoryItemColorPickEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private BarButtonItem _barBtnObjectsImport;
        private BarButtonItem _barBtnCategoryRemoveAll;

        /// <summary>
        /// Event that is fired when a scene object has been created.
        /// </summary>
        public event Action<ObjectWrapper, int, string> ObjectCreated;

        /// <summary>
        /// Resets the object wrapper's dimension values to the default dimensions.
        /// </summary>
        /// <param name="wrapper">The object wrapper to reset.</param>
        /// <returns>True if the object has been applied default dimension values.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SetObjectDimensions(ObjectWrapper wrapper)
        {
            // Each case writes all three dimensions and returns true at once, so a matched wrapper
            // keeps no old value. Types with no case here, such as ObjectTypeBox, reach default
            // and the wrapper is left untouched. NoInlining keeps the JIT from inlining the
            // method, so it stays a separate frame.
            switch (wrapper.Type)
            {
                #region MFG18

                // In most families the Etower Left and Right types share one case, and their Y
                // exceeds the base cabinet's Y by 0.273 while X and Z stay the same: here 2.000
                // against 2.273.
                case ObjectWrapper.ObjectTypeTallavelMfg18Gbt:
                    wrapper.DimensionX = 0.500f;
                    wrapper.DimensionY = 2.000f;
                    wrapper.DimensionZ = 1.600f;
                    return true;

                case ObjectWrapper.ObjectTypeTallavelMfg18EtowerLeft:
                case ObjectWrapper.ObjectTypeTallavelMfg18EtowerRight:
                    wrapper.DimensionX = 0.500f;
                    wrapper.DimensionY = 2.273f;
                    wrapper.DimensionZ = 1.600f;
                    return true;

                #endregion

                #region MFG15

                // The Old pair steps differently: Y goes from 2.000 to 2.220, a step of 0.220,
                // with Z 1.800.
                case ObjectWrapper.ObjectTypeTallavelMfg15GbtOld:
                    wrapper.DimensionX = 0.500f;
                    wrapper.DimensionY = 2.000f;
                    wrapper.DimensionZ = 1.800f;
                    return true;

                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerLeftOld:
                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerRightOld:
                    wrapper.DimensionX = 0.500f;
                    wrapper.DimensionY = 2.220f;
                    wrapper.DimensionZ = 1.800f;
                    return true;

                // The 110, 090 and 060 rows share X 0.500 and Z 1.450 and differ only in Y. Each
                // Etower pair again adds 0.273: 1.700 to 1.973, 1.790 to 2.063 and 1.600 to 1.873.
                case ObjectWrapper.ObjectTypeTallavelMfg15Gbt110:
                    wrapper.DimensionX = 0.500f;
                    wrapper.DimensionY = 1.700f;
                    wrapper.DimensionZ = 1.450f;
                    return true;

                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerLeft110:
                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerRight110:
                    wrapper.DimensionX = 0.500f;
                    wrapper.DimensionY = 1.973f;
                    wrapper.DimensionZ = 1.450f;
                    return true;

                case ObjectWrapper.ObjectTypeTallavelMfg15Gbt090:
                    wrapper.DimensionX = 0.500f;
                    wrapper.DimensionY = 1.790f;
                    wrapper.DimensionZ = 1.450f;
                    return true;

                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerLeft090:
                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerRight090:
                    wrapper.DimensionX = 0.500f;
                    wrapper.DimensionY = 2.063f;
                    wrapper.DimensionZ = 1.450f;
                    return true;

                case ObjectWrapper.ObjectTypeTallavelMfg15Gbt060:
                    wrapper.DimensionX = 0.500f;
                    wrapper.DimensionY = 1.600f;
                    wrapper.DimensionZ = 1.450f;
                    return true;

                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerLeft060:
                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerRight060:
                    wrapper.DimensionX = 0.500f;
                    wrapper.DimensionY = 1.873f;
                    wrapper.DimensionZ = 1.450f;
                    return true;

                #endregion

                #region MFG12

                // Same 0.273 step as the 18 family: Y 1.400 becomes 1.673 for the Etower pair,
                // with X and Z staying 0.500 and 1.600.
                case ObjectWrapper.ObjectTypeTallavelMfg12Gbt:
                    wrapper.DimensionX = 0.500f;
                    wrapper.DimensionY = 1.400f;
                    wrapper.DimensionZ = 1.600f;
                    return true;

                case ObjectWrapper.ObjectTypeTallavelMfg12EtowerLeft:
                case ObjectWrapper.ObjectTypeTallavelMfg12EtowerRight:
                    wrapper.DimensionX = 0.500f;
                    wrapper.DimensionY = 1.673f;
                    wrapper.DimensionZ = 1.600f;
                    return true;

                #endregion

                #region MFG10 NVT

                // This family is narrower in X (0.320), and its Etower step is 0.270, from 0.754
                // to 1.024, rather than 0.273.
                case ObjectWrapper.ObjectTypeTallavelMfgNvt10Gbt:
                    wrapper.DimensionX = 0.320f;
                    wrapper.DimensionY = 0.754f;
                    wrapper.DimensionZ = 1.395f;
                    return true;

                case ObjectWrapper.ObjectTypeTallavelMfgNvt10EtowerLeft:
                case ObjectWrapper.ObjectTypeTallavelMfgNvt10EtowerRight:
                    wrapper.DimensionX = 0.320f;
                    wrapper.DimensionY = 1.024f;
                    wrapper.DimensionZ = 1.395f;
                    return true;

                #endregion

                #region eTower

                // The standalone ETower's Y of 0.273 equals the step added in most of the Etower
                // pairs.
                case ObjectWrapper.ObjectTypeTallavelETower:
                    wrapper.DimensionX = 0.500f;
                    wrapper.DimensionY = 0.273f;
                    wrapper.DimensionZ = 1.143f;
                    return true;

                #endregion

                #region MFG08 (HUAWEI)

                // Here the Etower step is 0.455, from 1.100 to 1.555, with X and Z unchanged.
                case ObjectWrapper.ObjectTypeTallavelMfg8Huawei:
                    wrapper.DimensionX = 0.500f;
                    wrapper.DimensionY = 1.100f;
                    wrapper.DimensionZ = 1.450f;
                    return true;

                case ObjectWrapper.ObjectTypeTallavelMfg8HuaweiEtowerLeft:
                case ObjectWrapper.ObjectTypeTallavelMfg8HuaweiEtowerRight:
                    wrapper.DimensionX = 0.500f;
                    // The extra digits in 1.5550001f sit at the limit of float precision, so the
                    // stored value is close to 1.555.
                    wrapper.DimensionY = 1.5550001f;
                    wrapper.DimensionZ = 1.450f;
                    return true;

                #endregion

                #region NOKIA

                // The Nokia 15 base cabinet uses X 0.505 while its Etower pair below uses 0.500. Y
                // still steps by 0.273, from 1.850 to 2.123.
                case ObjectWrapper.ObjectTypeTallavelMfg15Nokia:
                    wrapper.DimensionX = 0.505f;
                    wrapper.DimensionY = 1.850f;
                    wrapper.DimensionZ = 1.500f;
                    return true;

                case ObjectWrapper.ObjectTypeTallavelMfg15NokiaEtowerLeft:
                case ObjectWrapper.ObjectTypeTallavelMfg15NokiaEtowerRight:
                    wrapper.DimensionX = 0.500f;
                    wrapper.DimensionY = 2.1230001f;
                    wrapper.DimensionZ = 1.500f;
                    return true;

                // Nokia 12 keeps X 0.505 for both the base and the Etower rows, with the usual
                // 0.273 step from 1.200 to 1.473.
                case ObjectWrapper.ObjectTypeTallavelMfg12Nokia:
                    wrapper.DimensionX = 0.505f;
                    wrapper.DimensionY = 1.200f;
                    wrapper.DimensionZ = 1.500f;
                    return true;

                case ObjectWrapper.ObjectTypeTallavelMfg12NokiaEtowerLeft:
                case ObjectWrapper.ObjectTypeTallavelMfg12NokiaEtowerRight:
                    wrapper.DimensionX = 0.505f;
                    wrapper.DimensionY = 1.473f;
                    wrapper.DimensionZ = 1.500f;
                    return true;

                #endregion

                #region Mini NVT

                // Smallest footprint in the table, and a single type with no Left or Right Etower
                // pair.
                case ObjectWrapper.ObjectTypeTallavelMiniNvt:
                    wrapper.DimensionX = 0.230f;
                    wrapper.DimensionY = 0.308f;
                    wrapper.DimensionZ = 1.020f;
                    return true;

                #endregion
                // Returning false tells the caller that nothing was written, so the wrapper's
                // earlier dimensions still stand.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns the localized string for a given object type.
        /// </summary>
        /// <param name="iType">The object type.</param>
        /// <returns>The localized string for the object type.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetObjectTypeString(int iType)
        {
            // Every case returns directly, so there is no fall-through. Cases of one switch must
            // have distinct constants, so all these type numbers differ from each other.
            switch (iType)
            {
                // The six plain shapes and ObjectType3dModel have names here but get no default
                // dimensions from SetObjectDimensions.
                case ObjectWrapper.ObjectTypeBox: return Resources.strObjectBox;
                case ObjectWrapper.ObjectTypeSphere: return Resources.strObjectSphere;
                case ObjectWrapper.ObjectTypeCylinder: return Resources.strObjectCylinder;
                case ObjectWrapper.ObjectTypeTeapot: return Resources.strObjectTeapot;
                case ObjectWrapper.ObjectTypeStar: return Resources.strObjectStar;
                case ObjectWrapper.ObjectTypeTextured: return Resources.strObjectTexturedBox;

                case ObjectWrapper.ObjectType3dModel: return Resources.strObject3dModel;

                #region Cabinets

                // Each cabinet type, including each Left and Right Etower variant, gets its own
                // string, unlike SetObjectDimensions, where the two variants share a case.
                case ObjectWrapper.ObjectTypeTallavelMfg18Gbt: return Resources.strObjectTallavelMfg18;
                case ObjectWrapper.ObjectTypeTallavelMfg18EtowerLeft: return Resources.strObjectTallavelMfg18EtowerLeft;
                case ObjectWrapper.ObjectTypeTallavelMfg18EtowerRight: return Resources.strObjectTallavelMfg18EtowerRight;
                case ObjectWrapper.ObjectTypeTallavelMfg15GbtOld: return Resources.strObjectTallavelMfg15Old;
                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerLeftOld: return Resources.strObjectTallavelMfg15EtowerLeftOld;
                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerRightOld: return Resources.strObjectTallavelMfg15EtowerRightOld;
                // The resource names do not follow the constant suffixes: the 110 types use the
                // unsuffixed strings and the 090 types use the V2 strings.
                case ObjectWrapper.ObjectTypeTallavelMfg15Gbt110: return Resources.strObjectTallavelMfg15;
                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerLeft110: return Resources.strObjectTallavelMfg15EtowerLeft;
                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerRight110: return Resources.strObjectTallavelMfg15EtowerRight;
                case ObjectWrapper.ObjectTypeTallavelMfg15Gbt090: return Resources.strObjectTallavelMfg15V2;
                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerLeft090: return Resources.strObjectTallavelMfg15EtowerLeftV2;
                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerRight090: return Resources.strObjectTallavelMfg15EtowerRightV2;
                // Likewise, the 060 types map to the strings with 160 in their names.
                case ObjectWrapper.ObjectTypeTallavelMfg15Gbt060: return Resources.strObjectTallavelMfg15160;
                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerLeft060: return Resources.strObjectTallavelMfg15160EtowerLeft;
                case ObjectWrapper.ObjectTypeTallavelMfg15EtowerRight060: return Resources.strObjectTallavelMfg15160EtowerRight;
                case ObjectWrapper.ObjectTypeTallavelMfg12Gbt: return Resources.strObjectTallavelMfg12;
                case ObjectWrapper.ObjectTypeTallavelMfg12EtowerLeft: return Resources.strObjectTallavelMfg12EtowerLeft;
                case ObjectWrapper.ObjectTypeTallavelMfg12EtowerRight: return Resources.strObjectTallavelMfg12EtowerRight;
                case ObjectWrapper.ObjectTypeTallavelMfgNvt10Gbt: return Resources.strObjectTallavelMfgNvt10;
                case ObjectWrapper.ObjectTypeTallavelMfgNvt10EtowerLeft: return Resources.strObjectTallavelMfgNvt10EtowerLeft;
                case ObjectWrapper.ObjectTypeTallavelMfgNvt10EtowerRight: return Resources.strObjectTallavelMfgNvt10EtowerRight;
                case ObjectWrapper.ObjectTypeTallavelETower: return Resources.strObjectTallavelEtower;
                case ObjectWrapper.ObjectTypeTallavelMfg8Huawei: return Resources.strObjectTallavelMfg8Huawei;
                case ObjectWrapper.ObjectTypeTallavelMfg8HuaweiEtowerLeft: return Resources.strObjectTallavelMfg8HuaweiEtowerLeft;
                case ObjectWrapper.ObjectTypeTallavelMfg8HuaweiEtowerRight: return Resources.strObjectTallavelMfg8HuaweiEtowerRight;
                case ObjectWrapper.ObjectTypeTallavelMfg15Nokia: return Resources.strObjectTallavelMfg15Nokia;
                case ObjectWrapper.ObjectTypeTallavelMfg15NokiaEtowerLeft: return Resources.strObjectTallavelMfg15NokiaEtowerLeft;
                case ObjectWrapper.ObjectTypeTallavelMfg15NokiaEtowerRight: return Resources.strObjectTallavelMfg15NokiaEtowerRight;
                case ObjectWrapper.ObjectTypeTallavelMfg12Nokia: return Resources.strObjectTallavelMfg12Nokia;
                case ObjectWrapper.ObjectTypeTallavelMfg12NokiaEtowerLeft: return Resources.strObjectTallavelMfg12NokiaEtowerLeft;
                case ObjectWrapper.ObjectTypeTallavelMfg12NokiaEtowerRight: return Resources.strObjectTallavelMfg12NokiaEtowerRight;
                case ObjectWrapper.ObjectTypeTallavelMiniNvt: return Resources.strObjectTallavelMiniNvt;

                #endregion

                // Unknown numbers give string.Empty rather than null, so callers can compare or
                // display the result without a null check.
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Returns the object type given a localized object type string.
        /// </summary>
        /// <param name="strTypeString">The localized object type string.</param>
        /// <returns>The object type as an integer.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetObjectType(string strTypeString)
        {
            // The search covers every number from ObjectTypeBox up to ObjectTypeTallavelMiniNvt
            // inclusive. Any new type numbered outside that range can never be found by name, so
            // the upper bound has to move with the highest type.
            for (int iType = ObjectWrapper.ObjectTypeBox; iType <= ObjectWrapper.ObjectTypeTallavelMiniNvt; ++iType)
            {
                // String == compares exactly and ordinally, so a difference in case or whitespace
                // misses. The first matching number wins: if two types shared one resource string,
                // the higher one could never be returned. If any number in the range has no case
                // in GetObjectTypeString, an empty input would match that number through its
                // string.Empty result.
                if (strTypeString == GetObjectTypeString(iType))
                {
                    return iType;
                }
            }

            // -1 marks a name that none of the scanned type numbers produced.
            return -1;
        }
    }
}
