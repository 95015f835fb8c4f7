/*
 * Runs the map download jobs end to end on a catalogue that the class fetches once, with each test
 * working on its own temporary drive folder. Tests build MapDataObject or MapUpdateObject over
 * that catalogue, and Install runs UpdateMapFiles through a shared BackgroundWorker whose progress
 * reports are collected in a list. States reads back the state that the code gives each zone
 * folder on the drive. Cancelling the worker before a call makes the job return true and leave
 * unfinish.txt in the zone folder, and the state checks then read that zone as unfinished.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using TelreDor;
using Xunit;

namespace CyvaTor.Tests
{
    /// <summary>
    /// The map jobs against the update-server stand-in, on drives that are temporary folders.
    /// </summary>
    public class MapTests
    {
        private static readonly DeviceMapJson deviceMapJson = new DeviceMapJson();
        private static readonly string basePath = MapDocuments();
        /// <summary>
        /// Static initializers run in textual order, so region and pool are read only after
        /// basePath's initializer has downloaded the JSON into deviceMapJson; the last argument
        /// picks the region URL (0) or the pool URL (1).
        /// </summary>
        private static readonly string region = deviceMapJson.GetMapdataURL("BN200", 105, 0);
        private static readonly string pool = deviceMapJson.GetMapdataURL("BN200", 105, 1);
        /// <summary>
        /// xUnit builds a new instance for each test, so the progress list, the worker and the
        /// drive folder are never shared, and a CancelAsync in one test does not carry over to
        /// another.
        /// </summary>
        private readonly List<int> progress = new List<int>();
        /// <summary>
        /// Cancellation support is needed for the CancelAsync calls below, and progress support is
        /// needed for the jobs to report percentages.
        /// </summary>
        private readonly BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        private readonly string driveDevice = TestPaths.NewFolder();

        public MapTests()
        {
            // Records every reported percentage, so the install test can check that the last one
            // is 100.
            worker.ProgressChanged += (sender, e) => progress.Add(e.ProgressPercentage);
        }

        /// <summary>
        /// The map documents fetched into MapDoc as a sync fetches them.
        /// </summary>
        private static string MapDocuments()
        {
            // Runs once, from basePath's initializer: a fresh folder gets the device JSON, then
            // both URLs, then both documents, so every test reads the same catalogue.
            AmisController amisController = new AmisController();
            amisController.ApplicationBasePath = TestPaths.NewFolder();
            amisController.CreateDirectory(amisController.ApplicationBasePath + "MapDoc");
            deviceMapJson.DownloadJsonFile(amisController.ApplicationBasePath);
            amisController.SetMapFilesURL(deviceMapJson.GetMapdataURL("BN200", 105, 0), deviceMapJson.GetMapdataURL("BN200", 105, 1));
            amisController.DownloadMapDataDocument();
            amisController.DownloadUpdateDataDocument();
            return amisController.ApplicationBasePath;
        }

        /// <summary>
        /// Sets the URLs and the drive before ReadMapDataDocument, which fills myDeserializedClass
        /// and mapdataurl for the tests.
        /// </summary>
        private MapDataObject Catalogue()
        {
            MapDataObject mapDataObject = new MapDataObject(basePath);
            mapDataObject.SetMapFilesURL(region, pool);
            mapDataObject.SetDriveDevice(driveDevice);
            mapDataObject.ReadMapDataDocument();
            return mapDataObject;
        }

        /// <summary>
        /// The zone folder is created before UpdateMapFiles runs. In these tests the result is
        /// false when the job finished and true when it stopped early, either cancelled or after a
        /// failed download.
        /// </summary>
        private bool Install(MapDataObject mapDataObject, string country)
        {
            Directory.CreateDirectory(driveDevice + mapDataObject.MapDataPath + country);
            return mapDataObject.UpdateMapFiles(worker, country, driveDevice);
        }

        /// <summary>
        /// Takes MapBaseObject so that both MapDataObject and MapUpdateObject can be scanned.
        /// Dictionary.Add throws on a repeated zone name, so a zone listed twice fails the test.
        /// </summary>
        private static Dictionary<string, DiskMapContent.GRID_MAP_STATE> States(MapBaseObject mapObject, string driveDevice)
        {
            DiskMapContent content = new DiskMapContent();
            // The list is passed by ref, so the scan fills the field of content directly.
            mapObject.GetDiskMapData(driveDevice + mapObject.MapDataPath, ref content.diskMapData);
            Dictionary<string, DiskMapContent.GRID_MAP_STATE> states = new Dictionary<string, DiskMapContent.GRID_MAP_STATE>();
            content.diskMapData.ForEach(info => states.Add(info.zoneName, info.state));
            return states;
        }

        [Fact]
        public void CatalogueGivesTheZoneSizes()
        {
            MapDataObject mapDataObject = Catalogue();
            Assert.Equal(new[] { "Europe", "Asia" }, mapDataObject.myDeserializedClass.area.ConvertAll(area => area.areaname));
            Assert.Equal(264687, mapDataObject.getZoneSize("France"));
            Assert.Equal(183204, mapDataObject.getZoneSize("Japan"));
            // An unknown zone gives size 0 and does not throw.
            Assert.Equal(0, mapDataObject.getZoneSize("Atlantis"));
        }

        [Fact]
        public void PreviewRaisesTheTilesAndTheirBounds()
        {
            MapGlobalServer mapGlobalServer = new MapGlobalServer(basePath);
            List<PointF> drawn = null;
            double[] bounds = null;
            string name = null;
            // ShowCountryMap reports through the DrawZoneMap and SetZoneMapCenter events, not a
            // return value, so the handlers must be attached before the call.
            mapGlobalServer.DrawZoneMap += points => drawn = points;
            mapGlobalServer.SetZoneMapCenter += (latLeft, lonTop, latRight, lonBottom, latCenter, lonCenter, text) =>
            {
                bounds = new[] { latLeft, lonTop, latRight, lonBottom, latCenter, lonCenter };
                name = text;
            };
            mapGlobalServer.ShowCountryMap(Catalogue().mapdataurl, "France");
            // Twenty-four points for France, which is four for each of the six tiles that the
            // install test finds.
            Assert.Equal(24, drawn.Count);
            Assert.Equal(48.9225, drawn[0].X, 0.0001);
            Assert.Equal(2.1094, drawn[0].Y, 0.0001);
            // The centre is the midpoint of the box: (47.9899 + 48.9225) / 2 = 48.4562 and (2.1094
            // + 4.2188) / 2 = 3.1641.
            double[] expected = { 47.9899, 2.1094, 48.9225, 4.2188, 48.4562, 3.1641 };
            for (int i = 0; i < expected.Length; i++)
            {
                Assert.Equal(expected[i], bounds[i], 0.0001);
            }
            Assert.Equal("France", name);
        }

        [Fact]
        public void InstallPutsEveryTileOnTheDrive()
        {
            Assert.False(Install(Catalogue(), "France"));
            string zone = driveDevice + "MAP/MapData/France/";
            Assert.Equal(6, Directory.GetFiles(zone, "*.dat").Length);
            Assert.False(File.Exists(zone + "unfinish.txt"));
            Assert.Equal(100, progress[progress.Count - 1]);
        }

        [Fact]
        public void CancelledInstallStaysUnfinished()
        {
            // CancelAsync on a worker that is not running only sets CancellationPending; the job
            // sees that flag and stops with its marker left in place.
            worker.CancelAsync();
            Assert.True(Install(Catalogue(), "Spain"));
            Assert.True(File.Exists(driveDevice + "MAP/MapData/Spain/unfinish.txt"));
        }

        [Fact]
        public void MapsOnTheDeviceHaveTheirStates()
        {
            MapDataObject mapDataObject = Catalogue();
            Install(mapDataObject, "France");
            Install(mapDataObject, "Spain");
            File.Delete(driveDevice + "MAP/MapData/Spain/9-250-193.dat");
            // Cancelling after the Spain install cuts short only the Japan install. Deleting one
            // Spain tile turns that zone into an update, and Topo, which has no tiles, is left out
            // of the count of 3.
            worker.CancelAsync();
            Install(mapDataObject, "Japan");
            Directory.CreateDirectory(driveDevice + "MAP/MapData/Topo");

            Dictionary<string, DiskMapContent.GRID_MAP_STATE> states = States(mapDataObject, driveDevice);
            Assert.Equal(3, states.Count);
            Assert.Equal(DiskMapContent.GRID_MAP_STATE.NEW_MAP_STATE, states["France"]);
            Assert.Equal(DiskMapContent.GRID_MAP_STATE.UPDATE_MAP_STATE, states["Spain"]);
            Assert.Equal(DiskMapContent.GRID_MAP_STATE.UNFINISH_MAP_STATE, states["Japan"]);
        }

        [Fact]
        public void UpdateOfAnInstalledZoneFinishes()
        {
            MapDataObject mapDataObject = Catalogue();
            Install(mapDataObject, "France");
            File.Delete(driveDevice + "MAP/MapData/France/9-259-176.dat");
            // Recreates an interrupted run by hand. Rerunning fetches the missing tile and brings
            // the zone back to NEW_MAP_STATE.
            mapDataObject.AddUnFinishText(driveDevice + mapDataObject.MapDataPath + "France");

            Assert.False(mapDataObject.UpdateMapFiles(worker, "France", driveDevice));
            Assert.Equal(DiskMapContent.GRID_MAP_STATE.NEW_MAP_STATE, States(mapDataObject, driveDevice)["France"]);
        }

        [Fact]
        public void UpdateMapListRefreshesAnOwnMap()
        {
            MapUpdateObject mapUpdateObject = OwnMaps();
            string zone = driveDevice + "MAP/Update/Mine/";
            Directory.CreateDirectory(zone);
            // Tiles whose content differs from the server's make the own map "Mine" under
            // MAP/Update read as needing an update.
            File.WriteAllText(zone + "9-259-176.dat", "old tile");
            File.WriteAllText(zone + "9-454-201.dat", "old tile");
            Assert.Equal(DiskMapContent.GRID_MAP_STATE.UPDATE_MAP_STATE, States(mapUpdateObject, driveDevice)["Mine"]);

            Assert.False(mapUpdateObject.UpdateMapList(worker, "Mine", driveDevice));
            // After the refresh the tile has the server copy's length, and the zone reads as new.
            Assert.Equal(44101, new FileInfo(zone + "9-259-176.dat").Length);
            Assert.Equal(DiskMapContent.GRID_MAP_STATE.NEW_MAP_STATE, States(mapUpdateObject, driveDevice)["Mine"]);
        }

        [Fact]
        public void FailedTileDownloadLeavesTheMapUnfinishedWithItsOldTiles()
        {
            MapDataObject mapDataObject = Catalogue();
            // An address on the same server that has no tiles makes every download fail, so
            // Install returns true and leaves the marker.
            mapDataObject.mapdataregionurl = "http://127.0.0.1:8090/maps/nowhere/";
            Assert.True(Install(mapDataObject, "France"));
            Assert.True(File.Exists(driveDevice + "MAP/MapData/France/unfinish.txt"));

            MapUpdateObject mapUpdateObject = OwnMaps();
            // Own maps download from the pool URL. A failed refresh keeps the old tile content, as
            // the next assertions check.
            mapUpdateObject.mapdatapoolurl = "http://127.0.0.1:8090/maps/nowhere/";
            string zone = driveDevice + "MAP/Update/Mine/";
            Directory.CreateDirectory(zone);
            File.WriteAllText(zone + "9-259-176.dat", "old tile");
            Assert.True(mapUpdateObject.UpdateMapList(worker, "Mine", driveDevice));
            Assert.Equal("old tile", File.ReadAllText(zone + "9-259-176.dat"));

            // The result counts the bytes of the tiles fetched, so 0 means nothing arrived, and
            // the folder is marked unfinished.
            Assert.Equal(0, mapUpdateObject.DownloadMapdataFiles(worker, new List<string> { "9-454-201.dat" }, zone));
            Assert.True(File.Exists(zone + "unfinish.txt"));
        }

        /// <summary>
        /// Same setup as Catalogue, but the resulting object's downloads go through mapdatapoolurl.
        /// </summary>
        private MapUpdateObject OwnMaps()
        {
            MapUpdateObject mapUpdateObject = new MapUpdateObject(basePath);
            mapUpdateObject.SetMapFilesURL(region, pool);
            mapUpdateObject.SetDriveDevice(driveDevice);
            mapUpdateObject.ReadMapDataDocument();
            return mapUpdateObject;
        }

        [Fact]
        public void OwnMapSizeAddsTheTilesOfEachGroup()
        {
            // The unknown tile 9-600-10.dat adds nothing, so the size is the sum of the two known
            // tiles.
            Assert.Equal(44101 + 45791, OwnMaps().CalSelfMapSize(new List<string> { "9-259-176.dat", "9-454-201.dat", "9-600-10.dat" }));
        }

        [Fact]
        public void OwnMapDownloadPutsItsTilesInTheFolder()
        {
            MapUpdateObject mapUpdateObject = OwnMaps();
            string folder = driveDevice + "MAP/Update/Mine/";
            Directory.CreateDirectory(folder);
            List<string> tiles = new List<string> { "9-259-176.dat", "9-454-201.dat" };
            Assert.Equal(44101 + 45791, mapUpdateObject.DownloadMapdataFiles(worker, tiles, folder));
            // A second call with the tiles already present gives the same total and leaves exactly
            // two files.
            Assert.Equal(44101 + 45791, mapUpdateObject.DownloadMapdataFiles(worker, tiles, folder));
            Assert.Equal(new[] { folder + "9-259-176.dat", folder + "9-454-201.dat" }, Directory.GetFiles(folder).OrderBy(file => file));
        }

        [Fact]
        public void OwnMapFolderGivesBackItsTileNames()
        {
            string folder = driveDevice + "Mine";
            Directory.CreateDirectory(folder);
            // Only file names of the tile form are returned, so notes.dat and unfinish.txt are
            // left out.
            foreach (string name in new[] { "9-259-176.dat", "9-454-201.dat", "notes.dat", "unfinish.txt" })
            {
                File.WriteAllText(Path.Combine(folder, name), "tile");
            }
            MapGlobalServer mapGlobalServer = new MapGlobalServer(basePath);
            List<PointF> drawn = null;
            mapGlobalServer.DrawZoneMap += points => drawn = points;
            mapGlobalServer.SetZoneMapCenter += (latLeft, lonTop, latRight, lonBottom, latCenter, lonCenter, text) => { };
            List<string> tiles = new List<string>();
            mapGlobalServer.ShowDiskFolderMapWithGrid(folder, tiles);
            Assert.Equal(new[] { "9-259-176.dat", "9-454-201.dat" }, tiles.OrderBy(tile => tile));
            // Eight points, four for each of the two tiles.
            Assert.Equal(8, drawn.Count);
        }

        [Fact]
        public void ListEntryOutsideTheZoneFolderIsSkipped()
        {
            string server = TestPaths.NewFolder();
            Directory.CreateDirectory(server + "a");
            Directory.CreateDirectory(server + "Isle");
            // The list file holds one entry that climbs out of the zone folder and one that stays
            // inside it.
            File.WriteAllText(server + "a/Isle.txt", "../escape.dat\n9-1-1.dat\n");
            File.WriteAllText(server + "escape.dat", "outside");
            File.WriteAllText(server + "Isle/9-1-1.dat", "inside");
            MapDataObject mapDataObject = Catalogue();
            // Uri.AbsoluteUri turns the folder into a file URL that ends in a slash, so the job
            // reads the list and the tiles straight from disk.
            mapDataObject.SetMapFilesURL(new System.Uri(server).AbsoluteUri, pool);

            // The install still finishes; only the entry that stays inside the folder is written
            // to the drive.
            Assert.False(Install(mapDataObject, "Isle"));
            Assert.True(File.Exists(driveDevice + "MAP/MapData/Isle/9-1-1.dat"));
            Assert.False(File.Exists(driveDevice + "MAP/MapData/escape.dat"));
        }

        [Fact]
        public void MapdataUrlRuleTakesVersionsAboveMinUpToMax()
        {
            // 100 and 1000 give an empty string and 101 and 999 give a URL, so the accepted range
            // starts above 100 and ends before 1000; another device name gives an empty string.
            Assert.Equal("", deviceMapJson.GetMapdataURL("BN200", 100, 0));
            Assert.Equal("http://127.0.0.1:8090/maps/region/", deviceMapJson.GetMapdataURL("BN200", 101, 0));
            Assert.Equal("http://127.0.0.1:8090/maps/pool/", deviceMapJson.GetMapdataURL("BN200", 999, 1));
            Assert.Equal("", deviceMapJson.GetMapdataURL("BN200", 1000, 0));
            Assert.Equal("", deviceMapJson.GetMapdataURL("BN300", 105, 0));
        }

        [Fact]
        public void DownloadFileGivesFalseOnA404()
        {
            // A tile the server does not have returns false instead of throwing.
            Assert.False(new DownloaderHelp().DownloadFile(pool + "9-0-0.dat", driveDevice + "9-0-0.dat"));
            Assert.True(new DownloaderHelp().DownloadFile(pool + "9-259-176.dat", driveDevice + "9-259-176.dat"));
        }
    }
}
