/*
 * Mutable record for one session image, holding its source URI, sizes, several bitmaps and
 * processing flags. Every member is a plain property with no logic, so nothing checks that they
 * agree.
 */
using System;
using System.Windows.Media.Imaging;
using Size = System.Drawing.Size;

namespace Common.ImageLogic.DataModels
{
    public class FullImage
    {
        public Uri OriginalUri { get; set; }

        public Size OriginalSize { get; set; }

        public Size CashedSize { get; set; }

        public BitmapSource Thumbnail { get; set; }

        public BitmapSource OriginalThumbnail { get; set; }

        public BitmapSource OriginalImage { get; set; }

        public BitmapSource ProcessedImage { get; set; }

        public BitmapSource PreparedImage { get; set; }

        public bool IsLensCorrection { get; set; }

        public bool IsColorTemperature { get; set; }

        public bool IsSample { get; set; }

        public double ProcessAmount { get; set; }
    }
}
