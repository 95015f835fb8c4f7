using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TelreDor
{
    /// <summary>
    /// The main window: the language, the device with its firmware, workouts and disk usage.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// The work that backgroundWorkerJob runs, the bar that shows its progress and what
        /// follows it; the work gives true when it succeeded.
        /// </summary>
        private Func<BackgroundWorker, bool> job;
        private ProgressBar jobProgressBar;
        private Action<bool> jobDone;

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
            for (int i = 0; i < langHelper.SupportLangList.GetLength(0); i++)
            {
                comboBoxLanguage.Items.Add(langHelper.SupportLangList[i, 0]);
                if (langHelper.SupportLangList[i, 1] == langHelper.current_ini_lang)
                {
                    comboBoxLanguage.SelectedIndex = i;
                }
            }
            comboBoxLanguage.SelectedIndexChanged += new EventHandler(comboBoxLanguage_SelectedIndexChanged);
            ClearDevice();
            timer1.Start();
        }

        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.langHelper.LanguageSetting(Program.langHelper.SupportLangList[comboBoxLanguage.SelectedIndex, 1]);
        }

        #region Device

        private void timer1_Tick(object sender, EventArgs e)
        {
            AmisController amisController = Program.amisController;
            if (!amisController.IsDeviceConnected)
            {
                if (amisController.ConnectDevice())
                {
                    labelModel.Text = amisController.deviceData.Model;
                    labelVersion.Text = amisController.deviceData.Version;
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
            Program.amisController.SyncDeviceData((string)e.Argument, backgroundWorkerSync);
        }

        private void backgroundWorkerSync_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarSync.Value = e.ProgressPercentage;
        }

        private void backgroundWorkerSync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            AmisController amisController = Program.amisController;
            if (e.Error != null)
            {
                MessageBox.Show(ResourceGetString("Please try again."));
                return;
            }
            if (File.Exists(amisController.DeviceFileName))
            {
                pictureBoxDevice.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(amisController.DeviceFileName)));
            }
            List<string> parts = amisController.mFwParts.ConvertAll(part => part.Filename);
            parts.Remove("update.ini");
            labelFirmware.Text = parts.Count > 0 ? ResourceGetString("Firmware to update:") + " " + string.Join(", ", parts) : ResourceGetString("The firmware is up to date.");
            buttonFirmware.Enabled = amisController.mFwParts.Count > 0;
            buttonWorkout.Enabled = Directory.Exists(amisController.ApplicationPath + "\\Workout");
            ShowDiskSize();
        }

        private void ShowDiskSize()
        {
            var (usedSize, freeSize, progressValue) = Program.mapGlobalServer.GetDiskSize(Program.amisController.driveDevice);
            labelDiskUsed.Text = ResourceGetString("Used:") + " " + usedSize;
            labelDiskFree.Text = ResourceGetString("Free:") + " " + freeSize;
            progressBarDisk.Value = progressValue;
        }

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
        }

        private void buttonFirmware_Click(object sender, EventArgs e)
        {
            AmisController amisController = Program.amisController;
            if (amisController.CheckBelnetiaDiskSizeisFull(amisController.getTotalFilesDownloadSize()))
            {
                MessageBox.Show(ResourceGetString("There is not enough free space on the device."));
                return;
            }
            RunJob(progressBarSync, amisController.DownloadFirmwareFiles, succeeded =>
            {
                MessageBox.Show(ResourceGetString(succeeded ? "The firmware update was copied to the device." : "Please try again."));
                ShowDiskSize();
            });
        }

        private void buttonWorkout_Click(object sender, EventArgs e)
        {
            AmisController amisController = Program.amisController;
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

        #region Job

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
            e.Result = job(backgroundWorkerJob);
        }

        private void backgroundWorkerJob_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            jobProgressBar.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
        }

        private void backgroundWorkerJob_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            jobDone(e.Error == null && (bool)e.Result);
        }

        #endregion Job
    }
}
