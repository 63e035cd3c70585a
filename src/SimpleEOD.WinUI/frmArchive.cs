/*
 * Shows the archived CSV files for one year in a left grid and the values of the selected file in
 * a right grid, and lets the user resurrect or re-upload that file. Every load, resurrect and
 * upload goes through the shared UploaderLogic instance, and the form then reads Archive,
 * Any_Result, Result and ResultString from it. A selected row is turned into a file name and
 * passed to Load_Archive, and the resulting Archive is bound to the values grid with alternating
 * row colours. A successful resurrect stores the file name in Resurected_File and closes the
 * dialog with OK. An upload runs on a BackgroundWorker while the UI thread pumps messages until it
 * finishes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SimpleEOD.Logic;
using System.Collections.Generic;
using System.Drawing;
using SimpleEOD.WinUI.Properties;
using System.ComponentModel;

namespace SimpleEOD.WinUI
{
    public class FormArchive : Form
    {
        #region -- Private Variables --

        /// <summary>
        /// Shared with the caller; its Result state is read right after each call, so every call
        /// must be followed by its own check before the next call.
        /// </summary>
        private UploaderLogic _Uploader;
        private BackgroundWorker _uploadworker;
        /// <summary>
        /// Stays empty unless a resurrect succeeds, so callers should read Resurected_File only
        /// after a DialogResult of OK.
        /// </summary>
        private string _resFile;
        /// <summary>
        /// Holds the folder name under Archive; it starts as the current year, which is also the
        /// text of the first year menu item, and _Year_Click matches menu items to it by text.
        /// </summary>
        private string _selectedyear;
        /// <summary>
        /// Holds the file last passed to Load_Archive; dgwEntries_Click compares against it to skip
        /// reloading the same file.
        /// </summary>
        private string _selectedfile;
        private int _selectedrow;
        /// <summary>
        /// Keyed by the value in column 1 of the values grid; every such value must be a key, or
        /// Display_Archived_Values throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, Color> _typecolors;

        #endregion

        #region -- From Constructor and Destructor --

        public FormArchive(UploaderLogic _Uploader, Dictionary<string, Color> _grid_colors)
        {
            InitializeComponent();

            this._Uploader = _Uploader;
            this._typecolors = _grid_colors;

            this._resFile = "";

            // Only DoWork is wired, with no completion handler, so _Upload_Click learns that the
            // upload has finished by polling IsBusy.
            _uploadworker = new BackgroundWorker();
            _uploadworker.DoWork += new DoWorkEventHandler(_UploadWorker_DoWork);

            this._selectedyear = DateTime.Now.Year.ToString();
            this._selectedfile = "";

            this._selectedrow = 0;

            Init_Toolbar();
            Load_Files();
        }

        /// <summary>
        /// The designer sets Opacity to 0, so the entry is loaded and shown before the form becomes
        /// visible.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            this.Select_Current_Entry();
            Application.DoEvents();
            this.Opacity = 1;
            Application.DoEvents();
            this.Set_Focus();
        }

        #endregion

        #region -- Public Properties --

        public string Resurected_File
        {
            get { return this._resFile; }
        }

        #endregion

        #region -- Public methods --

        private void Set_Focus()
        {
            this._datagridview_files.Focus();
        }

        #region -- Load and fill views --

        /// <summary>
        /// Adds five items, for x = 0 to 4, each x years before now, so item 0 is the current year
        /// and item 4 is four years earlier; checking item 0 matches the default _selectedyear.
        /// </summary>
        private void Init_Toolbar()
        {
            ToolStripMenuItem _toolbar_year;
            for (var x = 0; x < 5; x++)
            {
                var _year = DateTime.Now;
                _year = _year.AddYears(x * -1);
                _toolbar_year = new ToolStripMenuItem(_year.Year.ToString(), null, this._Year_Click);
                this._menu_year.DropDownItems.Add(_toolbar_year);
            }

            ((ToolStripMenuItem)this._menu_year.DropDownItems[0]).Checked = true;
        }

        /// <summary>
        /// The folder is Settings_Path + "Archive\" + year, so Settings_Path must end in a
        /// separator; a missing folder just leaves the grid empty.
        /// </summary>
        private void Load_Files()
        {
            this._datagridview_files.Rows.Clear();

            if (Directory.Exists(_Uploader.Settings_Path + "Archive\\" + this._selectedyear))
            {
                var _folder = new DirectoryInfo(_Uploader.Settings_Path + "Archive\\" + this._selectedyear);
                foreach (var archFile in _folder.GetFiles("*.csv"))
                {
                    this._datagridview_files.Rows.Add(new object[] { archFile.Name });
                }
            }

            // Selecting row 0 gives Select_Current_Entry a CurrentCell; with no rows, CurrentCell
            // stays null and the values grid is cleared.
            if (this._datagridview_files.RowCount > 0)
            {
                this._datagridview_files.CurrentCell = this._datagridview_files.Rows[0].Cells[0];
                this._datagridview_files.Rows[0].Selected = true;
            }
            Application.DoEvents();
            this.Select_Current_Entry();
        }

        private void _Year_Click(Object sender, EventArgs e)
        {
            // ToolStripItem.ToString returns the item's Text, which is the year string built in
            // Init_Toolbar.
            this._selectedyear = sender.ToString();

            // Now set the checkbox appropriately.
            foreach (var _selected_year in this._menu_year.DropDownItems)
            {
                // Every drop-down item was created in Init_Toolbar as a ToolStripMenuItem, so the
                // cast does not yield null.
                var _item = (_selected_year as ToolStripMenuItem);
                _item.Checked = (_item.Text == this._selectedyear);
            }

            this._datagridview_files.Rows.Clear();
            this._dgw_values.DataSource = null;

            this.Load_Files();
        }

        private void _DataGridView_Paint(object sender, EventArgs e)
        {
            Select_Current_Entry();
        }

        /// <summary>
        /// Reads the file name from column 0 of the current row and asks the uploader to load it;
        /// the values are bound only when loading reports no results, otherwise the values grid is
        /// left as it was.
        /// </summary>
        private void Select_Current_Entry()
        {
            if (this._datagridview_files.CurrentCell != null)
            {
                this._selectedrow = this._datagridview_files.CurrentCell.RowIndex;
                this._selectedfile = this._datagridview_files[0, this._selectedrow].Value.ToString();
                this._Uploader.Load_Archive(this._datagridview_files[0, this._datagridview_files.CurrentCell.RowIndex].Value.ToString());
                if (this._Uploader.Any_Result == false)
                {
                    this.Display_Archived_Values();
                    this.Display_Result();
                }
            }
            else
            {
                this._dgw_values.DataSource = null;
            }

            this._datagridview_files.Focus();
            Application.DoEvents();
        }

        /// <summary>
        /// Expects the bound Archive to give at least two columns, and column 1 selects the colour.
        /// Rows alternate starting with a coloured row: row 0 is coloured, row 1 plain, row 2
        /// coloured, and so on.
        /// </summary>
        private void Display_Archived_Values()
        {
            this._dgw_values.DataSource = this._Uploader.Archive;
            this._dgw_values.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this._dgw_values.Columns[0].DefaultCellStyle.BackColor = SystemColors.Control;
            this._dgw_values.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this._dgw_values.Columns[0].MinimumWidth = 135;
            var _alt = false;
            for (var x = 0; x <= this._dgw_values.RowCount - 1; x++)
            {
                if (!_alt)
                {
                    this._dgw_values[0, x].Style.BackColor = this._typecolors[this._dgw_values[1, x].Value.ToString()];
                    this._dgw_values[1, x].Style.BackColor = this._typecolors[this._dgw_values[1, x].Value.ToString()];
                    _alt = true;
                }
                else
                {
                    this._dgw_values[0, x].Style.BackColor = SystemColors.Control;
                    this._dgw_values[1, x].Style.BackColor = SystemColors.Control;
                    _alt = false;
                }
            }
        }

        /// <summary>
        /// Drops any current cell so the values grid never shows a selection. Setting CurrentCell
        /// to null raises SelectionChanged again; there CurrentCell is null, the indexer throws,
        /// and the empty catch ends the re-entry.
        /// </summary>
        void _dgw_values_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                this._dgw_values[this._dgw_values.CurrentCell.ColumnIndex, this._dgw_values.CurrentCell.RowIndex].Selected = false;
                this._dgw_values.CurrentCell = null;
            }
            catch { }
        }

        private void Reload_Selected_Entry()
        {
            this.Select_Current_Entry();
        }

        #endregion

        #region -- Resurrection button/option --

        /// <summary>
        /// Runs only when editing is allowed. The file name without ".csv" must parse as yyyyMMdd
        /// and must be less than 14 days old. A parse failure or any exception from Resurrect_File
        /// shows the invalid-file message.
        /// </summary>
        private void _Resurrect_Click(object sender, EventArgs e)
        {
            if (_Uploader.Allow_Editing == true)
            {
                try
                {
                    if (this._datagridview_files.CurrentCell != null)
                    {
                        var _selected = this._datagridview_files[0, this._datagridview_files.CurrentCell.RowIndex].Value.ToString();
                        DateTime _filedate = DateTime.ParseExact(_selected.Replace(".csv", "").Replace(_Uploader.Settings_Path + "Archive\\", ""), "yyyyMMdd", null);
                        if (_filedate > DateTime.Now.AddDays(-14))
                        {
                            // Resurrect_File is called only after the user answers Yes.
                            if (MessageBox.Show(Resources.text_archive_resurrect_confirm, Language.Current.setting_resurrect, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                this._Uploader.Resurrect_File(_selected);
                                if (this._Uploader.Any_Result == false)
                                {
                                    _resFile = _selected;
                                    // Setting DialogResult closes the modal dialog, and the caller
                                    // then reads Resurected_File.
                                    this.DialogResult = DialogResult.OK;
                                }
                                else
                                {
                                    this.Display_Result();
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(Resources.text_archive_resurrect_old, Language.Current.setting_resurrect);
                        }
                    }
                }
                catch
                {
                    MessageBox.Show(Resources.text_archive_resurrect_invalid, Language.Current.setting_resurrect);
                }
            }
            else
            {
                MessageBox.Show(Language.Current.toolbar_main_process_file_warn_noedit);
            }

            this.Set_Focus();
        }

        /// <summary>
        /// Waits for any running upload, starts one for the selected file name, then loops on
        /// DoEvents until the worker is idle, so ResultString is read only after Upload_File has
        /// returned.
        /// </summary>
        private void _Upload_Click(object sender, EventArgs e)
        {
            if (this._datagridview_files.CurrentCell != null)
            {
                if (MessageBox.Show(Resources.text_archive_upload_confirm, Resources.text_archive_upload, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.Start_Marquee();
                    if (this._uploadworker.IsBusy == true)
                    {
                        while (this._uploadworker.IsBusy == true)
                        {
                            Application.DoEvents();
                        }
                    }
                    this._uploadworker.RunWorkerAsync(this._datagridview_files[0, this._datagridview_files.CurrentCell.RowIndex].Value.ToString());

                    while (this._uploadworker.IsBusy == true)
                    {
                        Application.DoEvents();
                    }
                    this.Stop_Marquee();
                    MessageBox.Show(this._Uploader.ResultString);
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread and touches only the uploader, no controls; the file name
        /// arrives as the RunWorkerAsync argument.
        /// </summary>
        private void _UploadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            this._Uploader.Upload_File((string)e.Argument, true);
        }

        private bool Has_Entries()
        {
            return (this._datagridview_files.Rows.Count > 0);
        }

        #endregion
       
        /// <summary>
        /// Is an overload taking event arguments, not Form.Close; it is wired to the File/Exit menu
        /// item, and setting DialogResult closes the modal dialog.
        /// </summary>
        private void Close(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region -- Private methods --
        
        /// <summary>
        /// Clears Result after showing it, so the same messages are not shown again by the next
        /// check.
        /// </summary>
        private void Display_Result()
        {
            if (_Uploader.Any_Result)
            {
                MessageBox.Show(_Uploader.ResultString);
                _Uploader.Result.Clear();
            }
        }

        /// <summary>
        /// Calls DoEvents so that the style change is painted before the blocking work starts.
        /// </summary>
        private void Start_Marquee()
        {
            _progress_bar.Style = ProgressBarStyle.Marquee;
            _progress_bar.MarqueeAnimationSpeed = 40;
            Application.DoEvents();
        }

        private void Stop_Marquee()
        {
            _progress_bar.Style = ProgressBarStyle.Continuous;
            _progress_bar.MarqueeAnimationSpeed = 0;
            Application.DoEvents();
        }

        /// <summary>
        /// Reloads only when the clicked row names a different file than _selectedfile, so repeated
        /// clicks on the same row do not read the archive again.
        /// </summary>
        private void dgwEntries_Click(object sender, DataGridViewCellEventArgs e)
        {
            if (this._datagridview_files.CurrentCell != null && this._datagridview_files[0, this._datagridview_files.CurrentCell.RowIndex].Value.ToString() != this._selectedfile)
            {
                this.Reload_Selected_Entry();
            }
            this.Set_Focus();
        }

        /// <summary>
        /// Handles Up and Down itself, moving one row and reloading it, and stops at the first or
        /// last row. Returning true stops the grid from moving a second time. Escape cancels the
        /// dialog, and other keys go to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var _process_Keys = false;
            if (msg.Msg == (int)NativeMethods.WindowMessage.WM_KEYDOWN || msg.Msg == (int)NativeMethods.WindowMessage.WM_SYSKEYDOWN)
            {
                switch (keyData)
                {
                    case Keys.Up:
                        if (this._datagridview_files.CurrentCell != null)
                        {
                            var _current = this._datagridview_files.CurrentCell.RowIndex;
                            if (_current != 0)
                            {
                                this._datagridview_files.CurrentCell = this._datagridview_files.Rows[_current - 1].Cells[0];
                                this._datagridview_files.Rows[_current - 1].Selected = true;
                                Application.DoEvents();
                                this.Reload_Selected_Entry();
                            }
                        }
                        _process_Keys = true;
                        break;
                    case Keys.Down:
                        if (this._datagridview_files.CurrentCell != null)
                        {
                            var _current = this._datagridview_files.CurrentCell.RowIndex;
                            if (_current != this._datagridview_files.RowCount - 1)
                            {
                                this._datagridview_files.CurrentCell = this._datagridview_files.Rows[_current + 1].Cells[0];
                                this._datagridview_files.Rows[_current + 1].Selected = true;
                                Application.DoEvents();
                                this.Reload_Selected_Entry();
                            }
                        }
                        _process_Keys = true;
                        break;
                    case Keys.Escape:
                        this.DialogResult = DialogResult.Cancel;
                        _process_Keys = true;
                        break;
                }
            }

            return (_process_Keys || base.ProcessCmdKey(ref msg, keyData));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region -- Windows Form Designer generated code --

        private System.ComponentModel.IContainer components;
        private StatusStrip _status_strip;
        private MenuStrip _menu_main;
        private ToolStripMenuItem _menu_file;
        private ToolStripMenuItem _menu_file_close;
        private ToolStripMenuItem _menu_tools;
        private ToolStripMenuItem _menu_year;
        private ToolStripProgressBar _progress_bar;
        private ToolStripMenuItem _menu_tools_resurrect;
        private ToolStripMenuItem _menu_tools_upload;
        private DataGridView _dgw_values;
        private DataGridView _datagridview_files;
        private SplitContainer _splitcontainer;
        private DataGridViewTextBoxColumn _dgwcolumn;
        private ToolStrip toolStrip1;
        private ToolStripButton toolButton_Resurrect;

        /// <summary>
        /// Lays out the menu, toolbar, status strip and split grids. The Resurrect menu item and
        /// the toolbar button share _Resurrect_Click, and Shown is wired to Form_Shown, which
        /// raises Opacity from the 0 set here.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormArchive));
            this._status_strip = new System.Windows.Forms.StatusStrip();
            this._progress_bar = new System.Windows.Forms.ToolStripProgressBar();
            this._menu_main = new System.Windows.Forms.MenuStrip();
            this._menu_file = new System.Windows.Forms.ToolStripMenuItem();
            this._menu_file_close = new System.Windows.Forms.ToolStripMenuItem();
            this._menu_tools = new System.Windows.Forms.ToolStripMenuItem();
            this._menu_tools_resurrect = new System.Windows.Forms.ToolStripMenuItem();
            this._menu_tools_upload = new System.Windows.Forms.ToolStripMenuItem();
            this._menu_year = new System.Windows.Forms.ToolStripMenuItem();
            this._dgw_values = new System.Windows.Forms.DataGridView();
            this._datagridview_files = new System.Windows.Forms.DataGridView();
            this._dgwcolumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._splitcontainer = new System.Windows.Forms.SplitContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolButton_Resurrect = new System.Windows.Forms.ToolStripButton();
            this._status_strip.SuspendLayout();
            this._menu_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgw_values)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._datagridview_files)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._splitcontainer)).BeginInit();
            this._splitcontainer.Panel1.SuspendLayout();
            this._splitcontainer.Panel2.SuspendLayout();
            this._splitcontainer.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // _status_strip
            //
            this._status_strip.AutoSize = false;
            this._status_strip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._progress_bar});
            this._status_strip.Location = new System.Drawing.Point(0, 478);
            this._status_strip.Name = "_status_strip";
            this._status_strip.Size = new System.Drawing.Size(645, 22);
            this._status_strip.TabIndex = 0;
            this._status_strip.Text = "_status_strip";
            //
            // _progress_bar
            //
            this._progress_bar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._progress_bar.Margin = new System.Windows.Forms.Padding(5, 5, 2, 5);
            this._progress_bar.Name = "_progress_bar";
            this._progress_bar.Size = new System.Drawing.Size(100, 12);
            //
            // _menu_main
            //
            this._menu_main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menu_file,
            this._menu_tools,
            this._menu_year});
            this._menu_main.Location = new System.Drawing.Point(0, 0);
            this._menu_main.Name = "_menu_main";
            this._menu_main.Size = new System.Drawing.Size(645, 24);
            this._menu_main.TabIndex = 35;
            this._menu_main.Text = "_menu_main";
            //
            // _menu_file
            //
            this._menu_file.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menu_file_close});
            this._menu_file.Name = "_menu_file";
            this._menu_file.Size = new System.Drawing.Size(37, 20);
            this._menu_file.Text = "&File";
            //
            // _menu_file_close
            //
            this._menu_file_close.Name = "_menu_file_close";
            this._menu_file_close.Size = new System.Drawing.Size(103, 22);
            this._menu_file_close.Text = "E&xit";
            this._menu_file_close.Click += new System.EventHandler(this.Close);
            //
            // _menu_tools
            //
            this._menu_tools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menu_tools_resurrect,
            this._menu_tools_upload});
            this._menu_tools.Name = "_menu_tools";
            this._menu_tools.Size = new System.Drawing.Size(39, 20);
            this._menu_tools.Text = "&Tools";
            //
            // _menu_tools_resurrect
            //
            this._menu_tools_resurrect.Name = "_menu_tools_resurrect";
            this._menu_tools_resurrect.Size = new System.Drawing.Size(162, 22);
            this._menu_tools_resurrect.Text = "&Resurrect";
            this._menu_tools_resurrect.Click += new System.EventHandler(this._Resurrect_Click);
            //
            // _menu_tools_upload
            //
            this._menu_tools_upload.Name = "_menu_tools_upload";
            this._menu_tools_upload.Size = new System.Drawing.Size(162, 22);
            this._menu_tools_upload.Text = "&Upload";
            this._menu_tools_upload.Click += new System.EventHandler(this._Upload_Click);
            //
            // _menu_year
            //
            this._menu_year.Name = "_menu_year";
            this._menu_year.Size = new System.Drawing.Size(44, 20);
            this._menu_year.Text = "&Year";
            //
            // _dgw_values
            //
            this._dgw_values.AllowUserToAddRows = false;
            this._dgw_values.AllowUserToDeleteRows = false;
            this._dgw_values.AllowUserToResizeColumns = false;
            this._dgw_values.AllowUserToResizeRows = false;
            this._dgw_values.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this._dgw_values.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(1, 0, 5, 0);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgw_values.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this._dgw_values.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgw_values.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dgw_values.EnableHeadersVisualStyles = false;
            this._dgw_values.Location = new System.Drawing.Point(0, 0);
            this._dgw_values.MultiSelect = false;
            this._dgw_values.Name = "_dgw_values";
            this._dgw_values.ReadOnly = true;
            this._dgw_values.RowHeadersVisible = false;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this._dgw_values.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this._dgw_values.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgw_values.Size = new System.Drawing.Size(435, 400);
            this._dgw_values.TabIndex = 21;
            this._dgw_values.TabStop = false;
            this._dgw_values.SelectionChanged += new System.EventHandler(this._dgw_values_SelectionChanged);
            //
            // _datagridview_files
            //
            this._datagridview_files.AllowUserToAddRows = false;
            this._datagridview_files.AllowUserToDeleteRows = false;
            this._datagridview_files.AllowUserToResizeColumns = false;
            this._datagridview_files.AllowUserToResizeRows = false;
            this._datagridview_files.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this._datagridview_files.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(1, 0, 5, 3);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._datagridview_files.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this._datagridview_files.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._datagridview_files.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            _dgwcolumn});
            this._datagridview_files.Dock = System.Windows.Forms.DockStyle.Fill;
            this._datagridview_files.EnableHeadersVisualStyles = false;
            this._datagridview_files.Location = new System.Drawing.Point(0, 0);
            this._datagridview_files.MultiSelect = false;
            this._datagridview_files.Name = "_datagridview_files";
            this._datagridview_files.ReadOnly = true;
            this._datagridview_files.RowHeadersVisible = false;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this._datagridview_files.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this._datagridview_files.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._datagridview_files.Size = new System.Drawing.Size(203, 400);
            this._datagridview_files.TabIndex = 12;
            this._datagridview_files.TabStop = false;
            this._datagridview_files.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgwEntries_Click);
            //
            // Column
            //
            this._dgwcolumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._dgwcolumn.HeaderText = "Date";
            this._dgwcolumn.Name = "Column";
            this._dgwcolumn.ReadOnly = true;
            //
            // _splitcontainer
            //
            this._splitcontainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitcontainer.Location = new System.Drawing.Point(0, 78);
            this._splitcontainer.Name = "_splitcontainer";
            //
            // _splitcontainer.Panel1
            //
            this._splitcontainer.Panel1.Controls.Add(this._datagridview_files);
            //
            // _splitcontainer.Panel2
            //
            this._splitcontainer.Panel2.Controls.Add(this._dgw_values);
            this._splitcontainer.Size = new System.Drawing.Size(645, 400);
            this._splitcontainer.SplitterDistance = 203;
            this._splitcontainer.SplitterWidth = 7;
            this._splitcontainer.TabIndex = 34;
            //
            // toolStrip1
            //
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButton_Resurrect});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 3, 1, 3);
            this.toolStrip1.Size = new System.Drawing.Size(645, 54);
            this.toolStrip1.TabIndex = 37;
            this.toolStrip1.Text = "toolStrip1";
            //
            // toolButton_Resurrect
            //
            this.toolButton_Resurrect.AutoSize = false;
            this.toolButton_Resurrect.AutoToolTip = false;
            this.toolButton_Resurrect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButton_Resurrect.Image = ((System.Drawing.Image)(resources.GetObject("toolButton_Resurrect.Image")));
            this.toolButton_Resurrect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolButton_Resurrect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButton_Resurrect.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.toolButton_Resurrect.Name = "toolButton_Resurrect";
            this.toolButton_Resurrect.Size = new System.Drawing.Size(42, 48);
            this.toolButton_Resurrect.Text = "Resurrect";
            this.toolButton_Resurrect.Click += new System.EventHandler(this._Resurrect_Click);
            //
            // frmArchive
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(645, 500);
            this.Controls.Add(this._splitcontainer);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this._status_strip);
            this.Controls.Add(this._menu_main);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this._menu_main;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(661, 539);
            this.Name = "frmArchive";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Archived uploads";
            this.Shown += new System.EventHandler(this.Form_Shown);
            this._status_strip.ResumeLayout(false);
            this._status_strip.PerformLayout();
            this._menu_main.ResumeLayout(false);
            this._menu_main.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgw_values)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._datagridview_files)).EndInit();
            this._splitcontainer.Panel1.ResumeLayout(false);
            this._splitcontainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitcontainer)).EndInit();
            this._splitcontainer.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
