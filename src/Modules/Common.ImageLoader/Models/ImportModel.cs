using Common.Core;
using Common.ImageLoader.Enums;
using Common.ImageLoader.Services;
using Common.ImageLogic;
using Common.ImageLogic.DataModels;
using Common.ImageLogic.ImageLogics.ImageContainer;
using Common.Infrastructure;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Events;
using Common.Infrastructure.Events.CommonEvents.ImagesListEvents;
using Common.Infrastructure.Events.CommonEvents.NavigationEvents;
using Common.Infrastructure.Events.CommonEvents.StyleSelectorEvents;
using Common.Infrastructure.ImageLogics;
using Common.Localization;
using Common.MessageDialog;
using Common.Settings;
using Common.Plugin;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Common.ImageLoader.Models
{
    internal class ImportModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IGetAllImages _getAllImages;
        private readonly ISetAllImages _setAllImages;
        private readonly IPluginManager _pluginManager;
        private readonly SoundWorker _soundWorker;
        private readonly Loader _loader;

        private bool _isLoadCanceled;

        internal ImportModel()
        {
            _eventAggregator = EventContainer.EventInstance.EventAggregator;
            _getAllImages = AllImages.InstanceGet;
            _setAllImages = AllImages.InstanceSet;
            _soundWorker = SoundWorker.Instance;
            _pluginManager = PluginManager.Instance;
            _loader = new Loader();
            Init();
        }

        /// <summary>
        /// Returns the paths whose load left an error message. The list is empty when nothing new
        /// remains or Express refuses a batch.
        /// </summary>
        internal async Task<List<string>> ImportImages(IEnumerable<string> imagePathes, LoadEventEnum loadEvent, bool isReimport = false)
        {
            var failedPathes = new List<string>();

            var correctImagePathes = ImageFileTypes.GetCorrectImagePathes(imagePathes);
            var uniquePathes = RemoveAlreadyLoadedImagesPaths(correctImagePathes).ToList();
            if (!uniquePathes.Any())
            {
                return failedPathes;
            }

            uniquePathes = RemoveFilesWithUnsupportedFormats(uniquePathes);

            // Reimport over exactly one loaded image clears the collection and keeps only the
            // first path, replacing that image.
            if (isReimport && _getAllImages.GetImagesCount() == 1)
            {
                _setAllImages.Clean();
                uniquePathes = uniquePathes.Take(1).ToList();
            }
            else if (ApplicationState.Instance.CurrentVersion == ApplicationVersion.EXPRESS)
            {
                // Express allows one image in total, so a batch or any already loaded image aborts
                // the import.
                if (uniquePathes.Count() > 1 || !_getAllImages.IsCollectionEmpty())
                {
                    MessageBox.Show("Seldaza Express doesn’t allow you to batch process the images." +
                    "You can purchase Seldaza Spectre and get all your photos automatically enhanced." +
                    "Use the promo code “Express15” to get it with 15 % OFF", "You need Seldaza Spectre to proceed");
                    return failedPathes;
                }
            }

            var firstLoad = !_getAllImages.GetAllFullImages().Any();
            // Single mode only when nothing is loaded yet and at most one path remains. An empty
            // list after format filtering also counts as single.
            var singleImage = !uniquePathes.Skip(1).Any();

            ApplicationModesEnum newMode = firstLoad && singleImage ? ApplicationModesEnum.Single : ApplicationModesEnum.Multi;
            if (ApplicationState.Instance.CurrentMode != newMode)
            {
                // Plugins that disallow multiple images keep only the first path and always stay
                // in Single mode.
                if (_pluginManager.IsPluginMode && !_pluginManager.IsMultiImageAllowed)
                {
                    uniquePathes = uniquePathes.Take(1).ToList();
                    newMode = ApplicationModesEnum.Single;
                }

                ApplicationState.Instance.CurrentMode = newMode;
                _eventAggregator.GetEvent<NavigateToModule>().Publish(newMode == ApplicationModesEnum.Multi ? NavigateModuleNamesEnum.MultiMode : NavigateModuleNamesEnum.SingleMode);
            }

            _soundWorker.PlayDrop();
            failedPathes = await LoadImagesAsync(uniquePathes, loadEvent);

            HandleImagesCount();

            return failedPathes;
        }

        internal string GenerateErrorForNotLoadedFiles(IEnumerable<string> paths)
        {
            return _loader.GenerateErrorForNotLoadedFiles(paths);
        }

        private void Init()
        {
            _eventAggregator.GetEvent<SessionCleared>().Subscribe(OnSessionCleared, ThreadOption.UIThread);
        }

        private async Task<List<string>> LoadImagesAsync(IEnumerable<string> uniquePaths, LoadEventEnum loadEvent)
        {
            // Reset here because a SessionCleared event sets it during an earlier or the current
            // load.
            _isLoadCanceled = false;
            if (!CommonStorage.LoadFinished.IsSet)
            {
                // Waits at most 20,000 ms, then proceeds whether or not the event was set.
                CommonStorage.LoadFinished.Wait(1000 * 20);
            }

            // Provisional total of existing plus new images. HandleImagesCount recomputes it from
            // the collection afterwards.
            var count = _getAllImages.GetAllFullImages().Count() + uniquePaths.Count();
            _setAllImages.SetImagesCount(count);
            var errorFilePaths = new List<string>();

            // Entries are added by path first, so a failed preview is later found and deleted by
            // matching OriginalUri to the path.
            foreach (var path in uniquePaths)
            {
                _setAllImages.AddImage(path);
            }

            try
            {
                foreach (var filePath in uniquePaths)
                {
                    if (await _loader.GetPreviewImage(filePath) is FullImage image)
                    {
                        image.IsSample = loadEvent == LoadEventEnum.Sample;

                        // Checked after the preview is awaited, so an image finished after a
                        // session clear is discarded.
                        if (_isLoadCanceled)
                        {
                            return errorFilePaths;
                        }

                        _setAllImages.AddImage(image);

                    }
                    else
                    {
                        OnPreviewLoadingFailed(filePath, count);
                    }

                    // Checked for every file, so a file may be reported as failed even when its
                    // image was added.
                    if (!string.IsNullOrEmpty(_loader.ErrorMessage))
                    {
                        errorFilePaths.Add(filePath);
                    }
                }
            }
            catch (Exception)
            {
            }

            return errorFilePaths;
        }

        private List<string> RemoveFilesWithUnsupportedFormats(List<string> filePaths)
        {
            var paths = filePaths.ToList();
            var removeCount = 0;

            for (var i = 0; i < paths.Count; i++)
            {
                // A path without an extension fails Contains and is removed.
                if (!SupportedFormats.Formats.Contains(Path.GetExtension(paths[i])?.ToLowerInvariant()))
                {
                    paths.Remove(paths[i]);
                    // Stay on the same index, because Remove shifted the next element into it.
                    i--;
                    removeCount++;
                }
            }

            if (removeCount > 0)
            {
                // Shown once, however many files were removed.
                MessageDialogBox.Show(TranslatorExtension.Translate("This file format is not supported"));
            }

            return paths;
        }

        private void OnPreviewLoadingFailed(string filePath, int count)
        {
            _eventAggregator.GetEvent<ImageAddFailed>().Publish(filePath);
            var image = _getAllImages.GetAllFullImages().FirstOrDefault(img => img.OriginalUri.OriginalString == filePath);
            _setAllImages.DeleteImage(image);
            _setAllImages.SetImagesCount(--count);
        }

        private IEnumerable<string> RemoveAlreadyLoadedImagesPaths(IEnumerable<string> pathes)
        {
            var uniquePathes = new List<string>();
            // Null input yields an empty list, which makes ImportImages return early.
            if (pathes is null)
            {
                return uniquePathes;
            }

            var files = _getAllImages.GetAllFullImages();
            foreach (var path in pathes)
            {
                // Exact, case-sensitive string match against loaded images. Duplicates within the
                // input itself are kept.
                if (!files.Any(p => p.OriginalUri.OriginalString == path))
                {
                    uniquePathes.Add(path);
                }
            }

            return uniquePathes;
        }

        private void SelectFirstImage()
        {
            var image = _getAllImages.GetAllFullImages().FirstOrDefault();
            if (image != null)
            {
                _setAllImages.SelectImage(image);
                _eventAggregator.GetEvent<ImageChanged>().Publish(image);
            }
        }

        private void HandleImagesCount()
        {
            var count = _getAllImages.GetAllFullImages().Count();
            _setAllImages.SetImagesCount(count);

            // Plugin single-image mode forces Single mode even when no image loaded.
            if (_pluginManager.IsPluginMode && !_pluginManager.IsMultiImageAllowed)
            {
                ApplicationState.Instance.CurrentMode = ApplicationModesEnum.Single;
                SelectFirstImage();
                _eventAggregator.GetEvent<SingleImageLoaded>().Publish();
            }
            else if (count == 0)
            {
                ApplicationState.Instance.CurrentMode = ApplicationModesEnum.Drop;
                _eventAggregator.GetEvent<NavigateToModule>().Publish(NavigateModuleNamesEnum.DropMode);
            }
            else if (count == 1)
            {
                ApplicationState.Instance.CurrentMode = ApplicationModesEnum.Single;
                SelectFirstImage();
                _eventAggregator.GetEvent<SingleImageLoaded>().Publish();
            }
        }

        private void OnSessionCleared()
        {
            _isLoadCanceled = true;
        }
    }
}
