/*
 * Writes an exception's full text, including its stack trace, as a Trace error.
 */
using System;
using System.Diagnostics;

namespace Common.Logger
{
    public static class Logger
    {
        public static void LogCrash(Exception exception)
        {
            Trace.TraceError(exception.ToString());
        }
    }
}
