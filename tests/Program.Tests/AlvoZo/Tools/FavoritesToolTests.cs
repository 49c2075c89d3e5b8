using System.Linq;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.Map;
using AlvoZo.XML.Tools;
using Xunit;
using Engine = global::AlvoZo.NET.AlvoZoNET;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The favourites tool over the engine's stand-in.</summary>
    [Collection("WinForms")]
    public class FavoritesToolTests
    {
        [Fact]
        public void FavouriteIsSavedAtTheCameraGoneBackToAndItsXyzExportWaitsForALicence()
        {
            using (var scene = new ToolScene("FavoritesTest"))
            using (var map = new MapForm())
            using (var tool = (TemplateToolControl)System.Activator.CreateInstance(typeof(TemplateToolControl).Assembly.GetType("AlvoZo.UI.Tools.Favorites.FavoritesForm"), map))
            {
                Engine.SetCameraPosition(0, 691000, 5334000, 500);
                tool.Load();
                ToolScene.Call(tool, "OnAddBtnClick", null, null);
                var favourite = ToolScene.Settings<FavoritesSettings>(tool).FavoriteList.Single();
                Assert.Equal(691000, favourite.PositionX);
                Assert.Equal(5334000, favourite.PositionY);
                Assert.Equal(500, favourite.PositionZ);

                // going to it, saved outside the panoramas, moves the camera back there
                Engine.SetCameraPosition(0, 1, 2, 3);
                ToolScene.Call(tool, "NavigateToFavorite", favourite);
                Assert.Equal(new[] { 691000.0, 5334000, 500 }, new[] { Engine.GetCameraPositionX(0), Engine.GetCameraPositionY(0), Engine.GetCameraPositionZ(0) });

                // unlicensed, the export stays closed (XYZ export and import run only under a licence): the licence
                // message comes before any file dialog
                Assert.Null(scene.Asked);
                ToolScene.Call(tool, "DoXyzExport");
                Assert.Equal("TemplateMessageBox", scene.Asked);
            }
        }
    }
}
