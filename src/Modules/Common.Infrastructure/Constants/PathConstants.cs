/*
 * Gives the per-user styles folder under ApplicationData, creating it on every read so it exists
 * before use.
 */
using System;
using System.IO;

namespace Common.Infrastructure.Constants
{
    public static class PathConstants
    {
        public static string UserStyles
        {
            get
            {
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Seldaza", "Styles");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
