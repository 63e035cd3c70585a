namespace SimpleEOD.WinUI
{
    partial class FormMain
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.newFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openArchivedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.resetFtpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshListMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadSelectedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.archiveSelectedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteSelectedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.queueGrid = new System.Windows.Forms.DataGridView();
            this.dateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailsGrid = new System.Windows.Forms.DataGridView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.storeIdLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.queueFolderLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.settingsButton = new System.Windows.Forms.ToolStripButton();
            this.resetFtpButton = new System.Windows.Forms.ToolStripButton();
            this.newFileButton = new System.Windows.Forms.ToolStripButton();
            this.openArchivedButton = new System.Windows.Forms.ToolStripButton();
            this.saveFileButton = new System.Windows.Forms.ToolStripButton();
            this.uploadAllButton = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.queueGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsGrid)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.editMenuItem,
            this.helpMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(797, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsMenuItem,
            this.fileSeparator1,
            this.saveTemplateMenuItem,
            this.importMenuItem,
            this.fileSeparator2,
            this.newFileMenuItem,
            this.openArchivedMenuItem,
            this.saveFileMenuItem,
            this.fileSeparator3,
            this.resetFtpMenuItem,
            this.uploadAllMenuItem,
            this.fileSeparator4,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileMenuItem.Text = "File";
            // 
            // settingsMenuItem
            // 
            this.settingsMenuItem.Name = "settingsMenuItem";
            this.settingsMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.S)));
            this.settingsMenuItem.Size = new System.Drawing.Size(198, 22);
            this.settingsMenuItem.Text = "Settings...";
            this.settingsMenuItem.Click += new System.EventHandler(this.Settings_Click);
            // 
            // fileSeparator1
            // 
            this.fileSeparator1.Name = "fileSeparator1";
            this.fileSeparator1.Size = new System.Drawing.Size(195, 6);
            // 
            // saveTemplateMenuItem
            // 
            this.saveTemplateMenuItem.Name = "saveTemplateMenuItem";
            this.saveTemplateMenuItem.Size = new System.Drawing.Size(198, 22);
            this.saveTemplateMenuItem.Text = "Save CSV Template...";
            this.saveTemplateMenuItem.Click += new System.EventHandler(this.SaveTemplate_Click);
            // 
            // importMenuItem
            // 
            this.importMenuItem.Name = "importMenuItem";
            this.importMenuItem.Size = new System.Drawing.Size(198, 22);
            this.importMenuItem.Text = "Import File(s) To Queue...";
            this.importMenuItem.Click += new System.EventHandler(this.Import_Click);
            // 
            // fileSeparator2
            // 
            this.fileSeparator2.Name = "fileSeparator2";
            this.fileSeparator2.Size = new System.Drawing.Size(195, 6);
            // 
            // newFileMenuItem
            // 
            this.newFileMenuItem.Name = "newFileMenuItem";
            this.newFileMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newFileMenuItem.Size = new System.Drawing.Size(198, 22);
            this.newFileMenuItem.Text = "New File...";
            this.newFileMenuItem.Click += new System.EventHandler(this.NewFile_Click);
            // 
            // openArchivedMenuItem
            // 
            this.openArchivedMenuItem.Name = "openArchivedMenuItem";
            this.openArchivedMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openArchivedMenuItem.Size = new System.Drawing.Size(198, 22);
            this.openArchivedMenuItem.Text = "Open Archived File...";
            this.openArchivedMenuItem.Click += new System.EventHandler(this.OpenArchived_Click);
            // 
            // saveFileMenuItem
            // 
            this.saveFileMenuItem.Name = "saveFileMenuItem";
            this.saveFileMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveFileMenuItem.Size = new System.Drawing.Size(198, 22);
            this.saveFileMenuItem.Text = "Save Current File";
            this.saveFileMenuItem.Click += new System.EventHandler(this.SaveFile_Click);
            // 
            // fileSeparator3
            // 
            this.fileSeparator3.Name = "fileSeparator3";
            this.fileSeparator3.Size = new System.Drawing.Size(195, 6);
            // 
            // resetFtpMenuItem
            // 
            this.resetFtpMenuItem.Name = "resetFtpMenuItem";
            this.resetFtpMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.resetFtpMenuItem.Size = new System.Drawing.Size(198, 22);
            this.resetFtpMenuItem.Text = "Reset FTP Server...";
            this.resetFtpMenuItem.Click += new System.EventHandler(this.ReloadQueue);
            // 
            // uploadAllMenuItem
            // 
            this.uploadAllMenuItem.Name = "uploadAllMenuItem";
            this.uploadAllMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
            this.uploadAllMenuItem.Size = new System.Drawing.Size(198, 22);
            this.uploadAllMenuItem.Text = "Upload All";
            this.uploadAllMenuItem.Click += new System.EventHandler(this.UploadAll_Click);
            // 
            // fileSeparator4
            // 
            this.fileSeparator4.Name = "fileSeparator4";
            this.fileSeparator4.Size = new System.Drawing.Size(195, 6);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(198, 22);
            this.exitMenuItem.Text = "Exit";
            this.exitMenuItem.Click += new System.EventHandler(this.Exit);
            // 
            // editMenuItem
            // 
            this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyMenuItem,
            this.pasteMenuItem,
            this.editSeparator1,
            this.refreshListMenuItem,
            this.uploadSelectedMenuItem,
            this.archiveSelectedMenuItem,
            this.deleteSelectedMenuItem});
            this.editMenuItem.Name = "editMenuItem";
            this.editMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editMenuItem.Text = "Edit";
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Name = "copyMenuItem";
            this.copyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyMenuItem.Size = new System.Drawing.Size(182, 22);
            this.copyMenuItem.Text = "Copy";
            this.copyMenuItem.Click += new System.EventHandler(this.Copy);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Name = "pasteMenuItem";
            this.pasteMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteMenuItem.Size = new System.Drawing.Size(182, 22);
            this.pasteMenuItem.Text = "Paste";
            this.pasteMenuItem.Click += new System.EventHandler(this.Paste);
            // 
            // editSeparator1
            // 
            this.editSeparator1.Name = "editSeparator1";
            this.editSeparator1.Size = new System.Drawing.Size(179, 6);
            // 
            // refreshListMenuItem
            // 
            this.refreshListMenuItem.Name = "refreshListMenuItem";
            this.refreshListMenuItem.Size = new System.Drawing.Size(182, 22);
            this.refreshListMenuItem.Text = "Refresh List";
            this.refreshListMenuItem.Click += new System.EventHandler(this.RefreshList_Click);
            // 
            // uploadSelectedMenuItem
            // 
            this.uploadSelectedMenuItem.Name = "uploadSelectedMenuItem";
            this.uploadSelectedMenuItem.Size = new System.Drawing.Size(182, 22);
            this.uploadSelectedMenuItem.Text = "Upload Selected File";
            this.uploadSelectedMenuItem.Click += new System.EventHandler(this.UploadSelected_Click);
            // 
            // archiveSelectedMenuItem
            // 
            this.archiveSelectedMenuItem.Name = "archiveSelectedMenuItem";
            this.archiveSelectedMenuItem.Size = new System.Drawing.Size(182, 22);
            this.archiveSelectedMenuItem.Text = "Archive Selected File";
            this.archiveSelectedMenuItem.Click += new System.EventHandler(this.ArchiveSelected_Click);
            // 
            // deleteSelectedMenuItem
            // 
            this.deleteSelectedMenuItem.Name = "deleteSelectedMenuItem";
            this.deleteSelectedMenuItem.Size = new System.Drawing.Size(182, 22);
            this.deleteSelectedMenuItem.Text = "Delete Selected File";
            this.deleteSelectedMenuItem.Click += new System.EventHandler(this.DeleteSelected_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpMenuItem.Text = "Help";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(116, 22);
            this.aboutMenuItem.Text = "About...";
            this.aboutMenuItem.Click += new System.EventHandler(this.About_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 78);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.queueGrid);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.detailsGrid);
            this.splitContainer.Size = new System.Drawing.Size(797, 475);
            this.splitContainer.SplitterDistance = 316;
            this.splitContainer.SplitterWidth = 7;
            this.splitContainer.TabIndex = 22;
            // 
            // queueGrid
            // 
            this.queueGrid.AllowUserToAddRows = false;
            this.queueGrid.AllowUserToDeleteRows = false;
            this.queueGrid.AllowUserToResizeColumns = false;
            this.queueGrid.AllowUserToResizeRows = false;
            this.queueGrid.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.queueGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(1, 0, 5, 3);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.queueGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.queueGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.queueGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dateColumn,
            this.statusColumn});
            this.queueGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.queueGrid.EnableHeadersVisualStyles = false;
            this.queueGrid.Location = new System.Drawing.Point(0, 0);
            this.queueGrid.MultiSelect = false;
            this.queueGrid.Name = "queueGrid";
            this.queueGrid.ReadOnly = true;
            this.queueGrid.RowHeadersVisible = false;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.queueGrid.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.queueGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.queueGrid.Size = new System.Drawing.Size(316, 475);
            this.queueGrid.TabIndex = 12;
            this.queueGrid.TabStop = false;
            this.queueGrid.Click += new System.EventHandler(this.QueueGrid_Click);
            this.queueGrid.DoubleClick += new System.EventHandler(this.QueueGrid_Click);
            // 
            // dateColumn
            // 
            this.dateColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dateColumn.HeaderText = "Date";
            this.dateColumn.Name = "dateColumn";
            this.dateColumn.ReadOnly = true;
            this.dateColumn.Width = 81;
            // 
            // statusColumn
            // 
            this.statusColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.statusColumn.HeaderText = "Status";
            this.statusColumn.Name = "statusColumn";
            this.statusColumn.ReadOnly = true;
            // 
            // detailsGrid
            // 
            this.detailsGrid.AllowUserToAddRows = false;
            this.detailsGrid.AllowUserToDeleteRows = false;
            this.detailsGrid.AllowUserToResizeColumns = false;
            this.detailsGrid.AllowUserToResizeRows = false;
            this.detailsGrid.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.detailsGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(1, 0, 5, 3);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.detailsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.detailsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.detailsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsGrid.EnableHeadersVisualStyles = false;
            this.detailsGrid.Location = new System.Drawing.Point(0, 0);
            this.detailsGrid.MultiSelect = false;
            this.detailsGrid.Name = "detailsGrid";
            this.detailsGrid.RowHeadersVisible = false;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.detailsGrid.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.detailsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.detailsGrid.Size = new System.Drawing.Size(474, 475);
            this.detailsGrid.TabIndex = 13;
            this.detailsGrid.TabStop = false;
            this.detailsGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DetailsGrid_CellClick);
            this.detailsGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DetailsGrid_CellClick);
            this.detailsGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DetailsGrid_CellEndEdit);
            this.detailsGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.DetailsGrid_CurrentCellDirtyStateChanged);
            this.detailsGrid.SelectionChanged += new System.EventHandler(this.DetailsGrid_SelectionChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBar,
            this.storeIdLabel,
            this.queueFolderLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 553);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(797, 29);
            this.statusStrip1.TabIndex = 23;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // progressBar
            // 
            this.progressBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.progressBar.Margin = new System.Windows.Forms.Padding(5, 5, 2, 5);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(100, 19);
            // 
            // storeIdLabel
            // 
            this.storeIdLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.storeIdLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.storeIdLabel.Margin = new System.Windows.Forms.Padding(0, 2, 0, 4);
            this.storeIdLabel.Name = "storeIdLabel";
            this.storeIdLabel.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.storeIdLabel.Size = new System.Drawing.Size(72, 23);
            this.storeIdLabel.Text = "StoreID";
            // 
            // queueFolderLabel
            // 
            this.queueFolderLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.queueFolderLabel.Margin = new System.Windows.Forms.Padding(0, 2, 0, 4);
            this.queueFolderLabel.Name = "queueFolderLabel";
            this.queueFolderLabel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.queueFolderLabel.Size = new System.Drawing.Size(73, 23);
            this.queueFolderLabel.Text = "Queue Folder";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsButton,
            this.resetFtpButton,
            this.newFileButton,
            this.openArchivedButton,
            this.saveFileButton,
            this.uploadAllButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 3, 1, 3);
            this.toolStrip1.Size = new System.Drawing.Size(797, 54);
            this.toolStrip1.TabIndex = 26;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // settingsButton
            // 
            this.settingsButton.AutoSize = false;
            this.settingsButton.AutoToolTip = false;
            this.settingsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.settingsButton.Image = ((System.Drawing.Image)(resources.GetObject("settingsButton.Image")));
            this.settingsButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.settingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.settingsButton.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Size = new System.Drawing.Size(42, 48);
            this.settingsButton.Text = "Settings";
            this.settingsButton.ToolTipText = "Settings";
            this.settingsButton.Click += new System.EventHandler(this.Settings_Click);
            // 
            // resetFtpButton
            // 
            this.resetFtpButton.AutoSize = false;
            this.resetFtpButton.AutoToolTip = false;
            this.resetFtpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resetFtpButton.Image = ((System.Drawing.Image)(resources.GetObject("resetFtpButton.Image")));
            this.resetFtpButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.resetFtpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.resetFtpButton.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.resetFtpButton.Name = "resetFtpButton";
            this.resetFtpButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.resetFtpButton.Size = new System.Drawing.Size(40, 48);
            this.resetFtpButton.Text = "Reset FTP Server...";
            this.resetFtpButton.ToolTipText = "Reset FTP Server...";
            this.resetFtpButton.Click += new System.EventHandler(this.ReloadQueue);
            // 
            // newFileButton
            // 
            this.newFileButton.AutoSize = false;
            this.newFileButton.AutoToolTip = false;
            this.newFileButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newFileButton.Image = ((System.Drawing.Image)(resources.GetObject("newFileButton.Image")));
            this.newFileButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.newFileButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newFileButton.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.newFileButton.Name = "newFileButton";
            this.newFileButton.Size = new System.Drawing.Size(42, 48);
            this.newFileButton.Text = "New";
            this.newFileButton.ToolTipText = "New";
            this.newFileButton.Click += new System.EventHandler(this.NewFile_Click);
            // 
            // openArchivedButton
            // 
            this.openArchivedButton.AutoSize = false;
            this.openArchivedButton.AutoToolTip = false;
            this.openArchivedButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openArchivedButton.Image = ((System.Drawing.Image)(resources.GetObject("openArchivedButton.Image")));
            this.openArchivedButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.openArchivedButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openArchivedButton.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.openArchivedButton.Name = "openArchivedButton";
            this.openArchivedButton.Size = new System.Drawing.Size(42, 48);
            this.openArchivedButton.Text = "Open Archived File...";
            this.openArchivedButton.ToolTipText = "Open Archived File...";
            this.openArchivedButton.Click += new System.EventHandler(this.OpenArchived_Click);
            // 
            // saveFileButton
            // 
            this.saveFileButton.AutoSize = false;
            this.saveFileButton.AutoToolTip = false;
            this.saveFileButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveFileButton.Image = ((System.Drawing.Image)(resources.GetObject("saveFileButton.Image")));
            this.saveFileButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.saveFileButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveFileButton.Margin = new System.Windows.Forms.Padding(0);
            this.saveFileButton.Name = "saveFileButton";
            this.saveFileButton.Size = new System.Drawing.Size(42, 48);
            this.saveFileButton.Text = "New";
            this.saveFileButton.ToolTipText = "Save Current File";
            this.saveFileButton.Click += new System.EventHandler(this.SaveFile_Click);
            // 
            // uploadAllButton
            // 
            this.uploadAllButton.AutoSize = false;
            this.uploadAllButton.AutoToolTip = false;
            this.uploadAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.uploadAllButton.Image = ((System.Drawing.Image)(resources.GetObject("uploadAllButton.Image")));
            this.uploadAllButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.uploadAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uploadAllButton.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.uploadAllButton.Name = "uploadAllButton";
            this.uploadAllButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.uploadAllButton.Size = new System.Drawing.Size(48, 48);
            this.uploadAllButton.Text = "Upload Selected File";
            this.uploadAllButton.ToolTipText = "Upload All";
            this.uploadAllButton.Click += new System.EventHandler(this.UploadAll_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(797, 582);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(813, 621);
            this.Name = "FormMain";
            this.Opacity = 0;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EOD Uploader";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.queueGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsGrid)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Controls
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveTemplateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshListMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.DataGridView queueGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn dateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusColumn;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel storeIdLabel;
        private System.Windows.Forms.ToolStripStatusLabel queueFolderLabel;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.ToolStripSeparator fileSeparator4;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton resetFtpButton;
        private System.Windows.Forms.ToolStripButton uploadAllButton;
        private System.Windows.Forms.ToolStripButton openArchivedButton;
        private System.Windows.Forms.ToolStripMenuItem resetFtpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.ToolStripButton newFileButton;
        private System.Windows.Forms.ToolStripMenuItem newFileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openArchivedMenuItem;
        private System.Windows.Forms.ToolStripButton settingsButton;
        private System.Windows.Forms.ToolStripMenuItem deleteSelectedMenuItem;
        private System.Windows.Forms.DataGridView detailsGrid;
        private System.Windows.Forms.ToolStripSeparator fileSeparator2;
        private System.Windows.Forms.ToolStripMenuItem saveFileMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileSeparator3;
        private System.Windows.Forms.ToolStripButton saveFileButton;
        private System.Windows.Forms.ToolStripMenuItem importMenuItem;
        private System.Windows.Forms.ToolStripMenuItem archiveSelectedMenuItem;
        private System.Windows.Forms.ToolStripSeparator editSeparator1;
        private System.Windows.Forms.ToolStripMenuItem uploadSelectedMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileSeparator1;
        #endregion
    }
}
