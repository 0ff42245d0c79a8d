/*
 * Shared app state: the mode starts at Drop and can change, and the version is always EXPRESS.
 */
using Common.Infrastructure.Enums;

namespace Common.Infrastructure
{
    public class ApplicationState
    {
        public static ApplicationState Instance { get; } = new ApplicationState();

        public ApplicationModesEnum CurrentMode { get; set; } = ApplicationModesEnum.Drop;

        public ApplicationVersion CurrentVersion { get; } = ApplicationVersion.EXPRESS;
    }
}
