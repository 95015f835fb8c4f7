/*
 * Map data whose catalog mapdata.json lists areas and their countries, each with an expected size
 * in bytes. ReadMapDataDocument must run before getZoneSize or UpdateMapFiles, and SetMapFilesURL
 * before UpdateMapFiles. UpdateMapFiles fetches a country's file list and then each listed file
 * into MAP\MapData\<country>\ on the drive. It reports progress through the BackgroundWorker and
 * keeps the unfinish marker in place until every entry is done.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.Json;

namespace TelreDor
{
    class MapDataObject: MapBaseObject
    {
  
        /// <summary>
        /// Stays null until ReadMapDataDocument runs.
        /// </summary>
        public Root myDeserializedClass;
        public string ApplicationBasePath;
        public override string MapDataPath
        {
            get
            {
                return @"MAP\MapData\";
            }
        }
        public MapDataObject(string path)
        {
            ApplicationBasePath = path;
        }
        public override long getZoneSize(string countryName)
        {
            long size = 0;

            // Searches areas in order and returns the first country whose name matches exactly
            // (case-sensitive). An unknown country gives 0.
            for (int i = 0; i < myDeserializedClass.area.Count; i++)
            {
                for (int j = 0; j < myDeserializedClass.area[i].country.Count; j++)
                {
                    if (myDeserializedClass.area[i].country[j].name.Equals(countryName))
                    {
                        size = myDeserializedClass.area[i].country[j].size;
                        return size;
                    }
                }
            }

            return size;
        }
        public void ReadMapDataDocument()
        {
            string json = File.ReadAllText(ApplicationBasePath + "MapDoc\\mapdata.json");
            // System.Text.Json matches property names case-sensitively by default, so the JSON
            // keys have to be lowercase, like the properties of Root and its nested classes.
            myDeserializedClass = JsonSerializer.Deserialize<Root>(json);
        }
        /// <summary>
        /// Returns true when the install stopped early (list or file download failed, cancelled or
        /// an exception) and false only after every listed file was processed.
        /// </summary>
        public bool UpdateMapFiles(BackgroundWorker bwk, string countryName, string driveDevice)
        {
            long   current_download_size = 0;
            int    percent;

            string downloadfilesize ,url2;
            string filename_url_s; 
            string filename_local_s, filename_local_r;

            long   countryTotalSize = getZoneSize(countryName);

            filename_url_s    = countryName + ".txt";
            url2 = mapdataurl + filename_url_s;

            filename_local_s = ApplicationBasePath + @"MapDoc\" + filename_url_s;

            DownloaderHelp DH =new DownloaderHelp();
            // The list file goes into MapDoc under the base path. If it fails to download, the
            // method returns before any marker is written.
            if (!DH.DownloadFile(url2, filename_local_s))
                return true;
         
            // The marker is written before the first tile, and the country folder must already
            // exist. This call is outside the try, so a failure here reaches the caller.
            AddUnFinishText(driveDevice + MapDataPath + countryName);
            string[] lines = File.ReadAllLines(filename_local_s);
            foreach (string item in lines)
            {
                // Cancelling returns with the marker still present, so GetDiskMapData later
                // reports the folder as unfinished.
                if (bwk.CancellationPending)
                {
                    return true;
                }

               try
               {
                    url2 = mapdataregionurl + countryName + "/" + item;
                    filename_local_s = driveDevice + MapDataPath + countryName + @"\" + item;
                    // An entry whose full path falls outside the country folder, such as one
                    // climbing out with "..", is skipped without being downloaded.
                    if (!IsInsideFolder(driveDevice + MapDataPath + countryName, filename_local_s))
                    {
                        continue;
                    }
                    // Each file is first downloaded under a .txt name and only renamed onto the
                    // real name after it succeeds. For example, tile.dat is fetched as tile.txt.
                    filename_local_r    = Path.ChangeExtension(filename_local_s, ".txt");
                    
                    if (DH.DownloadFile(url2, filename_local_r))
                    {
                         // A tile already there, from an earlier install, is replaced.
                         File.Delete(filename_local_s);
                         File.Move(filename_local_r, filename_local_s);

                         FileInfo info = new FileInfo(filename_local_s);
                         current_download_size += info.Length;

                         // Example: 50,000,000 bytes done of a 200,000,000-byte country gives 25.
                         percent = (int)(current_download_size * 100.0 / countryTotalSize);
                         // Writes "percent,downloaded,total,filename" to the console for each
                         // file.
                         downloadfilesize = String.Format("{0},{1},{2},{3}",percent, current_download_size, countryTotalSize ,info.Name);
                         System.Console.WriteLine(downloadfilesize);
                         bwk.ReportProgress(percent);
                     }
                     else
                     {
                         return true;
                     }
               }
               catch (Exception )
               {
                   return true;
               }
            }

            // Reached only when every listed file was downloaded or skipped as outside the folder.
            DeleteUnFinishText(driveDevice + MapDataPath + countryName);

            return false;
        }
        private static bool IsInsideFolder(string folder, string path)
        {
            // A separator is appended after trimming any existing ones, so folder X\Foo doesn't
            // also accept paths under X\Foobar. The comparison ignores case.
            string root = Path.GetFullPath(folder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        public class Country
        {
            public string name { get; set; }
            public string files { get; set; }
            public long size { get; set; }
        }

        public class Area
        {
            public string areaname { get; set; }
            public List<Country> country { get; set; }
        }

        public class Meta
        {
            public string date { get; set; }
            public string host { get; set; }
            public string ver { get; set; }
        }
        public class Root
        {
            public Meta meta { get; set; }
            public List<Area> area { get; set; }
        }
    }
}
