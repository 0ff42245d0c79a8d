/*
 * Describes plugin state: whether plugin mode is on, whether several images are allowed, and the
 * plugin name.
 */
namespace Common.Plugin
{
    public interface IPluginManager
    {
        bool IsPluginMode { get; }

        bool IsMultiImageAllowed { get; }

        string GetPluginName();
    }
}
