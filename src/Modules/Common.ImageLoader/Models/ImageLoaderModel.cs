/*
 * Decodes images with Common.Core.ImageLoader and renders them through a ProcessorWrapper layer
 * stack: the image on layer 1, an optional lens-correction adjustment on layer 2, then the current
 * preset and an optional selected style. The result is a FullImage holding the original, prepared,
 * processed and thumbnail bitmaps. _loader and _originalImage are kept between calls, so
 * processing the same path again reuses the decoded image. ProgressStatusChanged is published at
 * several steps, and the cancellation token is checked only before the image is loaded. The
 * thumbnail path first rejects images smaller than 800 by 600 in either orientation.
 */
using Common.ImageLogic.DataModels;
using Common.ImageLogic.ImageLogics.ImageContainer;
using Common.Core;
using Common.Infrastructure.DataModels;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events;
using Common.Infrastructure.Events.CommonEvents.NavigationEvents;
using Common.Infrastructure.Events.CommonEvents.ProgressOperationEvents;
using Common.Infrastructure.Helpers;
using Common.Localization;
using Common.MessageDialog;
using Common.Plugin;
using Common.Settings;
using Common.Tracking.Interfaces;
using Common.Tracking.Trackers;
using Seldaza.UI.Controls;
using Seldaza.UI.Helpers;
using MiplWrapper;
using Prism.Events;
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using static System.Windows.Application;
using System.Windows.Media.Imaging;
using Size = System.Drawing.Size;
using Common.ImageLoader.Helpers;

namespace Common.ImageLoader.Models
{
    internal class ImageLoaderModel
    {
        private readonly IPluginManager _plugin;
        private readonly IErrorTracker _errorTracker;
        private readonly IEventAggregator _eventAggregator;
        private readonly MessageBoxWorker _messageBoxWorker;
        private readonly SettingsWorker _settings;
        /// <summary>
        /// Read from Application.Current.MainWindow when the model is constructed.
        /// GetProcessedImage dereferences it, so the main window must already be a CustomWindow by
        /// then.
        /// </summary>
        private readonly CustomWindow _mainWindow = Current.MainWindow as CustomWindow;

        /// <summary>
        /// Unprocessed image at the last processing size. CreateLoader also checks it when deciding
        /// whether the cached loader can be reused.
        /// </summary>
        private BitmapSource _originalImage;
        private Common.Core.ImageLoader _loader;

        internal ImageLoaderModel()
        {
            _eventAggregator = EventContainer.EventInstance.EventAggregator;
            _messageBoxWorker = Common.MessageDialog.MessageBoxWorker.Instance;
            _errorTracker = new ErrorTracker();
            _plugin = PluginManager.Instance;
            _settings = SettingsWorker.Instance;
        }

        /// <summary>
        /// Reads the original size before decoding pixels, so an image that is too small is
        /// rejected, with a message, before the thumbnail is opened. The same bitmap is stored as
        /// both Thumbnail and OriginalThumbnail.
        /// </summary>
        internal FullImage GetThumbnail(string path)
        {
            var loader = new Common.Core.ImageLoader(path, false, true);

            var originalSize = loader.GetOriginalSize();
            if (!IsSizeValid(originalSize))
            {
                OnImageSizeError();
                return null;
            }
            var thumbSize = ImageSizeHelper.GetThumbnailSize(originalSize);
            loader.OpenThumbnail(thumbSize);
            var finalImage = loader.GetImage();

            return new FullImage
            {
                OriginalUri = new Uri(path),
                OriginalSize = originalSize,
                Thumbnail = finalImage,
                OriginalThumbnail = finalImage
            };
        }

        /// <summary>
        /// The render size comes from ImageSizeHelper, based on the original size of the loaded
        /// file, rather than from the caller.
        /// </summary>
        internal FullImage GetSharingImage(
            string path,
            CancellationToken token,
            double amount)
        {
            CreateLoader(path, isRawDevelopApply: true);
            var processingSize = ImageSizeHelper.GetSharingSize(_loader.GetOriginalSize());

            return GetProcessedImage(path, _loader, token, processingSize, amount);
        }

