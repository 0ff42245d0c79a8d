/*
 * Checks that WindowSizeResolver shrinks a picture larger than the working area, keeping its
 * aspect ratio, and leaves a picture that fits unchanged.
 */
using Seldaza.UI.Helpers;
using System.Windows;
using Xunit;

namespace Common.ImageLoader.Tests
{
    public class WindowSizeResolverTests
    {
        [Theory]
        [InlineData(4000, 2000, 1000, 500)]
        [InlineData(800, 600, 800, 600)]
        public void UpdateSingleImageSize_FitsLargePictureIntoWorkingArea(double width, double height, double expectedWidth, double expectedHeight)
        {
            var resolver = WindowSizeResolver.Instance;

            resolver.SetImageSize(new Size(width, height));
            // For 4000x2000 in a 1000x800 area, the expected 1000x500 matches scaling by the
            // smaller ratio, min(1000/4000, 800/2000) = 0.25. 800x600 already fits, so it stays.
            resolver.UpdateSingleImageSize(new Rect(0, 0, 1000, 800));

            Assert.Equal(new Size(expectedWidth, expectedHeight), resolver.GetSingleImageSize());
        }
    }
}
