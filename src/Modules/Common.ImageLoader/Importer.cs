/*
 * Routes image imports from several UI sources (drag and drop, header, buttons, bundled samples)
 * into one ImportModel, tagging each call with a LoadEventEnum so the import can tell where it
 * came from. It also copies dragged style files into the user style folder and confirms this with
 * a message box. The same confirmation runs when a StylesCopyed event is published, because the
 * constructor subscribes to it on the UI thread. Only one instance exists, created lazily through
 * Instance.
 */
using Common.ImageLogic.ImageLogics.ImageContainer;
using Common.ImageLoader.Enums;
using Common.ImageLoader.Models;
using Common.Infrastructure.Constants;
using Common.Infrastructure.DataModels;
using Common.Infrastructure.Events;
using Common.Infrastructure.Events.CommonEvents.StyleSelectorEvents;
using Common.Localization;
using Common.Logger;
using Common.Plugin;
using Prism.Events;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Common.ImageLoader
{
    public class Importer
    {
        private static Importer _instance;
        private static object syncRoot = new object();
        /// <summary>
        /// Static, but assigned in the private constructor, so it is set once, when the single
        /// instance is built.
        /// </summary>
        private static IEventAggregator _eventAggregator;

        private readonly IPluginManager _plugin;
        private readonly ISetAllImages _setAllImages;
        private readonly ImportModel _importer;
        private readonly SampleImagesModel _sampleImageModel;

        private Importer()
        {
            _eventAggregator = EventContainer.EventInstance.EventAggregator;
            _plugin = PluginManager.Instance;
            _setAllImages = AllImages.InstanceSet;
            _importer = new ImportModel();
            _sampleImageModel = new SampleImagesModel();

            // With keepSubscriberReferenceAlive set to false, Prism holds the handler weakly. The
            // subscription stays live because _instance keeps this object reachable.
            _eventAggregator.GetEvent<StylesCopyed>().Subscribe(OnStylesCopyed, ThreadOption.UIThread, false);
        }

        public static Importer Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both passed the outer test from each
                // building an instance.
                if (_instance == null)
                {
                    lock (syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new Importer();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Copies each style file by file name into PathConstants.UserStyles, replacing any file
        /// with the same name. A failed copy is logged and the loop moves on to the next path. The
        /// confirmation depends only on the input list being non-empty, not on how many copies
        /// succeeded.
        /// </summary>
        public void AddStylesOnDrag(List<string> styles)
        {
            foreach (string stylePath in styles)
            {
                string fileName = Path.GetFileName(stylePath);

                // A path that ends in a directory separator has an empty file name and is skipped.
                if(!string.IsNullOrEmpty(fileName))
                {
                    try
                    {
                        File.Copy(stylePath, Path.Combine(PathConstants.UserStyles, fileName), overwrite: true);
                    }
                    catch(System.Exception ex)
                    {
                        Logger.Logger.LogCrash(ex);
                    }
                }
            }

            if(styles.Count > 0)
            {
                OnStylesCopyed();
            }
        }

        /// <summary>
        /// Returns null in plugin mode instead of an empty list, so callers must check for null.
        /// Reimport is only offered on this drag path; every other entry point passes false.
        /// </summary>
        public async Task<List<string>> AddImagesOnDrag(IEnumerable<string> fileNames, bool isReimport = false)
        {
            if (_plugin.IsPluginMode)
            {
                return null;
            }

            return await _importer.ImportImages(fileNames, LoadEventEnum.Drag, isReimport);
        }

        public async Task<List<string>> AddImagesOnHeader(IEnumerable<string> fileNames)
        {
            return await _importer.ImportImages(fileNames, LoadEventEnum.Header, isReimport: false);
        }

        /// <summary>
        /// Clears the current session before importing, so the new files replace the images already
        /// loaded instead of being added to them.
        /// </summary>
        public async Task<List<string>> AddResetImagesOnButton(IEnumerable<string> fileNames)
        {
            _setAllImages.ClearSession();
            return await _importer.ImportImages(fileNames, LoadEventEnum.Button, isReimport: false);
        }

        public async Task<List<string>> AddImagesOnButton(IEnumerable<string> fileNames)
        {
            return await _importer.ImportImages(fileNames, LoadEventEnum.Button, isReimport: false);
        }

        /// <summary>
        /// Returns null when no sample file is available, which keeps ImportModel from being called
        /// with an empty list.
        /// </summary>
        public async Task<List<string>> AddSampleImages()
        {
            IEnumerable<string> imagePaths = await _sampleImageModel.LoadSampleImage();

            if (imagePaths == null || imagePaths.Count() == 0)
            {
                return null;
            }

            return await _importer.ImportImages(imagePaths, LoadEventEnum.Sample, isReimport: false);
        }

        public string GenerateErrorForNotLoadedFiles(IEnumerable<string> paths)
        {
            return _importer.GenerateErrorForNotLoadedFiles(paths);
        }

        private void OnStylesCopyed()
        {
            System.Windows.MessageBox.Show(
                TranslatorExtension.Translate("The style added to your collection."),
                TranslatorExtension.Translate("Style has been successfully added."),
                System.Windows.MessageBoxButton.OK,
                System.Windows.MessageBoxImage.Asterisk);
        }
    }
}
