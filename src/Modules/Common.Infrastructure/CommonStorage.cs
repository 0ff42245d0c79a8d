/*
 * Shared load signal that starts set, so waiting returns immediately until it is reset.
 */
using System.Threading;

namespace Common.Infrastructure
{
    public static class CommonStorage
    {
        public static ManualResetEventSlim LoadFinished { get; } = new ManualResetEventSlim(true);
    }
}
