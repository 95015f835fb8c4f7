/*
 * Downloads map tile files into per-zone folders under MAP\Update\ and reports progress through a
 * BackgroundWorker. Tile sizes come from MapinfoHelper's tables, so ReadMapDataDocument must run
 * before getZoneSize or CalSelfMapSize. Each tile is first downloaded to the same path with a
 * ".txt" extension and replaces the ".dat" file only after it succeeds. AddUnFinishText and
 * DeleteUnFinishText bracket each download loop, and the closing call is reached only when every
 * file succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace TelreDor

{
    internal class MapUpdateObject : MapBaseObject
    {
        public override string MapDataPath
        {
            get
            {
                return "MAP\\Update\\";
            }
        }

        private MapinfoHelper mapinfoHelper = new MapinfoHelper();

        private string ApplicationBasePath;

        public MapUpdateObject(string path)
        {
            ApplicationBasePath = path;
        }

        internal void ReadMapDataDocument()
        {
            this.mapinfoHelper.LoadMapinfoData(ApplicationBasePath);
        }

        /// <summary>
        /// The path is built from the inherited driveDevice, not from any parameter. The size comes
        /// from the lookup tables, not from the files on disk.
        /// </summary>
        public override long getZoneSize(string zoneName)
        {
            String dir = driveDevice + this.MapDataPath + zoneName;
            return this.mapinfoHelper.getZoneSize(dir);
        }

        public long CalSelfMapSize(List<String> mapdatafilename)
        {
            return mapinfoHelper.CalSelfMapSize(mapdatafilename);
        }

        /// <summary>
        /// Returns true when the run stops early, whether from cancellation, a failed download or
        /// an exception. It returns false only after every listed tile was refreshed.
        /// </summary>
        internal bool UpdateMapList(BackgroundWorker bwk, String zoneName, string driveDevice)
        {
            long downloadedSize = 0;
            List<string> list = new List<string>();
            string dir = driveDevice + this.MapDataPath + zoneName;
            // This table total is the denominator for progress. After 50 MB of a 200 MB zone the
            // report is 25.
            long zoneSize = this.getZoneSize(zoneName);
            DirectoryInfo directoryInfo = new DirectoryInfo(dir);
            if (directoryInfo.Exists)
            {
                // The list is taken from the ".dat" files already in the folder, so only tiles
                // that already exist are downloaded again.
                foreach (FileInfo fileInfo in directoryInfo.GetFiles())
                {
                    if (fileInfo.Extension == ".dat")
                    {
                        list.Add(fileInfo.Name);
                    }
                }
            }
            AddUnFinishText(dir);
            DownloaderHelp downloaderHelp = new DownloaderHelp();
            foreach (string fileName in list)
            {
                if (bwk.CancellationPending)
                {
                    return true;
                }
                try
                {
                    string downloadurl = mapdatapoolurl + fileName;
                    string filePath = driveDevice + this.MapDataPath + zoneName + "\\" + fileName;
                    // For example, "5344-78-0.dat" is downloaded as "5344-78-0.txt" beside it.
                    string tempPath = Path.ChangeExtension(filePath, ".txt");
                    // The old tile is replaced only once its new copy is downloaded; a failed
                    // download keeps it and ends the update.
                    if (downloaderHelp.DownloadFile(downloadurl, tempPath))
                    {
                        File.Delete(filePath);
                        File.Move(tempPath, filePath);
                        FileInfo downloadedFile = new FileInfo(filePath);
                        downloadedSize += downloadedFile.Length;
                        int progressPercentage = (int)(downloadedSize * 100.0 / zoneSize);
                        bwk.ReportProgress(progressPercentage);
                    }
                    else
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                    return true;
                }
            }
            DeleteUnFinishText(dir);
            return false;
        }

        /// <summary>
        /// Returns the byte total of the downloaded files, or 0 when stopped. folderName is joined
        /// to each file name directly, so it must end with a separator.
        /// </summary>
        public long DownloadMapdataFiles(BackgroundWorker bwk, List<String> list, String folderName)
        {
            long totalSize = 0;

            AddUnFinishText(folderName);
            DownloaderHelp downloaderHelp = new DownloaderHelp();
            for (int i = 0; i < list.Count; i++)
            {
                if (bwk.CancellationPending)
                {
                    // On cancel, as on a failed download, 0 is returned even if some files were
                    // already downloaded, and the unfinished marker stays.
                    return 0;
                }
                try
                {
                    var fileName = list[i];
                    string downloadurl = mapdatapoolurl + fileName;
                    string filePath = folderName + fileName;
                    string tempPath = Path.ChangeExtension(filePath, ".txt");
                    // Progress counts files, not bytes, and is reported before each download. With
                    // four files it reports 25, 50, 75 and 100, so 100 appears before the last
                    // file arrives.
                    int progressPercentage = (i + 1) * 100 / list.Count;
                    bwk.ReportProgress(progressPercentage);
                    if (downloaderHelp.DownloadFile(downloadurl, tempPath))
                    {
                        // A tile already in the folder, as when a map is edited, is replaced.
                        File.Delete(filePath);
                        File.Move(tempPath, filePath);
                        FileInfo fileInfo = new FileInfo(filePath);
                        totalSize += fileInfo.Length;
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch (Exception)
                {
                    return 0;
                }
            }

            DeleteUnFinishText(folderName);
            return totalSize;
        }
    }
}
