// Stand-in for MiplWrapper, the maker's native image engine (not rebuilt): it keeps the picture and scales it, and applies no effect.
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Size = System.Drawing.Size;

namespace MiplWrapper
{
    public class ProcessorWrapper
    {
        private MiplImage _image;
        private BitmapSource _result;

        public void AddImageLayer(MiplImage image, uint layerId)
        {
            _image = image;
        }

        public void AddAdjustmentLayer(uint layerId)
        {
        }

        public void AddEffect(MiplImage image, uint layerId, uint effectId, string effectName, object parameters)
        {
        }

        public void SetParameterValue(uint layerId, uint effectId, string parameterName, float value)
        {
        }

        public void SetLayerOpacity(uint layerId, float opacity)
        {
        }

        public void UsePreset(string presetPath, MiplImage image, uint layerId, bool useColorTemperature)
        {
        }

        public void UseStyle(string stylePath, MiplImage image, uint layerId, bool useColorTemperature)
        {
        }

        public void StartProcessing(Size imageSize, Size processingSize)
        {
            _result = Scale(_image.Bitmap, processingSize);
        }

        public BitmapSource GetResultImage()
        {
            return _result;
        }

        public BitmapSource GetResultImage(Size size)
        {
            return Scale(_result, size);
        }

        private static BitmapSource Scale(BitmapSource bitmap, Size size)
        {
            double scaleX = size.Width > 0 ? (double)size.Width / bitmap.PixelWidth : (double)size.Height / bitmap.PixelHeight;
            double scaleY = size.Height > 0 ? (double)size.Height / bitmap.PixelHeight : scaleX;
            var scaled = new TransformedBitmap(bitmap, new ScaleTransform(scaleX, scaleY));
            scaled.Freeze();
            return scaled;
        }
    }
}
