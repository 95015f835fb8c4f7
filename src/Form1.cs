/*
 * Drives the main window, which polls once a second for a device, syncs its data on one background
 * worker, and then shows its firmware, workout, disk and map information. Installing or updating a
 * map, copying firmware and saving an own map all go through RunJob. RunJob stores the work, its
 * progress bar and its completion action in shared fields and runs them on a second worker, one
 * job at a time. Own maps are sets of zoom-9 tile file names that the user toggles by clicking the
 * map in select mode; they are drawn as four-corner polygons on one overlay. The custom mode state
 * decides whether the mouse drags the map or picks tiles, and UpdateMapDrag is called after each
 * change to that state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;

namespace TelreDor
{
    /// <summary>
    /// The main window: the language, the device with its firmware, workouts and disk usage, its
    /// maps and own maps of hand-picked tiles.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// The work that backgroundWorkerJob runs, the bar that shows its progress and what
        /// follows it; the work gives true when it succeeded.
        /// </summary>
        private Func<BackgroundWorker, bool> job;
        /// <summary>
        /// Set by RunJob before the worker starts and read by the progress handler, so progress
        /// always lands on the bar of the job that is running.
        /// </summary>
        private ProgressBar jobProgressBar;
        /// <summary>
        /// Called on the UI thread by the completion handler, with false when the work threw or
        /// returned false.
        /// </summary>
        private Action<bool> jobDone;

        /// <summary>
        /// Configured together with mapUpdateObject in ReadMaps; this one supplies the server
        /// catalogue for the tree and the installed country maps.
        /// </summary>
        private MapDataObject mapDataObject = new MapDataObject(Program.amisController.ApplicationBasePath);
        private MapUpdateObject mapUpdateObject = new MapUpdateObject(Program.amisController.ApplicationBasePath);
        /// <summary>
        /// Filled from the disk paths of mapDataObject and mapUpdateObject respectively; each
        /// listViewDisk item carries one of the two as its Tag, and the code compares Tags by
        /// reference to tell them apart.
        /// </summary>
        private DiskMapContent diskMapContent = new DiskMapContent();
        private DiskMapContent updateMapContent = new DiskMapContent();
        private CountryLocationData countryLocationData = new CountryLocationData();
        private GMapOverlay zoneOverlay = new GMapOverlay("zone");
        /// <summary>
        /// Key of the country node last selected in the tree; it is null until one is chosen and
        /// again after ClearDevice, and Install does nothing while it is null.
        /// </summary>
        private string selectedCountry;
        /// <summary>
        /// Indexed by the integer value of a disk entry's state, so a state outside 0 to 2 would
        /// throw IndexOutOfRangeException.
        /// </summary>
        private static readonly string[] mapStateNames = { "New", "Update", "Unfinished" };
        private CustomModeController customModeController = new CustomModeController();

        /// <summary>
        /// The tiles of the own map being made or edited, and in edit mode those it had.
        /// </summary>
        private List<string> selfMapList = new List<string>();
        private List<string> editMapList = new List<string>();

        public Form1()
        {
            InitializeComponent();
        }

        private string ResourceGetString(string s1)
        {
            return Program.langHelper.ResourceGetString(s1);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            LangHelper langHelper = Program.langHelper;
            // Column 0 of SupportLangList is the name shown in the combo box, and column 1 is the
            // key compared with current_ini_lang and passed to LanguageSetting.
            for (int i = 0; i < langHelper.SupportLangList.GetLength(0); i++)
            {
                comboBoxLanguage.Items.Add(langHelper.SupportLangList[i, 0]);
                if (langHelper.SupportLangList[i, 1] == langHelper.current_ini_lang)
                {
                    comboBoxLanguage.SelectedIndex = i;
                }
            }
            // Subscribed only after the loop, so selecting the saved language does not call
            // LanguageSetting again; if no row matches current_ini_lang, nothing is selected.
            comboBoxLanguage.SelectedIndexChanged += new EventHandler(comboBoxLanguage_SelectedIndexChanged);
            // The overlay is added once here; all later drawing only replaces its polygons.
            gMapControl1.Overlays.Add(zoneOverlay);
            Program.mapGlobalServer.DrawZoneMap += new MapGlobalServer.DrawZoneMapEventHandler(MapGlobalServer_DrawZoneMap);
            Program.mapGlobalServer.SetZoneMapCenter += new MapGlobalServer.SetZoneMapCenterEventHandler(MapGlobalServer_SetZoneMapCenter);
            // Puts the window in the no-device state, with the own-map box disabled until ReadMaps
            // runs.
            ClearDevice();
            // Polling starts only after the overlay and the event handlers exist, because the
            // first tick may already connect and start a sync.
            timer1.Start();
        }

        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.langHelper.LanguageSetting(Program.langHelper.SupportLangList[comboBoxLanguage.SelectedIndex, 1]);
        }

        #region Device

        /// <summary>
        /// Each tick either tries to connect or, once connected, checks whether the device has
        /// gone. The removal check is skipped while either worker is busy, so data and display are
        /// never cleared under a running sync or job.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            AmisController amisController = Program.amisController;
            if (!amisController.IsDeviceConnected)
            {
                if (amisController.ConnectDevice())
                {
                    labelModel.Text = amisController.deviceData.Model;
                    labelVersion.Text = amisController.deviceData.Version;
                    // The model string becomes e.Argument in backgroundWorkerSync_DoWork.
                    backgroundWorkerSync.RunWorkerAsync(amisController.deviceData.Model);
                }
            }
            else if (!backgroundWorkerSync.IsBusy && !backgroundWorkerJob.IsBusy && amisController.CheckBelnetiaDeviceIsRemove())
            {
                amisController.ClearData();
                ClearDevice();
            }
        }

        private void backgroundWorkerSync_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the controller reports progress through the worker it is
            // given, and those reports land in progressBarSync.
            Program.amisController.SyncDeviceData((string)e.Argument, backgroundWorkerSync);
        }

        private void backgroundWorkerSync_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarSync.Value = e.ProgressPercentage;
        }

        private void backgroundWorkerSync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            AmisController amisController = Program.amisController;
            // On a sync error only a message is shown; the model and version labels set at connect
            // stay as they are.
            if (e.Error != null)
            {
                MessageBox.Show(ResourceGetString("Please try again."));
                return;
            }
            if (File.Exists(amisController.DeviceFileName))
            {
                // Reading the bytes into a MemoryStream means the image does not keep the file on
                // the device open, as Image.FromFile would.
                pictureBoxDevice.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(amisController.DeviceFileName)));
            }
            List<string> parts = amisController.mFwParts.ConvertAll(part => part.Filename);
            // update.ini is left out of the listed names only; the button below is enabled by the
            // count of every part.
            parts.Remove("update.ini");
            labelFirmware.Text = parts.Count > 0 ? ResourceGetString("Firmware to update:") + " " + string.Join(", ", parts) : ResourceGetString("The firmware is up to date.");
            buttonFirmware.Enabled = amisController.mFwParts.Count > 0;
            buttonWorkout.Enabled = Directory.Exists(amisController.ApplicationPath + "\\Workout");
            ShowDiskSize();
            // The map catalogue is read only when the sync produced a region URL; otherwise the
            // own-map box stays disabled.
            if (!string.IsNullOrEmpty(amisController.url_region))
            {
                ReadMaps();
            }
        }

        private void ShowDiskSize()
        {
            var (usedSize, freeSize, progressValue) = Program.mapGlobalServer.GetDiskSize(Program.amisController.driveDevice);
            labelDiskUsed.Text = ResourceGetString("Used:") + " " + usedSize;
            labelDiskFree.Text = ResourceGetString("Free:") + " " + freeSize;
            progressBarDisk.Value = progressValue;
        }

        /// <summary>
        /// Returns the window to the no-device state; called at load and when the device is
        /// removed.
        /// </summary>
        private void ClearDevice()
        {
            labelModel.Text = ResourceGetString("No device");
            labelVersion.Text = "";
            pictureBoxDevice.Image = null;
            labelFirmware.Text = "";
            buttonFirmware.Enabled = false;
            buttonWorkout.Enabled = false;
            labelDiskUsed.Text = "";
            labelDiskFree.Text = "";
            progressBarSync.Value = 0;
            progressBarDisk.Value = 0;
            treeViewMaps.Nodes.Clear();
            listViewDisk.Items.Clear();
            selectedCountry = null;
            zoneOverlay.Polygons.Clear();
            gMapControl1.Refresh();
            groupBoxOwnMap.Enabled = false;
            // Resetting to view mode lets the map be dragged again and stops clicks from picking
            // tiles.
            customModeController.state = CustomModeController.ModeState.View_Mode;
            UpdateMapDrag();
        }

        private void buttonFirmware_Click(object sender, EventArgs e)
        {
            AmisController amisController = Program.amisController;
            // Stops when the controller reports the device too full for the summed download size
            // of the firmware files.
            if (amisController.CheckBelnetiaDiskSizeisFull(amisController.getTotalFilesDownloadSize()))
            {
                MessageBox.Show(ResourceGetString("There is not enough free space on the device."));
                return;
            }
            // The firmware copy shares progressBarSync and goes through RunJob, so nothing happens
            // if another job is already running.
            RunJob(progressBarSync, amisController.DownloadFirmwareFiles, succeeded =>
            {
                MessageBox.Show(ResourceGetString(succeeded ? "The firmware update was copied to the device." : "Please try again."));
                ShowDiskSize();
            });
        }

        private void buttonWorkout_Click(object sender, EventArgs e)
        {
            AmisController amisController = Program.amisController;
            // Unlike the other device actions, the workout copy runs on the UI thread, so the
            // window does not respond until CopyFiles returns.
            UpdateWorkout updateWorkout = new UpdateWorkout();
            updateWorkout.sourceDir = amisController.ApplicationPath + "\\Workout";
            updateWorkout.targetDir = amisController.driveDevice + "Workout";
            if (amisController.CheckBelnetiaDiskSizeisFull(updateWorkout.getWorkoutFilesTotalSize()))
            {
                MessageBox.Show(ResourceGetString("There is not enough free space on the device."));
                return;
            }
            MessageBox.Show(ResourceGetString(updateWorkout.CopyFiles() ? "The workouts were copied to the device." : "Please try again."));
            ShowDiskSize();
        }

        #endregion Device

        #region Maps

        private void ReadMaps()
        {
            AmisController amisController = Program.amisController;
            // Both map objects get the same region URL, pool URL and drive before either one reads
            // its document.
            foreach (MapBaseObject mapObject in new MapBaseObject[] { mapDataObject, mapUpdateObject })
            {
                mapObject.SetMapFilesURL(amisController.url_region, amisController.url_pool);
                mapObject.SetDriveDevice(amisController.driveDevice);
                mapObject.CheckMapDataIsExist(amisController.driveDevice);
            }
            mapDataObject.ReadMapDataDocument();
            mapUpdateObject.ReadMapDataDocument();
            // The temporary map folder on the device is removed every time the maps are read.
            Program.mapGlobalServer.DeleteMapTempFolder(amisController.driveDevice);
            gMapControl1.Position = new PointLatLng(amisController.currentLat, amisController.currentLon);

            treeViewMaps.Nodes.Clear();
            foreach (MapDataObject.Area area in mapDataObject.myDeserializedClass.area)
            {
                TreeNode areaNode = treeViewMaps.Nodes.Add(area.areaname);
                foreach (MapDataObject.Country country in area.country)
                {
                    // The node key is the bare country name, which treeViewMaps_AfterSelect reads
                    // back as Name; the node text adds the size for display only.
                    areaNode.Nodes.Add(country.name, country.name + " (" + Program.mapGlobalServer.byteConvertGBorMB(country.size) + ")");
                }
            }
            treeViewMaps.ExpandAll();
            ShowDiskMaps();
            // The own-map box is enabled only here, after both documents and the disk list have
            // been loaded.
            groupBoxOwnMap.Enabled = true;
        }

        private void ShowDiskMaps()
        {
            string driveDevice = Program.amisController.driveDevice;
            // Both lists are emptied before GetDiskMapData refills them through ref, so each call
            // starts from nothing.
            diskMapContent.diskMapData.Clear();
            updateMapContent.diskMapData.Clear();
            mapDataObject.GetDiskMapData(driveDevice + mapDataObject.MapDataPath, ref diskMapContent.diskMapData);
            mapUpdateObject.GetDiskMapData(driveDevice + mapUpdateObject.MapDataPath, ref updateMapContent.diskMapData);
            listViewDisk.Items.Clear();
            foreach (DiskMapContent content in new DiskMapContent[] { diskMapContent, updateMapContent })
            {
                foreach (DiskMapContent.Info info in content.diskMapData)
                {
                    ListViewItem item = new ListViewItem(new string[] { info.zoneName, Program.mapGlobalServer.byteConvertGBorMB(info.folderSize), ResourceGetString(mapStateNames[(int)info.state]) });
                    // The Tag records which content an entry came from, so selection, update and
                    // edit query the right object and find the entry's state.
                    item.Tag = content;
                    listViewDisk.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Takes the points in groups of four, with X as latitude and Y as longitude, and makes
        /// each group one polygon; leftover points that do not complete a group are ignored. For
        /// example, 10 points give polygons from points 0-3 and 4-7, and points 8 and 9 are
        /// dropped. Each call replaces everything on the overlay.
        /// </summary>
        private void MapGlobalServer_DrawZoneMap(List<PointF> pointFs)
        {
            zoneOverlay.Polygons.Clear();
            for (int i = 0; i + 3 < pointFs.Count; i += 4)
            {
                List<PointLatLng> points = new List<PointLatLng>();
                for (int j = i; j < i + 4; j++)
                {
                    points.Add(new PointLatLng(pointFs[j].X, pointFs[j].Y));
                }
                zoneOverlay.Polygons.Add(new GMapPolygon(points, "tile"));
            }
            gMapControl1.Refresh();
        }

        /// <summary>
        /// Only the center is used: a stored location for zoneName wins, and otherwise lat_center
        /// and lon_center are used; the bounds are never read.
        /// </summary>
        private void MapGlobalServer_SetZoneMapCenter(double lat_min, double lon_min, double lat_max, double lon_max, double lat_center, double lon_center, string zoneName)
        {
            CountryLocationData.CountryLocation location = countryLocationData.QueryByCountryName(zoneName);
            gMapControl1.Position = location != null ? new PointLatLng(location.Latitude, location.Longitude) : new PointLatLng(lat_center, lon_center);
        }

        private void treeViewMaps_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Level 0 nodes are areas and are ignored; only country nodes show a map.
            if (e.Node.Level == 1)
            {
                selectedCountry = e.Node.Name;
                Program.mapGlobalServer.ShowCountryMap(mapDataObject.mapdataurl, selectedCountry);
            }
        }

        private void buttonInstall_Click(object sender, EventArgs e)
        {
            string driveDevice = Program.amisController.driveDevice;
            // Copied to a local so the job keeps the country chosen at the click, even if the tree
            // selection changes while the job runs.
            string country = selectedCountry;
            if (country == null)
            {
                return;
            }
            // checkMapDataSizeNoFull returns true when there is room; false stops here before any
            // folder is made.
            if (!mapDataObject.checkMapDataSizeNoFull(driveDevice, country))
            {
                MessageBox.Show(ResourceGetString("There is not enough free space on the device."));
                return;
            }
            // The country folder is created before the job starts.
            Directory.CreateDirectory(driveDevice + mapDataObject.MapDataPath + country);
            // The job counts as succeeded when UpdateMapFiles returns false, hence the negation.
            RunJob(progressBarMap, worker => !mapDataObject.UpdateMapFiles(worker, country, driveDevice), MapJobDone);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending, so the running work stops only if it
            // checks that flag. Because DoWork never sets e.Cancel, the completion handler still
            // reads e.Result as usual.
            backgroundWorkerJob.CancelAsync();
        }

        /// <summary>
        /// Ends every map job and own-map save: on failure a message is shown, and in either case
        /// the disk map list and the disk size are read again.
        /// </summary>
        private void MapJobDone(bool succeeded)
        {
            if (!succeeded)
            {
                MessageBox.Show(ResourceGetString("The map download stopped before it finished."));
            }
            ShowDiskMaps();
            ShowDiskSize();
        }

        private void listViewDisk_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewDisk.SelectedItems.Count == 1)
            {
                ListViewItem item = listViewDisk.SelectedItems[0];
                // item.Text is the first column, the zone name, which the owning content maps to a
                // folder path.
                Program.mapGlobalServer.ShowDiskFolderMap(((DiskMapContent)item.Tag).QueryMapPathByZoneName(item.Text));
            }
        }

        private void buttonUpdateMap_Click(object sender, EventArgs e)
        {
            if (listViewDisk.SelectedItems.Count != 1)
            {
                return;
            }
            string driveDevice = Program.amisController.driveDevice;
            string zoneName = listViewDisk.SelectedItems[0].Text;
            DiskMapContent content = (DiskMapContent)listViewDisk.SelectedItems[0].Tag;
            // Entries in the new state are skipped; all others are sent, by their Tag, to the
            // object that owns them.
            if (content.diskMapData.Find(info => info.zoneName == zoneName).state == DiskMapContent.GRID_MAP_STATE.NEW_MAP_STATE)
            {
                return;
            }
            if (content == diskMapContent)
            {
                RunJob(progressBarMap, worker => !mapDataObject.UpdateMapFiles(worker, zoneName, driveDevice), MapJobDone);
            }
            else
            {
                RunJob(progressBarMap, worker => !mapUpdateObject.UpdateMapList(worker, zoneName, driveDevice), MapJobDone);
            }
        }

        #endregion Maps

        #region Own maps

        /// <summary>
        /// Starts an empty own map; editMapList stays empty, so Save deletes no files.
        /// </summary>
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            customModeController.state = CustomModeController.ModeState.Create_Mode;
            selfMapList = new List<string>();
            editMapList = new List<string>();
            textBoxMapName.Text = "";
            DrawSelfMap();
            UpdateMapDrag();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // Only entries from updateMapContent can be edited.
            if (listViewDisk.SelectedItems.Count != 1 || listViewDisk.SelectedItems[0].Tag != updateMapContent)
            {
                return;
            }
            string zoneName = listViewDisk.SelectedItems[0].Text;
            customModeController.state = CustomModeController.ModeState.Edit_Mode;
            selfMapList = new List<string>();
            // ShowDiskFolderMapWithGrid fills selfMapList with the tiles in the folder; the copy
            // kept in editMapList lets Save delete the files of tiles removed since.
            Program.mapGlobalServer.ShowDiskFolderMapWithGrid(updateMapContent.QueryMapPathByZoneName(zoneName), selfMapList);
            editMapList = new List<string>(selfMapList);
            textBoxMapName.Text = zoneName;
            DrawSelfMap();
            UpdateMapDrag();
        }

        private void radioButtonMapFunction_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, so it also runs for the button being
            // unchecked; the result depends only on radioButtonDrag.
            customModeController.mapFunction = radioButtonDrag.Checked ? CustomModeController.MapFunction.DragMap_Fun : CustomModeController.MapFunction.SelectMap_Fun;
            UpdateMapDrag();
        }

        /// <summary>
        /// The mouse moves the map in view mode and with DragMap_Fun; else it selects tiles.
        /// </summary>
        private void UpdateMapDrag()
        {
            gMapControl1.CanDragMap = customModeController.state == CustomModeController.ModeState.View_Mode
                || customModeController.mapFunction == CustomModeController.MapFunction.DragMap_Fun;
        }

        private void gMapControl1_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks pick tiles only in create or edit mode with the select function.
            if (customModeController.state == CustomModeController.ModeState.View_Mode || customModeController.mapFunction != CustomModeController.MapFunction.SelectMap_Fun)
            {
                return;
            }
            // The zoom-9 tile under the mouse, x and y from 0 to 511.
            PointLatLng point = gMapControl1.FromLocalToLatLng(e.X, e.Y);
            // Web Mercator tile formula with 512 tiles per axis. At longitude 0 and latitude 0, x
            // = floor(180 / 360 * 512) = 256 and y = floor((1 - ln 1 / pi) / 2 * 512) = 256,
            // giving 9-256-256.dat.
            double lat = point.Lat * Math.PI / 180.0;
            int x = (int)Math.Floor((point.Lng + 180.0) / 360.0 * 512);
            int y = (int)Math.Floor((1.0 - Math.Log(Math.Tan(lat) + 1.0 / Math.Cos(lat)) / Math.PI) / 2.0 * 512);
            // Longitude +180 gives x = 512, and latitudes beyond the Mercator limit near 85.05
            // degrees give y outside 0 to 511; such clicks are ignored.
            if (x < 0 || x > 511 || y < 0 || y > 511)
            {
                return;
            }
            string tile = string.Format("{0}-{1}-{2}.dat", 9, x, y);
            // Remove fails for a tile not yet chosen, which is then added, so each click toggles
            // the tile and the list never holds it twice.
            if (!selfMapList.Remove(tile))
            {
                selfMapList.Add(tile);
            }
            DrawSelfMap();
        }

        /// <summary>
        /// Rebuilds the overlay from selfMapList and shows the size that mapUpdateObject computes
        /// for those tiles.
        /// </summary>
        private void DrawSelfMap()
        {
            List<PointF> points = new List<PointF>();
            foreach (string tile in selfMapList)
            {
                // Splitting 9-256-256.dat on '-' and '.' gives 9, 256, 256 and dat, so parts 0, 1
                // and 2 are the zoom, x and y, passed to GetCoordinate in the order x, y, zoom.
                string[] tileParts = tile.Split('-', '.');
                Program.mapGlobalServer.GetCoordinate(Convert.ToDouble(tileParts[1]), Convert.ToDouble(tileParts[2]), Convert.ToInt32(tileParts[0]), points);
            }
            // The collected points go through the same four-per-polygon drawing as server zones.
            MapGlobalServer_DrawZoneMap(points);
            labelMapSize.Text = ResourceGetString("Size:") + " " + Program.mapGlobalServer.byteConvertGBorMB(mapUpdateObject.CalSelfMapSize(selfMapList));
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Saving needs create or edit mode.
            if (customModeController.state == CustomModeController.ModeState.View_Mode)
            {
                return;
            }
            string zoneName = textBoxMapName.Text.Trim();
            if (zoneName == "")
            {
                MessageBox.Show(ResourceGetString("Please enter a map name."));
                return;
            }
            // The folder is named after the trimmed map name under the update map path;
            // CreateDirectory leaves an existing folder as it is.
            string folderName = Program.amisController.driveDevice + mapUpdateObject.MapDataPath + zoneName + "\\";
            Directory.CreateDirectory(folderName);
            // Tiles the map had when editing began but no longer has are deleted before the
            // download; in create mode editMapList is empty.
            foreach (string tile in editMapList)
            {
                if (!selfMapList.Contains(tile))
                {
                    File.Delete(folderName + tile);
                }
            }
            // The local pins the current list object for the worker, because Create and Edit
            // replace the field with new lists.
            List<string> list = selfMapList;
            RunJob(progressBarOwnMap, worker =>
            {
                mapUpdateObject.DownloadMapdataFiles(worker, list, folderName);
                // Success is judged by the absence of the unfinished marker file in the folder
                // after the download.
                return !File.Exists(folderName + mapUpdateObject.unfinish_txt);
            }, succeeded =>
            {
                // View mode is restored whether or not the save succeeded.
                customModeController.state = CustomModeController.ModeState.View_Mode;
                UpdateMapDrag();
                MapJobDone(succeeded);
            });
        }

        #endregion Own maps

        #region Job

        /// <summary>
        /// Runs one job at a time: a call while the worker is busy returns without doing anything.
        /// The shared fields are set before RunWorkerAsync, so the handlers below always see the
        /// job that was started.
        /// </summary>
        private void RunJob(ProgressBar progressBar, Func<BackgroundWorker, bool> work, Action<bool> done)
        {
            if (backgroundWorkerJob.IsBusy)
            {
                return;
            }
            jobProgressBar = progressBar;
            job = work;
            jobDone = done;
            progressBar.Value = 0;
            backgroundWorkerJob.RunWorkerAsync();
        }

        private void backgroundWorkerJob_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; an exception thrown here reaches the completion handler
            // as e.Error.
            e.Result = job(backgroundWorkerJob);
        }

        private void backgroundWorkerJob_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Clamped to 0 to 100 because ProgressBar.Value throws outside its default range.
            jobProgressBar.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
        }

        private void backgroundWorkerJob_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Error is checked first, since reading e.Result after an exception would throw.
            jobDone(e.Error == null && (bool)e.Result);
        }

        #endregion Job
    }
}
