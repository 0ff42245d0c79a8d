/*
 * Declares an event with no payload, so it is published without data.
 */
using Prism.Events;

namespace Common.Infrastructure.Events.CommonEvents.ProgressOperationEvents
{
    public class ProgressStatusChanged : PubSubEvent
    {
    }
}