        internal FullImage GetProcessedImage(
            string correctPath,
            CancellationToken token,
            int imageWidth,
            int imageHeight,
            double amount = 1d,
            bool isOnlyThumbnail = false)
        {
            var processingSize = new Size(imageWidth, imageHeight);

            CreateLoader(correctPath, isRawDevelopApply: true);

            return GetProcessedImage(correctPath, _loader, token, processingSize, amount, isOnlyThumbnail);
        }

        internal string GetDefaultErrorText()
        {
            return TranslatorExtension.Translate(
                    "Possibly it’s never been one, or got corrupted at some point. Please try another file.");
        }

        /// <summary>
        /// Fixed order: load the image if it is not loaded yet, cache the original at processing
        /// size, add the image layer, add optional lens correction, add the preset, add the
        /// optional style, then render either the full result or only the thumbnail.
        /// </summary>
        private FullImage GetProcessedImage(
            string correctPath, 
            Common.Core.ImageLoader loader,
            CancellationToken token,       
            Size processingSize,
            double amount = 1d, 
            bool isOnlyThumbnail = false)
        {
            _eventAggregator.GetEvent<ProgressStatusChanged>().Publish();

            // Cancellation is honoured only here and before loading. Once decoding starts, the
            // rest of the pipeline runs to completion.
            token.ThrowIfCancellationRequested();

            var processor = new ProcessorWrapper();

            bool useLensCorrection = _settings.IsLensCorrectionEnabled();
            bool useColorTemperature = _settings.IsColorTemperatureEnabled();

            _eventAggregator.GetEvent<ProgressStatusChanged>().Publish();

            token.ThrowIfCancellationRequested();

            // A reused loader already holds the decoded image, so repeat calls for the same path
            // skip the decode.
            if (loader.Image == null)
            {
                loader.LoadImage();
            }

            // Reads from _loader, not from the loader parameter. Both callers pass _loader, so the
            // two are the same object.
            GetOriginalImage(processingSize);

            _eventAggregator.GetEvent<ProgressStatusChanged>().Publish();

            var image = loader.Image;

            int width = image.GetWidth();
            int height = image.GetHeight();

            WindowSizeResolver.Instance.SetImageSize(new System.Windows.Size(width, height));
            WindowSizeResolver.Instance.UpdateSingleImageSize(_mainWindow.CurrentScreenSettings.ScaledWorkingArea);

            if (image == null)
            {
                OnError();
                return null;
            }

            var imageSize = image.GetSize();

            _eventAggregator.GetEvent<ProgressStatusChanged>().Publish();

            processor.AddImageLayer(image, 1);

            string extension = Path.GetExtension(correctPath);
            // Lens correction needs both a raw file extension and the setting switched on.
            bool isUseLensCorrection = StateHelper.IsRaw(extension) && useLensCorrection;

            var preparedImage = UpdateEffects(processor, imageSize, isUseLensCorrection, image, processingSize);

            // Layer 2 is taken by the lens-correction adjustment when it is present, so the preset
            // goes on 3; otherwise it goes on 2.
            uint nextLayerId = (uint)(isUseLensCorrection ? 3 : 2);

            var currentPreset = PresetHelper.GetCurrentPresetInfo(StateHelper.IsRaw(extension), image.HasFaces() && SettingsWorker.Instance.IsFaceEnhancerEnabled());
            processor.UsePreset(currentPreset.Path, image, nextLayerId, useColorTemperature);

            // The style sits on the layer above the preset, so nextLayerId always points at the
            // top layer, which is the one whose opacity amount controls. Example: raw file, lens
            // correction on, style selected gives image 1, lens 2, preset 3, style 4, and amount
            // is applied to layer 4. With no style, amount applies to the preset.
            if (StyleHelper.SelectedStyle != null)
            {
                nextLayerId++;

                processor.UseStyle(StyleHelper.SelectedStyle.Preset, image, nextLayerId, useColorTemperature);
            }

            _eventAggregator.GetEvent<ProgressStatusChanged>().Publish();

            return 
                    isOnlyThumbnail
                    ? ProcessOnlyThumbnail(correctPath, loader, processingSize, amount, processor, nextLayerId, imageSize, preparedImage, useColorTemperature)
                    : ProcessFullImage(correctPath, loader, processingSize, amount, processor, nextLayerId, imageSize, preparedImage, isUseLensCorrection, useColorTemperature);
        }

