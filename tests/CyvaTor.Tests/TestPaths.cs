using System.IO;

namespace CyvaTor.Tests
{
    internal static class TestPaths
    {
        /// <summary>
        /// A new empty folder, with the trailing separator that the code's paths expect.
        /// </summary>
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "cyvator-tests", Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
