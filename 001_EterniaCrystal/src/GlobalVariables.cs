using System.Collections.Generic;
using System.IO;
using EterniaCrystal.Types;

namespace EterniaCrystal
{
    /// <summary>
    /// State shared by the window, ReadFile and WriteFile: the open save and what was read from it.
    /// </summary>
    public static class GlobalVariables
    {
        public const string VER = "1.0";

        /// <summary>
        /// The magic a save package starts with.
        /// </summary>
        public const string FILE_ID = "CON ";

        /// <summary>
        /// The folder the save is extracted to, ending in a separator; removed on load and on close.
        /// </summary>
        public static readonly string TempPath = Path.Combine(Path.GetTempPath(), "Eternia_Crystal") + Path.DirectorySeparatorChar;

        public static string FilePath;
        public static string CompressedFile;
        public static string DecompressedFile;
        public static bool Loaded;
        public static int CountChara;
        public static uint BankedMana;
        public static List<characters> Character = new List<characters>();
        public static List<bank> Bank = new List<bank>();
        public static List<equipment> Items = new List<equipment>();
        public static ReadFile Read = new ReadFile();
        public static WriteFile Write = new WriteFile();
    }
}
