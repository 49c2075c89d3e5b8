/*
 * Checks that importing from another project copies only the grid rows the user ticked. The test
 * saves a target project with empty favourites and regions settings and opens the import dialog on
 * it. It then feeds the dialog one favourite and two regions, ticks one row of each grid and runs
 * both imports. Private fields and methods are reached through reflection with the shared Flags,
 * so renaming any of them breaks the test only when it runs. Each test instance works in its own
 * temporary folder, which the constructor makes and Dispose removes with everything in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.Regions;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Program.Tests.AlvoZo
{
    /// <summary>The project import dialog (File > Import project...), behind its licence gate.</summary>
    [Collection("WinForms")]
    public class ProjectImportTests : IDisposable
    {
        /// <summary>
        /// Instance members of any visibility, so the reflection helpers find the dialog's private
        /// grids, columns and methods as well as its public ones.
        /// </summary>
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// A new GUID in the folder name keeps repeated or parallel runs from sharing files; the
        /// "N" format gives 32 hex digits without hyphens.
        /// </summary>
        private readonly string _strDir = Path.Combine(Path.GetTempPath(), "Import-" + Guid.NewGuid().ToString("N"));

        public ProjectImportTests()
        {
            Directory.CreateDirectory(_strDir);
        }

        public void Dispose()
        {
            Directory.Delete(_strDir, true);
        }

        /// <summary>The class name the favourites tool keeps its settings under.</summary>
        private const string FavoritesTool = "AlvoZo.UI.Tools.Favorites.FavoritesForm";

        /// <summary>
        /// Looks the field up on the object's runtime type; GetField returns null for an unknown
        /// name, so a renamed field shows up here as a NullReferenceException, and a wrong T as an
        /// InvalidCastException.
        /// </summary>
        private static T Field<T>(object obj, string strName)
        {
            return (T)obj.GetType().GetField(strName, Flags).GetValue(obj);
        }

        [Fact]
        public void OnlyTheRowsTickedInTheDialogJoinTheProject()
        {
            // The target starts with empty favourites and regions settings and is saved to the
            // temporary folder, so any entries its settings hold afterwards can only have come
            // from the import.
            var target = new AlvoZoProject { Filename = Path.Combine(_strDir, "target.p3dp") };
            target.Settings.Add(new FavoritesSettings(FavoritesTool));
            target.Settings.Add(new RegionsSettings(typeof(RegionsForm).FullName));
            target.Save();

            // the other project's favourite and regions, as the dialog lists them once that project is chosen
            var favorites = new FavoritesSettings(FavoritesTool);
            favorites.FavoriteList.Add(new FavoritesSettings.FavoriteWrapper { Caption = "Town hall" });
            var regions = new RegionsSettings(typeof(RegionsForm).FullName);
            regions.RegionList.Add(new RegionsSettings.RegionWrapper { Caption = "North" });
            regions.RegionList.Add(new RegionsSettings.RegionWrapper { Caption = "South" });

            // The dialog type is not public, so it is looked up by name in the assembly of
            // TemplateToolControl and built through its nonpublic constructor, which takes the
            // project and a list of tools.
            Type type = typeof(TemplateToolControl).Assembly.GetType("AlvoZo.UI.Forms.ProjectImportForm");
            using (var form = (Form)Activator.CreateInstance(type, Flags, null, new object[] { target, new List<TemplateToolControl>() }, null))
            {
                // The form is shown before its grids are filled and edited, as it is when a user
                // works in it.
                form.Show();
                type.GetMethod("InitializteFavorites", Flags).Invoke(form, new object[] { favorites });
                type.GetMethod("InitializeRegions", Flags).Invoke(form, new object[] { regions });

                // the user ticks the favourite and the first region in their grids' import column
                var gvRegions = Field<GridView>(form, "_gvRegions");
                // Row 1 holding South shows that the grid keeps the list order, so row 0 is North,
                // the row ticked below.
                Assert.Equal("South", gvRegions.GetRowCellValue(1, Field<GridColumn>(form, "gridColumn2")));
                Field<GridView>(form, "_gvFavorites").SetRowCellValue(0, Field<GridColumn>(form, "_colSelected"), true);
                // The regions grid's tick column is gridColumn1, while gridColumn2 holds the
                // caption; South's tick is never set, so it must stay out of the project.
                gvRegions.SetRowCellValue(0, Field<GridColumn>(form, "gridColumn1"), true);

                // Both imports run only after every tick has been set.
                type.GetMethod("ImportFavorites", Flags).Invoke(form, null);
                type.GetMethod("ImportRegions", Flags).Invoke(form, null);

                // The result is read from the dialog's own _project field rather than from the
                // target variable, and the favourites settings type is again looked up by its name
                // in the tools assembly.
                var working = Field<AlvoZoProject>(form, "_project");
                Assert.Equal(new[] { "Town hall" }, ((FavoritesSettings)working.GetSettings(typeof(TemplateToolControl).Assembly.GetType(FavoritesTool))).FavoriteList.Select(f => f.Caption));
                Assert.Equal(new[] { "North" }, ((RegionsSettings)working.GetSettings(typeof(RegionsForm))).RegionList.Select(r => r.Caption));
            }
        }
    }
}
