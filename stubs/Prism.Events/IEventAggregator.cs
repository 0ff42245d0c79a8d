// Stand-in for Prism.Events (the Prism package is not served here): only the members that Seldaza calls.

namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }
}
