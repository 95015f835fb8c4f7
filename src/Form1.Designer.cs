namespace TelreDor
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.groupBoxDevice = new System.Windows.Forms.GroupBox();
            this.pictureBoxDevice = new System.Windows.Forms.PictureBox();
            this.labelModel = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.progressBarSync = new System.Windows.Forms.ProgressBar();
            this.labelFirmware = new System.Windows.Forms.Label();
            this.buttonFirmware = new System.Windows.Forms.Button();
            this.buttonWorkout = new System.Windows.Forms.Button();
            this.labelDiskUsed = new System.Windows.Forms.Label();
            this.labelDiskFree = new System.Windows.Forms.Label();
            this.progressBarDisk = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorkerSync = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerJob = new System.ComponentModel.BackgroundWorker();
            this.groupBoxDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(12, 15);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(58, 13);
            this.labelLanguage.TabIndex = 0;
            this.labelLanguage.Text = "Language:";
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Location = new System.Drawing.Point(92, 12);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(200, 21);
            this.comboBoxLanguage.TabIndex = 1;
            // 
            // groupBoxDevice
            // 
            this.groupBoxDevice.Controls.Add(this.pictureBoxDevice);
            this.groupBoxDevice.Controls.Add(this.labelModel);
            this.groupBoxDevice.Controls.Add(this.labelVersion);
            this.groupBoxDevice.Controls.Add(this.progressBarSync);
            this.groupBoxDevice.Controls.Add(this.labelFirmware);
            this.groupBoxDevice.Controls.Add(this.buttonFirmware);
            this.groupBoxDevice.Controls.Add(this.buttonWorkout);
            this.groupBoxDevice.Controls.Add(this.labelDiskUsed);
            this.groupBoxDevice.Controls.Add(this.labelDiskFree);
            this.groupBoxDevice.Controls.Add(this.progressBarDisk);
            this.groupBoxDevice.Location = new System.Drawing.Point(12, 45);
            this.groupBoxDevice.Name = "groupBoxDevice";
            this.groupBoxDevice.Size = new System.Drawing.Size(280, 370);
            this.groupBoxDevice.TabIndex = 2;
            this.groupBoxDevice.Text = "Device";
            // 
            // pictureBoxDevice
            // 
            this.pictureBoxDevice.Location = new System.Drawing.Point(10, 20);
            this.pictureBoxDevice.Name = "pictureBoxDevice";
            this.pictureBoxDevice.Size = new System.Drawing.Size(120, 120);
            this.pictureBoxDevice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDevice.TabIndex = 0;
            this.pictureBoxDevice.TabStop = false;
            // 
            // labelModel
            // 
            this.labelModel.AutoSize = true;
            this.labelModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelModel.Location = new System.Drawing.Point(140, 25);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(0, 16);
            this.labelModel.TabIndex = 1;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(140, 50);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(0, 13);
            this.labelVersion.TabIndex = 2;
            // 
            // progressBarSync
            // 
            this.progressBarSync.Location = new System.Drawing.Point(10, 150);
            this.progressBarSync.Name = "progressBarSync";
            this.progressBarSync.Size = new System.Drawing.Size(260, 20);
            this.progressBarSync.TabIndex = 3;
            // 
            // labelFirmware
            // 
            this.labelFirmware.Location = new System.Drawing.Point(10, 180);
            this.labelFirmware.Name = "labelFirmware";
            this.labelFirmware.Size = new System.Drawing.Size(260, 40);
            this.labelFirmware.TabIndex = 4;
            // 
            // buttonFirmware
            // 
            this.buttonFirmware.Location = new System.Drawing.Point(10, 225);
            this.buttonFirmware.Name = "buttonFirmware";
            this.buttonFirmware.Size = new System.Drawing.Size(260, 28);
            this.buttonFirmware.TabIndex = 5;
            this.buttonFirmware.Text = "Update firmware";
            this.buttonFirmware.UseVisualStyleBackColor = true;
            this.buttonFirmware.Click += new System.EventHandler(this.buttonFirmware_Click);
            // 
            // buttonWorkout
            // 
            this.buttonWorkout.Location = new System.Drawing.Point(10, 260);
            this.buttonWorkout.Name = "buttonWorkout";
            this.buttonWorkout.Size = new System.Drawing.Size(260, 28);
            this.buttonWorkout.TabIndex = 6;
            this.buttonWorkout.Text = "Update workouts";
            this.buttonWorkout.UseVisualStyleBackColor = true;
            this.buttonWorkout.Click += new System.EventHandler(this.buttonWorkout_Click);
            // 
            // labelDiskUsed
            // 
            this.labelDiskUsed.AutoSize = true;
            this.labelDiskUsed.Location = new System.Drawing.Point(10, 300);
            this.labelDiskUsed.Name = "labelDiskUsed";
            this.labelDiskUsed.Size = new System.Drawing.Size(0, 13);
            this.labelDiskUsed.TabIndex = 7;
            // 
            // labelDiskFree
            // 
            this.labelDiskFree.AutoSize = true;
            this.labelDiskFree.Location = new System.Drawing.Point(140, 300);
            this.labelDiskFree.Name = "labelDiskFree";
            this.labelDiskFree.Size = new System.Drawing.Size(0, 13);
            this.labelDiskFree.TabIndex = 8;
            // 
            // progressBarDisk
            // 
            this.progressBarDisk.Location = new System.Drawing.Point(10, 325);
            this.progressBarDisk.Name = "progressBarDisk";
            this.progressBarDisk.Size = new System.Drawing.Size(260, 20);
            this.progressBarDisk.TabIndex = 9;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // backgroundWorkerSync
            // 
            this.backgroundWorkerSync.WorkerReportsProgress = true;
            this.backgroundWorkerSync.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerSync_DoWork);
            this.backgroundWorkerSync.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerSync_ProgressChanged);
            this.backgroundWorkerSync.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerSync_RunWorkerCompleted);
            // 
            // backgroundWorkerJob
            // 
            this.backgroundWorkerJob.WorkerReportsProgress = true;
            this.backgroundWorkerJob.WorkerSupportsCancellation = true;
            this.backgroundWorkerJob.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerJob_DoWork);
            this.backgroundWorkerJob.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerJob_ProgressChanged);
            this.backgroundWorkerJob.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerJob_RunWorkerCompleted);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 670);
            this.Controls.Add(this.groupBoxDevice);
            this.Controls.Add(this.comboBoxLanguage);
            this.Controls.Add(this.labelLanguage);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CyvaTor";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBoxDevice.ResumeLayout(false);
            this.groupBoxDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.GroupBox groupBoxDevice;
        private System.Windows.Forms.PictureBox pictureBoxDevice;
        private System.Windows.Forms.Label labelModel;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.ProgressBar progressBarSync;
        private System.Windows.Forms.Label labelFirmware;
        private System.Windows.Forms.Button buttonFirmware;
        private System.Windows.Forms.Button buttonWorkout;
        private System.Windows.Forms.Label labelDiskUsed;
        private System.Windows.Forms.Label labelDiskFree;
        private System.Windows.Forms.ProgressBar progressBarDisk;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerSync;
        private System.ComponentModel.BackgroundWorker backgroundWorkerJob;
    }
}
