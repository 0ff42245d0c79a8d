/*
 * Maps two flags to a Presets file beside the binaries. For example, raw with faces gives
 * RawFaces.preset, and neither flag gives Rgb.preset.
 */
using Common.Infrastructure.DataModels;
using System;
using System.IO;

namespace Common.Infrastructure.Helpers
{
    public static class PresetHelper
    {
        public static PresetInfo GetCurrentPresetInfo(bool isRaw, bool hasFaces)
        {
            var fileName = (isRaw ? "Raw" : "Rgb") + (hasFaces ? "Faces" : string.Empty) + ".preset";
            return new PresetInfo { Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Presets", fileName) };
        }
    }
}
