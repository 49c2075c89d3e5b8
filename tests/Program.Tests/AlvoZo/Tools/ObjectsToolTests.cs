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
            OnTheObjectsTool(System.Windows.Forms.DialogResult.Cancel, (scene, tool) =>
            {
                // the grid focuses each new object, the first in the empty list too (its group row was focused first), and
                // selects it in the engine, which reports it selected later: its values fill the Selected object group
                for (int i = 0; i < 2; i++)
                    Assert.Equal(Position(i), Place(tool, i));
                // a click back on the first row selects it, and the engine deselects the second: the first's values
                var grid = ToolScene.Field<DevExpress.XtraGrid.Views.Grid.GridView>(tool, "_gvObjects");
                grid.FocusedRowHandle = grid.GetRowHandle(0);
                Assert.Equal(Position(0), Shown(tool, 5333005m));
                Assert.Equal(0, Engine.IsObjectSelected(1, ToolScene.Settings<ObjectSettings>(tool).ObjectCategoryProperties.Name));
                Assert.Null(scene.Asked);
            });
        }

        [Fact]
        public void RemovedObjectsAreGoneAndTheObjectsLeftShowTheirOwnValues()
        {
            OnTheObjectsTool(System.Windows.Forms.DialogResult.Yes, (scene, tool) =>
            {
                var grid = ToolScene.Field<DevExpress.XtraGrid.Views.Grid.GridView>(tool, "_gvObjects");
                var list = ToolScene.Settings<ObjectSettings>(tool).ObjectList;
                void Remove(int iRow)
                {
                    grid.FocusedRowHandle = grid.GetRowHandle(iRow);
                    ToolScene.Call(tool, "OnObjectsRemoveBtnClick", null, null);
                }

                // of three objects the middle one is removed: a click on each row left shows that row's object
                for (int i = 0; i < 3; i++)
                    Place(tool, i);
                Remove(1);
                Assert.Equal(2, list.Count);
                // it was selected: the engine reports it deselected, and the focus leaves the row that took its place
                for (System.DateTime end = System.DateTime.Now.AddSeconds(5); grid.FocusedRowHandle >= 0 && System.DateTime.Now < end; System.Threading.Thread.Sleep(10))
                    System.Windows.Forms.Application.DoEvents();
                grid.FocusedRowHandle = grid.GetRowHandle(1);
                Assert.Equal(Position(2), Shown(tool, 5335005m));
                grid.FocusedRowHandle = grid.GetRowHandle(0);
                Assert.Equal(Position(0), Shown(tool, 5333005m));

                // both removed, a new object shows its own values, not those of the removed object at its index
                Remove(0);
                Remove(0);
                Assert.Empty(list);
                Assert.Equal(Position(3), Place(tool, 3));
                Assert.Equal(1, Engine.GetObjectCount(ToolScene.Settings<ObjectSettings>(tool).ObjectCategoryProperties.Name));
            });
        }

        [Fact]
        public void AHeightOfZeroTypedForAnObjectIsKeptInTheProject()
        {
            OnTheObjectsTool(System.Windows.Forms.DialogResult.Cancel, (scene, tool) =>
            {
                Place(tool, 0);
                // the box moved down to the height 0 in the Selected object group: the engine and the project's object agree
                ToolScene.Field<DevExpress.XtraEditors.SpinEdit>(tool, "_udHeightPos").Value = 0m;
                var box = ToolScene.Settings<ObjectSettings>(tool).ObjectList.Single();
                Assert.Equal(0, Engine.GetObjectPositionZ(0, ToolScene.Settings<ObjectSettings>(tool).ObjectCategoryProperties.Name));
                Assert.Equal(0, box.PositionZ);
            });
        }

        [Fact]
        public void TheInsertDialogOffersTheOffsetSavedBefore()
        {
            PropertyInfo project = typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic);
            project.SetValue(null, new AlvoZoProject { DimensionX = 1, DimensionY = 1, DimensionZ = 1, ColorAlpha = 255, InsertOffset = 2.5f });
            try
            {
                using (var scene = new ToolScene("ObjectsTest", Engine.CF_OBJECT))
                using (var form = new InsertForm(new ObjectSettings()))
                {
                    Assert.Equal(2.5f, form.InsertOffset);
                }
            }
            finally
            {
                project.SetValue(null, null);
            }
        }

        /// <summary>The objects tool on a loaded model, the camera looking north, the dialogs closed with the answer given.</summary>
        private static void OnTheObjectsTool(System.Windows.Forms.DialogResult answer, System.Action<ToolScene, ObjectsForm> job)
        {
            PropertyInfo project = typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic);
            project.SetValue(null, new AlvoZoProject { DimensionX = 1, DimensionY = 1, DimensionZ = 1, ColorAlpha = 255 });
            try
            {
                using (var scene = new ToolScene("ObjectsTest", Engine.CF_OBJECT) { Answer = answer })
                using (var map = new MapForm())
                using (var tool = new ObjectsForm(map))
                {
                    tool.CreateControl();
                    tool.Load();
                    ToolScene.Call(tool, "OnModelLoaded");
                    Engine.SetCameraDirection(0, 0, 1, 0);
                    job(scene, tool);
                }
            }
            finally
            {
                project.SetValue(null, null);
            }
        }

        /// <summary>Where the box i stands: 5 m north of the camera at 690000 + 1000 i / 5333000 + 1000 i / 500 + 2 i.</summary>
        private static decimal[] Position(int i) => new[] { 690000m + 1000 * i, 5333005m + 1000 * i, 500m + 2 * i };

        /// <summary>Places the box i in front of the camera; gives the Selected object group's values once they are its own.</summary>
        private static decimal[] Place(ObjectsForm tool, int i)
        {
            Engine.SetCameraPosition(0, 690000 + 1000 * i, 5333000 + 1000 * i, 500 + 2 * i);
            tool.CreateObject(ObjectSettings.ObjectWrapper.ObjectTypeBox, AlvoZoProject.ObjectInsertMode.InFrontOfCamera);
            return Shown(tool, Position(i)[1]);
        }

        /// <summary>The Selected object group's easting, northing and height, once the northing is the one asked (5 s at most).</summary>
        private static decimal[] Shown(ObjectsForm tool, decimal dNorthing)
        {
            var northing = ToolScene.Field<DevExpress.XtraEditors.SpinEdit>(tool, "_udNorthing");
            for (System.DateTime end = System.DateTime.Now.AddSeconds(5); northing.Value != dNorthing && System.DateTime.Now < end; System.Threading.Thread.Sleep(10))
                System.Windows.Forms.Application.DoEvents();
            return new[] { ToolScene.Field<DevExpress.XtraEditors.SpinEdit>(tool, "_udEasting").Value, northing.Value, ToolScene.Field<DevExpress.XtraEditors.SpinEdit>(tool, "_udHeightPos").Value };
        }
    }
}
