/*
 * Contract with one call, SampleImage, for recording that action.
 */
namespace Common.Tracking.Interfaces
{
    public interface IActionTracker
    {
        void SampleImage();
    }
}
