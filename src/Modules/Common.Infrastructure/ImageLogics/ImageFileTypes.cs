/*
 * Filters paths down to files that exist at call time; null input gives null, not an empty list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Common.Infrastructure.ImageLogics
{
    public static class ImageFileTypes
    {
        public static IEnumerable<string> GetCorrectImagePathes(IEnumerable<string> pathes)
        {
            if (pathes == null)
            {
                return null;
            }

            return pathes.Where(File.Exists).ToList();
        }
    }
}
