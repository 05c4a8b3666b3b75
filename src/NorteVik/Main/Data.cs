namespace NorteVik
{
    class Data
    {
        /// <summary>
        /// Folder of the loaded game, empty while none is loaded.
        /// </summary>
        public static string GameDirectory = "";
        /// <summary>
        /// Folder that SAVEGAME.csv is written to and read from.
        /// </summary>
        public static string DebugSaveDirectory = "";
    }
}
