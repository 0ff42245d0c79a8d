/*
 * An extension, including its dot, counts as raw when SupportedFormats lists it and the local
 * raster list does not. It is lowercased first, so ".JPG" gives false.
 */
using Common.ImageLoader.Enums;
using System.Collections.Generic;

namespace Common.Infrastructure.Helpers
{
    public static class StateHelper
    {
        private static readonly List<string> _notRawFormats = new List<string> { ".tif", ".tiff", ".jpg", ".jpeg", ".png", ".bmp", ".jp2", ".exr", ".psd", ".dxo" };

        public static bool IsRaw(string extension)
        {
            var format = extension?.ToLowerInvariant();
            return SupportedFormats.Formats.Contains(format) && !_notRawFormats.Contains(format);
        }
    }
}
