/*
 * Read side of the image collection, served by AllImages through InstanceGet.
 */
using Common.ImageLogic.DataModels;
using System.Collections.Generic;

namespace Common.ImageLogic.ImageLogics.ImageContainer
{
    public interface IGetAllImages
    {
        IEnumerable<FullImage> GetAllFullImages();

        int GetImagesCount();

        bool IsCollectionEmpty();
    }
}
