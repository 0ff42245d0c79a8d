/*
 * Shrinks an image size so its longer edge fits a limit: 400 for thumbnails, 2000 for sharing. A
 * size within the limit comes back unchanged; otherwise the shorter edge of a non-square result
 * comes back as -1.
 */
using System.Drawing;

namespace Common.ImageLoader.Helpers
{
    internal class ImageSizeHelper
    {
        internal const int ThumbnailMaxEdge = 400;

        private const int SharingMaxEdge = 2000;

        internal static Size GetThumbnailSize(Size imageSize)
        {
            return GetCustomSize(imageSize, ThumbnailMaxEdge);
        }

        internal static Size GetSharingSize(Size imageSize)
        {
            return GetCustomSize(imageSize, SharingMaxEdge);
        }

        private static Size GetCustomSize(Size imageSize, int maxEdge)
        {
            var bigEdge = imageSize.Width > imageSize.Height ? imageSize.Width : imageSize.Height;

            if (bigEdge <= maxEdge)
            {
                return imageSize;
            }

            if (imageSize.Width == imageSize.Height)
            {
                return new Size(maxEdge, maxEdge);
            }

            // Example with limit 400: 3000x1500 gives (400, -1), and 1500x3000 gives (-1, 400).
            if (imageSize.Width > imageSize.Height)
            {
                return new Size(maxEdge, -1);
            }

            return new Size(-1, maxEdge);
        }
    }
}
