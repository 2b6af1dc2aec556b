namespace SelroVo
{
    partial class Form1
    {
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private OpenTK.GLControl glControl1;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControlSeq;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialogSeq;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listOfPalettesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sequenceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openPlaybackViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem assignPreviewToSequenceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem effectGeneratorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sizeWaveformToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smallToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mediumToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem largeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem managePreviewsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveIntensityStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recentFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem file8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xLightsImportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem controlLightsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveCopyToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private OpenTK.GLControl glControl2;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lockTimingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dragEventsWithTimingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayPreviewOnMainWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tracksToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addTrackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateTrackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteTrackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem welcomeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importFromSequenceEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeSequenceFromSequenceEditorToolStripMenuItem;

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
            if (dispatchTimer != null)
                dispatchTimer.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.glControl1 = new OpenTK.GLControl();
            this.glControl2 = new OpenTK.GLControl();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.file8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveIntensityStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openPlaybackViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assignPreviewToSequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sizeWaveformToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mediumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.largeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tracksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTrackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateTrackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteTrackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xLightsImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lockTimingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dragEventsWithTimingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayPreviewOnMainWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.managePreviewsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listOfPalettesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.effectGeneratorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlLightsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.welcomeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlSeq = new System.Windows.Forms.TabControl();
            this.openFileDialogSeq = new System.Windows.Forms.OpenFileDialog();
            this.importFromSequenceEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeSequenceFromSequenceEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1.Controls.Add(this.menuStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControlSeq);
            this.splitContainer1.Size = new System.Drawing.Size(565, 419);
            this.splitContainer1.SplitterDistance = 156;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 24);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.glControl1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.glControl2);
            this.splitContainer2.Size = new System.Drawing.Size(565, 132);
            this.splitContainer2.SplitterDistance = 340;
            this.splitContainer2.TabIndex = 2;
            // 
            // glControl1
            // 
            this.glControl1.BackColor = System.Drawing.Color.Black;
            this.glControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glControl1.Location = new System.Drawing.Point(0, 0);
            this.glControl1.Name = "glControl1";
            this.glControl1.Size = new System.Drawing.Size(338, 130);
            this.glControl1.TabIndex = 1;
            this.glControl1.VSync = false;
            this.glControl1.Load += new System.EventHandler(this.gl_Load);
            this.glControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl1_Paint);
            this.glControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.glControl1_MouseClick);
            this.glControl1.Resize += new System.EventHandler(this.gl_Resize);
            // 
            // glControl2
            // 
            this.glControl2.AutoSize = true;
            this.glControl2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.glControl2.BackColor = System.Drawing.Color.Black;
            this.glControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glControl2.Location = new System.Drawing.Point(0, 0);
            this.glControl2.Name = "glControl2";
            this.glControl2.Size = new System.Drawing.Size(219, 130);
            this.glControl2.TabIndex = 3;
            this.glControl2.VSync = false;
            this.glControl2.Load += new System.EventHandler(this.gl_Load);
            this.glControl2.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl2_Paint);
            this.glControl2.Resize += new System.EventHandler(this.gl_Resize);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.sequenceToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(565, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.recentFilesToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveCopyToolStripMenuItem,
            this.saveIntensityStripMenuItem,
            this.closeToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // recentFilesToolStripMenuItem
            // 
            this.recentFilesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.file1ToolStripMenuItem,
            this.file2ToolStripMenuItem,
            this.file3ToolStripMenuItem,
            this.file4ToolStripMenuItem,
            this.file5ToolStripMenuItem,
            this.file6ToolStripMenuItem,
            this.file7ToolStripMenuItem,
            this.file8ToolStripMenuItem});
            this.recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
            this.recentFilesToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.recentFilesToolStripMenuItem.Text = "Recent Files";
            // 
            // file1ToolStripMenuItem
            // 
            this.file1ToolStripMenuItem.Name = "file1ToolStripMenuItem";
            this.file1ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file1ToolStripMenuItem.Text = "File 1";
            this.file1ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // file2ToolStripMenuItem
            // 
            this.file2ToolStripMenuItem.Name = "file2ToolStripMenuItem";
            this.file2ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file2ToolStripMenuItem.Text = "File 2";
            this.file2ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // file3ToolStripMenuItem
            // 
            this.file3ToolStripMenuItem.Name = "file3ToolStripMenuItem";
            this.file3ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file3ToolStripMenuItem.Text = "File 3";
            this.file3ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // file4ToolStripMenuItem
            // 
            this.file4ToolStripMenuItem.Name = "file4ToolStripMenuItem";
            this.file4ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file4ToolStripMenuItem.Text = "File 4";
            this.file4ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // file5ToolStripMenuItem
            // 
            this.file5ToolStripMenuItem.Name = "file5ToolStripMenuItem";
            this.file5ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file5ToolStripMenuItem.Text = "File 5";
            this.file5ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // file6ToolStripMenuItem
            // 
            this.file6ToolStripMenuItem.Name = "file6ToolStripMenuItem";
            this.file6ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file6ToolStripMenuItem.Text = "File 6";
            this.file6ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // file7ToolStripMenuItem
            // 
            this.file7ToolStripMenuItem.Name = "file7ToolStripMenuItem";
            this.file7ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file7ToolStripMenuItem.Text = "File 7";
            this.file7ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // file8ToolStripMenuItem
            // 
            this.file8ToolStripMenuItem.Name = "file8ToolStripMenuItem";
            this.file8ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.file8ToolStripMenuItem.Text = "File 8";
            this.file8ToolStripMenuItem.Click += new System.EventHandler(this.openMRUFile);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveCopyToolStripMenuItem
            // 
            this.saveCopyToolStripMenuItem.Name = "saveCopyToolStripMenuItem";
            this.saveCopyToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.saveCopyToolStripMenuItem.Text = "Save As";
            this.saveCopyToolStripMenuItem.Click += new System.EventHandler(this.saveCopyToolStripMenuItem_Click);
            // 
            // saveIntensityStripMenuItem
            // 
            this.saveIntensityStripMenuItem.Name = "saveIntensityStripMenuItem";
            this.saveIntensityStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.saveIntensityStripMenuItem.Text = "Save Intensity Data";
            this.saveIntensityStripMenuItem.Click += new System.EventHandler(this.saveIntensityStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // sequenceToolStripMenuItem
            // 
            this.sequenceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openPlaybackViewToolStripMenuItem,
            this.assignPreviewToSequenceToolStripMenuItem,
            this.sizeWaveformToolStripMenuItem,
            this.tracksToolStripMenuItem,
            this.importToolStripMenuItem,
            this.settingsToolStripMenuItem});
            this.sequenceToolStripMenuItem.Name = "sequenceToolStripMenuItem";
            this.sequenceToolStripMenuItem.Size = new System.Drawing.Size(70, 20);
            this.sequenceToolStripMenuItem.Text = "Sequence";
            // 
            // openPlaybackViewToolStripMenuItem
            // 
            this.openPlaybackViewToolStripMenuItem.Name = "openPlaybackViewToolStripMenuItem";
            this.openPlaybackViewToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.openPlaybackViewToolStripMenuItem.Text = "Open Preview";
            this.openPlaybackViewToolStripMenuItem.Click += new System.EventHandler(this.openPlaybackViewToolStripMenuItem_Click);
            // 
            // assignPreviewToSequenceToolStripMenuItem
            // 
            this.assignPreviewToSequenceToolStripMenuItem.Name = "assignPreviewToSequenceToolStripMenuItem";
            this.assignPreviewToSequenceToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.assignPreviewToSequenceToolStripMenuItem.Text = "Assign Preview";
            this.assignPreviewToSequenceToolStripMenuItem.Click += new System.EventHandler(this.assignPreviewToSequenceToolStripMenuItem_Click);
            // 
            // sizeWaveformToolStripMenuItem
            // 
            this.sizeWaveformToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hideToolStripMenuItem,
            this.smallToolStripMenuItem,
            this.mediumToolStripMenuItem,
            this.largeToolStripMenuItem});
            this.sizeWaveformToolStripMenuItem.Name = "sizeWaveformToolStripMenuItem";
            this.sizeWaveformToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.sizeWaveformToolStripMenuItem.Text = "Waveform";
            // 
            // hideToolStripMenuItem
            // 
            this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
            this.hideToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.hideToolStripMenuItem.Text = "Hide";
            this.hideToolStripMenuItem.Click += new System.EventHandler(this.hideToolStripMenuItem_Click);
            // 
            // smallToolStripMenuItem
            // 
            this.smallToolStripMenuItem.Name = "smallToolStripMenuItem";
            this.smallToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.smallToolStripMenuItem.Text = "Small";
            this.smallToolStripMenuItem.Click += new System.EventHandler(this.smallToolStripMenuItem_Click);
            // 
            // mediumToolStripMenuItem
            // 
            this.mediumToolStripMenuItem.Name = "mediumToolStripMenuItem";
            this.mediumToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.mediumToolStripMenuItem.Text = "Medium";
            this.mediumToolStripMenuItem.Click += new System.EventHandler(this.mediumToolStripMenuItem_Click);
            // 
            // largeToolStripMenuItem
            // 
            this.largeToolStripMenuItem.Name = "largeToolStripMenuItem";
            this.largeToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.largeToolStripMenuItem.Text = "Large";
            this.largeToolStripMenuItem.Click += new System.EventHandler(this.largeToolStripMenuItem_Click);
            // 
            // tracksToolStripMenuItem
            // 
            this.tracksToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTrackToolStripMenuItem,
            this.updateTrackToolStripMenuItem,
            this.deleteTrackToolStripMenuItem});
            this.tracksToolStripMenuItem.Name = "tracksToolStripMenuItem";
            this.tracksToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.tracksToolStripMenuItem.Text = "Prop Views";
            // 
            // addTrackToolStripMenuItem
            // 
            this.addTrackToolStripMenuItem.Name = "addTrackToolStripMenuItem";
            this.addTrackToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.addTrackToolStripMenuItem.Text = "Add";
            this.addTrackToolStripMenuItem.Click += new System.EventHandler(this.addTrackToolStripMenuItem_Click);
            // 
            // updateTrackToolStripMenuItem
            // 
            this.updateTrackToolStripMenuItem.Name = "updateTrackToolStripMenuItem";
            this.updateTrackToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.updateTrackToolStripMenuItem.Text = "Update";
            this.updateTrackToolStripMenuItem.Click += new System.EventHandler(this.updateTrackToolStripMenuItem_Click);
            // 
            // deleteTrackToolStripMenuItem
            // 
            this.deleteTrackToolStripMenuItem.Name = "deleteTrackToolStripMenuItem";
            this.deleteTrackToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.deleteTrackToolStripMenuItem.Text = "Delete";
            this.deleteTrackToolStripMenuItem.Click += new System.EventHandler(this.deleteTrackToolStripMenuItem_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xLightsImportToolStripMenuItem,
            this.importFromSequenceEditorToolStripMenuItem,
            this.removeSequenceFromSequenceEditorToolStripMenuItem});
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.importToolStripMenuItem.Text = "Migration Tools";
            // 
            // xLightsImportToolStripMenuItem
            // 
            this.xLightsImportToolStripMenuItem.Name = "xLightsImportToolStripMenuItem";
            this.xLightsImportToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.xLightsImportToolStripMenuItem.Text = "Import from xLights 3";
            this.xLightsImportToolStripMenuItem.Click += new System.EventHandler(this.xLightsImportToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lockTimingsToolStripMenuItem,
            this.dragEventsWithTimingsToolStripMenuItem,
            this.displayPreviewOnMainWindowToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.settingsToolStripMenuItem_DropDownOpening);
            // 
            // lockTimingsToolStripMenuItem
            // 
            this.lockTimingsToolStripMenuItem.Name = "lockTimingsToolStripMenuItem";
            this.lockTimingsToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.lockTimingsToolStripMenuItem.Text = "Lock Timings";
            this.lockTimingsToolStripMenuItem.Click += new System.EventHandler(this.lockTimingsToolStripMenuItem_Click);
            // 
            // dragEventsWithTimingsToolStripMenuItem
            // 
            this.dragEventsWithTimingsToolStripMenuItem.Name = "dragEventsWithTimingsToolStripMenuItem";
            this.dragEventsWithTimingsToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.dragEventsWithTimingsToolStripMenuItem.Text = "Drag Events with Timings";
            this.dragEventsWithTimingsToolStripMenuItem.Click += new System.EventHandler(this.dragEventsWithTimingsToolStripMenuItem_Click);
            // 
            // displayPreviewOnMainWindowToolStripMenuItem
            // 
            this.displayPreviewOnMainWindowToolStripMenuItem.Name = "displayPreviewOnMainWindowToolStripMenuItem";
            this.displayPreviewOnMainWindowToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.displayPreviewOnMainWindowToolStripMenuItem.Text = "Display Preview on Main Window";
            this.displayPreviewOnMainWindowToolStripMenuItem.Click += new System.EventHandler(this.displayPreviewOnMainWindowToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.managePreviewsToolStripMenuItem,
            this.listOfPalettesToolStripMenuItem,
            this.effectGeneratorToolStripMenuItem,
            this.controlLightsToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.viewToolStripMenuItem.Text = "Tools";
            // 
            // managePreviewsToolStripMenuItem
            // 
            this.managePreviewsToolStripMenuItem.Name = "managePreviewsToolStripMenuItem";
            this.managePreviewsToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.managePreviewsToolStripMenuItem.Text = "Manage Previews";
            this.managePreviewsToolStripMenuItem.Click += new System.EventHandler(this.managePreviewsToolStripMenuItem_Click);
            // 
            // listOfPalettesToolStripMenuItem
            // 
            this.listOfPalettesToolStripMenuItem.Name = "listOfPalettesToolStripMenuItem";
            this.listOfPalettesToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.listOfPalettesToolStripMenuItem.Text = "Saved Palettes";
            this.listOfPalettesToolStripMenuItem.Click += new System.EventHandler(this.managePalettesToolStripMenuItem_Click);
            // 
            // effectGeneratorToolStripMenuItem
            // 
            this.effectGeneratorToolStripMenuItem.Name = "effectGeneratorToolStripMenuItem";
            this.effectGeneratorToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.effectGeneratorToolStripMenuItem.Text = "Effect Generator";
            this.effectGeneratorToolStripMenuItem.Click += new System.EventHandler(this.effectGeneratorToolStripMenuItem_Click);
            // 
            // controlLightsToolStripMenuItem
            // 
            this.controlLightsToolStripMenuItem.CheckOnClick = true;
            this.controlLightsToolStripMenuItem.Name = "controlLightsToolStripMenuItem";
            this.controlLightsToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.controlLightsToolStripMenuItem.Text = "Control Lights";
            this.controlLightsToolStripMenuItem.Click += new System.EventHandler(this.controlLightsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.welcomeToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // welcomeToolStripMenuItem
            // 
            this.welcomeToolStripMenuItem.Name = "welcomeToolStripMenuItem";
            this.welcomeToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.welcomeToolStripMenuItem.Text = "Welcome";
            this.welcomeToolStripMenuItem.Click += new System.EventHandler(this.welcomeToolStripMenuItem_Click);
            // 
            // tabControlSeq
            // 
            this.tabControlSeq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSeq.Location = new System.Drawing.Point(0, 0);
            this.tabControlSeq.Name = "tabControlSeq";
            this.tabControlSeq.SelectedIndex = 0;
            this.tabControlSeq.ShowToolTips = true;
            this.tabControlSeq.Size = new System.Drawing.Size(563, 257);
            this.tabControlSeq.TabIndex = 0;
            this.tabControlSeq.SelectedIndexChanged += new System.EventHandler(this.tabControlSeq_SelectedIndexChanged);
            this.tabControlSeq.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControlSeq_Deselecting);
            this.tabControlSeq.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tabControlSeq_ControlAdded);
            // 
            // openFileDialogSeq
            // 
            this.openFileDialogSeq.Filter = "LOR Sequence (*.lms, *.las)|*.lms;*.las";
            // 
            // importFromSequenceEditorToolStripMenuItem
            // 
            this.importFromSequenceEditorToolStripMenuItem.Name = "importFromSequenceEditorToolStripMenuItem";
            this.importFromSequenceEditorToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.importFromSequenceEditorToolStripMenuItem.Text = "Import from Sequence Editor";
            this.importFromSequenceEditorToolStripMenuItem.Click += new System.EventHandler(this.importFromSequenceEditorToolStripMenuItem_Click);
            // 
            // removeSequenceFromSequenceEditorToolStripMenuItem
            // 
            this.removeSequenceFromSequenceEditorToolStripMenuItem.Name = "removeSequenceFromSequenceEditorToolStripMenuItem";
            this.removeSequenceFromSequenceEditorToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.removeSequenceFromSequenceEditorToolStripMenuItem.Text = "Remove sequence from Sequence Editor";
            this.removeSequenceFromSequenceEditorToolStripMenuItem.Click += new System.EventHandler(this.removeChannelsFromSequenceEditorToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 419);
            this.Controls.Add(this.splitContainer1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.SaveLocationID = "FormBase";
            this.Text = "ZenriVel Pixel Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
