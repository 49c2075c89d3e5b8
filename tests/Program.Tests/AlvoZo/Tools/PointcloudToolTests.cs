/*
 * Checks that choosing height-based colouring in the point-cloud tool sets the engine's colour
 * mode, and that the radio stays checked afterwards.
 */
using AlvoZo.NET;
using AlvoZo.UI.Tools;
using Xunit;
using Engine = global::AlvoZo.NET.AlvoZoNET;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The point-cloud tool over the engine's stand-in.</summary>
    [Collection("WinForms")]
    public class PointcloudToolTests
    {
        [Fact]
        public void TheColourModePickedIsTheEnginesColourMode()
        {
            using (var scene = new ToolScene("PointcloudTest"))
            using (var tool = (TemplateToolControl)System.Activator.CreateInstance(typeof(TemplateToolControl).Assembly.GetType("AlvoZo.UI.Tools.Pointcloud.PointcloudForm"), true))
            {
                // The engine starts visible and in natural mode before the control is created, so
                // the control loads a known mode and any change to heightBased can only come from
                // the radio.
                Engine.SetVisible((int)PointcloudParameter.Visible, 1);
                Engine.SetMode((int)PointcloudParameter.ColorMode, (int)PointcloudColorMode.natural);
                tool.CreateControl();
                ToolScene.Field<DevExpress.XtraEditors.CheckEdit>(tool, "_radioColorByHeight").Checked = true;
                Assert.Equal((int)PointcloudColorMode.heightBased, Engine.GetMode((int)PointcloudParameter.ColorMode));
                // The radio must still be checked after the engine update, so the mode read back
                // from the engine does not reset the choice.
                Assert.True(ToolScene.Field<DevExpress.XtraEditors.CheckEdit>(tool, "_radioColorByHeight").Checked);
            }
        }
    }
}
