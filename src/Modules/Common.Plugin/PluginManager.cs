/*
 * Holds plugin-mode state for the process: the mode is on exactly when StartPluginMode last stored
 * a non-null name.
 */
namespace Common.Plugin
{
    public class PluginManager : IPluginManager
    {
        private string _pluginName;
        private bool _isMultiImageAllowed;

        public static PluginManager Instance { get; } = new PluginManager();

        public bool IsPluginMode
        {
            get
            {
                return _pluginName != null;
            }
        }

        public bool IsMultiImageAllowed
        {
            get
            {
                // A stored true flag is ignored while no name is set, so StartPluginMode(null,
                // true) still gives false here.
                return IsPluginMode && _isMultiImageAllowed;
            }
        }

        public void StartPluginMode(string pluginName, bool isMultiImageAllowed)
        {
            _pluginName = pluginName;
            _isMultiImageAllowed = isMultiImageAllowed;
        }

        public string GetPluginName()
        {
            return _pluginName;
        }
    }
}
