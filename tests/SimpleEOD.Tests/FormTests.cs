using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SimpleEOD.Logic;
using SimpleEOD.WinUI;
using Xunit;

namespace SimpleEOD.Tests
{
    // Window tests: run under xvfb-run, as README says.
    public class FormTests : IDisposable
    {
        private readonly TestFolder folder = new TestFolder();
        private readonly StubServer server = new StubServer();
        private readonly string csv = TestFolder.Csv(TestFolder.Header, TestFolder.Values);

        public void Dispose()
        {
            server.Dispose();
            folder.Dispose();
        }

        private FormMain NewMain()
        {
            var main = new FormMain();
            folder.Point(Private.Get<UploaderLogic>(main, "logic"));
            return main;
        }

        // The main window as it opens with saved settings; the splash closes itself.
        private FormMain OpenMain(string settingsPassword = "")
        {
            folder.Logic().Save_Settings(server.Url, StubServer.StoreId, StubServer.Password, "", true, false, DateTime.Today, true, settingsPassword);
            FormMain main = NewMain();
            main.Show();
            Ui.Pump(300);
            return main;
        }

        private static T Field<T>(Form form, string name)
        {
            return Private.Get<T>(form, name);
        }

        private static string[] Rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
        }

        [Fact]
        public void First_start_asks_for_the_settings_then_lists_the_queue()
        {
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
                Assert.DoesNotContain("<Settings", File.ReadAllText(folder.Path + "Settings.xml"));
                Assert.Equal(StubServer.StoreId, Field<ToolStripStatusLabel>(main, "storeIdLabel").Text);
                Assert.Equal("Default Folder", Field<ToolStripStatusLabel>(main, "queueFolderLabel").Text);

                Assert.Equal(new[] { name + "|Loaded" }, Rows(Field<DataGridView>(main, "queueGrid")));
                DataGridView details = Field<DataGridView>(main, "detailsGrid");
                Assert.Equal(new[] { "12|Store Name", "1234.50|Sale Rain", "3|Number of New Customers" }, Rows(details));
                Assert.Equal(Color.FromArgb(220, 213, 227), details[0, 0].Style.BackColor);
                Assert.False(details.ReadOnly);

                Ui.Answer(DialogResult.No);
                main.Close();
            });
        }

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
            });
        }

        [Fact]
        public void About_stays_open_and_Settings_asks_for_its_password()
        {
            Ui.Run(() =>
            {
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

        [Fact]
        public void Upload_All_sends_each_file_and_empties_the_list()
        {
            string first = folder.WriteQueued(1, csv);
            string second = folder.WriteQueued(0, csv);
            Ui.Run(() =>
            {
                FormMain main = OpenMain();
                List<string> texts = Ui.Answer(DialogResult.Yes);

                Field<ToolStripMenuItem>(main, "uploadAllMenuItem").PerformClick();

                Assert.Equal(new[] { "Are you sure?" }, texts);
                Assert.Equal(0, Field<DataGridView>(main, "queueGrid").RowCount);
                Assert.Equal(2, server.Uploads().Length);
                Assert.True(File.Exists(folder.ArchiveDir(DateTime.Now.AddDays(-1)) + "/" + first));
                Assert.True(File.Exists(folder.ArchiveDir(DateTime.Now) + "/" + second));
                main.Close();
                Assert.True(main.IsDisposed);
            });
        }

        [Fact]
        public void The_archive_window_uploads_again_and_resurrects()
        {
            UploaderLogic logic = folder.Logic();
            logic.Save_Settings(server.Url, StubServer.StoreId, StubServer.Password, "", true, false, DateTime.Today, true, "");
            string name = folder.WriteQueued(1, csv);
            logic.Archive_File(name, true);
            var colors = logic.Master_Columns.Keys.ToDictionary(k => k, k => Color.White);

            Ui.Run(() =>
            {
                var archive = new FormArchive(logic, colors);
                List<string> texts = Ui.Answer(DialogResult.Yes, DialogResult.OK, DialogResult.Yes);
                Ui.When("FormArchive", f =>
                {
                    Assert.Equal(new[] { name }, Rows(Field<DataGridView>(f, "_datagridview_folders")));
                    Assert.Equal("1234.50", Field<DataGridView>(f, "_dgw_changes")[0, 1].Value);
                    Field<ToolStripMenuItem>(f, "_menu_tools_upload").PerformClick();
                    Field<ToolStripButton>(f, "toolButton_Resurrect").PerformClick();
                });

                Assert.Equal(DialogResult.OK, archive.ShowDialog());
                Assert.Equal(3, texts.Count);
                Assert.Equal("Uploaded", texts[1]);
                Assert.Contains("\"dbRainSale\": \"1234.50\"", Assert.Single(server.Uploads()));
                Assert.Equal(name, archive.Resurected_File);
                Assert.True(logic.Is_In_Queue(name));
            });
        }
    }
}
