/*
 * Replaces the top-level files in targetDir with those from sourceDir, and can report the source's
 * total size; both paths must be set before either method is called. Subfolders are neither
 * counted nor copied.
 */
using System.IO;

namespace TelreDor
{
    internal class UpdateWorkout
    {
        public string sourceDir = "";
        public string targetDir = "";

        public long getWorkoutFilesTotalSize()
        {
            long totalSize = 0;
            // 取得來源資料夾的總大小
            foreach (string file in Directory.GetFiles(sourceDir))
            {
                FileInfo info = new FileInfo(file);
                totalSize += info.Length;
            }
            return totalSize;
        }

        /// <summary>
        /// Existing target files are deleted first, so File.Copy never meets an existing name. Any
        /// exception returns false, and the target may then be left partly emptied.
        /// </summary>
        public bool CopyFiles()
        {
            try
            {
                var workoutDirectoryInfo = new DirectoryInfo(targetDir);

                foreach (FileInfo file in workoutDirectoryInfo.GetFiles())
                {
                    file.Delete();
                }
                // 取得來源檔案的路徑，複製到目標路徑
                foreach (string file in Directory.GetFiles(sourceDir))
                {
                    File.Copy(file, Path.Combine(targetDir, Path.GetFileName(file)));
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
