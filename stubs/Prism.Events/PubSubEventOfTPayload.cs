// Stand-in for Prism.Events (the Prism package is not served here): only the members that Seldaza calls.
using System;

namespace Prism.Events
{
    public class PubSubEvent<TPayload> : EventBase
    {
        public void Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            InternalSubscribe(payload => action((TPayload)payload));
        }

        public void Publish(TPayload payload)
        {
            InternalPublish(payload);
        }
    }
}
