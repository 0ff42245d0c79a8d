/*
 * Chooses one random file from the SampleImages folder under the application base directory,
 * records the action with the tracker, and returns the path as a single-element list. The folder
 * is scanned once, when the model is constructed, and every file in it counts, with no extension
 * filter. If the folder is missing, the collection stays null and LoadSampleImage returns null.
 */
using Common.Infrastructure.Constants;
using Common.Tracking.Interfaces;
using Common.Tracking.Trackers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Common.ImageLoader.Models
{
    internal class SampleImagesModel
    {
        private const string _sampleImagesFolder = "SampleImages";
        private readonly List<string> _sampleImagesCollection;
        private readonly IActionTracker _actionTracker;

        internal SampleImagesModel()
        {
            _actionTracker = new ActionTracker();

            var sampleImageDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _sampleImagesFolder);
            if (!Directory.Exists(sampleImageDirectory))
            {
                return;
            }

            var files = Directory.EnumerateFiles(sampleImageDirectory);
            _sampleImagesCollection = new List<string>(files);
        }

        internal async Task<IEnumerable<string>> LoadSampleImage()
        {
            string sampleImagePath = GetRandomSampleImagePath();
            if (string.IsNullOrEmpty(sampleImagePath))
            {
                return null;
            }

            // Tracking runs on the thread pool but is awaited, so the path is returned only after
            // tracking finishes.
            await Task.Run(()=> 
            {
                _actionTracker.SampleImage();
            });

            return new[] { sampleImagePath };
        }

        private string GetRandomSampleImagePath()
        {
            if (_sampleImagesCollection == null || _sampleImagesCollection.Count == 0)
            {
                return string.Empty;
            }

            // Next has an exclusive upper bound, so the index falls in 0 to Count-1. A new Random
            // is created on each call.
            var rnd = new Random();
            var randomIndex = rnd.Next(0, _sampleImagesCollection.Count);

            return _sampleImagesCollection.ElementAt(randomIndex);
        }
    }
}
