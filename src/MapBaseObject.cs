/*
 * Base for a kind of map data kept on a removable drive. It holds the download URLs and the drive,
 * and it measures folder sizes and free disk space. GetDiskMapData sorts each zone folder into a
 * state. It compares the folder's size with the expected size from getZoneSize, which subclasses
 * override, and checks for an unfinish.txt marker. AddUnFinishText and DeleteUnFinishText wrap an
 * install, so a folder whose install was cut short keeps the marker and is reported as unfinished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TelreDor
{
    internal class MapBaseObject
    {
  
        public string mapdatapoolurl;
        public string mapdataurl;
        public string driveDevice;
        public string mapdataregionurl;
        /// <summary>
        /// This has no setter and no initializer, so it stays null unless a subclass overrides it.
        /// drive + MapDataPath then reduces to the drive alone.
        /// </summary>
        public virtual string MapDataPath
        {
            get;
        }
        /// <summary>
        /// Name of the empty marker file that flags a zone folder as partly installed.
        /// </summary>
        public string unfinish_txt = "unfinish.txt";

        public void SetDriveDevice(string driveDevice)
        {
            this.driveDevice = driveDevice;
        }
        public void SetMapFilesURL(string url_region, string url_pool)
        {
            mapdatapoolurl = url_pool;
            // Given a region URL R, the file lists are fetched from R + "a/" and the tiles from R
            // + zone + "/", so R must end with "/".
            mapdataurl = url_region + "a/";
            mapdataregionurl = url_region;
        }
        /// <summary>
        /// Uses the COM FileSystemObject to get a recursive folder size, or where there is no COM
        /// (Mono) adds up the folder's files; any other failure, including a missing folder,
        /// reports 0 bytes.
        /// </summary>
        public long GetFolderSize(string folder)
        {
            try
            {

                var fso = Type.GetTypeFromProgID("Scripting.FileSystemObject");
                var fsoInstance = Activator.CreateInstance(fso);

                var fsoFolder = fso.InvokeMember("GetFolder", System.Reflection.BindingFlags.InvokeMethod, null, fsoInstance, new[] { folder });
                // The FileSystemObject Size property comes back as a COM variant, and
                // Convert.ToInt64 turns it into bytes.
                long result = Convert.ToInt64(fso.InvokeMember("Size", System.Reflection.BindingFlags.GetProperty, null, fsoFolder, null));
                System.Runtime.InteropServices.Marshal.ReleaseComObject(fsoFolder);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(fsoInstance);
                return result;
            }
            catch (NotImplementedException)
            {
                // Sums every file length under the folder, subfolders included.
                return Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles("*", SearchOption.AllDirectories).Sum(file => file.Length) : 0;
            }
            catch
            {
                return 0;
            }
        }

        public long getDiskFreeSize(string driveDevice)
        {
            long driveFree  = 0;    

            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // A drive only matches when it is ready and its name, as returned by
                // AmisController.DriveName, equals driveDevice.
                if (drive.IsReady == true && AmisController.DriveName(drive) == driveDevice)
                {
                    driveFree = drive.TotalFreeSpace;
                    break;
                }
            }
            // Stays 0 when no ready drive matches, so the space check treats an unknown drive as
            // having no free space.
            return driveFree;
        }
        /// <summary>
        /// Appends one entry per zone folder under diskPath to diskMapData, skipping Topo and
        /// Contour. index starts at 0 on each call and counts only the entries added.
        /// </summary>
        public void GetDiskMapData(string diskPath, ref List<DiskMapContent.Info> diskMapData)
        {
            string folderName;
            long  folderSize, zoneSize;
            int index = 0;
            if (Directory.Exists(diskPath))
            {
                foreach (string folder in Directory.GetDirectories(diskPath))
                {
                    folderName = Path.GetFileName(folder);
                    if (folderName == "Topo" || folderName == "Contour")
                        continue;

                    folderSize = GetFolderSize(folder);

                    DiskMapContent.Info diskInfo = new DiskMapContent.Info();
                    diskInfo.index = index;
                    diskInfo.mapfolder = diskPath;
                    diskInfo.zoneName = folderName;
                    diskInfo.folderSize = folderSize;

                    zoneSize = getZoneSize(folderName);
                    // diskPath is joined to the folder name with no separator, so it must end with
                    // one. The marker takes priority over the size check.
                    if (File.Exists(diskPath + folderName + "\\" + unfinish_txt))
                    {
                        diskInfo.state = DiskMapContent.GRID_MAP_STATE.UNFINISH_MAP_STATE;
                    }
                    else if (zoneSize == folderSize)
                    {
                        diskInfo.state = DiskMapContent.GRID_MAP_STATE.NEW_MAP_STATE;
                    }
                    else
                    {
                        diskInfo.state = DiskMapContent.GRID_MAP_STATE.UPDATE_MAP_STATE;
                    }

                    diskMapData.Add(diskInfo);
                    index++;
                }
            }
        }
        public virtual long getZoneSize(string directoryName)
        {
            // Base default, with no catalog: every zone is expected to hold 0 bytes.
            return 0;
        }

        public void CheckMapDataIsExist(string drive)
        {
            string mappath = drive + MapDataPath;
            if (!Directory.Exists(mappath))
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(mappath);
            }
       }
        internal bool checkMapDataSizeNoFull(string driveDevice,string zoneName)
        {
            // The reserve is 350 × 1024 × 1024 = 367,001,600 bytes.
            long reservedsize = 367001600;   // 350MB spare space
            string directory = driveDevice + MapDataPath + zoneName;
            long zoneSize = getZoneSize(zoneName);
            long organizedZoneSize = GetFolderSize(directory);
            // Bytes already in the zone folder count as usable space. Example: zone 2,000,000,000,
            // existing 500,000,000, free 1,900,000,000 gives 2,400,000,000 > 2,367,001,600, so
            // true.
            if ((getDiskFreeSize(driveDevice) + organizedZoneSize) > (zoneSize + reservedsize)) {
                return true;
            }else {
                return false;
            }
        }
        public void AddUnFinishText(string mappath)
        {
            string unfinishpath = mappath + "\\" + unfinish_txt;
            if (! File.Exists(unfinishpath))
            {
                // CreateText needs mappath to exist already. The empty using block only closes the
                // new file.
                using (File.CreateText(unfinishpath))
                {
                }
            }
        }
        public void DeleteUnFinishText(string mappath)
        {
            // File.Delete does nothing when the marker is absent, but it throws if mappath itself
            // doesn't exist.
            File.Delete(mappath + "\\" + unfinish_txt);
        }
    }
} 
