// Stand-in for Prism.Events (the Prism package is not served here): only the members that Seldaza calls.
using System;

namespace Prism.Events
{
    public class PubSubEvent : EventBase
    {
        public void Subscribe(Action action, ThreadOption threadOption)
        {
            Subscribe(action, threadOption, false);
        }

        public void Subscribe(Action action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            InternalSubscribe(payload => action());
        }

        public void Publish()
        {
            InternalPublish(null);
        }
    }
}
