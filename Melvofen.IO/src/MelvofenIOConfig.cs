namespace Melvofen.IO
{
    /// <summary>
    /// Use this class to configure your library.
    /// </summary>
    public class MelvofenIOConfig
    {
        /// <summary>
        /// Shared by every call in the process, so changing it affects all later path operations.
        /// </summary>
        public static int MAX_PATH_LENGTH = 250;

        /// <summary>
        /// Determines that the given pathstring is too long to use normal methods.
        /// </summary>
        public static bool UseLongPaths(string fileName)
        {
            // Null counts as short. At the default of 250, only strings of 251 or more characters
            // use long paths.
            return !(fileName == null || (fileName != null && fileName.Length <= MAX_PATH_LENGTH));
        }
    }
}
