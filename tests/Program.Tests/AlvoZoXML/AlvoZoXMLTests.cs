/*
 * Round-trips the XML-backed objects of AlvoZo.XML: application settings, projects with tool
 * settings, solutions, street sections and condition patterns. It also checks a few in-memory
 * behaviours of variant lists and profiles. Each test instance gets its own temporary folder from
 * the constructor, and Dispose deletes it. The XDG_CONFIG_HOME value read when the instance is
 * made is restored in Dispose, because the settings test changes it for the whole process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using AlvoZo.XML.Applications;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using Shared.Assembly;
using Xunit;

namespace Program.Tests.AlvoZoXML
{
    public class AlvoZoXMLTests : IDisposable
    {
        private readonly string _strDir = Path.Combine(Path.GetTempPath(), "AlvoZoXML-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before any test changes it; if it was unset this is null, and restoring null
        /// removes the variable again.
        /// </summary>
        private readonly string _strConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public AlvoZoXMLTests()
        {
            Directory.CreateDirectory(_strDir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _strConfigHome);
            Directory.Delete(_strDir, true);
        }

        /// <summary>
        /// Only fills in file name and display name; nothing is written until Save is called.
        /// </summary>
        private static AlvoZoProject NewProject(string strFile, string strName)
        {
            return new AlvoZoProject { Filename = strFile, Name = strName };
        }

        [Fact]
        public void ApplicationSettingsAreSavedAndRestoredEqual()
        {
            // The settings file lies under the user's application data folder (XDG_CONFIG_HOME
            // under Mono), in the entry assembly's company and product folders, which a first run
            // doesn't have yet.
            string strConfig = Path.Combine(_strDir, "config");
            // Set before the settings path is built, so that everything the settings test writes
            // stays inside the temporary folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", strConfig);

            // an instance and the file's path made earlier in this process (the viewer's start) point at another folder
            typeof(AlvoZoSettings).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            // SettingsPath is replaced with the company and product folders under the temporary
            // config folder. Save then writes there, and the file goes when Dispose deletes the
            // folder.
            typeof(AlvoZoSettings).GetField("SettingsPath", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null,
                Path.Combine(strConfig, Paths.GetAssemblyCompany(Assembly.GetEntryAssembly()), Paths.GetAssemblyProduct(Assembly.GetEntryAssembly()), "Config.dat"));
            // With _instance cleared, GetInstance makes a fresh object rather than returning one
            // left over from earlier in the process.
            AlvoZoSettings settings = AlvoZoSettings.GetInstance();
            settings.ScreenshotQuality = 70;
            settings.SkinName = "Dark";
            settings.NextPanoramicImageShortcut = Keys.PageDown;
            settings.ObfuscationColor = Color.Blue;
            settings.ScreenshotWidthCm = 12.5f;
            settings.PdfExportSettings.Title = "Survey";
            // Second is added last yet comes back first in the list checked below, so the most
            // recent entry leads. value1 holds the name and value2 the path.
            settings.AddProjectMruEntry("First", "/data/first.xml");
            settings.AddProjectMruEntry("Second", "/data/second.xml");
            settings.Save();

            // Clearing the singleton again forces GetInstance to load from the file just saved;
            // NotSame below proves it did not return the same object.
            typeof(AlvoZoSettings).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            AlvoZoSettings read = AlvoZoSettings.GetInstance();

            Assert.NotSame(settings, read);
            Assert.Equal(70, read.ScreenshotQuality);
            Assert.Equal("Dark", read.SkinName);
            Assert.Equal(Keys.PageDown, read.NextPanoramicImageShortcut);
            // Colours are compared by ARGB value, because Color equality also compares whether a
            // colour is a named known colour, and a colour read back from a file need not be one.
            Assert.Equal(Color.Blue.ToArgb(), read.ObfuscationColor.ToArgb());
            // 12.5 is exactly representable as a float, so an exact comparison holds after the
            // round trip.
            Assert.Equal(12.5f, read.ScreenshotWidthCm);
            Assert.Equal("Survey", read.PdfExportSettings.Title);
            Assert.Equal(new[] { "/data/second.xml", "/data/first.xml" }, read.NamedProjectMruList.ConvertAll(p => p.value2));
            Assert.Equal("Second", read.NamedProjectMruList[0].value1);
        }

        [Fact]
        public void ProjectWithToolSettingsIsSavedRestoredAndFindsEachSettings()
        {
            // Each tool settings object is built with its own type's full name.
            var vector = new VectorDataSettings(typeof(VectorDataSettings).FullName);
            var layer = new VectorDataSettings.LayerWrapper("Trees");
            // Fields are keyed by name, and the key matches the name given to the wrapper, so they
            // can be looked up by "Height" and "Kind" after reading.
            layer.Fields.Add("Height", new VectorDataSettings.FieldWrapper("Height") { Type = VectorDataSettings.FieldWrapper.FieldType.NumericSpin, NumericMaximum = 40 });
            layer.Fields.Add("Kind", new VectorDataSettings.FieldWrapper("Kind") { Type = VectorDataSettings.FieldWrapper.FieldType.TextCombo, TextOptions = new List<string> { "Oak", "Pine" } });
            vector.Layers.Add(layer);
            var regions = new RegionsSettings(typeof(RegionsSettings).FullName);
            // The points string holds x y z triples: (0,0,0), (10,0,0) and (10,10,0). That is a
            // right triangle with legs of 10, whose area of 50 is checked after the restore.
            regions.RegionList.Add(new RegionsSettings.RegionWrapper { Caption = "Yard", Type = RegionsSettings.RegionWrapper.RegionType.Polygon, Points = "0 0 0 10 0 0 10 10 0" });
            var objects = new ObjectSettings(typeof(ObjectSettings).FullName);
            objects.ObjectList.Add(new ObjectSettings.ObjectWrapper { Caption = "Pole", Type = 3, PositionX = 1.5, PositionY = -2, PositionZ = 7.25 });
            AlvoZoProject project = NewProject(Path.Combine(_strDir, "survey.xml"), "Survey");
            project.Settings.AddRange(new ToolSettings[] { vector, regions, objects });
            project.Save();

            AlvoZoProject read = AlvoZoProject.Restore(project.Filename);

            Assert.Equal("Survey", read.Name);
            // A freshly saved project reads back with the current version number.
            Assert.Equal(AlvoZoProject.CurrentVersion, read.Version);
            // All three settings objects survive, one of each type.
            Assert.Equal(3, read.Settings.Count);
            VectorDataSettings.LayerWrapper readLayer = read.GetSettings<VectorDataSettings>().Layers[0];
            Assert.Equal("Trees", readLayer.Name);
            Assert.Equal(VectorDataSettings.FieldWrapper.FieldType.NumericSpin, readLayer.Fields["Height"].Type);
            Assert.Equal(40, readLayer.Fields["Height"].NumericMaximum);
            Assert.Equal(new[] { "Oak", "Pine" }, readLayer.Fields["Kind"].TextOptions);
            RegionsSettings.RegionWrapper region = read.GetSettings<RegionsSettings>().RegionList[0];
            Assert.Equal("Yard", region.Caption);
            Assert.Equal(50, region.Geometry.Area, 6);
            ObjectSettings.ObjectWrapper pole = read.GetSettings<ObjectSettings>().ObjectList[0];
            Assert.Equal(new[] { 1.5, -2, 7.25 }, new[] { pole.PositionX, pole.PositionY, pole.PositionZ });
            // The generic and the Type-taking lookups return the very same instance.
            Assert.Same(read.GetSettings<ObjectSettings>(), read.GetSettings(typeof(ObjectSettings)));
            // A settings type that was never added gives null rather than an exception.
            Assert.Null(read.GetSettings<MapSettings>());
        }

        [Fact]
        public void SolutionWithTwoProjectsIsSavedAndRestored()
        {
            string strFirst = Path.Combine(_strDir, "first.xml"), strSecond = Path.Combine(_strDir, "second.xml");
            // Both project files are written first, because the names checked below are read back
            // from these files through the solution's project wrappers.
            NewProject(strFirst, "North").Save();
            NewProject(strSecond, "South").Save();
            var solution = new AlvoZoSolution { LocalMapFile = "map.mbtiles", SelectedService = 2 };
            solution.Projects.Add(new AlvoZoSolution.ProjectWrapper(strFirst));
            solution.Projects.Add(new AlvoZoSolution.ProjectWrapper(strSecond));
            string strSolution = Path.Combine(_strDir, "area.solution");
            using (var xs = new Yaowi.Common.Serialization.XmlSerializer())
            {
                // Members marked with XmlIgnore are left out of the solution file.
                xs.SerializationIgnoredAttributeType = typeof(System.Xml.Serialization.XmlIgnoreAttribute);
                xs.Serialize(solution, strSolution);
            }

            AlvoZoSolution read;
            using (var xd = new Yaowi.Common.Serialization.XmlDeserializer())
            {
                // The deserializer is told to carry on when it cannot create an object.
                xd.IgnoreCreationErrors = true;
                read = (AlvoZoSolution)xd.Deserialize(strSolution);
            }

            Assert.Equal("map.mbtiles", read.LocalMapFile);
            Assert.Equal(2, read.SelectedService);
            Assert.Equal(new[] { strFirst, strSecond }, read.Projects.ConvertAll(p => p.Path));
            Assert.Equal(new[] { "North", "South" }, read.Projects.ConvertAll(p => p.Name));
            // Renaming through the solution writes the project file.
            read.Projects[1].Name = "South East";
            // Restoring straight from disk shows the rename reached the project file, not only the
            // wrapper.
            Assert.Equal("South East", AlvoZoProject.Restore(strSecond).Name);
        }

        [Fact]
        public void StreetSectionIsSavedAndReadBack()
        {
            // Only the first part gets condition values and a screenshot, so the second part shows
            // the defaults.
            var done = new StreetPart(1) { Name = "km 0.0-0.1", Status = StreetPartWorkingStatus.DONE, ScreenShots = new List<string> { "km0.jpg" } };
            done.Condition.ZWAUN = 2.5;
            done.Condition.ZWRIS = 1.5;
            var section = new StreetSection { StreetName = "Main Street", Section = "A1", StreetParts = new List<StreetPart> { done, new StreetPart(2) { Name = "km 0.1-0.2" } } };
            string strFile = Path.Combine(_strDir, "A1.xml");
            using (FileStream fs = File.Create(strFile))
                new System.Xml.Serialization.XmlSerializer(typeof(StreetSection)).Serialize(fs, section);

            StreetSection read = StreetSection.Load(strFile);

            // Load records the path it read from and sets each part's Parent back to the section.
            Assert.Equal(strFile, read.Path);
            Assert.Equal("Main Street", read.StreetName);
            Assert.Equal(2, read.StreetParts.Count);
            Assert.Same(read, read.StreetParts[0].Parent);
            Assert.Equal(StreetPartWorkingStatus.DONE, read.StreetParts[0].Status);
            Assert.Equal(new[] { "km0.jpg" }, read.StreetParts[0].ScreenShots);
            Assert.Equal(2.5, read.StreetParts[0].Condition.ZWAUN);
            Assert.Equal(1.5, read.StreetParts[0].Condition.ZWRIS);
            // The second part's condition was never set and reads back as -1.
            Assert.Equal(-1, read.StreetParts[1].Condition.ZWAUN);
            object[] row = read.GetRowValues(out StreetPartWorkingStatus status);
            Assert.Equal(StreetPartWorkingStatus.TODO, status);
            Assert.Equal("50%", row[5].ToString());
        }

        [Fact]
        public void DamagedProjectFileFailsToRestoreAndShowsAsMissingInTheSolution()
        {
            string strFile = Path.Combine(_strDir, "damaged.xml");
            NewProject(strFile, "Whole").Save();
            string strText = File.ReadAllText(strFile);
            // Keeping only the first half of the text leaves the XML unclosed.
            File.WriteAllText(strFile, strText.Substring(0, strText.Length / 2));

            // ThrowsAny also accepts subclasses of XmlException.
            Assert.ThrowsAny<XmlException>(() => AlvoZoProject.Restore(strFile));
            // Building a wrapper over the damaged file does not throw. It reports that the project
            // is not ready and shows a fixed name instead.
            var wrapper = new AlvoZoSolution.ProjectWrapper(strFile);
            Assert.False(wrapper.ProjectReady);
            Assert.Equal("Missing project", wrapper.Name);
        }

        [Fact]
        public void ConditionPatternKeepsItsAttributesRemovedAfterLoading()
        {
            string strDir = Path.Combine(_strDir, "patterns");
            // Save writes the pattern into the given folder as its name plus .xml, which is the
            // path loaded back on the next line.
            new ConditionPattern("Cracks", StreetPartWorkingStatus.DONE, new Dictionary<string, string> { { "Kind", "Asphalt" } }, new Condition()).Save(strDir);
            ConditionPattern read = ConditionPattern.Load(Path.Combine(strDir, "Cracks.xml"));
            Assert.Equal("Asphalt", read._dicAttributes["Kind"]);

            // Saving again after clearing shows the file is rewritten from the current dictionary,
            // with no attributes left over from the first save.
            read._dicAttributes.Clear();
            read.Save(strDir);

            Assert.Empty(ConditionPattern.Load(Path.Combine(strDir, "Cracks.xml"))._dicAttributes);
        }

        [Fact]
        public void ModelVariantReplacedInTheListIsFoundByItsId()
        {
            var settings = new ModelExplorerSettings(typeof(ModelExplorerSettings).FullName);
            settings.Variants.Add(new ModelExplorerSettings.VariantWrapper("0", "North"));
            Assert.Equal("North", settings.VariantsByName["0"].Caption);

            // Replacing an item through the list's indexer must update VariantsByName: the new id
            // is added and the old id removed.
            settings.Variants[0] = new ModelExplorerSettings.VariantWrapper("1", "South");

            Assert.Equal("South", settings.VariantsByName["1"].Caption);
            Assert.False(settings.VariantsByName.ContainsKey("0"));
        }

        [Fact]
        public void SurfaceProfileWithOnePointHasAnEmptyLine()
        {
            var profile = new SurfaceProfilerSettings.ProfileWrapper();
            profile.Points.Add(new SurfaceProfilerSettings.PointWrapper { X = 1, Y = 2, Z = 3 });

            // A single point cannot form a line, so the profile's geometry is empty.
            Assert.True(profile.Geometry.IsEmpty);
        }

        [Fact]
        public void ProfileWithOnePointHasAnEmptyLine()
        {
            // This profile keeps its points as an "x y z" string; "1 2 3" is one point.
            var profile = new ProfileSettings.ProfileWrapper { Points = "1 2 3" };

            Assert.True(profile.Geometry.IsEmpty);
        }
    }
}
