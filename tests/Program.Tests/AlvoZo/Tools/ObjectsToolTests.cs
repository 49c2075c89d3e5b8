using System.Linq;
using System.Reflection;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.Objects;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using Xunit;
using Engine = global::AlvoZo.NET.AlvoZoNET;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The objects tool over the engine's stand-in.</summary>
    [Collection("WinForms")]
    public class ObjectsToolTests
    {
        [Fact]
        public void AnObjectPlacedAtAPickedPointIsListedAndItsWorkbookExportWaitsForALicence()
        {
            PropertyInfo project = typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic);
            project.SetValue(null, new AlvoZoProject { DimensionX = 2, DimensionY = 3, DimensionZ = 4, ColorAlpha = 255, ColorRed = 200 });
            try
            {
                using (var scene = new ToolScene("ObjectsTest", Engine.CF_OBJECT))
                using (var map = new MapForm())
                using (var tool = new ObjectsForm(map))
                {
                    tool.Load();

                    // a box placed at a point the user picks in the view
                    tool.CreateObject(ObjectSettings.ObjectWrapper.ObjectTypeBox, AlvoZoProject.ObjectInsertMode.AtPoint);
                    Assert.Equal(1, ToolScene.PickMeasurementPoint(691000, 5334000, 12.5));

                    var box = ToolScene.Settings<ObjectSettings>(tool).ObjectList.Single();
                    Assert.Equal(ObjectSettings.ObjectWrapper.ObjectTypeBox, box.Type);
                    Assert.Equal(new[] { 691000, 5334000, 12.5 }, new[] { box.PositionX, box.PositionY, box.PositionZ });
                    Assert.Equal(new[] { 2f, 3f, 4f }, new[] { box.DimensionX, box.DimensionY, box.DimensionZ });
                    Assert.Null(scene.Asked);

                    // unlicensed, the workbook export stays closed: the licence message comes before any file dialog
                    ToolScene.Call(tool, "OnExportExcelBtnClick", null, null);
                    Assert.Equal("TemplateMessageBox", scene.Asked);
                }
            }
            finally
            {
                project.SetValue(null, null);
            }
        }

        [Fact]
        public void AnObjectPlacedAtTheCameraIsShownAsTheSelectedObject()
        {
            PropertyInfo project = typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic);
            project.SetValue(null, new AlvoZoProject { DimensionX = 1, DimensionY = 1, DimensionZ = 1, ColorAlpha = 255 });
            try
            {
                using (var scene = new ToolScene("ObjectsTest", Engine.CF_OBJECT))
                using (var map = new MapForm())
                using (var tool = new ObjectsForm(map))
                {
                    tool.CreateControl();
                    tool.Load();
                    ToolScene.Call(tool, "OnModelLoaded");
                    Engine.SetCameraDirection(0, 0, 1, 0);
                    Engine.SetCameraPosition(0, 690000, 5333000, 500);
                    tool.CreateObject(ObjectSettings.ObjectWrapper.ObjectTypeBox, AlvoZoProject.ObjectInsertMode.InFrontOfCamera);
                    Engine.SetCameraPosition(0, 691000, 5334000, 502);

                    // the grid focuses the new object and selects it in the engine, which reports it selected later: its values
                    // fill the Selected object group
                    tool.CreateObject(ObjectSettings.ObjectWrapper.ObjectTypeBox, AlvoZoProject.ObjectInsertMode.InFrontOfCamera);
                    var northing = ToolScene.Field<DevExpress.XtraEditors.SpinEdit>(tool, "_udNorthing");
                    for (System.DateTime end = System.DateTime.Now.AddSeconds(5); northing.Value != 5334005 && System.DateTime.Now < end; System.Threading.Thread.Sleep(10))
                        System.Windows.Forms.Application.DoEvents();
                    Assert.Equal(new[] { 691000m, 5334005m, 502m }, new[] { ToolScene.Field<DevExpress.XtraEditors.SpinEdit>(tool, "_udEasting").Value, northing.Value, ToolScene.Field<DevExpress.XtraEditors.SpinEdit>(tool, "_udHeightPos").Value });
                    Assert.Null(scene.Asked);
                }
            }
            finally
            {
                project.SetValue(null, null);
            }
        }
    }
}
