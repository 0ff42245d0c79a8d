/*
 * Declares an event that carries a FullImage as its payload.
 */
using Common.ImageLogic.DataModels;
using Prism.Events;

namespace Common.Infrastructure.Events.CommonEvents.ImagesListEvents
{
    public class ImageChanged : PubSubEvent<FullImage>
    {
    }
}
