/*
 * Window tests that drive FormMain, FormSettings, FormSplash and FormArchive the way a user would,
 * then check grids, files on disk and what a stub server received. Each test gets its own
 * temporary folder and StubServer, and reaches private controls by field name or by control Name.
 * Inside Ui.Run, handlers from Ui.When, replies from Ui.Answer and files from Ui.ChooseFile are
 * set up before the click that opens the modal window, since PerformClick does not return until
 * that window closes; the list Ui.Answer returns then holds the message texts shown, in order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SimpleEOD.Logic;
using SimpleEOD.WinUI;
using Xunit;

namespace SimpleEOD.Tests
{
    // Window tests: run under xvfb-run, as README says.
    public class FormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test starts with an empty folder and a
        /// fresh server.
        /// </summary>
        private readonly TestFolder folder = new TestFolder();
        private readonly StubServer server = new StubServer();
        /// <summary>
        /// A queued file with the standard header and values, which the details grid shows as 12,
        /// 1234.50 and 3.
        /// </summary>
        private readonly string csv = TestFolder.Csv(TestFolder.Header, TestFolder.Values);

        /// <summary>
        /// The server is stopped before the folder is removed.
        /// </summary>
        public void Dispose()
        {
            server.Dispose();
            folder.Dispose();
        }

        private FormMain NewMain()
        {
            var main = new FormMain();
            // The private logic is pointed at the test folder before Show, because showing the
            // window is what loads settings and the queue.
            folder.Point(Private.Get<UploaderLogic>(main, "logic"));
            return main;
        }

        // The main window as it opens with saved settings; the splash closes itself.
        private FormMain OpenMain(string settingsPassword = "", bool allowEditing = true)
        {
            // Settings saved beforehand keep the first-start settings dialog from appearing,
            // unlike NewMain alone in the first test.
            folder.Logic().Save_Settings(server.Url, StubServer.StoreId, StubServer.Password, "", true, false, DateTime.Today, allowEditing, settingsPassword);
            FormMain main = NewMain();
            main.Show();
            // Pumping gives the opening work time to run before the test acts.
            Ui.Pump(300);
            return main;
        }

        private static T Field<T>(Form form, string name)
        {
            return Private.Get<T>(form, name);
        }

        private static string[] Rows(DataGridView grid)
        {
            // Joins each row's cell values with a bar, so a queue row reads name|Loaded and a null
            // cell becomes an empty part.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
        }

        /// <summary>
        /// Without settings the dialog opens first; after OK only today's file is listed, not the
        /// fifteen-day-old one, and its values fill the editable details grid.
        /// </summary>
        [Fact]
        public void First_start_asks_for_the_settings_then_lists_the_queue()
        {
            // WriteQueued takes a number of days before today and returns the file name.
            string name = folder.WriteQueued(0, csv);
            folder.WriteQueued(15, csv);
            Ui.Run(() =>
            {
                FormMain main = NewMain();
                Ui.When("FormSettings", f =>
                {
                    f.Controls["_textBoxServerURL"].Text = server.Url;
                    f.Controls["_textBoxStoreID"].Text = StubServer.StoreId;
                    f.Controls["_textBoxStorePassword"].Text = StubServer.Password;
                    ((CheckBox)f.Controls["_checkBoxUseDefaultDirectory"]).Checked = true;
                    ((CheckBox)f.Controls["_checkBoxAllowEditing"]).Checked = true;
                    Ui.Click(f, "_buttonOK");
                });
                string splash = null;
                Ui.When("FormSplash", f => splash = f.Controls["_labelVersion"].Text, 100);

                main.Show();
                Ui.Pump(300);

                Assert.StartsWith("Version ", splash);
                Assert.False(Application.OpenForms.OfType<FormSplash>().Any());
                // The saved settings file must not hold a plain <Settings element.
                Assert.DoesNotContain("<Settings", File.ReadAllText(folder.Path + "Settings.xml"));
                Assert.Equal(StubServer.StoreId, Field<ToolStripStatusLabel>(main, "storeIdLabel").Text);
                Assert.Equal("Default Folder", Field<ToolStripStatusLabel>(main, "queueFolderLabel").Text);

                Assert.Equal(new[] { name + "|Loaded" }, Rows(Field<DataGridView>(main, "queueGrid")));
                DataGridView details = Field<DataGridView>(main, "detailsGrid");
                // Rows are value then field name, with amounts shown to two decimals.
                Assert.Equal(new[] { "12|Store Name", "1234.50|Sale Rain", "3|Number of New Customers" }, Rows(details));
                Assert.Equal(Color.FromArgb(220, 213, 227), details[0, 0].Style.BackColor);
                Assert.False(details.ReadOnly);

                // Closing asks whether to upload pending files first; No lets it close.
                Ui.Answer(DialogResult.No);
                main.Close();
            });
        }

        /// <summary>
        /// Cancelling the first-start settings disposes the main window and writes no settings
        /// file.
        /// </summary>
        [Fact]
        public void Cancel_on_first_start_quits()
        {
            Ui.Run(() =>
            {
                FormMain main = NewMain();
                Ui.When("FormSettings", f => Ui.Click(f, "_buttonCancel"));

                main.Show();
                Ui.Pump(500);

                Assert.True(main.IsDisposed);
                Assert.False(File.Exists(folder.Path + "Settings.xml"));
            });
        }

        /// <summary>
        /// Each Test click reports on the values typed at that moment: success, the server's error
        /// for a bad password, and some non-success message for a port that refuses connections.
        /// </summary>
        [Fact]
        public void The_settings_dialog_tests_the_credentials_on_the_server()
        {
            Ui.Run(() =>
            {
                UploaderLogic logic = folder.Logic();
                var settings = new FormSettings(logic);
                settings.Show();
                settings.Controls["_textBoxServerURL"].Text = server.Url;
                settings.Controls["_textBoxStoreID"].Text = StubServer.StoreId;
                var answer = settings.Controls["_labelTest"];

                settings.Controls["_textBoxStorePassword"].Text = StubServer.Password;
                Ui.Click(settings, "_buttonTest");
                Assert.Equal("success", answer.Text);

                settings.Controls["_textBoxStorePassword"].Text = "wrong";
                Ui.Click(settings, "_buttonTest");
                Assert.Equal("error: invalid store id or password", answer.Text);

                settings.Controls["_textBoxServerURL"].Text = "http://127.0.0.1:1";
                Ui.Click(settings, "_buttonTest");
                Assert.NotEqual("", answer.Text);
                Assert.DoesNotContain("success", answer.Text);
                settings.Close();
                Assert.Null(logic.Server_URL); // the URL tried is not kept without OK
            });
        }

        /// <summary>
        /// About opens the splash without auto close, so it is still visible when the handler runs;
        /// a wrong settings password shows one message and opens no settings dialog.
        /// </summary>
        [Fact]
        public void About_stays_open_and_Settings_asks_for_its_password()
        {
            Ui.Run(() =>
            {
                // "admin" becomes the settings password.
                FormMain main = OpenMain("admin");

                bool stayed = false;
                Ui.When("FormSplash", f => { stayed = f.Visible && f.Controls["_labelVersion"].Text.StartsWith("Version "); f.Close(); }, 3000);
                Field<ToolStripMenuItem>(main, "aboutMenuItem").PerformClick();
                Assert.True(stayed);

                Ui.When("FormInput", f => { f.Controls["_textBoxInput"].Text = "wrong"; Ui.Click(f, "_buttonOK"); });
                List<string> texts = Ui.Answer(DialogResult.OK);
                Field<ToolStripMenuItem>(main, "settingsMenuItem").PerformClick();
                Assert.Equal(new[] { "Invalid password." }, texts);
                Assert.Empty(Application.OpenForms.OfType<FormSettings>());

                main.Close();
            });
        }

        /// <summary>
        /// Today in the date dialog adds today's file next to the three-day-old one and selects it;
        /// the new file's details grid holds 12 rows.
        /// </summary>
        [Fact]
        public void New_File_makes_the_chosen_day_and_selects_it()
        {
            folder.WriteQueued(3, csv);
            Ui.Run(() =>
            {
                FormMain main = OpenMain();
                Ui.When("FormDate", f => Ui.Click(f, "_buttonToday"));

                Field<ToolStripMenuItem>(main, "newFileMenuItem").PerformClick();

                DataGridView queue = Field<DataGridView>(main, "queueGrid");
                Assert.Equal(TestFolder.Name(0) + "|Loaded", Rows(queue)[queue.CurrentCell.RowIndex]);
                Assert.Equal(12, Field<DataGridView>(main, "detailsGrid").RowCount);

                Ui.Answer(DialogResult.No);
                main.Close();
            });
        }

        /// <summary>
        /// Files are listed oldest first and the oldest is selected, so Upload Selected sends the
        /// two-day-old file; Upload All asks once, sends the rest and files each under the archive
        /// folder of its own day.
        /// </summary>
        [Fact]
        public void Upload_Selected_and_Upload_All_send_the_files_and_empty_the_list()
        {
            string first = folder.WriteQueued(2, csv);
            string second = folder.WriteQueued(1, csv);
            string third = folder.WriteQueued(0, csv);
            Ui.Run(() =>
            {
                FormMain main = OpenMain();
                DataGridView queue = Field<DataGridView>(main, "queueGrid");

                Field<ToolStripMenuItem>(main, "uploadSelectedMenuItem").PerformClick();
                Assert.Equal(new[] { second + "|Loaded", third + "|Loaded" }, Rows(queue));
                Assert.Single(server.Uploads());

                List<string> texts = Ui.Answer(DialogResult.Yes);
                Field<ToolStripMenuItem>(main, "uploadAllMenuItem").PerformClick();

                Assert.Equal(new[] { "Are you sure?" }, texts);
                Assert.Equal(0, queue.RowCount);
                Assert.Equal(3, server.Uploads().Length);
                Assert.True(File.Exists(folder.ArchiveDir(DateTime.Now.AddDays(-2)) + "/" + first));
                Assert.True(File.Exists(folder.ArchiveDir(DateTime.Now) + "/" + third));
                main.Close();
                Assert.True(main.IsDisposed);
            });
        }

        /// <summary>
        /// Builds an archive holding today's file and a last-year file; the year menu lists the
        /// current year first, then last year. The replies are Yes to upload, OK to the Uploaded
        /// notice and Yes to resurrect, which puts the file back in the queue and ends the dialog
        /// with OK.
        /// </summary>
        [Fact]
        public void The_archive_window_uploads_again_and_resurrects()
        {
            UploaderLogic logic = folder.Logic();
            logic.Save_Settings(server.Url, StubServer.StoreId, StubServer.Password, "", true, false, DateTime.Today, true, "");
            string name = folder.WriteQueued(0, csv);
            logic.Archive_File(name, true);
            string lastYear = DateTime.Now.AddYears(-1).ToString("yyyy") + "0101.csv";
            Directory.CreateDirectory(folder.ArchiveDir(DateTime.Now.AddYears(-1)));
            File.WriteAllText(folder.ArchiveDir(DateTime.Now.AddYears(-1)) + "/" + lastYear, csv);
            // Every master column gets white, the colour map FormArchive takes.
            var colors = logic.Master_Columns.Keys.ToDictionary(k => k, k => Color.White);

            Ui.Run(() =>
            {
                var archive = new FormArchive(logic, colors);
                List<string> texts = Ui.Answer(DialogResult.Yes, DialogResult.OK, DialogResult.Yes);
                Ui.When("FormArchive", f =>
                {
                    DataGridView files = Field<DataGridView>(f, "_datagridview_files");
                    ToolStripMenuItem years = Field<ToolStripMenuItem>(f, "_menu_year");
                    Assert.Equal(5, years.DropDownItems.Count);
                    years.DropDownItems[1].PerformClick();
                    Assert.Equal(new[] { lastYear }, Rows(files));
                    years.DropDownItems[0].PerformClick();
                    Assert.Equal(new[] { name }, Rows(files));
                    Assert.Equal("1234.50", Field<DataGridView>(f, "_dgw_values")[0, 1].Value);
                    Field<ToolStripMenuItem>(f, "_menu_tools_upload").PerformClick();
                    Field<ToolStripButton>(f, "toolButton_Resurrect").PerformClick();
                });

                Assert.Equal(DialogResult.OK, archive.ShowDialog());
                Assert.Equal(3, texts.Count);
                Assert.Equal("Uploaded", texts[1]);
                // The Sale Rain value reaches the server under the dbRainSale key.
                Assert.Contains("\"dbRainSale\": \"1234.50\"", Assert.Single(server.Uploads()));
                Assert.Equal(name, archive.Resurected_File);
                Assert.True(logic.Is_In_Queue(name));
            });
        }

        /// <summary>
        /// Sends a key as a key-down message, the 0x100 that NativeMethods names WM_KEYDOWN, by
        /// calling the form's protected ProcessCmdKey through reflection; the message carries only
        /// the key code while keys keeps the modifiers.
        /// </summary>
        private static void Press(Form form, Keys keys)
        {
            Message key = Message.Create(form.Handle, 0x100, (IntPtr)(keys & Keys.KeyCode), IntPtr.Zero);
            form.GetType().GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { key, keys });
        }

        /// <summary>
        /// Edits column 0 of a row through the editing control; EndEdit commits the text so the
        /// grid's handlers see it as a user edit.
        /// </summary>
        private static void Edit(DataGridView grid, int row, string text)
        {
            grid.CurrentCell = grid[0, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>
        /// Pasting $7 stores 7 and Copy gives 7 back; Ctrl+S saves the file rather than opening
        /// settings. An edit of " 2,500.5" is stored as 2500.50 and marks the file Not Loaded until
        /// saved, and 1000000 for Sale Rain sets the invalid-value status.
        /// </summary>
        [Fact]
        public void Edited_and_pasted_values_are_cleaned_and_saved()
        {
            string name = folder.WriteQueued(0, csv);
            Ui.Run(() =>
            {
                FormMain main = OpenMain();
                DataGridView details = Field<DataGridView>(main, "detailsGrid");
                DataGridView queue = Field<DataGridView>(main, "queueGrid");

                Clipboard.SetText("$7");
                details.CurrentCell = details[0, 2];
                Field<ToolStripMenuItem>(main, "pasteMenuItem").PerformClick();
                Assert.Equal("7", details[0, 2].Value);
                Clipboard.Clear();
                Field<ToolStripMenuItem>(main, "copyMenuItem").PerformClick();
                Assert.Equal("7", Clipboard.GetText());

                bool settings = false;
                Ui.When("FormSettings", f => { settings = true; Ui.Click(f, "_buttonCancel"); });
                Press(main, Keys.Control | Keys.S);
                Assert.False(settings);
                Assert.Equal(TestFolder.Csv(TestFolder.Header, "12,1234.50,7"), File.ReadAllText(folder.Queue + "/" + name));

                Edit(details, 1, " 2,500.5");
                Assert.Equal("2500.50", details[0, 1].Value);
                Assert.Equal("Not Loaded", queue[1, 0].Value);

                Field<ToolStripMenuItem>(main, "saveFileMenuItem").PerformClick();
                Assert.Equal(TestFolder.Csv(TestFolder.Header, "12,2500.50,7"), File.ReadAllText(folder.Queue + "/" + name));
                Assert.Equal("Loaded", queue[1, 0].Value);

                Edit(details, 1, "1000000");
                Assert.Equal("Sale Rain invalid value", Private.Get<UploaderLogic>(main, "logic").Queue[name].Status.Trim());

                // a save that fails says so
                Directory.Delete(folder.Queue, true);
                List<string> errors = Ui.Answer(DialogResult.OK);
                Field<ToolStripMenuItem>(main, "saveFileMenuItem").PerformClick();
                Assert.Single(errors);
                // Recreated so the close at the end runs against an existing queue folder.
                Directory.CreateDirectory(folder.Queue);

                Ui.Answer(DialogResult.No);
                main.Close();
            });
        }

        /// <summary>
        /// Answering No to moving keeps the source in place, and the imported copy is listed and
        /// selected.
        /// </summary>
        [Fact]
        public void Import_copies_the_chosen_file_into_the_queue()
        {
            string name = TestFolder.Name(2);
            string source = folder.Path + name;
            File.WriteAllText(source, csv);
            Ui.Run(() =>
            {
                FormMain main = OpenMain();
                Ui.ChooseFile(source);
                List<string> texts = Ui.Answer(DialogResult.No);

                Field<ToolStripMenuItem>(main, "importMenuItem").PerformClick();

                Assert.Equal(new[] { "Do you want to move the file instead of copying it?" }, texts);
                Assert.True(File.Exists(source));
                DataGridView queue = Field<DataGridView>(main, "queueGrid");
                Assert.Equal(name + "|Loaded", Rows(queue)[queue.CurrentCell.RowIndex]);

                Ui.Answer(DialogResult.No);
                main.Close();
            });
        }

        /// <summary>
        /// The save dialog proposes a fixed template file name; the written file starts with a
        /// separator hint and then the field names.
        /// </summary>
        [Fact]
        public void Save_CSV_Template_writes_the_field_names()
        {
            string path = folder.Path + "template.csv";
            Ui.Run(() =>
            {
                FormMain main = OpenMain();
                List<string> proposed = Ui.ChooseFile(path);

                Field<ToolStripMenuItem>(main, "saveTemplateMenuItem").PerformClick();

                Assert.Equal(new[] { "EOD Template v20170125.csv" }, proposed);
                Assert.StartsWith("sep=,,Store Name,Sale Rain,", File.ReadAllText(path));
                main.Close();
            });
        }

        /// <summary>
        /// No to the first archive question leaves both files; Yes archives the selected older one
        /// into its day's archive folder, and the Delete key, answered Yes, removes the last file
        /// from disk and from the list.
        /// </summary>
        [Fact]
        public void Archive_and_Delete_Selected_File_ask_first()
        {
            string older = folder.WriteQueued(1, csv);
            string newer = folder.WriteQueued(0, csv);
            Ui.Run(() =>
            {
                FormMain main = OpenMain();
                DataGridView queue = Field<DataGridView>(main, "queueGrid");
                List<string> texts = Ui.Answer(DialogResult.No, DialogResult.Yes, DialogResult.Yes);

                Field<ToolStripMenuItem>(main, "archiveSelectedMenuItem").PerformClick();
                Assert.Equal(2, queue.RowCount);
                Field<ToolStripMenuItem>(main, "archiveSelectedMenuItem").PerformClick();
                Assert.True(File.Exists(folder.ArchiveDir(DateTime.Now.AddDays(-1)) + "/" + older));
                Assert.Equal(new[] { newer + "|Loaded" }, Rows(queue));

                Press(main, Keys.Delete);
                Assert.Empty(Directory.GetFiles(folder.Queue));
                Assert.Equal(0, queue.RowCount);

                Assert.Equal(new[] { "Are you sure you want to archive the selected file?", "Are you sure you want to archive the selected file?",
                                     "Are you sure you want to delete the selected file?" }, texts);
                main.Close();
            });
        }

        /// <summary>
        /// With editing off the details grid is read only. Refresh List rereads today's file, now
        /// holding 99, while Reset picks up a file added since and lists it before today's.
        /// </summary>
        [Fact]
        public void Refresh_List_reads_the_files_again_and_Reset_reloads_the_queue()
        {
            string name = folder.WriteQueued(0, csv);
            Ui.Run(() =>
            {
                FormMain main = OpenMain("", false);
                DataGridView queue = Field<DataGridView>(main, "queueGrid");
                DataGridView details = Field<DataGridView>(main, "detailsGrid");
                Assert.True(details.ReadOnly);

                folder.WriteQueued(0, TestFolder.Csv(TestFolder.Header, "12,99,3"));
                Field<ToolStripMenuItem>(main, "refreshListMenuItem").PerformClick();
                Assert.Equal(new[] { name + "|Loaded" }, Rows(queue));
                Assert.Equal("99.00", details[0, 1].Value);

                string older = folder.WriteQueued(1, csv);
                Field<ToolStripMenuItem>(main, "resetFtpMenuItem").PerformClick();
                Assert.Equal(new[] { older + "|Loaded", name + "|Loaded" }, Rows(queue));

                Ui.Answer(DialogResult.No);
                main.Close();
            });
        }

        /// <summary>
        /// The first close is cancelled at the upload question so the window stays; the second,
        /// answered No, closes it and leaves only today's file in the queue folder.
        /// </summary>
        [Fact]
        public void Exit_offers_to_upload_first_and_deletes_old_files()
        {
            string name = folder.WriteQueued(0, csv);
            folder.WriteQueued(15, csv);
            Ui.Run(() =>
            {
                FormMain main = OpenMain();
                List<string> texts = Ui.Answer(DialogResult.Cancel, DialogResult.No);

                main.Close();
                Assert.False(main.IsDisposed);
                main.Close();
                Assert.True(main.IsDisposed);

                Assert.Equal("Some files have not been uploaded. Upload them before closing?", texts[0]);
                Assert.Equal(new[] { folder.Queue + "/" + name }, Directory.GetFiles(folder.Queue));
            });
        }
    }
}
