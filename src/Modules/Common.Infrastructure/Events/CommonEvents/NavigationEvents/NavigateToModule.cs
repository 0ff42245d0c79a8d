/*
 * Declares an event whose payload names a module from NavigateModuleNamesEnum.
 */
using Common.Infrastructure.Enums;
using Prism.Events;

namespace Common.Infrastructure.Events.CommonEvents.NavigationEvents
{
    public class NavigateToModule : PubSubEvent<NavigateModuleNamesEnum>
    {
    }
}
