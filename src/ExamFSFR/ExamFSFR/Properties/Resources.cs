/*
 * Every property builds a new blank 16×16 Bitmap through Blank, so each read returns a fresh
 * instance that the caller owns and may dispose. No image is cached, and none is shared between
 * properties or between calls.
 */
using System.Drawing;

namespace ExamFSFR.Properties
{
    // Картинки программы. Исходных рисунков нет: каждая - пустая заглушка.
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap NoBookmarkIcon { get { return Blank(); } }
        internal static Bitmap BookmarkIcon { get { return Blank(); } }
        internal static Bitmap DataSaveIcon { get { return Blank(); } }
        internal static Bitmap DataAddIcon { get { return Blank(); } }
        internal static Bitmap CloseIcon { get { return Blank(); } }
        internal static Bitmap ApplicationStatisticIcon { get { return Blank(); } }
        internal static Bitmap DataRefreshIcon { get { return Blank(); } }
        internal static Bitmap ClearIcon { get { return Blank(); } }
    }
}
