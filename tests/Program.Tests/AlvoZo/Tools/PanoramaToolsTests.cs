using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.SingleImages;
using AlvoZo.XML.Projects;
using Shared.Formats.singleimages;
using Xunit;
using Engine = global::AlvoZo.NET.AlvoZoNET;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>
    /// The panorama tools over the engine's stand-in, whose model folder holds its panoramas in
    /// panoramas.txt (index route timestamp filename x y z yaw pitch roll).
    /// </summary>
    [Collection("WinForms")]
    public class PanoramaToolsTests : IDisposable
    {
        private readonly string _strModel = Path.Combine(Path.GetTempPath(), "Model-" + Guid.NewGuid().ToString("N"));

        public PanoramaToolsTests()
        {
            Directory.CreateDirectory(_strModel);
            File.WriteAllLines(Path.Combine(_strModel, "panoramas.txt"), new[]
            {
                "0 1 100.000 1/a.jpg 10.000000 20.000000 30.000000 0.000000 0.000000 0.000000",
                "1 1 101.000 1/b.jpg 11.000000 20.000000 30.000000 0.000000 0.000000 0.000000",
                "2 2 102.000 2/c.jpg 50.000000 60.000000 70.000000 5.000000 0.000000 0.000000"
            });
            Assert.Equal(1, Engine.Initialize(IntPtr.Zero, IntPtr.Zero));
            Engine.CloseModel();
        }

        public void Dispose()
        {
            Engine.CloseModel();
            Directory.Delete(_strModel, true);
        }

        private static T Field<T>(object obj, string strName)
        {
            return (T)obj.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        /// <summary>The tool classes are internal to the program: they are made by name.</summary>
        private static TemplateToolControl Tool(string strClass)
        {
            return (TemplateToolControl)Activator.CreateInstance(typeof(TemplateToolControl).Assembly.GetType("AlvoZo.UI.Tools." + strClass), true);
        }

        private void LoadModel(string strModel)
        {
            Assert.True(Engine.LoadModelAsync(strModel).Wait(5000));
        }

        [Fact]
        public void RouteOffsetsSetInTheCorrectionToolAreSavedBackToTheMetadata()
        {
            using (TemplateToolControl tool = Tool("PanoramaCorrection.PanoramaCorrectionForm"))
            {
                tool.Load();
                LoadModel(_strModel);

                // the tool lists the model's routes from the engine's metadata, and a route's images
                ListBox routes = Field<ListBox>(tool, "_lbRoutes");
                Assert.Equal(new[] { "1", "2" }, new[] { routes.Items[0].ToString(), routes.Items[1].ToString() });
                routes.SelectedIndex = 0;
                Assert.Equal(2, Field<ListBox>(tool, "_lbImages").Items.Count);

                Field<NumericUpDown>(tool, "_udZ").Value = 1.5m;
                Field<NumericUpDown>(tool, "_udYaw").Value = 10m;
            }

            string strMetadata = Path.Combine(_strModel, "panoramas.txt");
            Assert.Equal(1, Engine.SavePanoramaMetadata(strMetadata));
            string[] lines = File.ReadAllLines(strMetadata);
            Assert.Equal("0 1 100.000 1/a.jpg 10.000000 20.000000 31.500000 10.000000 0.000000 0.000000", lines[0]);
            Assert.Equal("1 1 101.000 1/b.jpg 11.000000 20.000000 31.500000 10.000000 0.000000 0.000000", lines[1]);
            // the other route keeps its values
            Assert.Equal("2 2 102.000 2/c.jpg 50.000000 60.000000 70.000000 5.000000 0.000000 0.000000", lines[2]);
            Engine.SetPanoramaRouteOffsets(1, 0, 0, 0, 0, 0, 0);
        }

        /// <summary>The single-image metadata of the model (singleimages/ beside the model file) given; the tool made and the model loaded.</summary>
        private SingleImagesFormNew LoadSingleImages(Action<string> writeMetadata)
        {
            string strModelFile = Path.Combine(_strModel, "model.ccf");
            File.WriteAllText(strModelFile, "");
            Directory.CreateDirectory(Path.Combine(_strModel, SingleImagesMetaData.strExportFolderName));
            writeMetadata(Path.Combine(_strModel, SingleImagesMetaData.strExportFolderName, "projectPhoto.dat"));
            typeof(TemplateToolControl).GetProperty("Project", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new AlvoZoProject { ModelPath = strModelFile });

            var tool = new SingleImagesFormNew();
            tool.Load();
            LoadModel(strModelFile);
            return tool;
        }

        [Fact]
        public void SingleImagesOfTheModelAreListedForTheirPanorama()
        {
            using (SingleImagesFormNew tool = LoadSingleImages(strFile =>
            {
                var meta = new SingleImagesMetaData();
                meta.Images.Add(new SingleImage { Name = "front/1.jpg", Sensor = "front", RouteNr = 1, PanoramaIndex = new[] { 1 }, Timestamp = DateTime.Now, Orientations = new float[0] });
                meta.Images.Add(new SingleImage { Name = "rear/1.jpg", Sensor = "rear", RouteNr = 1, PanoramaIndex = new[] { 1 }, Timestamp = DateTime.Now, Orientations = new float[0] });
                meta.Images.Add(new SingleImage { Name = "front/2.jpg", Sensor = "front", RouteNr = 2, PanoramaIndex = new[] { 2 }, Timestamp = DateTime.Now, Orientations = new float[0] });
                meta.Save(strFile);
            }))
            {
                Assert.True(tool.Enabled);
                var images = Field<Dictionary<int, List<SingleImage>>>(tool, "_dicSingleImages");
                Assert.Equal(new[] { "front/1.jpg", "rear/1.jpg" }, images[1].ConvertAll(i => i.Name));
                Assert.Equal(new[] { "front/2.jpg" }, images[2].ConvertAll(i => i.Name));
                Assert.False(images.ContainsKey(0));
            }
        }

        [Fact]
        public void SingleImagesMetadataThatDoesntLoadLeavesTheToolLocked()
        {
            using (SingleImagesFormNew tool = LoadSingleImages(strFile => File.WriteAllText(strFile, "IMGPOS1.0 this is no metadata")))
            {
                Assert.False(tool.Enabled);
                Assert.Null(Field<SingleImagesMetaData>(tool, "_metadata"));
            }
        }
    }
}
