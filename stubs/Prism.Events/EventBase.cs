// Stand-in for Prism.Events (the Prism package is not served here): only the members that Seldaza calls.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Prism.Events
{
    public abstract class EventBase
    {
        private readonly List<Action<object>> _subscribers = new List<Action<object>>();

        internal Thread UIThread { get; set; }

        internal SynchronizationContext UIContext { get; set; }

        protected void InternalSubscribe(Action<object> subscriber)
        {
            lock (_subscribers)
            {
                _subscribers.Add(subscriber);
            }
        }

        protected void InternalPublish(object payload)
        {
            Action<object>[] subscribers;
            lock (_subscribers)
            {
                subscribers = _subscribers.ToArray();
            }

            foreach (var subscriber in subscribers)
            {
                // In this stub, any publish off the UI thread is posted to UIContext, whereas
                // Prism does that only for ThreadOption.UIThread subscribers.
                if (UIContext == null || Thread.CurrentThread == UIThread)
                {
                    subscriber(payload);
                }
                else
                {
                    UIContext.Post(state => subscriber(payload), null);
                }
            }
        }
    }
}
