/*
 * Wraps ImageLoaderModel calls so that each load runs on the thread pool and reports failure
 * through ErrorMessage instead of throwing. ErrorMessage is cleared at the start of every load and
 * then set by that load. When one Loader serves several loads at once, the property holds
 * whichever value was written last, so callers read it right after awaiting their own call.
 */
using Common.ImageLoader.Helpers;
using Common.ImageLoader.Models;
using Seldaza.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;

namespace Common.ImageLoader
{
    using Common.ImageLogic.DataModels;
    using Common.ImageLogic.ImageLogics;
    using Common.ImageLogic.ImageLogics.ImageContainer;

    public class Loader
    {
        private ImageLoaderModel _imageLoaderModel;

        public Loader()
        {
            Init();
        }

        public string ErrorMessage { get; set; }

        public async Task<FullImage> GetPreviewImage(string filePath)
        {
            return await Load(() =>
            {
                return _imageLoaderModel.GetThumbnail(filePath);
            });
        }

        public async Task<FullImage> GetSharingImage(string filePath, CancellationToken token, double amount)
        {
            return await Load(() =>
            {
                return _imageLoaderModel.GetSharingImage(filePath, token, amount);
            });
        }

        public async Task<FullImage> GetFitToScreenImage(string filePath, CancellationToken token, int width, int height, double amount = 1d, bool isOnlyThumbnail = false)
        {
            return await Load(() =>
            {
                return _imageLoaderModel.GetProcessedImage(filePath,  token, width, height, amount, isOnlyThumbnail);

            });
        }

        /// <summary>
        /// Gives no per-file detail: an empty list yields an empty string, and any other list
        /// yields the same generic text.
        /// </summary>
        public string GenerateErrorForNotLoadedFiles(IEnumerable<string> pathes)
        {
            if(!pathes.Any())
            {
                return string.Empty;
            }

            return _imageLoaderModel.GetDefaultErrorText();
        }

        private void Init()
        {
            _imageLoaderModel = new ImageLoaderModel();
        }

        /// <summary>
        /// Three outcomes. Cancellation returns null and leaves ErrorMessage null. Any other
        /// exception stores its message. A null result without an exception gets the default text;
        /// for example, GetThumbnail returns null for an image that is too small.
        /// </summary>
        private async Task<TResult> Load<TResult>(Func<TResult> loadingTask)
            where TResult : class
        {
            TResult result = null;
            ErrorMessage = null;
            
            try
            {
                result = await Task.Run(() => loadingTask());
            }
            catch (OperationCanceledException)
            {
                // Cancellation is not treated as an error, so callers can tell a cancelled load
                // from a failed one by ErrorMessage being null.
                return default(TResult);
            }
            catch (Exception exc)
            {
                ErrorMessage = exc.Message;
            }

            if (result == null && string.IsNullOrEmpty(ErrorMessage))
            {
                ErrorMessage = _imageLoaderModel.GetDefaultErrorText();
            }

            return result;
        }
    }
}
