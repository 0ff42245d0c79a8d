/*
 * Event with no payload that AllImages.ClearSession publishes after emptying the image list.
 */
using Prism.Events;

namespace Common.Infrastructure.Events.CommonEvents.ImagesListEvents
{
    public class SessionCleared : PubSubEvent
    {
    }
}
