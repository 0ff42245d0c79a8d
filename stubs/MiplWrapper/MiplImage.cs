// Stand-in for MiplWrapper, the maker's native image engine (not rebuilt): it keeps the picture and scales it, and applies no effect.
using System.Windows.Media.Imaging;
using Size = System.Drawing.Size;

namespace MiplWrapper
{
    public class MiplImage
    {
        public MiplImage(BitmapSource bitmap)
        {
            Bitmap = bitmap;
        }

        internal BitmapSource Bitmap { get; }

        public int GetWidth()
        {
            return Bitmap.PixelWidth;
        }

        public int GetHeight()
        {
            return Bitmap.PixelHeight;
        }

        public Size GetSize()
        {
            return new Size(GetWidth(), GetHeight());
        }

        public bool HasFaces()
        {
            return false;
        }
    }
}
