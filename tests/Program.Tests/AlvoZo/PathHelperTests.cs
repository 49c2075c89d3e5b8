/*
 * Checks PathHelper on model paths under a project folder whose name is unique for each test
 * instance. The folder is never created, so the helpers must work on paths that don't exist.
 */
using System;
using System.IO;
using AlvoZo.Utils;
using Xunit;

namespace Program.Tests.AlvoZo
{
    public class PathHelperTests
    {
        private readonly string _strProject = Path.Combine(Path.GetTempPath(), "Project-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void ModelInsideTheProjectFolderIsFoundRelativeToIt()
        {
            string strModel = Path.Combine(_strProject, "Model", "model.ccf");

            Assert.True(PathHelper.IsSubPathOf(Path.GetDirectoryName(strModel), _strProject));
            Assert.Equal(Path.Combine("Model", "model.ccf"), PathHelper.GetRelativePath(strModel, _strProject));
        }

        [Fact]
        public void SiblingFolderWithTheSamePrefixIsNoSubPath()
        {
            // Appending 2 gives a path that begins with the project's text but names another
            // folder, so the check must compare whole path components, not characters.
            Assert.False(PathHelper.IsSubPathOf(_strProject + "2", _strProject));
        }

        [Fact]
        public void PathsWithCharactersTheEngineCannotTakeAreFlagged()
        {
            // A folder named C# must be flagged, and the same path without that folder must not
            // be.
            Assert.True(PathHelper.CheckPathForCompatibilityIssues(Path.Combine(_strProject, "C#", "model.ccf")));
            Assert.False(PathHelper.CheckPathForCompatibilityIssues(Path.Combine(_strProject, "model.ccf")));
        }
    }
}
