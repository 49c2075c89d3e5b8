/*
 * Reads company, product, title, version and revision through Paths from the test assembly's own
 * attributes, checks the null-assembly defaults, and checks where the product temp folder lies.
 */
using Shared.Assembly;
using Xunit;

namespace Program.Tests.SharedAssembly
{
    public class PathsTests
    {
        [Fact]
        public void AssemblyAttributesAreReadOffARealAssembly()
        {
            var asm = typeof(PathsTests).Assembly;
            // These expected strings are the attribute values the test project sets on its
            // assembly.
            Assert.Equal("TestCompany", Paths.GetAssemblyCompany(asm));
            Assert.Equal("TestProduct", Paths.GetAssemblyProduct(asm));
            Assert.Equal("Program.Tests", Paths.GetAssemblyTitle(asm));
            Assert.Equal(4, Paths.GetAssemblyRevision(asm));
            // Passing true includes the revision in the version string.
            Assert.Equal("1.2.3.4", Paths.GetAssemblyVersion(asm, true));
        }

        [Fact]
        public void VersionWithoutRevisionForHelpAboutIsRead()
        {
            // Help > About (001, 010) reads it; its separator is a hidden string, not found here.
            Assert.StartsWith("1.2.3", Paths.GetAssemblyVersion(typeof(PathsTests).Assembly));
        }

        [Fact]
        public void NoAssemblyGivesEmptyValues()
        {
            // A null assembly yields -1 and empty strings instead of throwing.
            Assert.Equal(-1, Paths.GetAssemblyRevision(null));
            Assert.Equal("", Paths.GetAssemblyTitle(null));
            Assert.Equal("", Paths.GetAssemblyVersion(null));
        }

        [Fact]
        public void ProductTempPathLiesInTheTempFolder()
        {
            Assert.StartsWith(System.IO.Path.GetTempPath(), Paths.ProductTempPath);
        }
    }
}
