/*
 * Hosts the camera tool, created by reflection from its type name with its non-public constructor
 * allowed, in a 300×400 client area. It checks by screen rectangles that chosen controls lie
 * inside their group boxes and that the groups lie inside the form.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Program.Tests.AlvoZo.Tools.ToolScene;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The camera tool in its dock panel.</summary>
    [Collection("WinForms")]
    public class CameraToolTests
    {
        [Fact]
        public void TheCameraToolsControlsShowWithinTheToolPanel()
        {
            using (var tool = (Control)System.Activator.CreateInstance(typeof(global::AlvoZo.UI.Tools.TemplateToolControl).Assembly.GetType("AlvoZo.UI.Tools.Camera.CameraForm"), true))
            using (var form = new Form { ClientSize = new Size(300, 400) })
            {
                tool.Dock = DockStyle.Fill;
                form.Controls.Add(tool);
                form.Show();
                // DoEvents lets the shown form process its pending layout messages before any
                // bounds are read.
                Application.DoEvents();
                // the Fast labels and Reset beside Zoom lie inside their groups, and the groups inside the 300 px panel
                foreach (var name in new[] { ("label4", "_grpMovement"), ("labelControl3", "_grpMovement"), ("_btnReset", "_grpLens") })
                {
                    Control control = Field<Control>(tool, name.Item1), group = Field<Control>(tool, name.Item2);
                    // Each tuple pairs a control with its group. The control's name is the
                    // assertion message, so a failure names the control that spills out.
                    Assert.True(group.RectangleToScreen(group.ClientRectangle).Contains(control.RectangleToScreen(control.ClientRectangle)), name.Item1);
                    Assert.True(form.RectangleToScreen(form.ClientRectangle).Contains(group.RectangleToScreen(group.ClientRectangle)), name.Item2);
                }
            }
        }
    }
}