        /// <summary>
        /// Renders twice. The first pass is at processing size with the top layer fully opaque, and
        /// its output becomes ProcessedImage. The second pass is at thumbnail size with the top
        /// layer at amount. So ProcessedImage is at full strength, while Thumbnail reflects amount,
        /// which is recorded as ProcessAmount.
        /// </summary>
        private FullImage ProcessFullImage(
            string correctPath, 
            Common.Core.ImageLoader loader,
            Size processingSize,
            double amount,
            ProcessorWrapper processor,
            uint nextLayerId,
            Size imageSize,
            BitmapSource preparedImage, 
            bool isUseLensCorrection, 
            bool useColorTemperature)
        {
            processor.SetLayerOpacity(nextLayerId, 1f);

            processor.StartProcessing(imageSize, processingSize);

            // GetThumbSize captures the result image here, after the processing-size render and
            // before the thumbnail render replaces it.
            var thumbSize = GetThumbSize(out var resultImage, processor, imageSize);

            processor.SetLayerOpacity(nextLayerId, (float)amount);

            processor.StartProcessing(imageSize, thumbSize);

            var thumbResultImage = processor.GetResultImage(thumbSize);

            return new FullImage
            {
                OriginalUri = new Uri(correctPath),
                OriginalImage = _originalImage,
                ProcessedImage = resultImage,
                PreparedImage = preparedImage ?? _originalImage,
                IsLensCorrection = isUseLensCorrection,
                IsColorTemperature = useColorTemperature,
                OriginalSize = imageSize,
                CashedSize = processingSize,
                Thumbnail = thumbResultImage,
                ProcessAmount = amount
            };
        }

        /// <summary>
        /// Sets the top layer to amount once and renders only at thumbnail size, skipping the
        /// full-size pass that ProcessFullImage does.
        /// </summary>
        private FullImage ProcessOnlyThumbnail(
            string correctPath,
            Common.Core.ImageLoader loader,
            Size processingSize,
            double amount,
            ProcessorWrapper processor,
            uint nextLayerId,
            Size imageSize,
            BitmapSource preparedImage,
            bool useColorTemperature)
        {        
            processor.SetLayerOpacity(nextLayerId, (float)amount);

            var thumbSize = GetThumbSize(out var resultImage, processor, imageSize);

            processor.StartProcessing(imageSize, thumbSize);

            var thumbResultImage = processor.GetResultImage(thumbSize);

            return new FullImage
            {
                OriginalUri = new Uri(correctPath),
                OriginalImage = _originalImage,
                ProcessedImage = resultImage,
                PreparedImage = preparedImage ?? _originalImage,
                IsLensCorrection = false,
                IsColorTemperature = useColorTemperature,
                OriginalSize = imageSize,
                CashedSize = processingSize,
                Thumbnail = thumbResultImage,
                ProcessAmount = amount
            };
        }

        /// <summary>
        /// Scales the longer edge to ThumbnailMaxEdge and the other edge in proportion, truncating
        /// to whole pixels. Example: 6000×4000 has a ratio of 1.5, which is above 1, so width
        /// becomes ThumbnailMaxEdge and height becomes 4000/6000 of it. A square image takes the
        /// else branch. The out parameter receives the processor's current result image.
        /// </summary>
        private static Size GetThumbSize(out BitmapSource resultImage, ProcessorWrapper processor, Size imageSize)
        {
            resultImage = processor.GetResultImage();
            Size thumbSize;

            if (((double)imageSize.Width) / imageSize.Height > 1.0)
            {
                double aspects = (double)ImageSizeHelper.ThumbnailMaxEdge / imageSize.Width;
                int resultHeight = (int)(imageSize.Height * aspects);

                thumbSize = new Size(ImageSizeHelper.ThumbnailMaxEdge, resultHeight);
            }
            else
            {
                double aspects = (double)ImageSizeHelper.ThumbnailMaxEdge / imageSize.Height;
                int resultWidth = (int)(imageSize.Width * aspects);

                thumbSize = new Size(resultWidth, ImageSizeHelper.ThumbnailMaxEdge);
            }

            return thumbSize;
        }

