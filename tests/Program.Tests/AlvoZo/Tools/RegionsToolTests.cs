using System.Linq;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.Map;
using AlvoZo.XML.Tools;
using Xunit;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The regions tool over the engine's stand-in.</summary>
    [Collection("WinForms")]
    public class RegionsToolTests
    {
        [Fact]
        public void RegionIsSavedAndItsShapefileImportWaitsForALicence()
        {
            using (var scene = new ToolScene("RegionsTest"))
            using (var map = new MapForm())
            using (var tool = new global::AlvoZo.UI.Tools.Regions.RegionsForm(map))
            {
                tool.Load();
                // a triangle, in the engine's point list form
                tool.AddRegion("Plot", 3, "691000 5334000 10 691100 5334000 10 691000 5334100 10");
                var settings = ToolScene.Settings<RegionsSettings>(tool);
                var region = settings.RegionList.Single();
                Assert.Equal("Plot", region.Caption);
                Assert.Equal(new[] { "691000", "5334000", "10", "691100", "5334000", "10", "691000", "5334100", "10" }, region.Points.Split(';', ' '));
                // its outline, as the map draws it
                Assert.Equal(5000, region.Geometry.Area);
                // the list shows it visible under its caption, and a caption typed into the list reaches the region
                var view = ToolScene.Field<DevExpress.XtraGrid.Views.Grid.GridView>(tool, "_gvRegions");
                Assert.Equal(true, view.GetRowCellValue(0, ToolScene.Field<DevExpress.XtraGrid.Columns.GridColumn>(tool, "_colVisible")));
                view.SetRowCellValue(0, ToolScene.Field<DevExpress.XtraGrid.Columns.GridColumn>(tool, "_colCaption"), "Yard");
                view.UpdateCurrentRow();
                Assert.Equal("Yard", region.Caption);

                // unlicensed, the shapefile import stays closed: the licence message comes before any file dialog
                Assert.Null(scene.Asked);
                ToolScene.Call(tool, "DoShapeImport");
                Assert.Equal("TemplateMessageBox", scene.Asked);
                Assert.Same(region, settings.RegionList.Single());
            }
        }

        [Fact]
        public void BoxRegionIsAddedAtTheCamera()
        {
            using (var scene = new ToolScene("RegionsTest", global::AlvoZo.NET.AlvoZoNET.CF_MEASURING, global::AlvoZo.NET.AlvoZoNET.CF_OBJECT))
            using (var map = new MapForm())
            using (var tool = new global::AlvoZo.UI.Tools.Regions.RegionsForm(map))
            {
                tool.Load();
                // the tool's Add button: a box at the camera, its footprint worked out after the FPU is reset (_fpreset)
                ToolScene.Call(tool, "OnAddBtnClick", null, null);
                Assert.Single(ToolScene.Settings<RegionsSettings>(tool).RegionList);
                Assert.Null(scene.Asked);
            }
        }
    }
}
