/*
 * Checks that removing a project from the solution dialog takes the project of the selected row
 * even after the grid was re-sorted, when the row index and the list index differ. A solution
 * holding projects a and b is shown in the dialog and its grid is sorted by path in descending
 * order. The private remove handler is then invoked through reflection. The temporary folder only
 * supplies the paths and is deleted in the finally block.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvoZo.UI.Forms;
using AlvoZo.XML.Projects;
using Xunit;

namespace Program.Tests.AlvoZo
{
    /// <summary>The solution dialog (SolutionForm): the projects of a solution in its grid.</summary>
    [Collection("WinForms")]
    public class SolutionFormTests
    {
        [Fact]
        public void RemoveTakesTheProjectOfTheSelectedRowAfterTheGridWasSorted()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "Solution-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            try
            {
                var solution = new AlvoZoSolution { Filename = Path.Combine(strDir, "solution.p3ds"), SelectedService = -1 };
                // The projects are added in the order a, b, so before sorting row 0 holds a; the
                // project files themselves are never created.
                solution.Projects.Add(new AlvoZoSolution.ProjectWrapper(Path.Combine(strDir, "a.p3dp")));
                solution.Projects.Add(new AlvoZoSolution.ProjectWrapper(Path.Combine(strDir, "b.p3dp")));

                Type type = typeof(AlvoZoForm).Assembly.GetType("AlvoZo.UI.Forms.SolutionForm");
                using (var form = (Form)Activator.CreateInstance(type, solution))
                {
                    form.Show();
                    // the user sorts the grid by path, last first, and removes the top row (b)
                    var grid = (DataGridView)type.GetField("_gvProjects", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    // Column 1 is the path column, as the EndsWith check below shows; sorting it
                    // in descending order puts b.p3dp in row 0.
                    grid.Sort(grid.Columns[1], ListSortDirection.Descending);
                    grid.ClearSelection();
                    grid.Rows[0].Selected = true;
                    Assert.EndsWith("b.p3dp", (string)grid.Rows[0].Cells[1].Value);
                    // The click handler is called directly, with a null sender and empty event
                    // args.
                    type.GetMethod("OnRemoveBtnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

                    // Only a may remain; removing by the list position of row 0 would have removed
                    // a instead of b.
                    Assert.Equal(new[] { Path.Combine(strDir, "a.p3dp") }, solution.Projects.Select(p => p.Path));
                    form.Close();
                }
            }
            finally
            {
                Directory.Delete(strDir, true);
            }
        }
    }
}
