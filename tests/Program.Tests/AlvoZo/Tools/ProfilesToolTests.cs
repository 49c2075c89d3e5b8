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
        /// <summary>A left click on a row's Active cell, as the grid's table hands it on.</summary>
        private static void ClickActive(ProfilesForm tool, int iRow)
        {
            var table = Field<DevExpress.XtraGrid.GridControl>(tool, "_gridProfiles").Controls.OfType<DataGridView>().Single();
            int iColumn = table.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == Field<DevExpress.XtraGrid.Columns.GridColumn>(tool, "_colActive")).Index;
            typeof(DevExpress.XtraGrid.Views.Base.ColumnView).GetMethod("OnCellMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Field<DevExpress.XtraGrid.Views.Grid.GridView>(tool, "_gvProfiles"), new object[] { table, new DataGridViewCellMouseEventArgs(iColumn, iRow, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
        }

        [Fact]
        public void AClickOnAProfilesActiveCellLeavesOnlyItActiveWithTheEngineOnItsPoints()
        {
            using (var scene = new ToolScene("ProfilesTest"))
            using (var map = new MapForm())
            using (var tool = new ProfilesForm(map))
            using (var form = new Form())
            {
                form.Controls.Add(tool);
                form.Show();
                tool.Load();
                for (int i = 0; i < 3; i++)
                {
                    tool.AddProfile("Cut " + i, new List<GeoVector3> { new GeoVector3(10.0 * i, 0.0, 1.0), new GeoVector3(10.0 * i + 5.0, 0.0, 3.0) });
                    Application.DoEvents();
                }
                var profiles = Settings<global::AlvoZo.XML.Tools.ProfileSettings>(tool).Profiles;
                // the navigator, shown with each one added, counts the three rows at once
                Assert.Equal("1 / 3", Field<DevExpress.XtraGrid.GridControl>(tool, "_gridProfiles").EmbeddedNavigator.Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripLabel>().Single().Text);

                // the last one, then upwards to the first (the first stayed unticked and the last ticked), then downwards:
                // the clicked one stays active, the engine is in profile mode on its points and the active profile's group can be used
                foreach (int iRow in new[] { 2, 0, 1 })
                {
                    ClickActive(tool, iRow);
                    Assert.Equal(new[] { iRow == 0, iRow == 1, iRow == 2 }, profiles.Select(p => p.Active));
                    Assert.Equal(10.0 * iRow, Engine.GetProfileBounds()[0]);
                    Assert.True(Field<Control>(tool, "_grpActiveProfile").Enabled);
                }
                // unticking it leaves profile mode
                ClickActive(tool, 1);
                Assert.Equal(0, Engine.IsInProfileMode());
                Assert.False(Field<Control>(tool, "_grpActiveProfile").Enabled);
            }
        }
    }
}
