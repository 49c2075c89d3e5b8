/*
 * Calls the program's internal ProjectHelper through reflection to save a project with its tools'
 * settings, restore it into new tools, handle the default project and make backups. Each test gets
 * its own temp folder, created in the constructor and deleted in Dispose. Dispose also puts
 * XDG_CONFIG_HOME back as it was before the test changed it. The two nested tool classes give
 * ProjectHelper tools with settings it can write and read, and they expose the protected Settings
 * to the assertions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AlvoZo.UI.Tools;
using AlvoZo.Utils;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using Xunit;

namespace Program.Tests.AlvoZo
{
    public class ProjectHelperTests : IDisposable
    {
        private readonly string _strDir = Path.Combine(Path.GetTempPath(), "Project-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can restore the variable, back to null if it was not set.
        /// </summary>
        private readonly string _strConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        /// <summary>A tool that keeps measurement settings, as the measurement tool does.</summary>
        private class MeasuringTool : TemplateToolControl
        {
            /// <summary>
            /// The settings are named with the tool's full type name, which differs between the two
            /// nested classes.
            /// </summary>
            public MeasuringTool() { Settings = new MeasurementSettings(GetType().FullName); }
            public ToolSettings ToolSettings => Settings;
        }

        /// <summary>A tool that keeps favourites, as the favourites tool does.</summary>
        private class FavoritesTool : TemplateToolControl
        {
            public FavoritesTool() { Settings = new FavoritesSettings(GetType().FullName); }
            public ToolSettings ToolSettings => Settings;
        }

        public ProjectHelperTests()
        {
            Directory.CreateDirectory(_strDir);
        }

        public void Dispose()
        {
            // xUnit disposes every test class instance, so this runs after each test.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _strConfigHome);
            Directory.Delete(_strDir, true);
        }

        [Fact]
        public void ProjectIsSavedWithItsToolsSettingsAndRestoredIntoThem()
        {
            string strFile = Path.Combine(_strDir, "test.p3dp");
            var measuring = new MeasuringTool();
            ((MeasurementSettings)measuring.ToolSettings).Captions.Add("Kerb height");
            ((MeasurementSettings)measuring.ToolSettings).DataPath = "Measurements";
            var favorites = new FavoritesTool();
            var project = new AlvoZoProject { Region = "POLYGON((0 0,1 0,1 1,0 0))" };

            // Passes the project, the file, the tools whose settings are saved, and false.
            Call("SaveAs", project, strFile, new List<TemplateToolControl> { measuring, favorites }, false);
            Assert.True(File.Exists(strFile));

            var measuringAgain = new MeasuringTool();
            var favoritesAgain = new FavoritesTool();
            // The tools are listed in the other order, so the settings must be matched to the
            // tool, not to its position in the list.
            var restored = (AlvoZoProject)Call("Restore", null, strFile, new List<TemplateToolControl> { favoritesAgain, measuringAgain });

            Assert.Equal(strFile, restored.Filename);
            Assert.Equal("POLYGON((0 0,1 0,1 1,0 0))", restored.Region);
            var settings = Assert.IsType<MeasurementSettings>(measuringAgain.ToolSettings);
            Assert.Equal(new[] { "Kerb height" }, settings.Captions);
            Assert.Equal("Measurements", settings.DataPath);
            Assert.IsType<FavoritesSettings>(favoritesAgain.ToolSettings);
        }

        [Fact]
        public void DefaultProjectIsSavedIntoItsFolderAndRestoredFromIt()
        {
            // The default project lies in the user's Projects folder (XDG_CONFIG_HOME under Mono), which a first run doesn't have.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_strDir, "config"));
            var tool = new MeasuringTool();
            ToolSettings before = tool.ToolSettings;

            // Call unwraps the reflection exception, so the missing file's FileNotFoundException
            // reaches Assert.Throws as itself.
            Assert.Throws<FileNotFoundException>(() => Call("Restore", null, Path.Combine(_strDir, "missing.p3dp"), new List<TemplateToolControl> { tool }));

            // None saved yet: a new default project stands in.
            var project = (AlvoZoProject)Call("RestoreDefault", null, new List<TemplateToolControl> { tool });
            Assert.True(project.IsDefault);
            // The same instance: restoring with no saved default leaves the tool's settings object
            // in place.
            Assert.Same(before, tool.ToolSettings);

            // Closing a model saves it under its file name; it is a file in the Projects folder (it was the folder itself).
            ((MeasurementSettings)before).Captions.Add("Kerb height");
            project.Region = "POLYGON((0 0,1 0,1 1,0 0))";
            Call("Save", project, new List<TemplateToolControl> { tool }, false);
            // Saving must create the Projects folder that a first run lacks.
            Assert.True(Directory.Exists(PathHelper.UserSettingsPath + @"Projects\"));
            // Backslashes become slashes so GetFileName can split the path on any platform; a path
            // ending in a separator would give an empty name.
            Assert.NotEmpty(Path.GetFileName(project.Filename.Replace('\\', '/')));

            // The next start restores it.
            var toolAgain = new MeasuringTool();
            var restored = (AlvoZoProject)Call("RestoreDefault", null, new List<TemplateToolControl> { toolAgain });
            Assert.True(restored.IsDefault);
            Assert.Equal(new[] { "Kerb height" }, ((MeasurementSettings)toolAgain.ToolSettings).Captions);
        }

        [Fact]
        public void EachBackupOfAProjectGetsAZipOfItsOwn()
        {
            string strFile = Path.Combine(_strDir, "test.p3dp");
            Call("SaveAs", new AlvoZoProject { Region = "POLYGON((0 0,1 0,1 1,0 0))" }, strFile, new List<TemplateToolControl>(), false);

            // Opening a project backs it up first: the third backup (both date-named zips taken) never returned.
            var backups = System.Threading.Tasks.Task.Run(() => new[] { Call("Backup", strFile), Call("Backup", strFile), Call("Backup", strFile) });
            Assert.True(backups.Wait(30000));
            Assert.Equal(new object[] { true, true, true }, backups.Result);
            // Subtracting one for the project file leaves exactly three zips, one for each backup.
            Assert.Equal(3, Directory.GetFiles(_strDir, "*", SearchOption.AllDirectories).Length - 1);
        }

        /// <summary>ProjectHelper is internal to the program: its methods are called by name.</summary>
        private static object Call(string strMethod, params object[] args)
        {
            try
            {
                // GetMethod matches by name alone, so an overloaded name would raise
                // AmbiguousMatchException.
                return typeof(ProjectHelper).GetMethod(strMethod, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrowing the inner exception lets tests assert on the type that ProjectHelper
                // threw rather than on TargetInvocationException.
                throw ex.InnerException;
            }
        }
    }
}
