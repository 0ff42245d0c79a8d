/*
 * Tests the thumbnail sizing rule in ImageSizeHelper with four width and height cases.
 */
using Common.ImageLoader.Helpers;
using System.Drawing;
using Xunit;

namespace Common.ImageLoader.Tests
{
    public class ImageSizeHelperTests
    {
        /// <summary>
        /// 300x200 comes back unchanged and 1000x1000 becomes 400x400. For 1000x500 or 500x1000 the
        /// longer edge becomes 400 and the other edge is -1.
        /// </summary>
        [Theory]
        [InlineData(300, 200, 300, 200)]
        [InlineData(1000, 1000, 400, 400)]
        [InlineData(1000, 500, 400, -1)]
        [InlineData(500, 1000, -1, 400)]
        public void GetThumbnailSize_KeepsSmallSizeAndLimitsTheBigEdge(int width, int height, int expectedWidth, int expectedHeight)
        {
            Assert.Equal(new Size(expectedWidth, expectedHeight), ImageSizeHelper.GetThumbnailSize(new Size(width, height)));
        }
    }
}
