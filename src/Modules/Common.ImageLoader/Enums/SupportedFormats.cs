/*
 * Holds one shared list of image file extensions, each lowercase with a leading dot.
 */
using System.Collections.Generic;

namespace Common.ImageLoader.Enums
{
    public class SupportedFormats
    {
        /// <summary>
        /// The field is public, static and not readonly, so any change to the list or the field is
        /// seen by every user; List&lt;string&gt;.Contains compares strings ordinally, so ".JPG"
        /// finds no match here.
        /// </summary>
        public static List<string> Formats = new List<string>{ ".tif", ".tiff", ".jpg", ".jpeg", ".png", ".bmp", ".nef",
                                                               ".crw", ".cr2", ".nrw", ".orf", ".raw",  ".rw2", ".ptx",
                                                               ".3fr", ".erf", ".raf", ".rwl",  ".dng", ".mrw", ".mos",
                                                               ".arw", ".srf", ".sr2", ".pef", ".jp2", ".exr",
                                                               ".dxo", ".psd", ".srw", ".fff", ".kdc", ".dcr", ".mef",".iiq"};
    }
}