        /// <summary>
        /// Adds the lens-correction effect as adjustment layer 2 and renders at processing size,
        /// returning that intermediate bitmap as the prepared image. When lens correction is off it
        /// returns null, and callers fall back to _originalImage.
        /// </summary>
        private BitmapSource UpdateEffects(
            ProcessorWrapper processor,
            Size imageSize,
            bool useLensCorrection,
            MiplImage image,
            Size processingSize)
        {
            bool isUpdated = false;

            if (useLensCorrection)
            {
                processor.AddAdjustmentLayer(2);
                processor.AddEffect(image, 2, 1, "MIPLLensCorrectionEffect", null);
                // Only automatic lens correction is switched on; defringe and chromatic aberration
                // are set to 0.
                processor.SetParameterValue(2, 1, "DefringeOn", 0.0f);
                processor.SetParameterValue(2, 1, "ChromaticAberrationOn", 0.0f);
                processor.SetParameterValue(2, 1, "AutoLensCorrectionOn", 100.0f);
                isUpdated = true;
            }

            if (!isUpdated)
            {
                return null;
            }

            processor.StartProcessing(imageSize, processingSize);
            return processor.GetResultImage();
        }

        /// <summary>
        /// Builds the message by turning the first "%lu" into {0} and every later one into {1},
        /// then formatting with 800 and 600, the same limits IsSizeValid uses. If the translation
        /// has no "%lu", the text is shown unchanged. Error tracking runs on a background task that
        /// is not awaited, so it does not delay the message.
        /// </summary>
        private void OnImageSizeError()
        {
            string messageCaption = TranslatorExtension.Translate("Oh my, this picture is too small to apply my algorithms to.");
            string messageText = TranslatorExtension.Translate("Please make sure your photos are at least %lu by %lu pixels, so that I can work with them properly.");
            Regex regex = new Regex(Regex.Escape("%lu"));

            messageText = regex.Replace(messageText, "{0}", 1);
            messageText = regex.Replace(messageText, "{1}");
            messageText = string.Format(
                    messageText,
                    800,
                    600);

            Task.Run(() =>
            {
                _errorTracker.SmallImageError(messageCaption, _plugin.GetPluginName());
            });

            _messageBoxWorker.ShowMessage(messageText, messageCaption);
        }

        /// <summary>
        /// A new loader is created when none exists, the path changed, or no original image was
        /// cached, for example after an earlier run failed before GetOriginalImage. A reused loader
        /// keeps the isRawDevelopApply value it was created with.
        /// </summary>
        private void CreateLoader(string path, bool isRawDevelopApply)
        {
            if (_loader == null || (_loader?.ImagePath != path || _originalImage == null))
            {
                _loader = new Common.Core.ImageLoader(path, isRawDevelopApply, false);
            }
        }

        private void OnError()
        {
            string messageCaption = TranslatorExtension.Translate("Something went wrong");
            string messageText = TranslatorExtension.Translate("No stress. Let’s try again.");

            _messageBoxWorker.ShowMessage(messageText, messageCaption);
        }

        /// <summary>
        /// Independent of orientation: the longer side must be at least 800 and the shorter at
        /// least 600. 600×800 passes; 1000×500 fails because its shorter side is 500.
        /// </summary>
        private bool IsSizeValid(System.Drawing.Size imageSize)
        {
            int min = imageSize.Width < imageSize.Height ? imageSize.Width : imageSize.Height;
            int max = imageSize.Width > imageSize.Height ? imageSize.Width : imageSize.Height;

            return max >= 800 && min >= 600;
        }

        private void StartNewSession()
        {
            _eventAggregator.GetEvent<CloseMainWindow>().Publish(CloseWindowEnum.ToStart);
        }

        private void GetOriginalImage(Size processingSize)
        {
            _originalImage = _loader.GetImage(processingSize);
        }
    }
}
