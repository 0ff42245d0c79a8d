/*
 * Checks that GetCorrectImagePathes drops a missing file path and a folder path and returns only
 * the existing file.
 */
using Common.Infrastructure.ImageLogics;
using System.IO;
using Xunit;

namespace Common.ImageLoader.Tests
{
    public class ImageFileTypesTests
    {
        [Fact]
        public void GetCorrectImagePathes_KeepsOnlyExistingFiles()
        {
            // GetTempFileName creates a real empty file, so this path exists on disk.
            var file = Path.GetTempFileName();
            var folder = Path.GetTempPath();
            var missing = Path.Combine(folder, Path.GetRandomFileName() + ".jpg");

            var paths = ImageFileTypes.GetCorrectImagePathes(new[] { missing, file, folder });

            Assert.Equal(new[] { file }, paths);
            File.Delete(file);
        }
    }
}
