using System.Drawing;
using System.IO;
using System.Text;
using AlvoZo.Properties;
using Xunit;

namespace Program.Tests.AlvoZo
{
    public class ResourcesTests
    {
        [Fact]
        public void ResourceClassGivesItsStringsImagesAndIcons()
        {
            // A declared string, a name that was used but declared nowhere, a format string and a filter.
            Assert.Equal("Not set", Resources.strNotSet);
            Assert.Equal("The model {0} was not found.", Resources.strModelNotFoundX);
            Assert.Equal("The model model.ccf was not found.", string.Format(Resources.strModelNotFoundX, "model.ccf"));
            Assert.EndsWith("|*.p3dp", Resources.strProjectFileFilter);

            using (Bitmap image = Resources.imgLayers64)
            {
                Assert.Equal(16, image.Width);
            }
            using (Icon icon = Resources.icoApp)
            {
                Assert.Equal(16, icon.Width);
            }

            // A resource whose key is hidden stays hidden.
            Assert.Null(Resources.strLabelMap);
        }

        [Fact]
        public void HelpAndChangelogAreShippedBesideTheViewer()
        {
            string strBin = Path.GetDirectoryName(typeof(Resources).Assembly.Location);

            // Help > Help hands Help.ShowHelp strHelp (it held its own name): a compiled help file that the build ships.
            byte[] arrHelp = File.ReadAllBytes(Path.Combine(strBin, Resources.strHelp));
            Assert.Equal("ITSF", Encoding.ASCII.GetString(arrHelp, 0, 4));

            // Help > Changelog reads Changelog.txt beside the program.
            Assert.StartsWith("Changelog", File.ReadAllText(Path.Combine(strBin, "Changelog.txt")));
        }
    }
}
