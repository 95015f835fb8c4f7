/*
 * Finds a removable drive labelled BELNETIA, reads its component versions and compares them with
 * the server's list for the same model to build a list of firmware parts to download.
 * SyncDeviceData drives the server side: it empties a per-model folder under the AppData base
 * path, downloads the device image, release.ini and workout.zip, extracts and reads the server
 * data, then fetches the map table and map documents and resolves the current location.
 * ConnectDevice must succeed first so that driveDevice and deviceData are filled.
 * DownloadFirmwareFiles then copies the listed parts onto the drive. ClearData resets the
 * per-device state for the next device.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Compression;
using static TelreDor.AutoUpdate;
using System.ComponentModel;
using System.Configuration;

namespace TelreDor
{
    class AmisController
    {
        /// <summary>
        /// Root of the detected drive, always ending with a directory separator, or empty when no
        /// drive is set; device.txt and firmware target paths are built by appending to it.
        /// </summary>
        public String driveDevice = "";
        /// <summary>
        /// Per-model download folder chosen by SyncDeviceData; ValidServerData extracts workout.zip
        /// into it and reads the server data from it.
        /// </summary>
        public String ApplicationPath = "";
        /// <summary>
        /// The AppData CyvaTor folder with a trailing backslash, so "Device\\", "MapDoc\\" and file
        /// names can be appended directly.
        /// </summary>
        public String ApplicationBasePath = "";
        public ServerData serverData;
        public DeviceData deviceData;
        /// <summary>
        /// Parts whose server version is newer than the device's, rebuilt on each CheckUpdate call;
        /// when not empty, update.ini is its last entry.
        /// </summary>
        public List<BinInfo> mFwParts;
        public bool IsDeviceConnected;

        /// <summary>
        /// The configured server URL is joined without a separator, so the setting needs its own
        /// trailing slash for "Device/" to form a path segment.
        /// </summary>
        public string DownloadImagePath = ConfigurationManager.AppSettings["UpdateServerUrl"] + "Device/";
        public string DeviceFileName = "";
        public string WorkoutZipFileName = "";
        public string ReleaseFileName = "";
        public double currentLat;
        public double currentLon;

        /// <summary>
        /// One file to fetch, with the size the server data gives for it; getTotalFilesDownloadSize
        /// sums these sizes.
        /// </summary>
        public class BinInfo
        {
            public string Filename { get; set; }
            public long Filesize{ get; set; }
            public BinInfo(string filename,long filesize) {
                Filename = filename;
                Filesize = filesize;
            }
        }

        /// <summary>
        /// Creates the AppData CyvaTor folder if it is missing, so later downloads under
        /// ApplicationBasePath have a place to go.
        /// </summary>
        public AmisController()
        {
            deviceData = new DeviceData();
            serverData = new ServerData();
            mFwParts = new List<AmisController.BinInfo>();


            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string CyvaTorPath = appDataPath + "\\CyvaTor\\";
            // Determine whether the directory exists. 
            if (!Directory.Exists(CyvaTorPath))
            {
                System.IO.Directory.CreateDirectory(CyvaTorPath);
            }

            ApplicationBasePath = CyvaTorPath;
        }

        public void DebugMessage(string msg) {
        }
      
        public void ReadServerData(string path) {
            serverData.GetServerInfo(path);
        }

        // The version includes an R
        bool VersionCompareWithR(string str1, string str2)
        {
            // Each 'R' becomes '0' before the integer compare, so "R15" against "R12" compares 15
            // with 12 and returns true; equal versions return false, and any other non-digit
            // character makes Convert.ToInt32 throw.
            int t1 = Convert.ToInt32(str1.Replace('R', '0'));
            int t2 = Convert.ToInt32(str2.Replace('R', '0'));

            if (t1 > t2)
                return true;
            else
                return false;
        }

        // The version does not include an R
        bool VersionCompareWithoutR(string str1, string str2)
        {
            // Plain integer compare that is true only when the first value is strictly larger,
            // e.g. "7" against "5".
            int t1 = Convert.ToInt32(str1);
            int t2 = Convert.ToInt32(str2);

            if (t1 > t2)
                return true;
            else
                return false;
        }

        // Check if device needs update or not
        public bool CheckUpdate()
        {
            // Stays false when the models differ, in which case mFwParts is left empty.
            bool needUpdate = false;

            // Cleared first so parts found by an earlier comparison are not downloaded again.
            mFwParts.Clear();
            // If the model number is the  same,then check the version of the firmware.
            if (serverData.Model == deviceData.Model)
            {
                // OS and bootloader versions carry the R form, while the other four components are
                // plain numbers; each part is added only when the server's version is strictly
                // higher.
                if (VersionCompareWithR(serverData.OSVer, deviceData.OSVer))
                {
                    mFwParts.Add(new BinInfo(serverData.OSName, serverData.OSSize));
                }

                if (VersionCompareWithR(serverData.BootloaderVer, deviceData.BootloaderVer))
                {
                    mFwParts.Add(new BinInfo(serverData.BootloaderName, serverData.BootloaderSize));
                }

                if (VersionCompareWithoutR(serverData.BluetoothVer, deviceData.BluetoothVer))
                {
                    mFwParts.Add(new BinInfo(serverData.BluetoothName, serverData.BluetoothSize));
                }

                if (VersionCompareWithoutR(serverData.DevicelangVer, deviceData.DeviceLangVer))
                {
                    mFwParts.Add(new BinInfo(serverData.DevicelangName, serverData.DevicelangSize));
                }

                if (VersionCompareWithoutR(serverData.NotificationLangVer, deviceData.NotificationLangVer))
                {
                    mFwParts.Add(new BinInfo(serverData.NotificationLangName, serverData.NotificationLangSize));
                }

                if (VersionCompareWithoutR(serverData.TimezoneVer, deviceData.TimezoneVer))
                {
                    mFwParts.Add(new BinInfo(serverData.TimezoneName, serverData.TimezoneSize));
                }

                for (int i=0;i < mFwParts.Count; i++) {
                    Console.WriteLine("mFwParts {0} is \"{1}\"", i, mFwParts[i]);
                }

                // Increase an update.ini to mFwParts.
                if (mFwParts.Count > 0)
                {                  
                    // Appended after all real parts so DownloadFirmwareFiles writes it last; its
                    // size of 0 adds nothing to the total download size.
                    mFwParts.Add(new BinInfo("update.ini", 0));
                    needUpdate = true;
                }
            }

            return needUpdate;
        }

        /// <summary>
        /// Looks the drive up by its separator-terminated name and returns 0 when no drive matches.
        /// </summary>
        private long GetHardDiskFreeSpace(string DiskName)
        {
            double freeSpace = 0;
            DriveInfo[] drivers = DriveInfo.GetDrives();
            foreach (DriveInfo d in drivers)
            {
                if (DriveName(d) == DiskName)
                {
                    freeSpace = d.TotalFreeSpace;
                    break;
                }
            }
            return (long)freeSpace;
        }

        public bool CheckBelnetiaDiskSizeisFull(long TotalFilesSize)
        {
            bool ret = false;

            // An unknown or empty driveDevice yields 0 free bytes, so any positive total counts as
            // full.
            if (GetHardDiskFreeSpace(driveDevice) < TotalFilesSize)
                ret = true;

            return ret;
        }


        /// <summary>
        /// The drive's name ending with a separator: "E:\" stays as it is, while Mono's mount
        /// point "/media/BELNETIA" becomes "/media/BELNETIA/".
        /// </summary>
        public static string DriveName(DriveInfo drive)
        {
            return drive.Name.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Takes the first ready drive whose label is BELNETIA or whose root path ends in BELNETIA,
        /// and stores its separator-terminated root in driveDevice.
        /// </summary>
        bool CheckBelnetiaDevieIsExist()
        {
            bool ret = false;
            DriveInfo[] allDrives = DriveInfo.GetDrives();
            foreach (DriveInfo di in allDrives)
            {
                // Under Mono a drive's label is its mount point, e.g. /media/BELNETIA.
                if (di.IsReady && (di.VolumeLabel == "BELNETIA" || Path.GetFileName(di.Name) == "BELNETIA"))
                {
                    driveDevice = DriveName(di);
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// True when no current drive has the stored name; after ClearData driveDevice is empty,
        /// and since DriveName always ends with a separator nothing matches, so this returns true.
        /// </summary>
        public bool CheckBelnetiaDeviceIsRemove()
        {
            bool ret = true;
            DriveInfo[] allDrives = DriveInfo.GetDrives();
            foreach (DriveInfo di in allDrives)
            {
                if (DriveName(di) == driveDevice)
                {
                    ret = false;
                }
            }
            return ret;
        }

        // Get the device information，include DEVICE_MODEL，UUID，DEVICE_VER
        public bool ConnectDevice()
        {
            // True only on the call that makes the connection; once IsDeviceConnected is set,
            // later calls return false without checking the drive, until ClearData resets the
            // flag.
            bool ret = false;

            // If the device is not connected.
            if (IsDeviceConnected == false)
            {
                if (CheckBelnetiaDevieIsExist() == true) {
                    if (deviceData.GetDeviceInfo(driveDevice) == true)
                    {
                        ret = true;
                        IsDeviceConnected = true;
                    }

                }
            }

            return ret;
        }

        /// <summary>
        /// Leaves ApplicationBasePath, the location and the map URLs as they are; only the
        /// per-device state is reset.
        /// </summary>
        public void ClearData() {
            deviceData.ClearDeviceData();
            serverData.ClearDeviceData();
            IsDeviceConnected = false;
            driveDevice = "";
            ApplicationPath = "";
            mFwParts.Clear();

            DeviceFileName = "";
            WorkoutZipFileName = "";
            ReleaseFileName = "";
        }

        /// <summary>
        /// An existing folder is emptied of files and subfolders but kept, and a missing one is
        /// created, so each sync starts from an empty folder.
        /// </summary>
        public void CreateDirectory(string directoryPath)
        {
            if (Directory.Exists(directoryPath))
            {
                DirectoryInfo downloadDir = new DirectoryInfo(directoryPath);

                // Delete downloaded files
                if (downloadDir.Exists)
                {                    
                    FileInfo[] files = downloadDir.GetFiles();
                    foreach (FileInfo file in files)
                    {
                        file.Delete();
                    }
                    // Delete directories recursively
                    DirectoryInfo[] downloadSubDirs = downloadDir.GetDirectories();
                    foreach (DirectoryInfo subDir in downloadSubDirs)
                    {
                        subDir.Delete(true);
                    }
                }

            }
            else
            {
                System.IO.Directory.CreateDirectory(directoryPath);
            }
        }

        /// <summary>
        /// Extraction runs before the read because the server data is read from the extracted
        /// files; CheckUpdate's result is seen through mFwParts rather than a return value.
        /// </summary>
        public void ValidServerData() {
            // unzip all files into download path
            if (File.Exists(WorkoutZipFileName))
            {
                ZipFile.ExtractToDirectory(WorkoutZipFileName, ApplicationPath);
            }

            ReadServerData(ApplicationPath);
            CheckUpdate();
        }

        /// <summary>
        /// The worker must have progress reporting turned on, since ReportProgress is called at 20,
        /// 40, 60, 80 and 100 percent.
        /// </summary>
        public void SyncDeviceData(String Model,BackgroundWorker bwk)
        {            
            string imageFilename = Model + "_device.png";
            
            String downloadurl;

            // For model "X1" this is "<base>\Device\X1", and the image is downloaded from
            // DownloadImagePath + "X1/X1_device.png" into that folder.
            String downloadbasepath = ApplicationBasePath + "Device\\" + Model;
            ApplicationPath = downloadbasepath;

            // first clean all file in download path
            CreateDirectory(downloadbasepath);

            bwk.ReportProgress(20);

            // download docunment
            downloadurl = this.DownloadImagePath + Model + "/" + imageFilename;
            DeviceFileName = downloadbasepath + "\\" + imageFilename;
            DownloaderHelp DownloaderHelper = new DownloaderHelp();
            DownloaderHelper.DownloadFile(downloadurl, DeviceFileName);
            bwk.ReportProgress(40);

            // download relase.ini
            downloadurl = this.DownloadImagePath + Model + "/release.ini";
            ReleaseFileName = downloadbasepath + "\\release.ini";
            DownloaderHelper.DownloadFile(downloadurl, ReleaseFileName);
            bwk.ReportProgress(60);

            // download workout.zip
            downloadurl = this.DownloadImagePath + Model + "/workout.zip";
            WorkoutZipFileName = downloadbasepath + "\\workout.zip";
            // Whether each download succeeded is not checked here; the following steps work with
            // whatever files are present.
            DownloaderHelper.DownloadFile(downloadurl, WorkoutZipFileName);

            // Check all device files valid or not
            ValidServerData();

            // Update map data
            bwk.ReportProgress(80);
            DownloadDevceMapJson();
            bwk.ReportProgress(100);
        }

        /// <summary>
        /// Downloads each part in mFwParts, update.ini last as listed, from the device's server
        /// folder onto the device's root; false when a part fails, before the rest.
        /// </summary>
        public bool DownloadFirmwareFiles(BackgroundWorker bwk)
        {
            DownloaderHelp DownloaderHelper = new DownloaderHelp();
            for (int i = 0; i < mFwParts.Count; i++)
            {
                String downloadurl = this.DownloadImagePath + deviceData.Model + "/" + mFwParts[i].Filename;
                if (!DownloaderHelper.DownloadFile(downloadurl, driveDevice + mFwParts[i].Filename))
                {
                    return false;
                }
                // Integer percent of parts done: with 3 parts the reports are 33, 66 and 100.
                bwk.ReportProgress((i + 1) * 100 / mFwParts.Count);
            }
            return true;
        }

        public string url_region;
        public string url_pool;

        private void DownloadDevceMapJson()
        {

            // Empties MapDoc so the table and the map documents are always downloaded fresh into
            // it.
            CreateDirectory(this.ApplicationBasePath + "MapDoc");

            DeviceMapJson DeviceMapJson = new DeviceMapJson();
            DeviceMapJson.DownloadJsonFile(this.ApplicationBasePath);

            // The device OS version uses the same R-to-0 conversion as VersionCompareWithR, e.g.
            // "R12" becomes 12, and this number selects the rule in the map table.
            int version = Convert.ToInt32(deviceData.OSVer.Replace('R', '0'));
            String url_region = DeviceMapJson.GetMapdataURL(deviceData.Model, version, 0);
            String url_pool = DeviceMapJson.GetMapdataURL(deviceData.Model, version, 1);

			// With no matching device or rule the region URL is empty, and the map downloads and
			// location lookup are skipped.
			if (url_region == "")
			{
				return;
			}

            // A region value that is not an http address is shown to the user instead of being
            // downloaded.
            if (url_region.StartsWith("http"))
            {
                SetMapFilesURL(url_region, url_pool);
                DownloadMapDataDocument();
                DownloadUpdateDataDocument();

                // GetLocationEvent raises SetCurrentLocation before it returns, so currentLat and
                // currentLon are set by the time this method ends, unless the lookup failed.
                CLocation CLocation = new CLocation(this.ApplicationBasePath);
                CLocation.SetCurrentLocation += CLocation_SetCurrentLocation;
                CLocation.GetLocationEvent();
            }
            else {
                MessageBox.Show(url_region);
            }

        }

        private void CLocation_SetCurrentLocation(double lat, double lon)
        {
            currentLat = lat;
            currentLon = lon;
        }

        /// <summary>
        /// Sums the sizes of the listed parts; update.ini adds 0, and an empty list gives 0.
        /// </summary>
        internal long getTotalFilesDownloadSize()
        {
            long totalFilesSize = 0;

            for(int i=0;i < mFwParts.Count; i++) {
                totalFilesSize += mFwParts[i].Filesize;
            }

            return totalFilesSize;
        }

        private string mapdatapoolurl;
        public string mapdataurl;

        /// <summary>
        /// Fetches the five group files from the pool URL into MapDoc, so SetMapFilesURL must run
        /// first to set mapdatapoolurl.
        /// </summary>
        public void DownloadUpdateDataDocument() {
            string[] map_files = { "mapdatainfo_group1.txt", "mapdatainfo_group2.txt", "mapdatainfo_group3.txt", "mapdatainfo_group4.txt", "mapdatainfo_group5.txt" };
            string downloadurl;
            string downloadPath;
            DownloaderHelp downloader = new DownloaderHelp();
            for (int i = 0; i < map_files.Length; i++) {
                downloadurl = mapdatapoolurl + map_files[i];
                downloadPath = this.ApplicationBasePath + "MapDoc\\" + map_files[i];
                downloader.DownloadFile(downloadurl, downloadPath);
            }
        }

        public void DownloadMapDataDocument()
        {
            String filename = "mapdata.json";
            // mapdataurl already ends in "a/", so the file comes from "<region>a/mapdata.json".
            String downloadurl = mapdataurl + filename;
            String downloadPath = this.ApplicationBasePath + "MapDoc\\" + filename;
            DownloaderHelp DownloaderHelper = new DownloaderHelp();
            DownloaderHelper.DownloadFile(downloadurl, downloadPath);

        }

        /// <summary>
        /// The region URL gets "a/" appended for mapdata.json, while the pool URL is used unchanged
        /// for the group files.
        /// </summary>
        public void SetMapFilesURL(string urlregion, string urlpool)
        {
            url_region = urlregion;
            url_pool = urlpool;
            mapdatapoolurl = urlpool;
            mapdataurl = urlregion + "a/";
        }
    }
}
