/*
 * Decodes an image file with WPF imaging into a frozen in-memory bitmap, which GetImage returns
 * either unchanged or scaled. OpenThumbnail or LoadImage must run first, because both GetImage
 * overloads read that bitmap. LoadImage decodes at full size and also wraps the result as Image.
 */
using MiplWrapper;
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Size = System.Drawing.Size;

namespace Common.Core
{
    public class ImageLoader
    {
        private BitmapSource _image;

        public ImageLoader(string imagePath, bool isRawDevelopApply, bool isThumbnail)
        {
            ImagePath = imagePath;
        }

        public string ImagePath { get; }

        public MiplImage Image { get; private set; }

        public Size GetOriginalSize()
        {
            using (var stream = File.OpenRead(ImagePath))
            {
                var frame = BitmapDecoder.Create(stream, BitmapCreateOptions.DelayCreation, BitmapCacheOption.None).Frames[0];
                return new Size(frame.PixelWidth, frame.PixelHeight);
            }
        }

        public void OpenThumbnail(Size size)
        {
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.UriSource = new Uri(ImagePath);
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            // Negative sizes clamp to 0, and a 0 dimension puts no decode limit on that axis. This
            // is how LoadImage's -1, -1 yields the full-size image.
            bitmap.DecodePixelWidth = Math.Max(size.Width, 0);
            bitmap.DecodePixelHeight = Math.Max(size.Height, 0);
            bitmap.EndInit();
            bitmap.Freeze();
            _image = bitmap;
        }

        public void LoadImage()
        {
            OpenThumbnail(new Size(-1, -1));
            Image = new MiplImage(_image);
        }

        public BitmapSource GetImage()
        {
            return _image;
        }

        public BitmapSource GetImage(Size size)
        {
            // A non-positive dimension borrows the other axis's scale. For example, size 0x300 on
            // a 1200x900 image gives 300/900 ≈ 0.333 on both axes.
            double scaleX = size.Width > 0 ? (double)size.Width / _image.PixelWidth : (double)size.Height / _image.PixelHeight;
            double scaleY = size.Height > 0 ? (double)size.Height / _image.PixelHeight : scaleX;
            var image = new TransformedBitmap(_image, new ScaleTransform(scaleX, scaleY));
            image.Freeze();
            return image;
        }
    }
}
