/*
 * Drives the project import dialog through reflection. Each test builds a target project, saves it
 * in a folder of its own, and creates the dialog's form type from the tools assembly with that
 * project and an empty tool list. It then feeds the dialog the other project's settings through
 * its Initialize methods, ticks grid rows as a user would, and runs its Import methods. The
 * results are read from the dialog's working project in its _project field, not from the saved
 * target file. Each test instance creates its folder in the constructor and deletes it, contents
 * and all, in Dispose.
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
        /// Instance members of any visibility; shared by Field and by the reflective GetMethod,
        /// GetField and CreateInstance calls on the dialog.
        /// </summary>
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// A fresh GUID in "N" format (32 hex digits, no dashes) gives each test instance its own
        /// folder, so no two tests share files.
        /// </summary>
        private readonly string _strDir = Path.Combine(Path.GetTempPath(), "Import-" + Guid.NewGuid().ToString("N"));

        public ProjectImportTests()
        {
            Directory.CreateDirectory(_strDir);
        }

        public void Dispose()
        {
            // The recursive delete also removes the saved projects and the layer files the tests
            // write under the folder.
            Directory.Delete(_strDir, true);
        }

        /// <summary>The class name the favourites tool keeps its settings under.</summary>
        private const string FavoritesTool = "AlvoZo.UI.Tools.Favorites.FavoritesForm";

        /// <summary>
        /// Reads a named instance field and casts it to T. A misspelt name makes GetField return
        /// null, so the call throws NullReferenceException; a wrong T throws InvalidCastException.
        /// </summary>
        private static T Field<T>(object obj, string strName)
        {
            return (T)obj.GetType().GetField(strName, Flags).GetValue(obj);
        }

        [Fact]
        public void OnlyTheRowsTickedInTheDialogJoinTheProject()
        {
            // The target holds empty favourites and regions settings and is saved, so the dialog
            // has settings of both kinds to add the imported rows to.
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

            // The dialog type is looked up by name in the assembly that defines
            // TemplateToolControl; GetType returns null if the name is not there.
            Type type = typeof(TemplateToolControl).Assembly.GetType("AlvoZo.UI.Forms.ProjectImportForm");
            // The constructor gets the target project and an empty tool list; Flags lets a
            // non-public constructor be found.
            using (var form = (Form)Activator.CreateInstance(type, Flags, null, new object[] { target, new List<TemplateToolControl>() }, null))
            {
                form.Show();
                // The other project's settings go in as the dialog would list them once that
                // project is chosen; the method name is used exactly as the form declares it.
                type.GetMethod("InitializteFavorites", Flags).Invoke(form, new object[] { favorites });
                type.GetMethod("InitializeRegions", Flags).Invoke(form, new object[] { regions });

                // the user ticks the favourite and the first region in their grids' import column
                var gvRegions = Field<GridView>(form, "_gvRegions");
                // Row 1 shows "South", so the grid keeps RegionList's order and gridColumn2 shows
                // the caption; row 0 is therefore "North".
                Assert.Equal("South", gvRegions.GetRowCellValue(1, Field<GridColumn>(form, "gridColumn2")));
                // Only row 0 is ticked in each grid: the single favourite and "North", while
                // "South" stays unticked.
                Field<GridView>(form, "_gvFavorites").SetRowCellValue(0, Field<GridColumn>(form, "_colSelected"), true);
                gvRegions.SetRowCellValue(0, Field<GridColumn>(form, "gridColumn1"), true);

                // The imports run only after all ticks are set; the assertions below expect
                // exactly the ticked rows in the working project.
                type.GetMethod("ImportFavorites", Flags).Invoke(form, null);
                type.GetMethod("ImportRegions", Flags).Invoke(form, null);

                var working = Field<AlvoZoProject>(form, "_project");
                // The favourites settings are fetched by the type named in FavoritesTool, resolved
                // from the tools assembly by that name.
                Assert.Equal(new[] { "Town hall" }, ((FavoritesSettings)working.GetSettings(typeof(TemplateToolControl).Assembly.GetType(FavoritesTool))).FavoriteList.Select(f => f.Caption));
                Assert.Equal(new[] { "North" }, ((RegionsSettings)working.GetSettings(typeof(RegionsForm))).RegionList.Select(r => r.Caption));
            }
        }

        [Fact]
        public void KeepBothImportsALayerWhoseFileNameIsTakenUnderANewNameAndTheLayersAfterIt()
        {
            var target = new AlvoZoProject { Filename = Path.Combine(_strDir, "target.p3dp") };
            var vector = new VectorDataSettings(typeof(global::AlvoZo.UI.Tools.VectorData.VectorDataForm).FullName);
            // The target's one layer, "trees", has the source file trees.sqlite, the same file
            // name as the other project's first layer.
            vector.Layers.Add(new VectorDataSettings.LayerWrapper("trees") { Source = "trees.sqlite" });
            target.Settings.Add(vector);
            target.Save();

            // the other project holds a layer of the same file name and one more
            string strOther = Path.Combine(_strDir, "other");
            // The other project's layer files lie in its DataPath folder under strOther, the
            // folder of the other.p3dp that _projectSource is given below.
            Directory.CreateDirectory(Path.Combine(strOther, vector.DataPath));
            File.WriteAllText(Path.Combine(strOther, vector.DataPath, "trees.sqlite"), "other trees");
            File.WriteAllText(Path.Combine(strOther, vector.DataPath, "walls.sqlite"), "other walls");
            var other = new VectorDataSettings(typeof(global::AlvoZo.UI.Tools.VectorData.VectorDataForm).FullName);
            other.Layers.Add(new VectorDataSettings.LayerWrapper("trees") { Source = "trees.sqlite" });
            other.Layers.Add(new VectorDataSettings.LayerWrapper("walls") { Source = "walls.sqlite" });

            Type type = typeof(TemplateToolControl).Assembly.GetType("AlvoZo.UI.Forms.ProjectImportForm");
            // A 200 ms timer closes any TemplateMessageBox the import opens, so a modal box cannot
            // hold ImportVector up.
            using (var form = (Form)Activator.CreateInstance(type, Flags, null, new object[] { target, new List<TemplateToolControl>() }, null))
            using (var timer = new Timer { Interval = 200 })
            {
                form.Show();
                // the dialog works on a copy of the project, which holds the layer's file
                var working = Field<AlvoZoProject>(form, "_project");
                // The working copy's data folder sits beside its own Filename. The target's
                // trees.sqlite is written there with distinct text, so the last assertion can tell
                // the two trees files apart.
                string strData = Path.Combine(Path.GetDirectoryName(working.Filename), vector.DataPath);
                Directory.CreateDirectory(strData);
                File.WriteAllText(Path.Combine(strData, "trees.sqlite"), "target's trees");
                // Only Filename is set on the source project; it points into strOther, where the
                // other layer files were written.
                type.GetField("_projectSource", Flags).SetValue(form, new AlvoZoProject { Filename = Path.Combine(strOther, "other.p3dp") });
                type.GetMethod("InitializeVectorData", Flags).Invoke(form, new object[] { other });
                // Chooses keep-both for the clash between the two trees.sqlite files.
                Field<DevExpress.XtraEditors.CheckEdit>(form, "_radioConflictKeepBoth").Checked = true;
                // Every row bound to the vector grid is marked for import through its Import
                // property, set by reflection on the row's runtime type.
                foreach (object row in (System.Collections.IList)Field<DevExpress.XtraGrid.GridControl>(form, "_gridVector").DataSource)
                    row.GetType().GetProperty("Import").SetValue(row, true);
                // Each tick closes the first open TemplateMessageBox, if any; ?. makes ticks
                // without one do nothing.
                timer.Tick += (s, e) => Application.OpenForms.OfType<global::Shared.UI.Forms.TemplateMessageBox>().FirstOrDefault()?.Close();
                timer.Start();
                // The call runs on this thread. A modal box shown during it pumps messages, so the
                // timer's ticks still arrive and close it.
                type.GetMethod("ImportVector", Flags).Invoke(form, null);

                var layers = ((VectorDataSettings)working.GetSettings(typeof(global::AlvoZo.UI.Tools.VectorData.VectorDataForm))).Layers;
                // Order: the existing layer, then the imported ones in their source order; both
                // trees layers keep the title "trees".
                Assert.Equal(new[] { "trees", "trees", "walls" }, layers.Select(l => l.Title));
                // Reading each Source from strData shows the imported trees got a new file name.
                // The first layer still reads "target's trees", the second "other trees".
                Assert.Equal(new[] { "target's trees", "other trees", "other walls" }, layers.Select(l => File.ReadAllText(Path.Combine(strData, l.Source))));
            }
        }
    }
}
