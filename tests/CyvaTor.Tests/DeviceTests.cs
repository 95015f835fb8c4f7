/*
 * The static field below connects and syncs one controller when the class is first used, and the
 * later facts read that shared state: the fetched files, the firmware part list, the region URL,
 * the position and the device folder. ConnectReadsTheMountedDevice builds its own controller.
 * CheckUpdateComparesVersionsOfTheSameModelOnly builds one too, but loads the device and server
 * data straight from the shared controller's paths, so it needs the shared sync to have run. xUnit
 * runs the facts of one class one at a time, in no set order.
 */
using System.ComponentModel;
using System.IO;
using TelreDor;
using Xunit;

namespace CyvaTor.Tests
{
    /// <summary>
    /// The device stand-in mounted at /media/BELNETIA, and a controller that has connected and
    /// synced it once against the update-server stand-in, as the main window does.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// Shared by every call that takes a worker; with WorkerReportsProgress set, ReportProgress
        /// on it does not throw.
        /// </summary>
        private static readonly BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
        /// <summary>
        /// If an assert inside SyncedController fails, type initialisation fails, and every fact
        /// that touches this field fails with it.
        /// </summary>
        private static readonly AmisController amisController = SyncedController();

        private static AmisController SyncedController()
        {
            AmisController controller = new AmisController();
            // A fresh folder per test run, so the files fetched by the sync land in a folder of
            // their own.
            controller.ApplicationBasePath = TestPaths.NewFolder();
            Assert.True(controller.ConnectDevice());
            // Syncs for the model that ConnectDevice has just read from the device.
            controller.SyncDeviceData(controller.deviceData.Model, worker);
            return controller;
        }

        [Fact]
        public void ConnectReadsTheMountedDevice()
        {
            AmisController controller = new AmisController();
            Assert.True(controller.ConnectDevice());
            Assert.Equal("/media/BELNETIA/", controller.driveDevice);
            Assert.Equal("BN200", controller.deviceData.Model);
            Assert.Equal("R105.R102.5.3.2.4", controller.deviceData.Version);
            Assert.False(controller.CheckBelnetiaDeviceIsRemove());
            // On a controller that is already connected, a second ConnectDevice gives false.
            Assert.False(controller.ConnectDevice());
        }

        [Fact]
        public void SyncFetchesTheDeviceFiles()
        {
            Assert.True(File.Exists(amisController.DeviceFileName));
            Assert.True(File.Exists(amisController.ReleaseFileName));
            Assert.Equal(2, Directory.GetFiles(amisController.ApplicationPath + "\\Workout").Length);
            Assert.Equal(new[] { "BN200_OS_R106.bin", "BN200_DeviceLang_6.bin", "update.ini" }, amisController.mFwParts.ConvertAll(part => part.Filename));
            Assert.Equal(73, amisController.getTotalFilesDownloadSize());
            Assert.Equal("http://127.0.0.1:8090/maps/region/", amisController.url_region);
            Assert.Equal(48.8566, amisController.currentLat);
            Assert.Equal(2.3522, amisController.currentLon);
        }

        [Fact]
        public void FirmwareUpdatePutsThePartsOnTheDevice()
        {
            // Checks that the device has room for the total download size before writing the parts
            // to it.
            Assert.False(amisController.CheckBelnetiaDiskSizeisFull(amisController.getTotalFilesDownloadSize()));
            Assert.True(amisController.DownloadFirmwareFiles(worker));
            foreach (AmisController.BinInfo part in amisController.mFwParts)
            {
                Assert.True(File.Exists(amisController.driveDevice + part.Filename));
            }
            Assert.Equal(34, new FileInfo(amisController.driveDevice + "BN200_OS_R106.bin").Length);
        }

        [Fact]
        public void WorkoutUpdateCopiesTheWorkoutsOntoTheDevice()
        {
            UpdateWorkout updateWorkout = new UpdateWorkout();
            updateWorkout.sourceDir = amisController.ApplicationPath + "\\Workout";
            updateWorkout.targetDir = amisController.driveDevice + "Workout";
            Assert.False(amisController.CheckBelnetiaDiskSizeisFull(updateWorkout.getWorkoutFilesTotalSize()));
            Assert.True(updateWorkout.CopyFiles());
            Assert.True(File.Exists(amisController.driveDevice + "Workout/Run_5k.wkt"));
            Assert.True(File.Exists(amisController.driveDevice + "Workout/Intervals_8x400.wkt"));
        }

        [Fact]
        public void CheckUpdateComparesVersionsOfTheSameModelOnly()
        {
            AmisController controller = new AmisController();
            // Reads the device straight from the shared controller's drive path, with no
            // ConnectDevice or sync of its own.
            controller.deviceData.GetDeviceInfo(amisController.driveDevice);
            controller.ReadServerData(amisController.ApplicationPath);
            controller.serverData.BootloaderVer = "R103";
            controller.serverData.BluetoothVer = "10";
            // "10" counts as newer than "3" here, so the Bluetooth versions are compared as
            // numbers, not by string order, where "10" sorts first.
            Assert.True(controller.CheckUpdate());
            Assert.Equal(new[] { "BN200_OS_R106.bin", "BN200_BootLoader_R102.bin", "BN200_Bluetooth_3.bin", "BN200_DeviceLang_6.bin", "update.ini" },
                controller.mFwParts.ConvertAll(part => part.Filename));

            controller.serverData.OSVer = "R105";
            controller.serverData.BootloaderVer = "R101";
            controller.serverData.BluetoothVer = "3";
            controller.serverData.DevicelangVer = "5";
            // With none of these versions newer, nothing is listed, not even update.ini, and
            // CheckUpdate gives false.
            Assert.False(controller.CheckUpdate());
            Assert.Empty(controller.mFwParts);

            controller.serverData.OSVer = "R106";
            controller.serverData.Model = "BN300";
            // OS R106 was listed as an update in the first case, but a BN300 server model differs
            // from the device's BN200, so nothing is listed.
            Assert.False(controller.CheckUpdate());
            Assert.Empty(controller.mFwParts);
        }
    }
}
