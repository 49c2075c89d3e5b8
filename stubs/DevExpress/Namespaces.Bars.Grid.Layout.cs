// Stands in for DevExpress: namespaces of the bars, grid and layout libraries that the project
// imports without using a type of them. Each holds one internal marker so the using compiles.
namespace DevExpress.XtraBars.Customization { internal static class XtraBarsCustomizationMarker { } }
namespace DevExpress.XtraBars.Controls { internal static class XtraBarsControlsMarker { } }
namespace DevExpress.XtraBars.ViewInfo { internal static class XtraBarsViewInfoMarker { } }
namespace DevExpress.XtraBars.Ribbon.ViewInfo { internal static class XtraBarsRibbonViewInfoMarker { } }
namespace DevExpress.XtraBars.Docking2010.Events { internal static class XtraBarsDocking2010EventsMarker { } }
namespace DevExpress.XtraBars.Navigation { internal static class XtraBarsNavigationMarker { } }
namespace DevExpress.XtraGrid.Selection { internal static class XtraGridSelectionMarker { } }
namespace DevExpress.XtraGrid.Repository { internal static class XtraGridRepositoryMarker { } }
namespace DevExpress.XtraGrid.Menu { internal static class XtraGridMenuMarker { } }
namespace DevExpress.XtraGrid.Columns.Serializer { internal static class XtraGridColumnsSerializerMarker { } }
namespace DevExpress.XtraGrid.Views.Layout { internal static class XtraGridViewsLayoutMarker { } }
namespace DevExpress.XtraGrid.Views.BandedGrid { internal static class XtraGridViewsBandedGridMarker { } }
namespace DevExpress.XtraGrid.Views.Base.ViewInfo { internal static class XtraGridViewsBaseViewInfoMarker { } }
namespace DevExpress.XtraLayout.Customization { internal static class XtraLayoutCustomizationMarker { } }
