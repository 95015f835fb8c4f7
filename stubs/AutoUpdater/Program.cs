// Stand-in for the updater that CyvaTor starts: given 630120 it unpacks CyvaTor.zip, given
// 630121 lang.zip, from its own folder into its own folder, replacing the files there.
using System;
using System.IO;
using System.IO.Compression;

namespace AutoUpdater
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string zipName = args.Length == 0 ? "" : args[0] == "630120" ? "CyvaTor.zip" : args[0] == "630121" ? "lang.zip" : "";
            if (zipName == "" || !File.Exists(Path.Combine(folder, zipName)))
            {
                Console.WriteLine("Usage: AutoUpdater 630120|630121, with the zip beside AutoUpdater.exe");
                return 1;
            }
            using (ZipArchive archive = ZipFile.OpenRead(Path.Combine(folder, zipName)))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string target = Path.GetFullPath(Path.Combine(folder, entry.FullName));
                    if (entry.Name == "")
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            }
            return 0;
        }
    }
}
