/*
 * Checks that the colour picked in the mesh tool's colour field goes straight into the engine's
 * colour section 99, and that the picker still shows that colour after the engine fires its
 * settings-changed event.
 */
using System.Drawing;
using AlvoZo.UI.Tools;
using Xunit;
using Engine = global::AlvoZo.NET.AlvoZoNET;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The mesh tool over the engine's stand-in.</summary>
    [Collection("WinForms")]
    public class MeshToolTests
    {
        [Fact]
        public void TheFixedColourPickedIsTheEnginesMeshColourAndStaysAfterARefresh()
        {
            using (var scene = new ToolScene("MeshTest"))
            using (var tool = (TemplateToolControl)System.Activator.CreateInstance(typeof(TemplateToolControl).Assembly.GetType("AlvoZo.UI.Tools.Mesh.MeshForm"), true))
            {
                // the mesh shown in its fixed colour (the tool's settings sections 96, 97 and 99)
                Engine.SetVisible(96, 1);
                Engine.SetMode(97, 2);
                Engine.SetColor(99, 0, 0, 0, 255);
                tool.CreateControl();
                var colour = ToolScene.Field<DevExpress.XtraEditors.ColorPickEdit>(tool, "_ceColor");
                colour.Color = Color.FromArgb(255, 200, 100, 50);
                // The engine gives its colour back as red, green, blue and alpha, while
                // Color.FromArgb takes alpha first; 255, 200, 100, 50 therefore reads back as 200,
                // 100, 50, 255.
                Assert.Equal(new[] { 200, 100, 50, 255 }, new[] { Engine.GetColorRed(99), Engine.GetColorGreen(99), Engine.GetColorBlue(99), Engine.GetColorAlpha(99) });
                // The tool refreshes from the engine's settings after this event. Comparing ToArgb
                // values checks only the four channels, whatever name the two Color values carry.
                Engine.FireSettingsChangedEvent();
                Assert.Equal(Color.FromArgb(255, 200, 100, 50).ToArgb(), colour.Color.ToArgb());
            }
        }
    }
}
