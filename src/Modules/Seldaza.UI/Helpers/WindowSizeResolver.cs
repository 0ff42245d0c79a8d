/*
 * Shrinks a stored image size to fit a working area without ever enlarging it; call SetImageSize
 * before UpdateSingleImageSize.
 */
using System;
using System.Windows;

namespace Seldaza.UI.Helpers
{
    public class WindowSizeResolver
    {
        private Size _imageSize;
        private Size _singleImageSize;

        public static WindowSizeResolver Instance { get; } = new WindowSizeResolver();

        public void SetImageSize(Size imageSize)
        {
            _imageSize = imageSize;
        }

        public void UpdateSingleImageSize(Rect workingArea)
        {
            // For example, a 4000x3000 image in a 1920x1040 area gives min(0.48, 0.347) ≈ 0.347,
            // so the result is about 1387x1040. A smaller image keeps a scale of 1.
            var scale = Math.Min(1d, Math.Min(workingArea.Width / _imageSize.Width, workingArea.Height / _imageSize.Height));
            _singleImageSize = new Size(_imageSize.Width * scale, _imageSize.Height * scale);
        }

        public Size GetSingleImageSize()
        {
            return _singleImageSize;
        }
    }
}
