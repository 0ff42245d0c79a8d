// Stand-in for Prism.Events (the Prism package is not served here): only the members that Seldaza calls.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Prism.Events
{
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();
        private readonly Thread _uiThread = Thread.CurrentThread;
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var pubSubEvent))
                {
                    pubSubEvent = new TEventType { UIThread = _uiThread, UIContext = _uiContext };
                    _events.Add(typeof(TEventType), pubSubEvent);
                }

                return (TEventType)pubSubEvent;
            }
        }
    }
}
