/*
 * Implements IErrorTracker by writing the caption and plugin name to the trace listeners as an
 * informational message; nothing else is recorded.
 */
using Common.Tracking.Interfaces;
using System.Diagnostics;

namespace Common.Tracking.Trackers
{
    public class ErrorTracker : IErrorTracker
    {
        public void SmallImageError(string caption, string pluginName)
        {
            Trace.TraceInformation("SmallImageError: caption={0}, pluginName={1}", caption, pluginName);
        }
    }
}
