using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvoZo.UI.Tools.Map;
using AlvoZo.UI.Tools.Profiles;
using Shared.Geo.Common;
using Xunit;
using Engine = global::AlvoZo.NET.AlvoZoNET;
using static Program.Tests.AlvoZo.Tools.ToolScene;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The profiles tool over the engine's stand-in.</summary>
    [Collection("WinForms")]
    public class ProfilesToolTests
    {
        [Fact]
        public void AClickOnAProfilesActiveCellKeepsItActiveAndEnablesTheActiveProfile()
        {
            using (var scene = new ToolScene("ProfilesTest"))
            using (var map = new MapForm())
            using (var tool = new ProfilesForm(map))
            using (var form = new Form())
            {
                form.Controls.Add(tool);
                form.Show();
                tool.Load();
                tool.AddProfile("Cut", new List<GeoVector3> { new GeoVector3(0.0, 0.0, 1.0), new GeoVector3(10.0, 0.0, 3.0) });

                // a click on its Active cell, as the grid's table hands it on
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(tool, "_gvProfiles");
                var active = Field<DevExpress.XtraGrid.Columns.GridColumn>(tool, "_colActive");
                var table = Field<DevExpress.XtraGrid.GridControl>(tool, "_gridProfiles").Controls.OfType<DataGridView>().Single();
                int iColumn = table.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == active).Index;
                typeof(DevExpress.XtraGrid.Views.Base.ColumnView).GetMethod("OnCellMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(view, new object[] { table, new DataGridViewCellMouseEventArgs(iColumn, 0, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });

                // the profile stays active, the engine is in profile mode and the active profile's group can be used
                Assert.Equal(true, view.GetRowCellValue(0, active));
                Assert.Equal(1, Engine.IsInProfileMode());
                Assert.True(Field<Control>(tool, "_grpActiveProfile").Enabled);
                Engine.ExitProfileMode();
                Assert.False(Field<Control>(tool, "_grpActiveProfile").Enabled);
            }
        }
    }
}
