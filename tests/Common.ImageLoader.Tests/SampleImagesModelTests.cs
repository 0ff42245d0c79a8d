/*
 * Checks that the asynchronous LoadSampleImage yields exactly one path: SampleImages/sample.png
 * under the application's base directory.
 */
using Common.ImageLoader.Models;
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Common.ImageLoader.Tests
{
    public class SampleImagesModelTests
    {
        [Fact]
        public async Task LoadSampleImage_GivesTheShippedPicture()
        {
            var paths = await new SampleImagesModel().LoadSampleImage();

            var expected = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleImages", "sample.png");
            Assert.Equal(new[] { expected }, paths);
        }
    }
}
