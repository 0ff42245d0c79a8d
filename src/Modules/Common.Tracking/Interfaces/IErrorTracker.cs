/*
 * Contract for reporting a small-image error, given a caption and a plugin name.
 */
namespace Common.Tracking.Interfaces
{
    public interface IErrorTracker
    {
        void SmallImageError(string caption, string pluginName);
    }
}
