/*
 * Keeps the single process-wide list of session images behind two interfaces, so callers can get
 * read or write access to the same instance. Readers receive a snapshot copy of the list.
 * ClearSession empties the list and the selection first, then publishes SessionCleared on the
 * shared aggregator, so subscribers run after the data is already gone.
 */
using Common.ImageLogic.DataModels;
using Common.Infrastructure.Events;
using Common.Infrastructure.Events.CommonEvents.ImagesListEvents;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.ImageLogic.ImageLogics.ImageContainer
{
    public class AllImages : IGetAllImages, ISetAllImages
    {
        private static readonly AllImages _instance = new AllImages();

        private readonly List<FullImage> _images = new List<FullImage>();
        private FullImage _selectedImage;
        private int _imagesCount;

        public static IGetAllImages InstanceGet
        {
            get
            {
                return _instance;
            }
        }

        public static ISetAllImages InstanceSet
        {
            get
            {
                return _instance;
            }
        }

        public IEnumerable<FullImage> GetAllFullImages()
        {
            // ToList returns a copy, so callers may iterate it while the list changes.
            return _images.ToList();
        }

        public int GetImagesCount()
        {
            // Returns whatever SetImagesCount last stored, not the list length, so the two can
            // differ.
            return _imagesCount;
        }

        public bool IsCollectionEmpty()
        {
            return _images.Count == 0;
        }

        public void AddImage(string path)
        {
            _images.Add(new FullImage { OriginalUri = new Uri(path) });
        }

        public void AddImage(FullImage image)
        {
            // Uri equality compares values, so a new object with the same URI replaces the old
            // entry in place. The path overload adds without this check.
            var index = _images.FindIndex(item => item.OriginalUri == image.OriginalUri);
            if (index < 0)
            {
                _images.Add(image);
            }
            else
            {
                _images[index] = image;
            }
        }

        public void DeleteImage(FullImage image)
        {
            _images.Remove(image);
        }

        public void SelectImage(FullImage image)
        {
            _selectedImage = image;
        }

        public void SetImagesCount(int count)
        {
            _imagesCount = count;
        }

        public void Clean()
        {
            _images.Clear();
            _selectedImage = null;
        }

        public void ClearSession()
        {
            Clean();
            EventContainer.EventInstance.EventAggregator.GetEvent<SessionCleared>().Publish();
        }
    }
}
