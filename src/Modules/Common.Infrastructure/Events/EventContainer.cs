/*
 * Provides one process-wide Prism event aggregator that publishers and subscribers share.
 */
using Prism.Events;

namespace Common.Infrastructure.Events
{
    public class EventContainer
    {
        public static EventContainer EventInstance { get; } = new EventContainer();

        public IEventAggregator EventAggregator { get; } = new Prism.Events.EventAggregator();
    }
}
