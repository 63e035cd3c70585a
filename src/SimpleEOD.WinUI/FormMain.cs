/*
 * The main window of the uploader. The left grid lists queued files by name and status, and the
 * right grid edits the bound table of the selected file. UploaderLogic holds the queue, the
 * settings and a result list; after each call the form reads ResultString and Any_Result, and
 * ShowErrors shows and clears them. Loading and uploading run on BackgroundWorkers, but each
 * caller pumps Application.DoEvents until IsBusy is false, so every call finishes before its
 * results are read. currentFile and currentRow track the selected file, and the status strings
 * "Loaded", "Not Loaded" and "Uploaded" decide when files are saved and uploaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SimpleEOD.Logic;

using NLog;

namespace SimpleEOD.WinUI
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Shared by every handler: the queue dictionary keyed by file name, the settings, and the
        /// result messages that ShowErrors reads and then clears.
        /// </summary>
        private UploaderLogic logic;
        /// <summary>
        /// Both workers only call into logic; they return nothing, so callers read logic's result
        /// properties once IsBusy turns false.
        /// </summary>
        private BackgroundWorker queueWorker;
        private BackgroundWorker uploadWorker;
        private Color colorGray;
        /// <summary>
        /// Row tints for the three table types, handed out per master column in LoadTableColors.
        /// </summary>
        private Color colorGreen;
        private Color colorBlue;
        private Color colorPurple;
        /// <summary>
        /// Maps each master column key to its tint. PopulateDetails looks up the value in details
        /// column 1, so the dictionary indexer throws KeyNotFoundException for any key with no
        /// entry.
        /// </summary>
        private Dictionary<string, Color> tableColors;
        private string version;
        /// <summary>
        /// Key into logic.Queue for the file shown in the details grid; it stays empty until
        /// RefreshDetails first runs.
        /// </summary>
        private string currentFile;
        /// <summary>
        /// Row index in queueGrid of currentFile; SaveCurrentFile and the status writes use it.
        /// </summary>
        private int currentRow;
        /// <summary>
        /// Set when the settings dialog is canceled; only FormMain_Load's retry loop and
        /// FormMain_Shown read it.
        /// </summary>
        private bool userCanceled;

        /*-------------------------------*/
        public FormMain()
        {
            this.logic = new UploaderLogic();

            this.InitializeComponent();

            // The logger is stored in the shared TWLogger.Logger, which SaveTemplate_Click also
            // uses to log errors.
            TWLogger.Logger = LogManager.GetCurrentClassLogger();
            TWLogger.Logger.Info("EOD Uploader BEGIN");

            this.colorGray = Color.FromArgb(230, 230, 230);
            this.colorGreen = Color.FromArgb(216, 233, 215);
            this.colorBlue = Color.FromArgb(203, 227, 240);
            this.colorPurple = Color.FromArgb(220, 213, 227);

            // DoWork runs on a pool thread, so these handlers touch only logic and never the
            // grids.
            this.queueWorker = new BackgroundWorker();
            this.queueWorker.DoWork += new DoWorkEventHandler(this.QueueWorker_DoWork);
            this.uploadWorker = new BackgroundWorker();
            this.uploadWorker.DoWork += new DoWorkEventHandler(this.UploadWorker_DoWork);

            this.userCanceled = false;

            queueGrid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(200, 206, 212);
            queueGrid.DefaultCellStyle.SelectionForeColor = Color.Black;
            // Gives the file name column the same 135-pixel minimum that PopulateDetails sets on
            // the details value column.
            queueGrid.Columns[0].MinimumWidth = 135;

            this.currentFile = ""; //we use this to remember the last name for automatically saving the document on selection change
            this.currentRow = 0; //the current row index

            // Reads FileVersion from the executable's file; on any failure "1.0" is used. The
            // result goes into the title bar and the splash.
            try { version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion; } //get the application version from the assembly
            catch { version = "1.0"; }
        }

        #region Load And Close

        /*-------ONLOAD FUNCTION-------*/
        private void FormMain_Load(object sender, EventArgs e)
        {
            // The window starts at Opacity 0 from the designer, so the title is set before the
            // form is seen.
            this.Text += " " + version;

            // This must run before the first PopulateDetails, which the ReloadQueue call below
            // triggers, because PopulateDetails indexes tableColors.
            this.LoadTableColors(); //build the colors for each table

            //load the settings, if user cancels, quit
            while (this.logic.Load_Settings() == false && this.userCanceled == false)
            {
                // Each failed Load_Settings shows its errors and opens Settings. A saved dialog
                // loops again and retries Load_Settings. A canceled dialog sets userCanceled and
                // ends the loop. A wrong or canceled password leaves the flag false, so the loop
                // repeats.
                this.ShowErrors();
                this.Settings_Click(sender, e);
            }

            //continue loading if user has not quit
            if (this.userCanceled == false)
            {
                // Status labels and the details ReadOnly flag are set before any file is bound.
                this.UpdateStatusBar();
                this.ReloadQueue(sender, e);
            }

            //show the splash form
            this.ShowSplash(version, true); 
        }

        //exit the program if user canceled
        private void FormMain_Shown(object sender, EventArgs e)
        {
            // The form becomes visible only after Load has finished. If the user canceled the
            // settings loop, Close runs instead; with an empty queue grid, AnyNotUploaded is false
            // and closing goes straight to Delete_Old_Files.
            if (this.userCanceled == false)
            {
                Application.DoEvents();
                this.Opacity = 1.0;
                Application.DoEvents();
                // Puts the caret on the value cell of the first detail row once the window is
                // visible.
                this.SelectFirstDetailRow();
            }
            else { this.Close(); }
        }

        /*-------ONCLOSE FUNCTION-------*/
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any row not marked "Uploaded" triggers the prompt. Cancel keeps the window open. Yes
            // runs UploadAll and also keeps the window open, so the user must close again
            // afterwards. No falls through to Delete_Old_Files and the window closes.
            if (this.AnyNotUploaded() == true)
            {
                this.SaveCurrentFile();
                DialogResult result = MessageBox.Show("Some files have not been uploaded. Upload them before closing?", "Unsaved Data", MessageBoxButtons.YesNoCancel);

                /*-------CANCELED CLOSING-------*/
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                /*-------SAVE BEFORE QUITING-------*/
                else if (result == DialogResult.Yes)
                {
                    // The FormClosingEventArgs is passed on as a plain EventArgs; UploadAll_Click
                    // does not read it.
                    this.UploadAll_Click(sender, e);
                    e.Cancel = true;
                    return;
                }
                this.logic.Delete_Old_Files();
            }
            else { this.logic.Delete_Old_Files(); } //delete old files
        }
        #endregion

        #region Splash Form
        /*-------SPLASH DIALOG-------*/
        private void ShowSplash(string version, bool autoClose)
        {
            // ShowDialog blocks until the splash closes; autoClose is true at startup and false
            // from About.
            FormSplash splash = new FormSplash(version, autoClose);
            splash.ShowDialog();
        }
        #endregion

        #region Queue Tools
        /*-------RELOAD THE QUEUE-------*/
        private void ReloadQueue(object sender, EventArgs e)
        {
            // An empty name matches no row, so PopulateQueue leaves selectedIndex at 0 and the
            // first file is selected.
            this.LoadQueue("");
        }

        /*-------RELOAD THE QUEUE AND SELECT THE ROW THAT MATCHES THE FILENAME-------*/
        private void LoadQueue(string fileName)
        {
            queueGrid.Focus();

            //make sure we are not busy (data is loading)
            if (this.queueWorker.IsBusy == true)
            {
                // RunWorkerAsync throws InvalidOperationException while a worker is still busy, so
                // any earlier load is drained first.
                while (this.queueWorker.IsBusy == true) { Application.DoEvents(); }
            }

            //load the queue in another thread
            this.queueWorker.RunWorkerAsync();

            //need to make sure we are not busy
            while (this.queueWorker.IsBusy == true) { Application.DoEvents(); }

            //if there was any errors, show error
            this.ShowErrors();

            //only start populating if there is at least 1 record
            if (this.logic.Queue.Count > 0){ this.PopulateQueue(fileName); }
            else { this.ClearQueue(); }
            
            //focus the datagrid
            this.FocusDetails();
        }

        /*-------LOAD QUEUE-------*/
        private void QueueWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Fills logic.Queue; errors go into logic.Result for the ShowErrors call in LoadQueue.
            this.logic.Load_Queue();
        }

        /*-------POPULATE THE QUEUE DATAGRIDVIEW-------*/
        private void PopulateQueue(string fileName)
        {
            // Rows follow the dictionary's enumeration order. selectedIndex is the position of the
            // key equal to fileName, else 0; for example, with keys A, B, C and fileName "B" it
            // becomes 1.
            queueGrid.Rows.Clear();

            int index = 0;
            int selectedIndex = 0;

            foreach (KeyValuePair<string, QueueContents> pair in this.logic.Queue)
            {
                queueGrid.Rows.Add(new object[] { pair.Key, pair.Value.Status });
                if (pair.Key == fileName) { selectedIndex = index; }
                index++;
            }

            // CurrentCell must be set before RefreshDetails, because RefreshDetails takes
            // currentRow and currentFile from it.
            if (queueGrid.RowCount > 0) 
            { 
                queueGrid.CurrentCell = queueGrid.Rows[selectedIndex].Cells[0];
                queueGrid.Rows[selectedIndex].Selected = true;
            }

            Application.DoEvents();
            this.RefreshDetails();
        }

        /*-------BUTTON: REFRESH LIST-------*/
        private void RefreshList_Click(object sender, EventArgs e)
        {
            // Clears logic's queue and both grids before the reload, so nothing from the old queue
            // remains bound.
            this.ClearQueue();
            this.ReloadQueue(sender, e);
        }

        /*-------CLEAR THE QUEUE DATAGRIDVIEW-------*/
        private void ClearQueue()
        {
            queueGrid.Focus();

            // The details grid binds to a table owned by a queue entry, so its DataSource is
            // dropped below as well.
            this.logic.Clear_Queue();

            queueGrid.Rows.Clear();
            detailsGrid.DataSource = null;

            Application.DoEvents();
            this.FocusDetails();
        }
        #endregion

        #region Queue Button Toolstrip
        /*-------BUTTON: UPLOAD ALL-------*/
        private void UploadAll_Click(object sender, EventArgs e)
        {
            // Pending edits are written first so the status checks below see saved files.
            this.SaveCurrentFile(); //save the file first

            if (this.AnyNotUploaded() == true)
            {
                // AnyNotUploaded returned true, so row 0 exists. The batch runs only when the
                // first row is "Loaded" and the user confirms.
                if ((queueGrid[1, 0].Value.ToString() == "Loaded") && (MessageBox.Show("Are you sure?", "Upload All", MessageBoxButtons.YesNo) == DialogResult.Yes))
                {
                    this.StartProgress();

                    // Each row is selected so RefreshDetails loads it and copies its status into
                    // the grid. The loop stops at the first row that is not "Loaded" or that fails
                    // to upload; with statuses Loaded, Loaded, Not Loaded, Loaded, rows 0 and 1
                    // are uploaded and it stops at row 2.
                    for (int i = 0; i < queueGrid.Rows.Count; i++) //look for status loaded
                    {
                        queueGrid.CurrentCell = queueGrid.Rows[i].Cells[0];
                        queueGrid.Rows[i].Selected = true;

                        Application.DoEvents();
                        this.QueueSelectionChanged();

                        if (queueGrid[1, i].Value.ToString() != "Loaded") { break; } //if any of the lines couldn't be uploaded, then break out of the loop
                        
                        //upload it
                        if (this.uploadWorker.IsBusy == true) { while (this.uploadWorker.IsBusy == true) { Application.DoEvents(); }}
                        // The worker gets the file name from column 0 as its argument.
                        this.uploadWorker.RunWorkerAsync(queueGrid[0, i].Value.ToString());
                        while (this.uploadWorker.IsBusy == true) { Application.DoEvents(); }

                        // A failed upload leaves its message in logic.Result, so the check after
                        // the loop shows it instead of reloading.
                        if (this.logic.ResultString != "Uploaded") { break; }

                        // Result is cleared after each success so the next ResultString reflects
                        // only the next upload.
                        queueGrid[1, i].Value = this.logic.ResultString; //its updated, now show it!
                        this.logic.Result.Clear();

                        Application.DoEvents();
                    }
                    
                    // An empty Result means every attempted upload succeeded, so the queue is
                    // reloaded; otherwise the leftover message is shown and cleared.
                    if (this.logic.Any_Result == false) { this.ReloadQueue(sender, e); }
                    else { this.ShowErrors(); } //check for errors from the first value

                    this.StopProgress();
                }
            }
            else { MessageBox.Show("There is nothing to upload.", "Upload All", MessageBoxButtons.OK);}

            this.FocusDetails();
        }

        /*-------UPLOAD THE FILE IN THE BACKGROUND-------*/
        private void UploadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the file name comes from RunWorkerAsync's argument.
            this.logic.Upload_File((string)e.Argument, false);
        }
        #endregion

        #region Queue Selected Row Toolstrip
        /*-------BUTTON: UPLOAD THE CURRENT FILE -------*/
        private void UploadSelected_Click(object sender, EventArgs e)
        {
            this.SaveCurrentFile(); //save the file first

            //only if the file is loaded
            if (queueGrid.CurrentCell != null && queueGrid[1, this.currentRow].Value.ToString() == "Loaded") 
            {
                // Only the row at currentRow is uploaded, and only when its status is "Loaded";
                // edited rows must be saved to "Loaded" first.
                this.StartProgress();

                if (this.uploadWorker.IsBusy == true) { while (this.uploadWorker.IsBusy == true) { Application.DoEvents(); }}
                // This is the same drain-then-run-then-wait pattern as UploadAll, so ResultString
                // is final when read below.
                this.uploadWorker.RunWorkerAsync(queueGrid[0, this.currentRow].Value.ToString());
                while (this.uploadWorker.IsBusy == true) { Application.DoEvents(); }

                // ReloadQueue then rebuilds the grid from logic.Queue, so this value lasts only
                // until then.
                queueGrid[1, this.currentRow].Value = this.logic.ResultString; //its updated, now show it!

                Application.DoEvents();
                this.ReloadQueue(sender, e);

                this.StopProgress();
            }
        }
        #endregion

        #region Queue Selection
        /*-------CHECK TO SEE IF ANY OF THE FILES ARE NOT UPLOADED -------*/
        private bool AnyNotUploaded()
        {
            // Returns true at the first row whose status is not "Uploaded". An empty grid returns
            // false; statuses Uploaded, Not Loaded give true.
            bool anyNotUploaded = false; //assume these are all uploaded
            for (int i = 0; i < queueGrid.Rows.Count; i++) //look for status not uploaded
            {
                if (queueGrid[1, i].Value.ToString() != "Uploaded") { anyNotUploaded = true; break; }
            }

            return anyNotUploaded;
        }

        /*-------REFRESH ON SELECT DATACELL-------*/
        private void QueueGrid_Click(object sender, EventArgs e)
        {
            // Acts only when the clicked row holds a different file than currentFile, so clicking
            // the shown file again does not reload it.
            if (queueGrid.CurrentCell != null)
            {
                if (queueGrid[0, queueGrid.CurrentCell.RowIndex].Value.ToString() != this.currentFile)
                {
                    // currentRow still points at the previous file here, since RefreshDetails has
                    // not run yet. That file is saved unless it is still "Loaded".
                    if (queueGrid[1, this.currentRow].Value.ToString() != "Loaded") { this.SaveCurrentFile(); }
                    this.QueueSelectionChanged(); 
                }
            }
            this.FocusDetails();
        }

        /*-------REFRESH ON SELECTION CHANGE-------*/
        private void QueueSelectionChanged()
        {
            // Any selection change goes through RefreshDetails.
            this.RefreshDetails();
        }
        #endregion

        #region Details Data Entry
        /*-------BEGIN EDIT OF DATACELL-------*/
        private void DetailsGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            //check to see if the current cell is dirty and update it in the queue
            if (detailsGrid.IsCurrentCellDirty == true)
            {
                // Commit pushes the typed value into the bound table at once, so a save triggered
                // by another action sees it even if the cell is still being edited.
                queueGrid[1, this.currentRow].Value = "Not Loaded"; //update not loaded mark on the current file, that needs to be resaved
                detailsGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Column 1 holds the master column key and column 0 the entry. On a failed Validate_Entry,
        /// the file's status in logic becomes the message and Result is left uncleared for the next
        /// ShowErrors; on success, column 0 is replaced by the returned value.
        /// </summary>
        private void DetailsGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            queueGrid[1, this.currentRow].Value = "Not Loaded"; //Mono raises no CurrentCellDirtyStateChanged while typing, so mark the file here too
            //immediately attempt to autocomplete
            string value = this.logic.Validate_Entry(detailsGrid[1, detailsGrid.CurrentCell.RowIndex].Value.ToString(), detailsGrid[0, detailsGrid.CurrentCell.RowIndex].Value.ToString());

            //if invalid, mark the file status
            if (this.logic.Any_Result == true) { this.logic.Queue[this.currentFile].Status = this.logic.ResultString; }
            //if valid, lets make sure we are fully qualified
            else { detailsGrid[0, detailsGrid.CurrentCell.RowIndex].Value = value; }
        }

        /*-------REFRESH THE DATA ENTRY FORM-------*/
        private void RefreshDetails()
        {
            if (queueGrid.CurrentCell != null) //check in case duplicate files
            {
                // This is the only place that sets currentRow and currentFile; later saves and
                // status writes use them.
                this.currentRow = queueGrid.CurrentCell.RowIndex;
                this.currentFile = queueGrid[0, this.currentRow].Value.ToString();
                // A file's table is read from disk only while it has no rows, so reselecting a
                // file keeps its unsaved edits. Load_File's ResultString becomes that file's
                // status.
                if (this.logic.Queue[this.currentFile].Table.Rows.Count == 0)
                {
                    this.logic.Load_File(this.currentFile); //load this file
                    this.logic.Queue[this.currentFile].Status = this.logic.ResultString;
                }
                // Copies logic's status for the file into the queue grid before binding its table.
                this.UpdateSelectedStatus();
                this.PopulateDetails();
            }
            else { detailsGrid.DataSource = null; }
            // Runs even when nothing is bound; then it only focuses the details grid.
            this.SelectFirstDetailRow();
        }

        /*-------MAKE SURE ONLY THE VALUE COLUMN ALLOWS SELECTION-------*/
        private void DetailsGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is the editable value, so a click on the key column 1 moves the caret back
            // to column 0 of the same row.
            if (detailsGrid.CurrentCell != null && detailsGrid.CurrentCell.ColumnIndex != 0)
            {
                detailsGrid.CurrentCell = detailsGrid.Rows[detailsGrid.CurrentCell.RowIndex].Cells[0];
            }
        }

        //make sure only cell zero is selected
        private void DetailsGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Catches selection moved by keyboard or code, which CellClick does not see. Setting
            // CurrentCell raises this event again, but the column is then 0, so it stops.
            if (detailsGrid.CurrentCell != null && detailsGrid.CurrentCell.ColumnIndex != 0)
            {
                detailsGrid.CurrentCell = detailsGrid.Rows[detailsGrid.CurrentCell.RowIndex].Cells[0];
            }
        }

        /*-------POPULATE THE DATA ENTRY FORM-------*/
        private void PopulateDetails()
        {
            // Columns come from the bound table: column 0 holds the value and column 1 the master
            // column key used for colouring and validation.
            detailsGrid.DataSource = this.logic.Queue[this.currentFile].Table; 

            detailsGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells; 
            detailsGrid.Columns[0].DefaultCellStyle.BackColor = SystemColors.Control;
            detailsGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            
            // Matches the 135-pixel minimum on the queue grid's first column.
            detailsGrid.Columns[0].MinimumWidth = 135;

            //set the color for each table
            bool alternate = false;
            // Even rows (0, 2, 4) take their table's tint through the key in column 1, and odd
            // rows use the plain Control colour. For example, row 0 with a Sales key is green, row
            // 1 is plain, and row 2 takes its own table's tint.
            for (int i = 0; i <= detailsGrid.RowCount - 1; i++)
            {
                if (alternate == false)
                {
                    detailsGrid[0, i].Style.BackColor = this.tableColors[detailsGrid[1, i].Value.ToString()];
                    detailsGrid[1, i].Style.BackColor = this.tableColors[detailsGrid[1, i].Value.ToString()];
                    alternate = true;

                }
                else 
                {
                    detailsGrid[0, i].Style.BackColor = SystemColors.Control;
                    detailsGrid[1, i].Style.BackColor = SystemColors.Control;
                    alternate = false; 
                }
            }
        }

        /*-------BUILD THE COLOR FOR EACH TABLE-------*/
        private void LoadTableColors()
        {
            // Built once at load from Master_Columns. The switch has no default, so columns of any
            // other table type get no entry.
            this.tableColors = new Dictionary<string, Color>();
            foreach (KeyValuePair<string, Column> column in this.logic.Master_Columns)
            {
                switch (column.Value.Table_Type)
                {
                    case TableType.Sales:
                        this.tableColors.Add(column.Key, this.colorGreen);
                        break;
                    case TableType.Prod:
                        this.tableColors.Add(column.Key, this.colorBlue);
                        break;
                    case TableType.EOD:
                        this.tableColors.Add(column.Key, this.colorPurple);
                        break;
                }
            }
        }
        #endregion

        #region Settings
        /*-------BUTTON: SETTINGS-------*/
        private void Settings_Click(object sender, EventArgs e)
        {
            // Saved first because a successful settings change reloads the queue.
            this.SaveCurrentFile();

            bool cancel = false;
            // An empty password skips the prompt. A wrong password or a canceled prompt skips the
            // settings dialog without setting userCanceled.
            if (this.logic.Settings_Password != "")
            {
                FormInput passwordForm = new FormInput("Password", "Please specify the settings password.");
                if (passwordForm.ShowDialog() == DialogResult.OK)
                {
                    if (passwordForm.Value != this.logic.Settings_Password)
                    {
                        MessageBox.Show("Invalid password.");
                        cancel = true;
                    }
                }
                else
                {
                    cancel = true;
                }
            }

            if (cancel == false)
            {
                FormSettings settingsForm = new FormSettings(this.logic);
                // OK passes every dialog value to Save_Settings; success refreshes the status bar
                // and reloads the queue, and failure shows the errors. Cancel sets userCanceled.
                if (settingsForm.ShowDialog() == DialogResult.OK)
                {
                    if (this.logic.Save_Settings(settingsForm.Server_URL, settingsForm.Store_ID, settingsForm.Store_Password, settingsForm.Files_Directory, settingsForm.Use_Default_Directory, settingsForm.Auto_Upload, settingsForm.Upload_Time, settingsForm.Allow_Editing, settingsForm.Settings_Password) == true) 
                    { 
                        this.UpdateStatusBar();
                        this.ReloadQueue(sender, e);
                    }
                    else { this.ShowErrors(); }
                }
                else { this.userCanceled = true; }
            }

            this.FocusDetails();
        }

        /*-------UPDATE STATUS BAR LABELS-------*/
        private void UpdateStatusBar()
        {
            // Also switches the details grid to read-only whenever Allow_Editing is false.
            storeIdLabel.Text = this.logic.Store_ID;
            if (this.logic.Use_Default_Directory == true){ queueFolderLabel.Text = "Default Folder"; }
            else { queueFolderLabel.Text = this.logic.Files_Directory; }
            detailsGrid.ReadOnly = !this.logic.Allow_Editing;

            Application.DoEvents();
        }

        //focus the first row in the details view
        private void SelectFirstDetailRow()
        {
            // With no detail rows, only focus is moved.
            if (detailsGrid.RowCount > 0)
            {
                detailsGrid.CurrentCell = detailsGrid.Rows[0].Cells[0];
                detailsGrid.Rows[0].Selected = true;
            }
            detailsGrid.Focus();
            Application.DoEvents();
        }
        /// <summary>
        /// DoEvents lets the focus change paint before the handler continues.
        /// </summary>
        private void FocusDetails()
        {
            detailsGrid.Focus();
            Application.DoEvents();
        }
        #endregion

        #region Saving And Errors
        /*-------SAVE THE FILE IF NESSESARY-------*/
        private void SaveCurrentFile()
        {
            queueGrid.Focus();

            // A file is written for any status other than "Loaded", then logic's status is copied
            // back to the grid. IO and access errors are shown; any other exception, such as
            // indexing an empty grid before any file is selected, is ignored.
            try
            {
                //save the file
                if (queueGrid[1, this.currentRow].Value.ToString() != "Loaded") { this.logic.Save_File(this.currentFile); }
                this.UpdateSelectedStatus();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                MessageBox.Show(ex.Message, "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch
            {
            }

            this.FocusDetails();
        }

        /*-------NEW FILE BUTTON-------*/
        private void NewFile_Click(object sender, EventArgs e)
        {
            // FormDate supplies the file name. An archived name can be restored and selected, a
            // queued name is only selected, and any other name is created and then selected.
            if (this.logic.Allow_Editing == true)
            {
                this.SaveCurrentFile();

                FormDate fd = new FormDate(); //build the dialog to get the new date
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    if (this.logic.Is_Archived(fd.File_Name))
                    {
                        if (MessageBox.Show("This file has been archived. Do you want to restore it?", "Archived File", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            this.logic.Resurrect_File(fd.File_Name);
                            Application.DoEvents();
                            this.LoadQueue(fd.File_Name);
                        }
                    }
                    else if (this.logic.Is_In_Queue(fd.File_Name)) { this.LoadQueue(fd.File_Name); }
                    else
                    {
                        this.logic.Create_New_File(fd.File_Name);
                        this.LoadQueue(fd.File_Name);
                    }
                }
            }
            else { MessageBox.Show("This is read only. Editing is not allowed."); }

            this.FocusDetails();
        }

        /*-------ANY ERRORS, SHOW IT AND CLEAR IT-------*/
        private void ShowErrors()
        {
            // Shows all pending messages joined in ResultString once, then clears them so later
            // checks of Any_Result start empty.
            if (this.logic.Any_Result  == true) 
            {
               MessageBox.Show(this.logic.ResultString, "Upload Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
               this.logic.Result.Clear(); 
            }
        }

        /*-------UPDATE THE STATUS OF THE SELECTED ROW-------*/
        private void UpdateSelectedStatus()
        {
            // currentFile must be a key in logic.Queue here, or the indexer throws.
            queueGrid[1, this.currentRow].Value = this.logic.Queue[this.currentFile].Status;
        }
        #endregion

        #region Progress Bar
        /*-------START PROGRESS BAR-------*/
        private void StartProgress()
        {
            //switch the progress bar to marquee
            progressBar.Style = ProgressBarStyle.Marquee;
            // Marquee speed 40 animates the bar while a handler blocks; DoEvents repaints it.
            // StopProgress sets the speed back to 0.
            progressBar.MarqueeAnimationSpeed = 40;
            Application.DoEvents();
        }

        /*-------STOP PROGRESS BAR-------*/
        private void StopProgress()
        {
            //restore the progress bar settings
            progressBar.Style = ProgressBarStyle.Continuous;
            progressBar.MarqueeAnimationSpeed = 0;
            Application.DoEvents();
        }
        #endregion

        //save button
        private void SaveFile_Click(object sender, EventArgs e)
        {
            // Saves only when the current file's status is not "Loaded", like every other caller
            // of SaveCurrentFile.
            this.SaveCurrentFile();
        }

        #region Import

        /*-------IMPORT DIALOG-------*/
        private void Import_Click(object sender, EventArgs e)
        {

            // The chosen CSV is placed in Files_Directory under its own name and then selected in
            // the reloaded queue.
            OpenFileDialog ofd = new OpenFileDialog() //asks for the file to import
            {
                Title = "Select File",
                CheckFileExists = true,
                CheckPathExists = true,
                DefaultExt = "csv",
                Filter = "CSV Files (*.csv)|*.csv",
                FilterIndex = 2,
                RestoreDirectory = true,
                ReadOnlyChecked = true,
                ShowReadOnly = true
            };

            //get the file, then copy it to the right place, possibly replacing an existing file
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The target path is Files_Directory, a backslash and the name; the check below
                // compares it to the chosen path as an exact string.
                string fileName = Path.GetFileName(ofd.FileName); //set the file name without directory

                //make sure the selected file is not already in the right place
                if (ofd.FileName !=  this.logic.Files_Directory + @"\" + fileName)
                {
                    //check if the file exists
                    if (File.Exists(this.logic.Files_Directory + @"\" + fileName))
                    {
                        //delete the file so we can save the new one in its place
                        File.Delete(this.logic.Files_Directory + @"\" + fileName);
                        Application.DoEvents();
                    }

                    // Any existing target was deleted above because File.Move and two-argument
                    // File.Copy fail when the destination exists. Yes moves the source file and No
                    // copies it.
                    if (MessageBox.Show("Do you want to move the file instead of copying it?",
                                                "Import File",
                                                MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        File.Move(ofd.FileName, this.logic.Files_Directory + @"\" + fileName);
                    }
                    else { File.Copy(ofd.FileName, this.logic.Files_Directory + @"\" + fileName); }

                }
                else { MessageBox.Show("The selected file is already in the queue folder."); }
                
                Application.DoEvents();
                // The imported file is selected when a queue key equals its name; otherwise the
                // first row is selected.
                this.LoadQueue(fileName);
            }
        }

        /*-------ABOUT DIALOG-------*/
        private void About_Click(object sender, EventArgs e)
        {
            // Passes false, so the splash stays open until the user closes it.
            this.ShowSplash(version, false);
            this.FocusDetails();
        }
        #endregion

        #region CUT COPY PASTE CLOSE

        /*-------PASTE THE DATA-------*/
        private void Paste(object sender, EventArgs e)
        {
            // Setting a cell's Value from code does not raise the edit events, so the "Not Loaded"
            // mark and validation from CellEndEdit are repeated here.
            if (this.logic.Allow_Editing == true)
            {
                if (Clipboard.ContainsText()) 
                {
                    queueGrid[1, this.currentRow].Value = "Not Loaded"; //update not loaded mark on the current file, that needs to be resaved
                    // Clipboard text replaces the value in column 0 of the current detail row.
                    detailsGrid[0, detailsGrid.CurrentCell.RowIndex].Value = Clipboard.GetText();

                    //immediately attempt to autocomplete
                    string result = this.logic.Validate_Entry(detailsGrid[1, detailsGrid.CurrentCell.RowIndex].Value.ToString(), detailsGrid[0, detailsGrid.CurrentCell.RowIndex].Value.ToString());

                    //if invalid, mark the file status
                    if (this.logic.Any_Result == true) { this.logic.Queue[this.currentFile].Status = this.logic.ResultString; }
                    //if valid, lets make sure we are fully qualified
                    else { detailsGrid[0, detailsGrid.CurrentCell.RowIndex].Value = result; }
                }
            }
        }

        /*-------COPY THE DATA-------*/
        private void Copy(object sender, EventArgs e)
        {
            // Copies column 0 of the current detail row as plain text.
            Clipboard.SetDataObject(detailsGrid[0, detailsGrid.CurrentCell.RowIndex].Value.ToString()); //no need to check for a selection, because its readonly
        }

        /*-------EXIT THE APPLICATION-------*/
        private void Exit(object sender, EventArgs e)
        {
            // Close raises FormClosing, which may prompt to upload and cancel the close.
            this.Close();
        }
        #endregion

        #region Delete And Archive
        /*-------MENU: DELETE FILE-------*/
        private void DeleteSelected_Click(object sender, EventArgs e)
        {
            // The Delete key in ProcessCmdKey calls the same method.
            this.DeleteSelectedFile();
        }

        /*-------DELETE THE SELECTED FILE-------*/
        private void DeleteSelectedFile()
        {
            // Saves first, then deletes the selected file after confirmation and reloads with the
            // first row selected. Read-only mode only shows a message.
            if (this.logic.Allow_Editing == true)
            {
                this.SaveCurrentFile();

                if (queueGrid.CurrentCell != null)
                {
                    if (MessageBox.Show("Are you sure you want to delete the selected file?",
                                                "Delete File",
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        this.logic.Delete_File(this.currentFile, true);
                        this.LoadQueue("");
                    }
                }
            }
            else { MessageBox.Show("This is read only. Editing is not allowed."); }

            this.FocusDetails();
        }

        /*-------MENU: ARCHIVE THE SELECTED FILE-------*/
        private void ArchiveSelected_Click(object sender, EventArgs e)
        {
            // Same flow as delete, but Archive_File moves the file out of the queue so it can
            // later be restored.
            if (this.logic.Allow_Editing == true)
            {
                this.SaveCurrentFile();
  
                if (queueGrid.CurrentCell != null)
                {
                    if (MessageBox.Show("Are you sure you want to archive the selected file?",
                                                "Archive Selected File",
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        this.logic.Archive_File(this.currentFile, true);
                        this.LoadQueue("");
                    }
                }
            }
            else { MessageBox.Show("This is read only. Editing is not allowed."); }

            this.FocusDetails();
        }

        /*-------SHOW THE ARCHIVE DIALOG-------*/
        private void OpenArchived_Click(object sender, EventArgs e)
        {
            this.SaveCurrentFile();

            // The dialog shares logic and tableColors. On OK with a non-empty Resurected_File, the
            // queue is reloaded and that file selected.
            FormArchive archiveForm = new FormArchive(this.logic, this.tableColors);

            if (archiveForm.ShowDialog() == DialogResult.OK && archiveForm.Resurected_File != "") { this.LoadQueue(archiveForm.Resurected_File); }

            this.FocusDetails();
        }
        #endregion

        #region CVS Template Saving
        /*-------SHOW THE TEMPLATE DIALOG-------*/
        private void SaveTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                // The suggested name carries Template_Version. Replacing an existing file needs a
                // No-free answer, and any exception is shown and logged.
                using (SaveFileDialog sfd = new SaveFileDialog()) //asks for where to save
                {
                    sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    sfd.FilterIndex = 1;
                    sfd.RestoreDirectory = true;
                    sfd.FileName = "EOD Template v" + this.logic.Template_Version + ".csv";

                    if (sfd.ShowDialog() == DialogResult.OK) //user chose a path
                    {
                        bool skipWrite = false;
                        if (File.Exists(sfd.FileName) == true)
                        {
                            if (MessageBox.Show("The file already exists. Do you want to replace it?",
                                                "File Exists",
                                                MessageBoxButtons.YesNo) == DialogResult.No) { skipWrite = true; }
                        }

                        if (skipWrite == false)
                        {
                            // The template text comes entirely from logic.CSV_Template.
                            File.WriteAllText(sfd.FileName, this.logic.CSV_Template());
                            Application.DoEvents();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                TWLogger.Logger.Error(ex.ToString());
            }

            this.FocusDetails();
        }
        #endregion

        //handle any key shortcuts
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only key-down messages are handled. Right and Left become Tab and Shift+Tab through
            // SendKeys, which move focus. Delete removes the selected queue file wherever focus
            // is.
            bool result = false;

            if (msg.Msg == (int)NativeMethods.WindowMessage.WM_KEYDOWN || msg.Msg == (int)NativeMethods.WindowMessage.WM_SYSKEYDOWN)
            {
                switch (keyData)
                {
                    case Keys.Right:
                        SendKeys.Send("{TAB}");
                        result = true;
                        break;
                    case Keys.Left:
                        SendKeys.Send("+{TAB}");
                        result = true;
                        break;
                    case Keys.Tab | Keys.Shift:
                        SendKeys.Send("+{TAB}");
                        result = true;
                        break;
                    case Keys.Tab:
                        SendKeys.Send("{TAB}");
                        result = true;
                        break;
                    case Keys.Delete:
                        this.DeleteSelectedFile();
                        result = true;
                        break;
                }
            }

            // Handled keys stop here; returning true keeps them from reaching the focused control.
            if (result) { return result; }

            // Unhandled keys go to the base, which also processes the menu shortcut keys.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
