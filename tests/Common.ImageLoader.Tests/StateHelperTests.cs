/*
 * Checks that IsRaw accepts the upper-case .NEF extension and rejects .jpg.
 */
using Common.Infrastructure.Helpers;
using Xunit;

namespace Common.ImageLoader.Tests
{
    public class StateHelperTests
    {
        [Fact]
        public void IsRaw_IsTrueForCameraRawInAnyCaseOnly()
        {
            Assert.True(StateHelper.IsRaw(".NEF"));
            Assert.False(StateHelper.IsRaw(".jpg"));
        }
    }
}
