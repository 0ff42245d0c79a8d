/*
 * Declares an event with no payload, so Publish() takes no argument.
 */
using Prism.Events;

namespace Common.Infrastructure.Events.CommonEvents.StyleSelectorEvents
{
    public class StylesCopyed : PubSubEvent
    {
    }
}
