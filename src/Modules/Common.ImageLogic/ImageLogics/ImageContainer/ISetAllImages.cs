/*
 * Write side of the image collection; AllImages implements it and hands out the same shared
 * instance through InstanceSet.
 */
using Common.ImageLogic.DataModels;

namespace Common.ImageLogic.ImageLogics.ImageContainer
{
    public interface ISetAllImages
    {
        void AddImage(string path);

        void AddImage(FullImage image);

        void DeleteImage(FullImage image);

        void SelectImage(FullImage image);

        void SetImagesCount(int count);

        void Clean();

        void ClearSession();
    }
}
