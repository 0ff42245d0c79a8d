/*
 * Gives the values that a NavigateToModule event carries: DropMode, SingleMode, MultiMode.
 */
namespace Common.Infrastructure.Enums
{
    public enum NavigateModuleNamesEnum
    {
        DropMode,
        SingleMode,
        MultiMode
    }
}
