/*
 * Checks PanoramaHelper's angle helpers: a camera heading relative to a panorama heading, its
 * mapping to a look direction, and the refusal of NaN.
 */
using System;
using AlvoZo.Utils;
using Xunit;

namespace Program.Tests.AlvoZo
{
    public class PanoramaHelperTests
    {
        [Fact]
        public void CameraAngleRelativeToThePanoramaGivesTheLookDirection()
        {
            // The panorama looks at 350°, the camera at 80°: 90° to the right, across north.
            double dRelative = PanoramaHelper.GetCameraAngleRelativeToPanoramaAngle(350.0, 80.0);

            // Across north: 80 - 350 = -270, and adding 360 brings it to 90.
            Assert.Equal(90, dRelative, 6);
            Assert.Equal(PanoramaHelper.PanoramaLookDirection.Right, PanoramaHelper.GetPanoramaLookDirectionfromAngle(dRelative));
            Assert.Equal(PanoramaHelper.PanoramaLookDirection.Front, PanoramaHelper.GetPanoramaLookDirectionfromAngle(dRelative, 270));
        }

        [Fact]
        public void AngleThatIsNoNumberIsRefused()
        {
            // Assert.Throws matches the exact type, so NaN must raise a plain Exception, not a
            // subclass of it.
            Assert.Throws<Exception>(() => PanoramaHelper.GetPanoramaLookDirectionfromAngle(double.NaN));
        }
    }
}
