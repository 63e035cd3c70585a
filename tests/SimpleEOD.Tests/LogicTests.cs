/*
 * Exercises UploaderLogic offline against a fresh TestFolder: the settings round trip, queue
 * loading and validation, saving and creating files, archiving, deleting and clean-up. xUnit
 * builds a new LogicTests for each fact, so every test gets its own folder and logic, and Dispose
 * removes the folder. Outcomes are read through Result, ResultString, Any_Result and each queue
 * entry's Status. Several facts rely on queue file names being dates counted back from today.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using SimpleEOD.Logic;
using Xunit;

namespace SimpleEOD.Tests
{
    public class LogicTests : IDisposable
    {
        private readonly TestFolder folder = new TestFolder();
        private readonly UploaderLogic logic;

        public LogicTests()
        {
            // Logic() has already set the settings and queue paths, so every fact works inside the
            // test folder.
            logic = folder.Logic();
        }

        public void Dispose()
        {
            folder.Dispose();
        }

        [Fact]
        public void Settings_are_saved_encrypted_and_loaded_back()
        {
            // A fixed time lets the loaded Upload_Time be compared exactly.
            DateTime time = new DateTime(2026, 1, 2, 18, 30, 0);
            Assert.True(logic.Save_Settings("http://127.0.0.1:1", "1001", "pw", "/tmp/queue", false, true, time, true, "admin"));

            string text = File.ReadAllText(folder.Path + "Settings.xml");
            Assert.DoesNotContain("1001", text);
            // Parsing the saved file as XML must fail, showing it is not written as plain XML.
            Assert.Throws<XmlException>(() => new XmlDocument().LoadXml(text));

            // A second instance on the same folder can only see what was written to disk.
            UploaderLogic loaded = folder.Logic();
            Assert.True(loaded.Load_Settings());
            Assert.Equal(new object[] { "http://127.0.0.1:1", "1001", "pw", "/tmp/queue", false, true, time, true, "admin" },
                new object[] { loaded.Server_URL, loaded.Store_ID, loaded.Store_Password, loaded.Files_Directory, loaded.Use_Default_Directory,
                               loaded.Auto_Upload, loaded.Upload_Time, loaded.Allow_Editing, loaded.Settings_Password });

            // the default directory replaces the one given, and a damaged file is not loaded
            Assert.True(logic.Save_Settings("u", "1", "p", "/elsewhere", true, false, time, false, ""));
            // With Use_Default_Directory true, the queue folder replaces "/elsewhere".
            Assert.Equal(folder.Queue, logic.Files_Directory);
            // A well-formed XML file that is not in the saved format makes Load_Settings return
            // false and leave a message in Result.
            File.WriteAllText(folder.Path + "Settings.xml", "<Settings/>");
            Assert.False(loaded.Load_Settings());
            Assert.True(loaded.Any_Result);
        }

        [Fact]
        public void Queue_lists_the_last_15_days_with_their_status()
        {
            // Files 0, 1, 2 and 15 days old; the 15-day file must stay out of the queue.
            string good = folder.WriteQueued(0, TestFolder.Csv(TestFolder.Header, TestFolder.Values));
            string unknown = folder.WriteQueued(1, TestFolder.Csv("Store Name,Bogus", "1,2"));
            string uneven = folder.WriteQueued(2, TestFolder.Csv(TestFolder.Header, "1,2"));
            folder.WriteQueued(15, TestFolder.Csv(TestFolder.Header, TestFolder.Values));

            logic.Load_Queue();

            // Keys come in ascending name order, which for yyyyMMdd names is oldest first: 2 days,
            // then 1, then today.
            Assert.Equal(new[] { uneven, unknown, good }, logic.Queue.Keys);
            Assert.Equal("Loaded", logic.Queue[good].Status);
            Assert.Contains("Unknown field Bogus", logic.Queue[unknown].Status);
            Assert.Contains("Inconsistent field data", logic.Queue[uneven].Status);

            var table = logic.Queue[good].Table;
            // Each row holds the value and then the field name, one row per header column, and
            // "$1234.5" is stored as "1234.50".
            Assert.Equal(new object[] { "12", "Store Name" }, table.Rows[0].ItemArray);
            Assert.Equal(new object[] { "1234.50", "Sale Rain" }, table.Rows[1].ItemArray);
        }

        [Fact]
        public void A_value_is_cleaned_formatted_or_reported()
        {
            // Spaces, the dollar sign and the thousands separator are stripped, and money gets two
            // decimals; "7.00" becomes the whole count "7", and an empty amount becomes "0.00".
            Assert.Equal("1234.50", logic.Validate_Entry("Sale Rain", " $1,234.5 "));
            Assert.Equal("7", logic.Validate_Entry("Number of New Customers", "7.00"));
            Assert.Equal("0.00", logic.Validate_Entry("Sale Rain", ""));
            Assert.Equal("12.50", logic.Validate_Entry("Firebird Authorization Amount", "12.50"));
            // None of the four accepted values added anything to Result.
            Assert.False(logic.Any_Result);

            logic.Validate_Entry("Sale Rain", "1,000,000");
            Assert.Equal("Sale Rain invalid value", logic.ResultString.Trim());
            // Cleared so that ResultString then holds only the next message.
            logic.Result.Clear();

            logic.Validate_Entry("Number of New Customers", "abc");
            Assert.Equal("Number of New Customers unable to parse", logic.ResultString.Trim());
        }

        [Fact]
        public void Save_File_writes_the_edited_values()
        {
            string name = folder.WriteQueued(0, TestFolder.Csv(TestFolder.Header, TestFolder.Values));
            logic.Load_File(name);
            // Row 2 is the third header field, Number of New Customers.
            logic.Queue[name].Table.Rows[2][0] = "5";

            logic.Save_File(name);

            // The file is rewritten as header plus validated values, so "$1234.5" is now saved as
            // "1234.50".
            Assert.Equal(TestFolder.Csv(TestFolder.Header, "12,1234.50,5"), File.ReadAllText(folder.Queue + "/" + name));
            Assert.Equal("Loaded", logic.Queue[name].Status);

            // a value that fails validation is kept, and its error stays with the file
            logic.Queue[name].Table.Rows[2][0] = "12.5";
            // "12.5" is not a whole count: it is written as given, and the parse message becomes
            // the file's Status.
            logic.Save_File(name);
            Assert.Equal(TestFolder.Csv(TestFolder.Header, "12,1234.50,12.5"), File.ReadAllText(folder.Queue + "/" + name));
            Assert.Equal("Number of New Customers unable to parse", logic.Queue[name].Status.Trim());
        }

        [Fact]
        public void A_new_file_has_every_field_at_zero_once()
        {
            string name = TestFolder.Name(0);
            // Creates today's file; its header is Master_Columns' keys in order and every value is
            // "0".
            logic.Create_New_File(name);

            string[] lines = File.ReadAllLines(folder.Queue + "/" + name);
            Assert.Equal(string.Join(",", logic.Master_Columns.Keys), lines[0]);
            Assert.Equal(string.Join(",", Enumerable.Repeat("0", logic.Master_Columns.Count)), lines[1]);

            // A second call with the same name keeps the existing file and only reports.
            logic.Create_New_File(name);
            Assert.Equal("File already exists", logic.ResultString.Trim());
        }

        [Fact]
        public void The_CSV_template_names_every_field()
        {
            // The template is "sep=," followed directly by a comma and then the comma-joined field
            // names, on one line.
            Assert.Equal("sep=,," + string.Join(",", logic.Master_Columns.Keys), logic.CSV_Template());
            Assert.Equal("20170125", logic.Template_Version);
        }

        [Fact]
        public void A_file_is_archived_and_resurrected()
        {
            string name = folder.WriteQueued(0, TestFolder.Csv(TestFolder.Header, TestFolder.Values));
            // Today's file is expected in this year's archive folder.
            string archived = folder.ArchiveDir(DateTime.Now) + "/" + name;

            logic.Archive_File(name, true);
            Assert.True(File.Exists(archived));
            Assert.False(logic.Is_In_Queue(name));
            Assert.True(logic.Is_Archived(name));
            // Load_Archive reads the archived copy; row 1 holds the Sale Rain value.
            Assert.Equal("1234.50", logic.Load_Archive(name).Rows[1][0]);

            // Moving a file back into the queue removes its archived copy.
            logic.Resurrect_File(name);
            Assert.True(logic.Is_In_Queue(name));
            Assert.False(File.Exists(archived));

            // a file still in the queue is not overwritten by its archived copy
            logic.Archive_File(name, true);
            // A queued file of the same name makes Resurrect_File refuse and report it.
            folder.WriteQueued(0, "new");
            logic.Resurrect_File(name);
            Assert.Equal("File already exists in queue", logic.ResultString.Trim());
        }

        [Fact]
        public void Delete_File_removes_it_from_disk_and_queue()
        {
            string name = folder.WriteQueued(0, TestFolder.Csv(TestFolder.Header, TestFolder.Values));
            logic.Load_Queue();

            // Delete_File also drops the entry that Load_Queue added to Queue.
            logic.Delete_File(name, true);

            Assert.False(File.Exists(folder.Queue + "/" + name));
            Assert.Empty(logic.Queue);
        }

        [Fact]
        public void Files_older_than_15_days_are_deleted()
        {
            // At 14 days a file is kept and at 15 it is deleted; notes.txt, which has no date
            // name, is expected to go as well.
            string recent = folder.WriteQueued(14, "x");
            folder.WriteQueued(15, "x");
            File.WriteAllText(folder.Queue + "/notes.txt", "x");

            logic.Delete_Old_Files();

            Assert.Equal(new[] { folder.Queue + "/" + recent }, Directory.GetFiles(folder.Queue));
        }
    }
}
