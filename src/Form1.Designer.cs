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
            this.gMapControl1 = new GMap.NET.WindowsForms.GMapControl();
            this.labelCatalogue = new System.Windows.Forms.Label();
            this.treeViewMaps = new System.Windows.Forms.TreeView();
            this.buttonInstall = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.progressBarMap = new System.Windows.Forms.ProgressBar();
            this.labelDeviceMaps = new System.Windows.Forms.Label();
            this.listViewDisk = new System.Windows.Forms.ListView();
            this.buttonUpdateMap = new System.Windows.Forms.Button();
            this.groupBoxOwnMap = new System.Windows.Forms.GroupBox();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.radioButtonDrag = new System.Windows.Forms.RadioButton();
            this.radioButtonSelect = new System.Windows.Forms.RadioButton();
            this.labelMapName = new System.Windows.Forms.Label();
            this.textBoxMapName = new System.Windows.Forms.TextBox();
            this.labelMapSize = new System.Windows.Forms.Label();
            this.progressBarOwnMap = new System.Windows.Forms.ProgressBar();
            this.buttonSave = new System.Windows.Forms.Button();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderState = new System.Windows.Forms.ColumnHeader();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorkerSync = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerJob = new System.ComponentModel.BackgroundWorker();
            this.groupBoxDevice.SuspendLayout();
            this.groupBoxOwnMap.SuspendLayout();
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
            // gMapControl1
            // 
            this.gMapControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gMapControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gMapControl1.Location = new System.Drawing.Point(300, 12);
            this.gMapControl1.Name = "gMapControl1";
            this.gMapControl1.Size = new System.Drawing.Size(520, 646);
            this.gMapControl1.TabIndex = 3;
            this.gMapControl1.Zoom = 6D;
            this.gMapControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gMapControl1_MouseClick);
            // 
            // labelCatalogue
            // 
            this.labelCatalogue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCatalogue.AutoSize = true;
            this.labelCatalogue.Location = new System.Drawing.Point(830, 12);
            this.labelCatalogue.Name = "labelCatalogue";
            this.labelCatalogue.Size = new System.Drawing.Size(100, 13);
            this.labelCatalogue.TabIndex = 4;
            this.labelCatalogue.Text = "Maps on the server";
            // 
            // treeViewMaps
            // 
            this.treeViewMaps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewMaps.HideSelection = false;
            this.treeViewMaps.Location = new System.Drawing.Point(830, 32);
            this.treeViewMaps.Name = "treeViewMaps";
            this.treeViewMaps.Size = new System.Drawing.Size(258, 250);
            this.treeViewMaps.TabIndex = 5;
            this.treeViewMaps.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMaps_AfterSelect);
            // 
            // buttonInstall
            // 
            this.buttonInstall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInstall.Location = new System.Drawing.Point(830, 288);
            this.buttonInstall.Name = "buttonInstall";
            this.buttonInstall.Size = new System.Drawing.Size(125, 28);
            this.buttonInstall.TabIndex = 6;
            this.buttonInstall.Text = "Install";
            this.buttonInstall.UseVisualStyleBackColor = true;
            this.buttonInstall.Click += new System.EventHandler(this.buttonInstall_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(963, 288);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(125, 28);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // progressBarMap
            // 
            this.progressBarMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarMap.Location = new System.Drawing.Point(830, 322);
            this.progressBarMap.Name = "progressBarMap";
            this.progressBarMap.Size = new System.Drawing.Size(258, 20);
            this.progressBarMap.TabIndex = 8;
            // 
            // labelDeviceMaps
            // 
            this.labelDeviceMaps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDeviceMaps.AutoSize = true;
            this.labelDeviceMaps.Location = new System.Drawing.Point(830, 352);
            this.labelDeviceMaps.Name = "labelDeviceMaps";
            this.labelDeviceMaps.Size = new System.Drawing.Size(100, 13);
            this.labelDeviceMaps.TabIndex = 9;
            this.labelDeviceMaps.Text = "Maps on the device";
            // 
            // listViewDisk
            // 
            this.listViewDisk.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderSize,
            this.columnHeaderState}); 
            this.listViewDisk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewDisk.FullRowSelect = true;
            this.listViewDisk.HideSelection = false;
            this.listViewDisk.Location = new System.Drawing.Point(830, 372);
            this.listViewDisk.MultiSelect = false;
            this.listViewDisk.Name = "listViewDisk";
            this.listViewDisk.Size = new System.Drawing.Size(258, 250);
            this.listViewDisk.TabIndex = 10;
            this.listViewDisk.UseCompatibleStateImageBehavior = false;
            this.listViewDisk.View = System.Windows.Forms.View.Details;
            this.listViewDisk.SelectedIndexChanged += new System.EventHandler(this.listViewDisk_SelectedIndexChanged);
            // 
            // buttonUpdateMap
            // 
            this.buttonUpdateMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUpdateMap.Location = new System.Drawing.Point(830, 630);
            this.buttonUpdateMap.Name = "buttonUpdateMap";
            this.buttonUpdateMap.Size = new System.Drawing.Size(258, 28);
            this.buttonUpdateMap.TabIndex = 11;
            this.buttonUpdateMap.Text = "Update";
            this.buttonUpdateMap.UseVisualStyleBackColor = true;
            this.buttonUpdateMap.Click += new System.EventHandler(this.buttonUpdateMap_Click);
            // 
            // groupBoxOwnMap
            // 
            this.groupBoxOwnMap.Controls.Add(this.buttonCreate);
            this.groupBoxOwnMap.Controls.Add(this.buttonEdit);
            this.groupBoxOwnMap.Controls.Add(this.radioButtonDrag);
            this.groupBoxOwnMap.Controls.Add(this.radioButtonSelect);
            this.groupBoxOwnMap.Controls.Add(this.labelMapName);
            this.groupBoxOwnMap.Controls.Add(this.textBoxMapName);
            this.groupBoxOwnMap.Controls.Add(this.labelMapSize);
            this.groupBoxOwnMap.Controls.Add(this.progressBarOwnMap);
            this.groupBoxOwnMap.Controls.Add(this.buttonSave);
            this.groupBoxOwnMap.Location = new System.Drawing.Point(12, 425);
            this.groupBoxOwnMap.Name = "groupBoxOwnMap";
            this.groupBoxOwnMap.Size = new System.Drawing.Size(280, 233);
            this.groupBoxOwnMap.TabIndex = 12;
            this.groupBoxOwnMap.Text = "Own maps";
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new System.Drawing.Point(10, 20);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(125, 28);
            this.buttonCreate.TabIndex = 0;
            this.buttonCreate.Text = "Create";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(145, 20);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(125, 28);
            this.buttonEdit.TabIndex = 1;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // radioButtonDrag
            // 
            this.radioButtonDrag.AutoSize = true;
            this.radioButtonDrag.Location = new System.Drawing.Point(10, 58);
            this.radioButtonDrag.Name = "radioButtonDrag";
            this.radioButtonDrag.Size = new System.Drawing.Size(74, 17);
            this.radioButtonDrag.TabIndex = 2;
            this.radioButtonDrag.Text = "Drag map";
            this.radioButtonDrag.UseVisualStyleBackColor = true;
            this.radioButtonDrag.CheckedChanged += new System.EventHandler(this.radioButtonMapFunction_CheckedChanged);
            // 
            // radioButtonSelect
            // 
            this.radioButtonSelect.AutoSize = true;
            this.radioButtonSelect.Checked = true;
            this.radioButtonSelect.Location = new System.Drawing.Point(145, 58);
            this.radioButtonSelect.Name = "radioButtonSelect";
            this.radioButtonSelect.Size = new System.Drawing.Size(82, 17);
            this.radioButtonSelect.TabIndex = 3;
            this.radioButtonSelect.Text = "Select tiles";
            this.radioButtonSelect.UseVisualStyleBackColor = true;
            this.radioButtonSelect.CheckedChanged += new System.EventHandler(this.radioButtonMapFunction_CheckedChanged);
            // 
            // labelMapName
            // 
            this.labelMapName.AutoSize = true;
            this.labelMapName.Location = new System.Drawing.Point(10, 92);
            this.labelMapName.Name = "labelMapName";
            this.labelMapName.Size = new System.Drawing.Size(38, 13);
            this.labelMapName.TabIndex = 4;
            this.labelMapName.Text = "Name:";
            // 
            // textBoxMapName
            // 
            this.textBoxMapName.Location = new System.Drawing.Point(60, 89);
            this.textBoxMapName.Name = "textBoxMapName";
            this.textBoxMapName.Size = new System.Drawing.Size(210, 20);
            this.textBoxMapName.TabIndex = 5;
            // 
            // labelMapSize
            // 
            this.labelMapSize.AutoSize = true;
            this.labelMapSize.Location = new System.Drawing.Point(10, 120);
            this.labelMapSize.Name = "labelMapSize";
            this.labelMapSize.Size = new System.Drawing.Size(0, 13);
            this.labelMapSize.TabIndex = 6;
            // 
            // progressBarOwnMap
            // 
            this.progressBarOwnMap.Location = new System.Drawing.Point(10, 145);
            this.progressBarOwnMap.Name = "progressBarOwnMap";
            this.progressBarOwnMap.Size = new System.Drawing.Size(260, 20);
            this.progressBarOwnMap.TabIndex = 7;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(10, 175);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(260, 28);
            this.buttonSave.TabIndex = 8;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 110;
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.Text = "Size";
            this.columnHeaderSize.Width = 70;
            // 
            // columnHeaderState
            // 
            this.columnHeaderState.Text = "State";
            this.columnHeaderState.Width = 70;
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
            this.Controls.Add(this.groupBoxOwnMap);
            this.Controls.Add(this.buttonUpdateMap);
            this.Controls.Add(this.listViewDisk);
            this.Controls.Add(this.labelDeviceMaps);
            this.Controls.Add(this.progressBarMap);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonInstall);
            this.Controls.Add(this.treeViewMaps);
            this.Controls.Add(this.labelCatalogue);
            this.Controls.Add(this.gMapControl1);
            this.Controls.Add(this.groupBoxDevice);
            this.Controls.Add(this.comboBoxLanguage);
            this.Controls.Add(this.labelLanguage);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CyvaTor";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBoxDevice.ResumeLayout(false);
            this.groupBoxDevice.PerformLayout();
            this.groupBoxOwnMap.ResumeLayout(false);
            this.groupBoxOwnMap.PerformLayout();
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
        private GMap.NET.WindowsForms.GMapControl gMapControl1;
        private System.Windows.Forms.Label labelCatalogue;
        private System.Windows.Forms.TreeView treeViewMaps;
        private System.Windows.Forms.Button buttonInstall;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ProgressBar progressBarMap;
        private System.Windows.Forms.Label labelDeviceMaps;
        private System.Windows.Forms.ListView listViewDisk;
        private System.Windows.Forms.Button buttonUpdateMap;
        private System.Windows.Forms.GroupBox groupBoxOwnMap;
        private System.Windows.Forms.Button buttonCreate;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.RadioButton radioButtonDrag;
        private System.Windows.Forms.RadioButton radioButtonSelect;
        private System.Windows.Forms.Label labelMapName;
        private System.Windows.Forms.TextBox textBoxMapName;
        private System.Windows.Forms.Label labelMapSize;
        private System.Windows.Forms.ProgressBar progressBarOwnMap;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.ColumnHeader columnHeaderState;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerSync;
        private System.ComponentModel.BackgroundWorker backgroundWorkerJob;
    }
}
