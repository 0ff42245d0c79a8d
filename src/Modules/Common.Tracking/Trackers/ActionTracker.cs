/*
 * Implements IActionTracker by writing the word SampleImage to the trace listeners as information.
 */
using Common.Tracking.Interfaces;
using System.Diagnostics;

namespace Common.Tracking.Trackers
{
    public class ActionTracker : IActionTracker
    {
        public void SampleImage()
        {
            Trace.TraceInformation("SampleImage");
        }
    }
}
