/*
 * Runs UploaderLogic and the service Controller against a live StubServer, with a new folder and
 * server for each test. The constructor points the logic at the folder and gives it the stub's
 * store id and password, so uploads succeed unless a test changes them. What the stub accepted is
 * read back through Uploads(), one JSON line per upload, and queue and archive state are checked
 * afterwards. The Controller tests reach its private ulLogic by reflection, point it at the same
 * folder, and drive it through settings saved by the test's own logic.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using SimpleEOD.Logic;
using SimpleEOD.WinService;
using Xunit;

namespace SimpleEOD.Tests
{
    public class UploadTests : IDisposable
    {
        private readonly TestFolder folder = new TestFolder();
        private readonly StubServer server = new StubServer();
        private readonly UploaderLogic logic;

        public UploadTests()
        {
            logic = folder.Logic();
            logic.Server_URL = server.Url;
            logic.Store_ID = StubServer.StoreId;
            logic.Store_Password = StubServer.Password;
        }

        public void Dispose()
        {
            // The server process is killed before the folders are removed.
            server.Dispose();
            folder.Dispose();
        }

        [Fact]
        public void Upload_File_sends_the_values_and_archives_the_file()
        {
            string name = folder.WriteQueued(0, TestFolder.Csv(TestFolder.Header, TestFolder.Values));
            // With this year's archive folder gone, the upload has to create it before archiving.
            Directory.Delete(folder.ArchiveDir(DateTime.Now)); // a year not archived yet, as on New Year's Day
            logic.Load_Queue();

            // false uploads the queued copy; the archived-file test passes true after
            // Load_Archive.
            logic.Upload_File(name, false);

            Assert.Equal("Uploaded", logic.ResultString);
            Assert.False(logic.Is_In_Queue(name));
            Assert.True(logic.Is_Archived(name));
            string upload = Assert.Single(server.Uploads());
            // transid is the file name without ".csv", that is the yyyyMMdd day.
            Assert.Contains("\"transid\": \"" + name.Replace(".csv", "") + "\"", upload);
            // Header names are sent as server fields (Store Name as DateStore, Sale Rain as
            // dbRainSale, Number of New Customers as NewCust), with validated values.
            Assert.Contains("\"eodlog\": {\"DateStore\": \"12\", \"dbRainSale\": \"1234.50\", \"NewCust\": \"3\"}", upload);

            // the same file again is deleted instead of sent
            File.Copy(folder.ArchiveDir(DateTime.Now) + "/" + name, folder.Queue + "/" + name);
            // A queued file identical to its archived copy is deleted and not sent, so the stub
            // still has exactly one upload.
            logic.Upload_File(name, false);
            Assert.Equal("File deleted, same as archive", logic.ResultString);
            Assert.False(logic.Is_In_Queue(name));
            Assert.Single(server.Uploads());
        }

        [Fact]
        public void A_refused_upload_stays_in_the_queue_with_the_servers_error()
        {
            string name = folder.WriteQueued(0, TestFolder.Csv(TestFolder.Header, TestFolder.Values));
            logic.Load_Queue();
            // Changed after loading, so the refusal comes from the server; its text is reported
            // and the file stays queued.
            logic.Store_Password = "wrong";

            logic.Upload_File(name, false);

            Assert.Equal("error: invalid store id or password", logic.ResultString);
            Assert.True(logic.Is_In_Queue(name));
            Assert.Empty(server.Uploads());
        }

        [Fact]
        public void An_archived_file_is_uploaded_again_from_the_archive()
        {
            string name = folder.WriteQueued(1, TestFolder.Csv(TestFolder.Header, TestFolder.Values));
            // Yesterday's file is archived and loaded from the archive, then sent with true; it
            // stays archived.
            logic.Archive_File(name, true);
            logic.Load_Archive(name);

            logic.Upload_File(name, true);

            Assert.Equal("Uploaded", logic.ResultString);
            Assert.Contains("\"dbRainSale\": \"1234.50\"", Assert.Single(server.Uploads()));
            Assert.True(logic.Is_Archived(name));
        }

        [Fact]
        public void Test_Credentials_reports_the_servers_answer()
        {
            // The password contains & and +, so it is URL-encoded to survive as one form value.
            logic.Test_Credentials("storeid=" + StubServer.StoreId + "&storepwd=" + WebUtility.UrlEncode(StubServer.Password));
            Assert.Equal("success", logic.ResultString);

            logic.Test_Credentials("storeid=" + StubServer.StoreId + "&storepwd=wrong");
            Assert.Equal("error: invalid store id or password", logic.ResultString);
        }

        [Fact]
        public void The_service_uploads_the_queue_from_the_upload_hour_on()
        {
            Controller controller = new Controller();
            // The controller's own logic is pointed at the test folder, where it reads the
            // settings the test's logic saves.
            UploaderLogic serviceLogic = Private.Get<UploaderLogic>(controller, "ulLogic");
            folder.Point(serviceLogic);
            // Files 1, 2 and 3 days old; the third has uneven data and so never reaches Loaded.
            string first = folder.WriteQueued(1, TestFolder.Csv(TestFolder.Header, TestFolder.Values));
            string second = folder.WriteQueued(2, TestFolder.Csv(TestFolder.Header, "1,2,3"));
            string uneven = folder.WriteQueued(3, TestFolder.Csv(TestFolder.Header, "1,2"));

            // before the upload hour nothing is sent
            logic.Save_Settings(server.Url, StubServer.StoreId, StubServer.Password, "", true, true, DateTime.Today.AddHours(24).AddMinutes(-1), false, "");
            // The upload time is 23:59 today; the check is skipped during the 23rd hour, when the
            // clock could pass it mid-test.
            if (DateTime.Now.Hour < 23)
            {
                controller.CheckStatus(null);
                Assert.Empty(server.Uploads());
            }

            // Midnight today has always passed, so this check uploads.
            logic.Save_Settings(server.Url, StubServer.StoreId, StubServer.Password, "", true, true, DateTime.Today, false, "");
            controller.CheckStatus(null);

            // Only the two Loaded files were sent.
            Assert.Equal(2, server.Uploads().Length);
            Assert.True(logic.Is_Archived(first) && logic.Is_Archived(second));
            Assert.Equal(new[] { folder.Queue + "/" + uneven }, Directory.GetFiles(folder.Queue)); // a file not Loaded is not sent
            Assert.True(serviceLogic.Save_Test_File());
        }

        [Fact]
        public void Stop_stops_the_upload_timer()
        {
            Controller controller = new Controller();
            folder.Point(Private.Get<UploaderLogic>(controller, "ulLogic"));
            logic.Save_Settings(server.Url, StubServer.StoreId, StubServer.Password, "", true, true, DateTime.Today, false, "");

            controller.Start();
            controller.Stop();
            // Waits past the one-second delay of the first check that Start would schedule.
            Thread.Sleep(1500);

            // the first check, a second after Start, would have written user.email
            Assert.False(File.Exists(folder.Path + "user.email"));
        }
    }
}
