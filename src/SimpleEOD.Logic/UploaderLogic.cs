/*
 * Keeps a queue of daily CSV files of end-of-day store figures, checks and normalizes their values
 * against a fixed column map, posts them as form data to a server, and moves each uploaded file
 * into a per-year archive folder. The constructor prepares the folders, a per-install id and the
 * column map. Load_Settings then reads the encrypted XML settings that set Files_Directory, so it
 * must run before any method that builds a queue path. Load_Queue and Load_File parse files
 * through Load_File_Fields and Validate_Entry into per-file tables. Save_File writes a table back
 * to disk, and Upload_File turns a table into a request body with Build_Upload_Data and archives
 * the file on success. Most public methods clear the shared Result buffer on entry and report
 * problems by appending to it, so callers read Result or Any_Result right after each call.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Data;
using System.Xml;
using System.Reflection;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Threading;
using System.Linq;

namespace SimpleEOD.Logic
{
    /// <summary>
    /// Holds all state for one uploader session: the settings, the column map, the in-memory queue
    /// of file tables, the archive view table and the shared message buffer.
    /// </summary>
    public class UploaderLogic
    {
        #region Variables

        /// <summary>
        /// The same instance decrypts Settings.xml in Load_Settings and encrypts it in
        /// Save_Settings, so both sides use one key pair.
        /// </summary>
        private TextCipher cipher; 
        /// <summary>
        /// Keyed by the header text that appears in the CSV files; each value gives the server
        /// column name, the table type used to group it for upload, and the data type used by
        /// Validate_Entry.
        /// </summary>
        private Dictionary<string, Column> master_columns;
        /// <summary>
        /// Keyed by file name such as yyyyMMdd.csv, so the sorted order is also date order, and
        /// Upload_All_Files walks files oldest first.
        /// </summary>
        private SortedDictionary<string, QueueContents> queue;
        /// <summary>
        /// Matches any single character other than a digit, a dot or a minus sign; Clean_Number
        /// drops each such character.
        /// </summary>
        private Regex numeric_filter;
        /// <summary>
        /// Matches any single character other than an ASCII letter, a digit, a space or a hyphen;
        /// Clean_Text drops each such character.
        /// </summary>
        private Regex text_filter;
        /// <summary>
        /// Shared message buffer: most public methods clear it first, and Validate_Entry appends to
        /// it without clearing, so its messages pile up over a loop until the caller reads and
        /// clears it.
        /// </summary>
        private StringBuilder result;

        private string settings_path;
        private string user_email_path;
        private string user_email;
        private string server_url;
        private string store_id;
        private string store_password;
        private string files_directory;
        private string template_version;
        /// <summary>
        /// This assembly's file version, sent first in every upload body as version=.
        /// </summary>
        private string version;
        private string settings_password;

        private bool use_default_directory;
        private bool auto_upload;
        private bool allow_editing;
        private DateTime upload_time;
        /// <summary>
        /// Read-only view of one archived file, filled by Load_Archive and read by
        /// Build_Upload_Data when uploading from the archive.
        /// </summary>
        private DataTable archive;

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here: the logger is set first because the later setup steps log, and the
        /// folders are created before Get_User_Email reads or writes its file. Settings are not
        /// loaded here, so Files_Directory stays unset until Load_Settings or Save_Settings runs.
        /// </summary>
        public UploaderLogic()
        {
            TWLogger.Logger = NLog.LogManager.GetCurrentClassLogger();

            result = new StringBuilder();

            // Settings.xml is only readable through this instance, so changing either argument
            // makes existing settings files fail to decrypt, and Load_Settings then falls back to
            // defaults.
            cipher = new TextCipher("&uQBK%,NtZ7LhhCu jkWbn+w2z", "Ht;#yEeRnc9rXgTy2wW>vx9");

            queue = new SortedDictionary<string, QueueContents>();

            // Example: Clean_Number turns "$1,234.50" into "1234.50", keeping the minus sign of
            // negative values.
            numeric_filter = new Regex(@"[^\d\.-]");
            // Example: Clean_Text turns "Store #12" into "Store 12".
            text_filter = new Regex(@"[^a-zA-Z0-9 \-]");

            // Column 0 holds the value and column 1 the field name; Load_Archive, Save_File and
            // Build_Upload_Data index rows by these positions, not by name.
            archive = new DataTable();
            archive.Columns.Add("value", typeof(string));
            archive.Columns.Add("field", typeof(string));

            // Default used until Load_Settings or Save_Settings replaces it.
            upload_time = DateTime.Now;

            settings_password = "";

            // When the ProgramData\SimpleEOD folder already exists, the user id file lives in a
            // separate C:\SimpleEOD\ folder; otherwise both paths point at the common application
            // data folder. Both paths end in a backslash, which the path builders below rely on.
            if (Directory.Exists(@"C:\ProgramData\SimpleEOD"))
            {
                settings_path = @"C:\ProgramData\SimpleEOD\";
                user_email_path = @"C:\SimpleEOD\";
            }
            else
            {
                settings_path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SimpleEOD\";
                user_email_path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SimpleEOD\";
            }

            try
            {
                // If the version lookup throws, the fixed fallback below is sent to the server
                // instead.
                version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            }
            catch
            {
                version = "0.0.0.0";
            }

            // Creates the settings, CSV_Files and Archive folders (with this year's and last
            // year's subfolders), then the id file, then the column map.
            Settings_Directories_Check_Create();
            Get_User_Email();
            Load_Master_Columns();
        }

        #endregion

        #region Properties

        public Dictionary<string, Column> Master_Columns
        {
            get { return master_columns; }
        }

        public string Template_Version
        {
            get { return template_version; }
        }

        public string Server_URL
        {
            get { return server_url; }
            set { server_url = value; }
        }

        public string Store_ID
        {
            get { return store_id; }
            set { store_id = value; }
        }

        public string Store_Password
        {
            get { return store_password; }
            set { store_password = value; }
        }

        public bool Use_Default_Directory
        {
            get { return use_default_directory; }
            set { use_default_directory = value; }
        }

        public bool Auto_Upload
        {
            get { return auto_upload; }
            set { auto_upload = value; }
        }

        public string Files_Directory
        {
            get { return files_directory; }
            set { files_directory = value; }
        }

        public DateTime Upload_Time
        {
            get { return upload_time; }
            set { upload_time = value; }
        }

        public string Settings_Path
        {
            get { return settings_path; }
            set { settings_path = value; }
        }

        /// <summary>
        /// Replacing this builder also changes what Any_Result and ResultString report, since both
        /// read the current instance.
        /// </summary>
        public StringBuilder Result
        {
            get { return result; }
            set { result = value; }
        }

        public DataTable Archive
        {
            get { return archive; }
            set { archive = value; }
        }
        public string ResultString
        {
            get { return result.ToString(); }
        }

        public string Settings_Password
        {
            get { return settings_password; }
            set { settings_password = value; }
        }

        /// <summary>
        /// True when any method since the last clear has appended a message; Load_File, Save_File
        /// and Upload_File use it to decide between success and error handling.
        /// </summary>
        public bool Any_Result
        {
            get
            {
                return result.Length > 0;
            }
        }

        public bool Allow_Editing
        {
            get { return allow_editing; }
            set { allow_editing = value; }
        }

        /// <summary>
        /// The setter swaps in a whole new dictionary; Upload_All_Files enumerates whichever
        /// instance is current.
        /// </summary>
        public SortedDictionary<string, QueueContents> Queue
        {
            get { return queue; }
            set { queue = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Files_Directory has no trailing backslash (for example Settings_Path + "CSV_Files"), so
        /// a separator is inserted before the name.
        /// </summary>
        private string Create_Queue_Path(string o)
        {
            return Files_Directory + @"\" + o;
        }

        /// <summary>
        /// The first four characters of the name select the year folder, so yyyyMMdd.csv maps to
        /// Settings_Path\Archive\yyyy\yyyyMMdd.csv; a name shorter than four characters makes
        /// Substring throw.
        /// </summary>
        private string Create_Archive_Path(string o)
        {
            string s = o.Substring(0, 4);
            return Settings_Path + @"Archive\" + s + @"\" + o;
        }

        /// <summary>
        /// template_version records which column set this build expects. Each key must equal a CSV
        /// header after quotes are removed and Clean_Text runs, or Load_File_Fields rejects the
        /// file.
        /// </summary>
        private void Load_Master_Columns()
        {
            template_version = "20170125";

            master_columns = new Dictionary<string, Column>();

            // All twelve entries use TableType.EOD, so Build_Upload_Data puts every one of them
            // into the eodlog/rd pair.
            master_columns.Add("Store Name", new Column("DateStore", TableType.EOD, DataType.Int));
            master_columns.Add("Sale Rain", new Column("dbRainSale", TableType.EOD, DataType.Decimal));
            master_columns.Add("Number of Rain Checks", new Column("RainChkCount", TableType.EOD, DataType.Int));
            master_columns.Add("Rain Checks Submitted", new Column("dbRainSub", TableType.EOD, DataType.Decimal));
            master_columns.Add("Number of New Customers", new Column("NewCust", TableType.EOD, DataType.Int));
            master_columns.Add("New Customer Amount", new Column("NewCustAmt", TableType.EOD, DataType.Decimal));
            master_columns.Add("Number of New Firebird WR", new Column("NewWR", TableType.EOD, DataType.Int));
            master_columns.Add("New Firebird Amount", new Column("NewWRAmt", TableType.EOD, DataType.Decimal));
            master_columns.Add("Number of Firebird Authorizations", new Column("WRA", TableType.EOD, DataType.Int));
            master_columns.Add("Firebird Authorization Amount", new Column("WRAAmt", TableType.EOD, DataType.Decimal));
            master_columns.Add("Number of Rain Check Redeemed", new Column("RainChkRedeemCount", TableType.EOD, DataType.Decimal));
            master_columns.Add("Rain Checks Released", new Column("dbRainChkRedeemed", TableType.EOD, DataType.Decimal));
        }

        /// <summary>
        /// Empties only the in-memory queue; no file on disk is touched.
        /// </summary>
        public void Clear_Queue()
        {
            TWLogger.Logger.Info("Clear Queue");

            Queue.Clear();
        }

        /// <summary>
        /// Scans the names for today and the previous 14 days, adds files that are on disk and not
        /// yet queued, and drops queued names whose file has vanished. Exceptions are logged and
        /// end the scan early.
        /// </summary>
        public void Load_Queue()
        {
            TWLogger.Logger.Info("Load Queue");

            Result.Clear();

            try
            {
                for (int i = 0; i < 15; i++)
                {
                    // The name is built from local time, so file names must follow the
                    // yyyyMMdd.csv pattern exactly to be found.
                    string f = DateTime.Now.AddDays(-i).ToString("yyyyMMdd") + ".csv";
                    if (!Queue.ContainsKey(f))
                    {
                        if (File.Exists(Create_Queue_Path(f)))
                        {
                            // The queue file's last write time, compared below with the text of
                            // the archived copy.
                            DateTime dt = File.GetLastWriteTime(Create_Queue_Path(f));
                            if (!File.Exists(Create_Archive_Path(f)))
                            {
                                // No archived copy exists, so this file has never been uploaded;
                                // Load_File parses it and sets its Status.
                                Queue.Add(f, new QueueContents());
                                Load_File(f);
                            }
                            else
                            {
                                // Compares the whole text of the archived file with the queue
                                // file's last write time in the current culture's format; only a
                                // difference queues the file.
                                if (File.ReadAllText(Create_Archive_Path(f)) != dt.ToString())
                                {
                                    Queue.Add(f, new QueueContents());
                                    Load_File(f);
                                }
                                else
                                {
                                    // Ends the scan at this day, so days further back are not
                                    // examined in this call.
                                    break;
                                }
                            }
                        }
                    }
                    else if (!File.Exists(Create_Queue_Path(f)))
                    {
                        // Queued but no longer on disk, for example after an upload archived it or
                        // a delete removed it.
                        Queue.Remove(f);
                    }
                }

                // An empty queue is only logged; Result stays clear unless an exception occurred.
                if(Queue.Count == 0)
                {
                    TWLogger.Logger.Error("Queue Empty");
                }
            }
            catch (Exception ex)
            {
                Result.AppendLine(ex.ToString());
                TWLogger.Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Returns true only when the file exists, decrypts, and every element below is present and
        /// parses; on false the defaults set at the end apply, and values set before the failure
        /// stay set.
        /// </summary>
        public bool Load_Settings()
        {
            TWLogger.Logger.Info("Load Settings");

            Result.Clear();

            bool b = false;

            if (File.Exists(Settings_Path + "Settings.xml"))
            {
                try
                {
                    // FileShare.ReadWrite lets the read succeed while another handle has the file
                    // open for writing.
                    using (FileStream fs = new FileStream(Settings_Path + "Settings.xml", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (StreamReader str = new StreamReader(fs))
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            // A null resolver stops the parser from fetching external resources
                            // named in the document.
                            xmlDoc.XmlResolver = null;
                            // The file holds ciphertext of the whole XML text, so a wrong key or a
                            // damaged file throws here and the method returns false.
                            xmlDoc.LoadXml(cipher.Decrypt(str.ReadToEnd()));

                            // A missing element makes SelectSingleNode return null, and the
                            // InnerText access then throws, which ends loading at that element.
                            Server_URL = xmlDoc.SelectSingleNode("Settings/ServerURL").InnerText;
                            Store_ID = xmlDoc.SelectSingleNode("Settings/StoreID").InnerText;
                            Store_Password = xmlDoc.SelectSingleNode("Settings/StorePassword").InnerText;
                            Use_Default_Directory = bool.Parse(xmlDoc.SelectSingleNode("Settings/UseDefaultDirectory").InnerText);
                            Auto_Upload = bool.Parse(xmlDoc.SelectSingleNode("Settings/AutoUpload").InnerText);
                            // Parsed with the current culture; it must match the format
                            // Save_Settings wrote with ToString.
                            Upload_Time = DateTime.Parse(xmlDoc.SelectSingleNode("Settings/UploadTime").InnerText);
                            Settings_Password = xmlDoc.SelectSingleNode("Settings/SettingsPassword").InnerText;
                            Allow_Editing = bool.Parse(xmlDoc.SelectSingleNode("Settings/AllowEditing").InnerText);

                            // With the default directory on, the stored FilesDirectory text is
                            // ignored and the path is rebuilt from Settings_Path.
                            if (Use_Default_Directory)
                            {
                                Files_Directory = Settings_Path + "CSV_Files";
                            }
                            else
                            {
                                Files_Directory = xmlDoc.SelectSingleNode("Settings/FilesDirectory").InnerText;
                            }

                            b = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Result.AppendLine(ex.ToString());
                    TWLogger.Logger.Error(ex.ToString());
                }
            }
            else
            {
                TWLogger.Logger.Error("Settings File Not Found");
            }

            // On any failure auto upload is switched off and the default directory flag is forced
            // on, though Files_Directory itself is not set here.
            if (!b)
            {
                Use_Default_Directory = true;
                Auto_Upload = false;
            }

            return b;
        }

        /// <summary>
        /// The fields are updated before the file is written, so they keep the new values even when
        /// the write fails and false is returned.
        /// </summary>
        public bool Save_Settings(string _server_url, string _store_id, string _store_password, string _files_driectory,
                                    bool _use_defaut_directory, bool _auto_upload, DateTime _upload_time, bool _allow_editing, string _settings_password)
        {
            TWLogger.Logger.Info("Save Settings");

            Result.Clear();

            bool b = false;

            Server_URL = _server_url;
            Store_ID = _store_id;
            Store_Password = _store_password;
            Use_Default_Directory = _use_defaut_directory;
            Auto_Upload = _auto_upload;
            Upload_Time = _upload_time;
            Settings_Password = _settings_password;
            Allow_Editing = _allow_editing;

            // Same rule as Load_Settings: the default directory overrides the passed path, and the
            // resolved path is also what gets written to FilesDirectory.
            if (Use_Default_Directory)
            {
                Files_Directory = Settings_Path + "CSV_Files";
            }
            else
            {
                Files_Directory = _files_driectory;
            }

            try
            {
                using (StringWriter stringWriter = new StringWriter())
                {
                    using (XmlTextWriter tWrt = new XmlTextWriter(stringWriter))
                    {
                        // The XML is built in memory first so that only the encrypted text ever
                        // reaches the disk.
                        tWrt.Formatting = Formatting.Indented;

                        tWrt.WriteStartDocument();
                        tWrt.WriteStartElement("Settings");

                        tWrt.WriteStartElement("ServerURL");
                        tWrt.WriteString(Server_URL);
                        tWrt.WriteEndElement();

                        tWrt.WriteStartElement("StoreID");
                        tWrt.WriteString(Store_ID);
                        tWrt.WriteEndElement();

                        tWrt.WriteStartElement("StorePassword");
                        tWrt.WriteString(Store_Password);
                        tWrt.WriteEndElement();

                        tWrt.WriteStartElement("FilesDirectory");
                        tWrt.WriteString(Files_Directory);
                        tWrt.WriteEndElement();

                        tWrt.WriteStartElement("UseDefaultDirectory");
                        tWrt.WriteString(Use_Default_Directory.ToString());
                        tWrt.WriteEndElement();

                        tWrt.WriteStartElement("AutoUpload");
                        tWrt.WriteString(Auto_Upload.ToString());
                        tWrt.WriteEndElement();

                        tWrt.WriteStartElement("UploadTime");
                        // Written with the current culture's date format, which Load_Settings
                        // reads back with DateTime.Parse, so both must run under the same culture.
                        tWrt.WriteString(Upload_Time.ToString());
                        tWrt.WriteEndElement();

                        tWrt.WriteStartElement("SettingsPassword");
                        tWrt.WriteString(Settings_Password);
                        tWrt.WriteEndElement();

                        tWrt.WriteStartElement("AllowEditing");
                        tWrt.WriteString(Allow_Editing.ToString());
                        tWrt.WriteEndElement();

                        tWrt.WriteEndElement();
                        tWrt.WriteEndDocument();

                        // Replaces the whole settings file in one write with the encrypted XML.
                        File.WriteAllText(Settings_Path + "Settings.xml", cipher.Encrypt(stringWriter.ToString()));

                        b = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Result.AppendLine(ex.ToString());
                TWLogger.Logger.Error(ex.ToString());
            }

            return b;
        }

        /// <summary>
        /// Writes a two-line CSV: the master column names as headers and a placeholder row, but
        /// only when the name exists neither in the queue folder nor in the archive.
        /// </summary>
        public void Create_New_File(string _file_name)
        {
            TWLogger.Logger.Info("Create New file: " + _file_name);

            Result.Clear();

            try
            {
                // Checking the archive too stops a fresh blank file from being created for a day
                // that was already uploaded.
                if (!File.Exists(Create_Queue_Path(_file_name)) && !File.Exists(Create_Archive_Path(_file_name)))
                {
                    StringBuilder sb = new StringBuilder();
                    string s = "";

                    foreach (KeyValuePair<string, Column> kv in Master_Columns)
                    {
                        sb.Append(s + kv.Key);
                        s = ",";
                    }

                    // No newline follows the value row, so the file holds exactly two lines.
                    sb.Append(Environment.NewLine);

                    s = "";

                    foreach (KeyValuePair<string, Column> kv in Master_Columns)
                    {
                        // Text columns get "$" and all others "0"; Build_Upload_Data skips both,
                        // so an untouched template uploads none of these fields.
                        if (kv.Value.Data_Type == DataType.Text)
                        {
                            sb.Append(s + "$");
                        }
                        else
                        {
                            sb.Append(s + "0");
                        }

                        s = ",";
                    }

                    File.WriteAllText(Create_Queue_Path(_file_name), sb.ToString());
                }
                else
                {
                    Result.AppendLine("File already exists");
                }
            }
            catch (Exception ex)
            {
                Result.AppendLine(ex.ToString());
                TWLogger.Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Returns a single header line that starts with the spreadsheet separator hint sep=,
        /// followed by each master column name, each with a leading comma.
        /// </summary>
        public string CSV_Template()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("sep=,");

            foreach (KeyValuePair<string, Column> kv in Master_Columns)
            {
                sb.Append("," + kv.Key);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads a CSV into a map from column index to Field: the first line supplies the field
        /// names, and every later line must have the same cell count, with its numbers added into
        /// each column's running Field_Value. It stops at the first problem and leaves the message
        /// in Result, so callers check Result after it returns.
        /// </summary>
        private SortedDictionary<int, Field> Load_File_Fields(string _file_path)
        {
            SortedDictionary<int, Field> sd = new SortedDictionary<int, Field>();
            int i2 = 0;
            foreach (string ln in File.ReadAllLines(_file_path))
            {
                // Splits on every comma and strips quotes afterwards, so a quoted value containing
                // a comma becomes two cells and usually fails the cell-count check.
                string[] array = ln.Split(new[] { ',' });
                int i = 0;
                // The map is empty only before the header is read, so the first line is always
                // taken as the header.
                if (sd.Count == 0)
                {
                    i2 = array.Length;
                    foreach (string ss in array)
                    {
                        string s = Clean_Text(ss.Replace("\"", ""));
                        // Besides master columns, only version and transid headers are accepted;
                        // both are kept but never summed.
                        if (master_columns.ContainsKey(s) || s == "version" || s == "transid")
                        {
                            sd.Add(i, new Field(s));
                        }
                        else
                        {
                            // An unknown header stops the header loop, and the check at the end of
                            // the outer loop then stops reading the file.
                            Result.AppendLine("Unknown field " + s);
                            break;
                        }
                        i++;
                    }
                }
                else if (array.Length == i2)
                {
                    // Each data line adds into the same Fields, so a file with several value rows
                    // yields per-column totals; for example rows 5 and 7 give 12.
                    foreach (string s in array)
                    {
                        String ss = sd[i].Field_Name;
                        if (ss != "version" && ss != "transid")
                        {
                            try
                            {
                                // Cells that fail to parse after cleaning, such as "$" or an empty
                                // cell, are skipped silently and add nothing.
                                sd[i].Field_Value += decimal.Parse(Clean_Number(s.Replace("\"", "")));
                            }
                            catch { }
                        }
                        i++;
                    }
                }
                else
                {
                    // A line with a different cell count, including a blank line inside the file,
                    // ends reading with this message.
                    Result.AppendLine("Inconsistent field data");
                    break;
                }
                // Result is not cleared on entry here, so a message left by an earlier caller also
                // stops reading after the first line.
                if (Result.Length > 0)
                {
                    break;
                }
            }
            return sd;
        }

        /// <summary>
        /// Fills the shared archive table from an archived file using the same parsing as
        /// Load_File, then clears Result, so a caller cannot see parse errors; it returns an empty
        /// table when the file does not exist.
        /// </summary>
        public DataTable Load_Archive(string _file_name)
        {
            Result.Clear();

            // Clear removes the rows from earlier calls but keeps the two columns.
            archive.Clear();

            string s = Create_Archive_Path(_file_name);
            if (File.Exists(s))
            {
                try
                {
                    SortedDictionary<int, Field> sd = Load_File_Fields(s);
                    
                    foreach (KeyValuePair<int, Field> kv in sd)
                    {
                        if(kv.Value.Field_Name != "version" && kv.Value.Field_Name != "transid")
                        {
                            DataRow dr = archive.NewRow();

                            dr[1] = kv.Value.Field_Name;

                            // Normalizes the summed value with the field's type; Validate_Entry
                            // appends to Result on failure.
                            string s2 = Validate_Entry(kv.Value.Field_Name, kv.Value.Field_Value.ToString());

                            // Once any earlier row or Load_File_Fields has added a message, this
                            // row and every later one keep the raw summed value instead of the
                            // normalized one.
                            if (!Any_Result)
                            {
                                dr[0] = s2;
                            }
                            else
                            {
                                dr[0] = kv.Value.Field_Value.ToString();
                            }

                            archive.Rows.Add(dr);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Result.AppendLine(ex.ToString());
                    TWLogger.Logger.Error(ex.ToString());
                }
            }

            // Errors are cleared here after being logged, so the returned table is the only
            // output.
            Result.Clear();

            return archive;
        }

        /// <summary>
        /// Rebuilds the queue entry's table from its file on disk and records the outcome in that
        /// entry's Status: "Loaded" when no message arose, otherwise the collected messages. Result
        /// is cleared at the end, so Status is the only place the outcome survives.
        /// </summary>
        public void Load_File(string _file_name)
        {
            Result.Clear();

            if (!Queue.ContainsKey(_file_name))
            {
                Queue.Add(_file_name, new QueueContents());
            }

            // Clears rows loaded earlier so a reload does not duplicate them; when the file is
            // missing the table simply stays empty and Status becomes "Loaded".
            Queue[_file_name].Table.Clear();

            string s = Create_Queue_Path(_file_name);
            if (File.Exists(s))
            {
                try
                {
                    SortedDictionary<int, Field> sd = Load_File_Fields(s);

                    foreach (KeyValuePair<int, Field> kv in sd)
                    {
                        if (kv.Value.Field_Name != "version" && kv.Value.Field_Name != "transid")
                        {
                            DataRow dr = Queue[_file_name].Table.NewRow();

                            dr[1] = kv.Value.Field_Name;

                            string s2 = Validate_Entry(kv.Value.Field_Name, kv.Value.Field_Value.ToString());

                            if (!Any_Result)
                            {
                                dr[0] = s2;
                            }
                            else
                            {
                                dr[0] = kv.Value.Field_Value.ToString();
                            }

                            Queue[_file_name].Table.Rows.Add(dr);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This Status is overwritten by the block below, which copies the same
                    // exception text from Result.
                    Queue[_file_name].Status = ex.ToString();
                    Result.AppendLine(ex.ToString());
                    TWLogger.Logger.Error(ex.ToString());
                }
            }

            // Status "Loaded" is the only value Upload_All_Files treats as ready to upload.
            if (!Any_Result)
            {
                Queue[_file_name].Status = "Loaded";
            }
            else
            {
                Queue[_file_name].Status = ResultString;
            }

            Result.Clear();
        }

        /// <summary>
        /// Normalizes one value by the field's data type and returns its text; problems are
        /// appended to Result instead of thrown, and an unparsable value or unknown field name
        /// returns an empty string.
        /// </summary>
        public string Validate_Entry(string _name, string _value)
        {
            string sReturn = "";

            try
            {
                // An empty value is treated as zero, so it passes validation and later counts as a
                // value Build_Upload_Data skips.
                if (_value == "")
                {
                    _value = "0";
                }

                // An unknown name throws KeyNotFoundException here, which the catch below reports
                // as "unable to parse".
                switch (master_columns[_name].Data_Type)
                {
                    case DataType.Decimal:
                        // Example: "1,234.5" cleans to "1234.5" and is returned as "1234.50".
                        decimal d = decimal.Parse(Clean_Number(_value));
                        // Values of 1,000,000 or more are reported but still returned formatted,
                        // so callers must check Result to catch them.
                        if (Is_Invalid_Decimal(d))
                        {
                            Result.AppendLine(_name + " invalid value");
                            TWLogger.Logger.Error(_name + " invalid value");
                        }
                        sReturn = string.Format("{0:0.00}", d);
                        break;
                    case DataType.Int:
                        // Summed cells keep their parsed scale, so a cell "12.00" reaches here as
                        // "12.00"; removing ".00" makes it "12" for int.Parse. "12.5" still throws
                        // and ends up as "unable to parse".
                        int i = int.Parse(Clean_Number(_value.Replace(".00","")));
                        if (Is_Invalid_Int(i))
                        {
                            Result.AppendLine(_name + " invalid value");
                            TWLogger.Logger.Error(_name + " invalid value");
                        }
                        sReturn = i.ToString();
                        break;
                    default:
                        // Text columns are only stripped to letters, digits, spaces and hyphens;
                        // no range check applies.
                        sReturn = Clean_Text(_value);
                        break;
                }
            }
            catch
            {
                // Parse failures are not logged, only reported through Result.
                Result.AppendLine(_name + " unable to parse");
            }

            return sReturn;
        }

        /// <summary>
        /// Writes the queue entry's table back to its file as a header line of field names and one
        /// line of values, both in table row order, then sets Status from any messages as Load_File
        /// does.
        /// </summary>
        public void Save_File(string _file_name)
        {
            TWLogger.Logger.Info("Save File: " + _file_name);

            Result.Clear();

            StringBuilder sb = new StringBuilder();
            string s = "";

            // The row order of the table decides the column order in the written file.
            foreach (DataRow dr in Queue[_file_name].Table.Rows)
            {
                String name = (string) dr[1];
                sb.Append(s + name);
                s = ",";
            }

            sb.Append(Environment.NewLine);

            s = "";

            foreach (DataRow dr in Queue[_file_name].Table.Rows)
            {
                try
                {
                    String name = (string) dr[1];
                    // Re-validates the edited value so the file holds normalized text.
                    string value = Validate_Entry(name, (string) dr[0]);
                    if (value == "")
                    {
                        // On a parse failure Validate_Entry returns an empty string, so the raw
                        // value with only its stray characters removed is written instead.
                        value = Clean_Number((string) dr[0]);
                    }

                    sb.Append(s + value);
                    s = ",";
                }
                catch (Exception ex)
                {
                    Result.AppendLine(ex.ToString());
                    TWLogger.Logger.Error(ex.ToString());
                    // An exception stops the value loop, and the shortened line is still written
                    // below.
                    break;
                }
            }

            // The file is written even when messages were collected, so a value that failed
            // validation still reaches the disk.
            File.WriteAllText(Create_Queue_Path(_file_name), sb.ToString());

            if (!Any_Result)
            {
                Queue[_file_name].Status = "Loaded";
            }
            else
            {
                Queue[_file_name].Status = ResultString;
            }

            Result.Clear();
        }

        /// <summary>
        /// Only the upper bound is checked; negative values pass.
        /// </summary>
        private bool Is_Invalid_Decimal(decimal d)
        {
            return d >= 1000000;
        }

        private bool Is_Invalid_Int(int i)
        {
            return i >= 1000000;
        }

        /// <summary>
        /// Builds the form-urlencoded POST body for one file from either the shared archive table
        /// or the file's queue table. Messages from Validate_Entry or an exception land in Result,
        /// and Upload_File refuses to send when Result is not empty.
        /// </summary>
        private string Build_Upload_Data(string _file_name, bool _is_archive)
        {
            StringBuilder sb = new StringBuilder();

            decimal decimalSalesTotal = 0;
            decimal decimalProductionTotal = 0;

            int intSalesTotal = 0;
            int intProductionTotal = 0;

            try
            {
                StringBuilder sbSalesColumns = new StringBuilder();
                StringBuilder sbSales = new StringBuilder();
                string sales_first = "";

                StringBuilder sbProdColumns = new StringBuilder();
                StringBuilder sbProd = new StringBuilder();
                string prod_first = "";

                StringBuilder sbOtherColumns = new StringBuilder();
                StringBuilder sbOther = new StringBuilder();
                string other_first = "";

                // Uses the archive table filled by Load_Archive when _is_archive is true,
                // otherwise the queue entry's table, so the matching loader must run first.
                foreach (DataRow dr in (_is_archive ? archive : Queue[_file_name].Table).Rows)
                {
                    //drCSV[0] - value
                    //drCSV[1] - field

                    string sFieldName = (string) dr[1];

                    if (master_columns.ContainsKey(sFieldName))
                    {
                        String sValue = Validate_Entry(sFieldName, (string) dr[0]);

                        // Values that normalize to "", "0" or "$" are left out of the body
                        // entirely, along with their column names.
                        if (sValue != "" && sValue != "0" && sValue != "$")
                        {
                            // Each table type builds its own column list and value list in row
                            // order; with the current column map only the EOD branch is reached.
                            switch (master_columns[sFieldName].Table_Type)
                            {
                                case TableType.Sales:
                                    if (master_columns[sFieldName].Data_Type == DataType.Text)
                                    {
                                        decimalSalesTotal = decimalSalesTotal + decimal.Parse(sValue);
                                    }
                                    else if (master_columns[sFieldName].Data_Type == DataType.Int)
                                    {
                                        intSalesTotal = intSalesTotal + int.Parse(sValue);
                                    }
                                    sbSalesColumns.Append(sales_first + master_columns[sFieldName].Column_Name);
                                    sbSales.Append(sales_first + sValue);
                                    sales_first = ",";
                                    break;
                                case TableType.Prod:
                                    if (master_columns[sFieldName].Data_Type == DataType.Text)
                                    {
                                        if (sFieldName != "Number of Rain Checks")
                                        {
                                            decimalProductionTotal = decimalProductionTotal + decimal.Parse(sValue);
                                        }
                                    }
                                    else if (master_columns[sFieldName].Data_Type == DataType.Int)
                                    {
                                        // "Number of Rain Checks" is still sent with the other
                                        // production columns; it is only kept out of the
                                        // production total.
                                        if (sFieldName != "Number of Rain Checks")
                                        {
                                            intProductionTotal = intProductionTotal + int.Parse(sValue);
                                        }
                                    }
                                    sbProdColumns.Append(prod_first + master_columns[sFieldName].Column_Name);
                                    sbProd.Append(prod_first + sValue);
                                    prod_first = ",";
                                    break;
                                case TableType.EOD:
                                    sbOtherColumns.Append(other_first + master_columns[sFieldName].Column_Name);
                                    sbOther.Append(other_first + sValue);
                                    other_first = ",";
                                    break;
                            }
                        }
                    }
                }

                // Only the store id, password and user email are URL-encoded; column names and
                // values are appended as plain text, which the cleaning in Validate_Entry limits
                // to characters that need no encoding.
                sb.Append("version=" + version);
                sb.Append("&storeid=" + WebUtility.UrlEncode(Store_ID));
                sb.Append("&storepwd=" + WebUtility.UrlEncode(Store_Password));
                // The transaction id is the file name without ".csv" and without underscores, for
                // example yyyyMMdd.csv gives yyyyMMdd.
                sb.Append("&transid=" + _file_name.Replace(".csv", "").Replace("_",""));
                sb.Append("&useremail=" + WebUtility.UrlEncode(user_email));

                // A non-zero total is added as an extra value after an empty extra column name,
                // once for the decimal total and once for the integer total.
                if (sbSalesColumns.Length != 0)
                {
                    if(decimalSalesTotal != decimal.Zero)
                    {
                        sbSalesColumns.Append(",");
                        sbSales.Append("," + decimalSalesTotal.ToString());
                    }

                    if (intSalesTotal != 0)
                    {
                        sbSalesColumns.Append(",");
                        sbSales.Append("," + intSalesTotal.ToString());
                    }

                    sb.Append("&salelog=" + sbSalesColumns);
                    sb.Append("&dt=" + sbSales);
                }

                if (sbProdColumns.Length != 0)
                {
                    if (decimalProductionTotal != decimal.Zero)
                    {
                        sbProdColumns.Append(",");
                        sbProd.Append("," + decimalProductionTotal.ToString());
                    }
                    if (intProductionTotal != 0)
                    {
                        sbProdColumns.Append(",");
                        sbProd.Append("," + intProductionTotal.ToString());
                    }

                    sb.Append("&prodlog=" + sbProdColumns);
                    sb.Append("&rt=" + sbProd);
                }

                // Example: rows Store Name 12 and Sale Rain 5 give
                // &eodlog=DateStore,dbRainSale&rd=12,5.00.
                if (sbOtherColumns.Length != 0)
                {
                    sb.Append("&eodlog=" + sbOtherColumns);
                    sb.Append("&rd=" + sbOther);
                }
            }
            catch (Exception ex)
            {
                Result.AppendLine(ex.ToString());
                TWLogger.Logger.Error(ex.ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reloads each queued file from disk and uploads those whose Status is "Loaded", in date
        /// order. Neither call adds or removes queue keys, which the foreach needs to keep
        /// enumerating; uploaded files are archived on disk but stay in the queue until the next
        /// Load_Queue.
        /// </summary>
        public void Upload_All_Files()
        {
            foreach (KeyValuePair<string, QueueContents> kv in queue)
            {
                Load_File(kv.Key);
                if (kv.Value.Status == "Loaded")
                {
                    Upload_File(kv.Key, false);
                }
            }
        }

        /// <summary>
        /// Checks only the archive folder on disk, not the in-memory queue.
        /// </summary>
        public bool Is_Archived(string _file_name)
        {
            return File.Exists(Create_Archive_Path(_file_name));
        }

        /// <summary>
        /// Checks only the queue folder on disk; a name can be queued in memory while this returns
        /// false.
        /// </summary>
        public bool Is_In_Queue(string _file_name)
        {
            return File.Exists(Create_Queue_Path(_file_name));
        }

        /// <summary>
        /// True only for a queue upload whose archived copy exists and matches the queue file line
        /// for line; archive uploads always return false.
        /// </summary>
        private bool Is_Same_As_Archive(string _file_name, bool _is_archive)
        {
            bool b = false;

            if (!_is_archive)
            {
                if (File.Exists(Create_Archive_Path(_file_name)))
                {
                    b = File.ReadLines(Create_Queue_Path(_file_name)).SequenceEqual(File.ReadLines(Create_Archive_Path(_file_name)));
                }
            }

            return b;
        }

        /// <summary>
        /// Posts a caller-built form body to testcredentials.php and puts the server's reply into
        /// Result, "success" or not. Network errors are not caught here and reach the caller.
        /// </summary>
        public void Test_Credentials(string _test_string)
        {
            TWLogger.Logger.Info("Credentials Test");

            Result.Clear();

            WebRequest webRequest = WebRequest.Create(server_url + "/testcredentials.php");
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.Method = "POST";
            webRequest.Timeout = 60000;
            // Encoded as ASCII, so the caller must URL-encode any non-ASCII text beforehand.
            byte[] bytes = Encoding.ASCII.GetBytes(_test_string);
            webRequest.ContentLength = bytes.Length;
            using (Stream stream = webRequest.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }

            string s = "";
            using (WebResponse webResponse = webRequest.GetResponse())
            using (StreamReader sr = new StreamReader(webResponse.GetResponseStream()))
            {
                s = sr.ReadToEnd();
            }
            if (s != "success")
            {
                TWLogger.Logger.Info(s);
            }

            Result.Append(s);
        }

        /// <summary>
        /// Uploads one file and, for queue uploads only, archives it when the server replies with
        /// the expected success text. A queue file identical to its archived copy is deleted
        /// without being sent.
        /// </summary>
        public void Upload_File(string _file_name, bool _is_archive)
        {
            TWLogger.Logger.Info("Upload File " + _file_name);

            Result.Clear();

            // Comparing with the archive first stops a file from being sent again when nothing in
            // it changed since its last successful upload.
            if (!Is_Same_As_Archive(_file_name, _is_archive))
            {
                try
                {
                    string s = Build_Upload_Data(_file_name, _is_archive);
                    // Any message from Build_Upload_Data, including a value of 1,000,000 or more,
                    // aborts the upload with only a log entry.
                    if (!Any_Result)
                    {
                        WebRequest webRequest = WebRequest.Create(server_url + "/bkpssdsend73903jkb.php");
                        webRequest.ContentType = "application/x-www-form-urlencoded";
                        webRequest.Method = "POST";
                        webRequest.Timeout = 60000;
                        byte[] bytes = Encoding.ASCII.GetBytes(s);
                        webRequest.ContentLength = bytes.Length;
                        using (Stream stream = webRequest.GetRequestStream())
                        {
                            stream.Write(bytes, 0, bytes.Length);
                        }

                        string sr = "";
                        using (WebResponse webResponse = webRequest.GetResponse())
                        using (StreamReader sr2 = new StreamReader(webResponse.GetResponseStream()))
                        {
                            sr = sr2.ReadToEnd();
                        }
                        // Only this exact reply counts as success; any other reply text is logged
                        // and returned through Result as is.
                        if (sr == "data insert success")
                        {
                            if (!_is_archive)
                            {
                                // Archive_File clears Result itself, so "Uploaded" is appended
                                // after it runs; a failed move leaves its exception text ahead of
                                // "Uploaded".
                                Archive_File(_file_name, false);
                            }
                            sr = "Uploaded";
                        }
                        else
                        {
                            TWLogger.Logger.Info(sr);
                        }

                        Result.Append(sr);

                        // Blocks the calling thread for two seconds after each completed post, so
                        // Upload_All_Files takes at least that long per file sent.
                        Thread.Sleep(2000);
                    }
                    else
                    {
                        TWLogger.Logger.Error("Upload Aborted: " + _file_name);
                    }
                }
                catch (Exception ex)
                {
                    Result.AppendLine(ex.ToString());
                    TWLogger.Logger.Error(ex.ToString());
                }
            }
            else
            {
                // The queue entry stays in memory; Load_Queue removes it later because the file is
                // gone.
                File.Delete(Create_Queue_Path(_file_name));
                Result.Append("File deleted, same as archive");
                TWLogger.Logger.Error("File deleted, same as archive");
            }
        }

        /// <summary>
        /// Moves a queue file into its year folder in the archive, replacing any older archived
        /// copy; _manual only changes the log text.
        /// </summary>
        public void Archive_File(string _file_name, bool _manual)
        {
            if (!_manual)
            {
                TWLogger.Logger.Info("Archive File " + _file_name);
            }
            else
            {
                TWLogger.Logger.Info("Manually Archive File " + _file_name);
            }

            Result.Clear();

            try
            {
                // The year folder comes from the first four characters of the name and is created
                // on demand, so years outside the two made at start-up also work.
                string s = _file_name.Substring(0, 4);
                if (!Directory.Exists(Settings_Path + "Archive\\" + s))
                {
                    Create_Directory(Settings_Path + "Archive\\" + s);
                }
                // File.Move throws when the destination exists, so the old archived copy is
                // deleted first.
                if (File.Exists(Create_Archive_Path(_file_name)))
                {
                    File.Delete(Create_Archive_Path(_file_name));
                }
                File.Move(Create_Queue_Path(_file_name), Create_Archive_Path(_file_name));
            }
            catch (Exception ex)
            {
                Result.AppendLine(ex.ToString());
                TWLogger.Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Deletes the queue file and removes its queue entry; File.Delete does not throw for a
        /// missing file, so the entry is still removed in that case.
        /// </summary>
        public void Delete_File(string _file_name, bool _manual)
        {
            if (!_manual)
            {
                TWLogger.Logger.Info("Delete File " + _file_name);
            }
            else
            {
                TWLogger.Logger.Info("Manually Delete File " + _file_name);
            }

            Result.Clear();

            try
            {
                File.Delete(Create_Queue_Path(_file_name));
                Queue.Remove(_file_name);
            }
            catch (Exception ex)
            {
                Result.AppendLine(ex.ToString());
                TWLogger.Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Deletes every file in Files_Directory whose name is not one of the names for today and
        /// the previous 14 days, which is the same window Load_Queue scans; files with other names,
        /// such as non-CSV files, are deleted too.
        /// </summary>
        public void Delete_Old_Files()
        {
            TWLogger.Logger.Info("Delete Old Files");

            Result.Clear();

            try
            {
                List<string> sl = new List<string>();
                for(int i = 0; i < 15; i++)
                { 
                    sl.Add(DateTime.Now.AddDays(-i).ToString("yyyyMMdd") + ".csv");
                }

                foreach (string file in Directory.GetFiles(Files_Directory))
                {
                    string s = Path.GetFileName(file);
                    if (!sl.Contains(s))
                    {
                        // The bare file name is rejoined with Files_Directory through
                        // Create_Queue_Path, which gives back the same path GetFiles returned.
                        File.Delete(Create_Queue_Path(s));
                    }
                }
            }
            catch (Exception ex)
            {
                Result.AppendLine(ex.ToString());
                TWLogger.Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Moves an archived file back into the queue folder unless a file of that name is already
        /// there. The in-memory queue is not changed; the next Load_Queue adds it if its date is
        /// inside the 15-day window.
        /// </summary>
        public void Resurrect_File(string _file_name)
        {
            TWLogger.Logger.Info("Resurrect File " + _file_name);

            Result.Clear();

            try
            {
                if (!File.Exists(Create_Queue_Path(_file_name)))
                {
                    File.Move(Create_Archive_Path(_file_name), Create_Queue_Path(_file_name));
                }
                else
                {
                    Result.AppendLine("File already exists in queue");
                    TWLogger.Logger.Error("File already exists in queue");
                }
            }
            catch (Exception ex)
            {
                Result.AppendLine(ex.ToString());
                TWLogger.Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Creates each missing folder through Create_Directory, which also resets its access
        /// rules. Only this year's and last year's archive folders are made here; Archive_File
        /// creates other years when needed.
        /// </summary>
        private void Settings_Directories_Check_Create()
        {
            if(!Directory.Exists(Settings_Path))
            {
                TWLogger.Logger.Info("Settings folder not found, trying to create");
                Create_Directory(Settings_Path);
            }

            if(!Directory.Exists(user_email_path))
            {
                TWLogger.Logger.Info("User email folder not found, trying to create");
                Create_Directory(user_email_path);
            }
            
            if(!Directory.Exists(Settings_Path + "CSV_Files"))
            {
                TWLogger.Logger.Info("CSV_Files folder not found, trying to create");
                Create_Directory(Settings_Path + "CSV_Files");
            }

            if(!Directory.Exists(Settings_Path + "Archive"))
            {
                TWLogger.Logger.Info("Archive folder not found, trying to create");
                Create_Directory(Settings_Path + "Archive");
            }

            if(!Directory.Exists(Settings_Path + "Archive\\" + DateTime.Now.Year.ToString()))
            {
                TWLogger.Logger.Info("Archive folder for " + DateTime.Now.Year.ToString() + " not found, trying to create");
                Create_Directory(Settings_Path + "Archive\\" + DateTime.Now.Year.ToString());
            }
            
            if(!Directory.Exists(Settings_Path + "Archive\\" + (DateTime.Now.Year - 1).ToString()))
            {
                TWLogger.Logger.Info("Archive folder for " + (DateTime.Now.Year - 1).ToString() + " not found, trying to create");
                Create_Directory(Settings_Path + "Archive\\" + (DateTime.Now.Year - 1).ToString());
            }
        }

        /// <summary>
        /// Reads the stored per-install id, or creates one from the current file time and saves it.
        /// Failures are only logged, which leaves user_email unset for later uploads.
        /// </summary>
        private void Get_User_Email()
        {
            try
            {
                if(File.Exists(user_email_path + "user.email"))
                {
                    user_email = File.ReadAllText(user_email_path + "user.email").Trim();
                }
                else
                {
                    TWLogger.Logger.Info("User email file not found, attempting to generate");
                    // The id is the current file time, a count of 100-nanosecond ticks, written in
                    // base 62 by Generate_Id.
                    user_email = Generate_Id(ulong.Parse(DateTime.Now.ToFileTime().ToString())).Trim();
                    File.WriteAllText(user_email_path + "user.email", user_email);
                }
            }
            catch(Exception ex)
            {
                TWLogger.Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Trims the value, then keeps each character that text_filter does not match.
        /// </summary>
        private string Clean_Text(string _value)
        {
            StringBuilder sb = new StringBuilder();
            string sTrim = _value.Trim();
            for (int i = 0; i < sTrim.Length;i++ )
            {
                char c = sTrim[i];
                if (!text_filter.IsMatch(c.ToString()))
                {
                    sb.Append(c.ToString());
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Trims the value, then keeps only digits, dots and minus signs; a value with several dots
        /// or minus signs stays unparsable.
        /// </summary>
        private string Clean_Number(string _value)
        {
            StringBuilder sb = new StringBuilder();
            string sTrim = _value.Trim();
            for (int i = 0; i < sTrim.Length; i++)
            {
                char c = sTrim[i];
                if (!numeric_filter.IsMatch(c.ToString()))
                {
                    sb.Append(c.ToString());
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Creates the folder and resets its access rules; any error is only logged, so callers
        /// continue even when the folder is missing.
        /// </summary>
        private static void Create_Directory(string _path)
        {
            //To assist with creation of new directory
            try
            {
                Directory.CreateDirectory(_path);
                GrantFolderAccess(_path);
            }
            catch (Exception ex)
            {
                TWLogger.Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Removes access rules for the Everyone identity from the folder's security descriptor and
        /// gives the current Windows user full control, inherited by subfolders and files.
        /// GetAccessControl and SetAccessControl throw without permission to read or change the
        /// rules; Create_Directory catches that.
        /// </summary>
        public static void GrantFolderAccess(string dir)
        {
            System.Security.AccessControl.DirectorySecurity sec = Directory.GetAccessControl(dir);
            foreach (System.Security.AccessControl.FileSystemAccessRule rule in sec.GetAccessRules(true, true, typeof(System.Security.Principal.NTAccount)))
            {
                if (rule.IdentityReference.Value == "Everyone")
                {
                    sec.RemoveAccessRule(rule);
                }
            }

            System.Security.AccessControl.FileSystemAccessRule accessRule = new System.Security.AccessControl.FileSystemAccessRule(
                System.Security.Principal.WindowsIdentity.GetCurrent().User,
                System.Security.AccessControl.FileSystemRights.FullControl,
                System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                System.Security.AccessControl.PropagationFlags.None,
                System.Security.AccessControl.AccessControlType.Allow);
            sec.AddAccessRule(accessRule);

            DirectoryInfo info = new DirectoryInfo(dir);
            info.SetAccessControl(sec);
        }

        /// <summary>
        /// Writes the number in base 62 from right to left into a 13-slot buffer, using the digits,
        /// then each letter in lower and upper case, as the digit symbols. Example: 62 gives
        /// remainder 0 then 1, so the result is "10". A 64-bit value needs at most 11 digits, so
        /// the buffer never overflows.
        /// </summary>
        private static string Generate_Id(ulong _temp_time_long)
        {
            string s = "0123456789aAbBcCdDeEfFgGhHiIjJkKlLmMnNoOpPqQrRsStTuUvVwWxXyYzZ";
            UInt32 i2 = 12;
            UInt64 temp_time = 0L;
            char[] cArray = new char[i2 + 1];
            do
            {
                temp_time = _temp_time_long % 62L;
                cArray[i2] = s[(int)temp_time];
                _temp_time_long = (_temp_time_long - temp_time) / 62L;
                i2--;
            }
            while(_temp_time_long > 0L);

            // Unused leading slots are still null characters and are trimmed away.
            return new string(cArray).Trim('\0');
        }

        /// <summary>
        /// Writes a placeholder user.email into Settings_Path when none exists there, and returns
        /// true when no exception occurred, including when the file was already present.
        /// </summary>
        public bool Save_Test_File()
        {
            Result.Clear();

            bool b = false;

            try
            {
                if(!File.Exists(Settings_Path + "user.email"))
                {
                    File.WriteAllText(Settings_Path + "user.email", "example@example.com");
                    TWLogger.Logger.Info("Saved user email to C:\\ProgramData\\SimpleEOD");
                }

                b = true;
            }
            catch(Exception ex)
            {
                Result.AppendLine(ex.ToString());
                TWLogger.Logger.Info("Having issues writing user.email to C:\\ProgramData\\SimpleEOD, please move folder to C:\\ProgramData\\SimpleEOD\\");
            }

            return b;
        }
        #endregion
    }
}
