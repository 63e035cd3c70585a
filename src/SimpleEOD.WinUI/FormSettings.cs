/*
 * Settings dialog that copies an UploaderLogic's current values into its controls and hands the
 * edited values back through read-only properties for the caller to apply after OK. The form
 * writes nothing back to the logic, except that Test briefly swaps the logic's server URL to check
 * the typed credentials and then restores it. The control names set in InitializeComponent are how
 * the window tests find each control.
 */
namespace SimpleEOD.WinUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Windows.Forms;
    using SimpleEOD.Logic;

    public class FormSettings : Form
    {
        private UploaderLogic _logic;
        private IContainer components;
        private TextBox _textBoxServerURL;
        private TextBox _textBoxStoreID;
        private TextBox _textBoxStorePassword;
        private TextBox _textBoxFilesDirectory;
        private CheckBox _checkBoxUseDefaultDirectory;
        private CheckBox _checkBoxAutoUpload;
        private DateTimePicker _pickerUploadTime;
        private CheckBox _checkBoxAllowEditing;
        private TextBox _textBoxSettingsPassword;
        private Label _labelTest;
        private Button _buttonTest;
        private Button _buttonOK;
        private Button _buttonCancel;

        #region Form

        /// <summary>
        /// The logic must be non-null, since every control is filled from it before the dialog is
        /// shown.
        /// </summary>
        public FormSettings(UploaderLogic _uploader_logic)
        {
            // initialize the form
            this.InitializeComponent();

            // fill the controls with the current settings
            this._logic = _uploader_logic;
            this._textBoxServerURL.Text = this._logic.Server_URL;
            this._textBoxStoreID.Text = this._logic.Store_ID;
            this._textBoxStorePassword.Text = this._logic.Store_Password;
            this._textBoxFilesDirectory.Text = this._logic.Files_Directory;
            this._checkBoxUseDefaultDirectory.Checked = this._logic.Use_Default_Directory;
            this._checkBoxAutoUpload.Checked = this._logic.Auto_Upload;
            this._pickerUploadTime.Value = this._logic.Upload_Time;
            this._checkBoxAllowEditing.Checked = this._logic.Allow_Editing;
            this._textBoxSettingsPassword.Text = this._logic.Settings_Password;
        }

        #endregion

        #region Properties

        public string Server_URL
        {
            get { return this._textBoxServerURL.Text.Trim(); }
        }

        public string Store_ID
        {
            get { return this._textBoxStoreID.Text.Trim(); }
        }

        public string Store_Password
        {
            // The other text fields are trimmed, but both passwords are returned as typed, so
            // leading or trailing spaces stay part of them.
            get { return this._textBoxStorePassword.Text; }
        }

        public string Files_Directory
        {
            get { return this._textBoxFilesDirectory.Text.Trim(); }
        }

        public bool Use_Default_Directory
        {
            get { return this._checkBoxUseDefaultDirectory.Checked; }
        }

        public bool Auto_Upload
        {
            get { return this._checkBoxAutoUpload.Checked; }
        }

        public DateTime Upload_Time
        {
            get { return this._pickerUploadTime.Value; }
        }

        public bool Allow_Editing
        {
            get { return this._checkBoxAllowEditing.Checked; }
        }

        public string Settings_Password
        {
            get { return this._textBoxSettingsPassword.Text; }
        }

        #endregion

        #region Buttons

        /// <summary>
        /// The typed URL is set on the logic only for this call; Test_Credentials gets a
        /// form-encoded string, so a store ID of A&amp;B is sent as storeid=A%26B, and the label
        /// shows either ResultString or the exception's message.
        /// </summary>
        private void _buttonTest_Click(object o, EventArgs e)
        {
            // test the store ID and password against the server
            string server_url = this._logic.Server_URL;
            this._logic.Server_URL = this.Server_URL;
            try
            {
                this._logic.Test_Credentials("storeid=" + WebUtility.UrlEncode(this.Store_ID) + "&storepwd=" + WebUtility.UrlEncode(this.Store_Password));
                this._labelTest.Text = this._logic.ResultString;
            }
            catch (Exception ex)
            {
                this._labelTest.Text = ex.Message;
            }
            // Restoring after the catch puts the old URL back whether the call failed or not, so
            // Cancel leaves the logic as it was.
            this._logic.Server_URL = server_url;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds an unnamed caption at x 12, three pixels below the row top so its text lines up
        /// with the 20-pixel box at x 150.
        /// </summary>
        private void AddLabel(string _text, int _top)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(12, _top + 3);
            label.Text = _text;
            this.Controls.Add(label);
        }

        /// <summary>
        /// Rows sit 30 pixels apart from 15 to 255; the Name strings must match what the tests look
        /// up through Controls.
        /// </summary>
        private void InitializeComponent()
        {
            this._textBoxServerURL = new TextBox();
            this._textBoxStoreID = new TextBox();
            this._textBoxStorePassword = new TextBox();
            this._textBoxFilesDirectory = new TextBox();
            this._checkBoxUseDefaultDirectory = new CheckBox();
            this._checkBoxAutoUpload = new CheckBox();
            this._pickerUploadTime = new DateTimePicker();
            this._checkBoxAllowEditing = new CheckBox();
            this._textBoxSettingsPassword = new TextBox();
            this._labelTest = new Label();
            this._buttonTest = new Button();
            this._buttonOK = new Button();
            this._buttonCancel = new Button();
            this.SuspendLayout();

            this.AddLabel("Server URL", 15);
            this._textBoxServerURL.Location = new Point(150, 15);
            this._textBoxServerURL.Name = "_textBoxServerURL";
            this._textBoxServerURL.Size = new Size(300, 20);
            this._textBoxServerURL.TabIndex = 0;

            this.AddLabel("Store ID", 45);
            this._textBoxStoreID.Location = new Point(150, 45);
            this._textBoxStoreID.Name = "_textBoxStoreID";
            this._textBoxStoreID.Size = new Size(150, 20);
            this._textBoxStoreID.TabIndex = 1;

            this.AddLabel("Store Password", 75);
            this._textBoxStorePassword.Location = new Point(150, 75);
            this._textBoxStorePassword.Name = "_textBoxStorePassword";
            this._textBoxStorePassword.PasswordChar = '*';
            this._textBoxStorePassword.Size = new Size(150, 20);
            this._textBoxStorePassword.TabIndex = 2;

            this._checkBoxUseDefaultDirectory.AutoSize = true;
            this._checkBoxUseDefaultDirectory.Location = new Point(150, 105);
            this._checkBoxUseDefaultDirectory.Name = "_checkBoxUseDefaultDirectory";
            this._checkBoxUseDefaultDirectory.TabIndex = 3;
            this._checkBoxUseDefaultDirectory.Text = "Use Default Directory";

            this.AddLabel("Files Directory", 135);
            this._textBoxFilesDirectory.Location = new Point(150, 135);
            this._textBoxFilesDirectory.Name = "_textBoxFilesDirectory";
            this._textBoxFilesDirectory.Size = new Size(300, 20);
            this._textBoxFilesDirectory.TabIndex = 4;

            this._checkBoxAutoUpload.AutoSize = true;
            this._checkBoxAutoUpload.Location = new Point(150, 165);
            this._checkBoxAutoUpload.Name = "_checkBoxAutoUpload";
            this._checkBoxAutoUpload.TabIndex = 5;
            this._checkBoxAutoUpload.Text = "Auto Upload";

            this.AddLabel("Upload Time", 195);
            this._pickerUploadTime.Format = DateTimePickerFormat.Time;
            this._pickerUploadTime.Location = new Point(150, 195);
            this._pickerUploadTime.Name = "_pickerUploadTime";
            this._pickerUploadTime.ShowUpDown = true;
            this._pickerUploadTime.Size = new Size(150, 20);
            this._pickerUploadTime.TabIndex = 6;

            this._checkBoxAllowEditing.AutoSize = true;
            this._checkBoxAllowEditing.Location = new Point(150, 225);
            this._checkBoxAllowEditing.Name = "_checkBoxAllowEditing";
            this._checkBoxAllowEditing.TabIndex = 7;
            this._checkBoxAllowEditing.Text = "Allow Editing";

            this.AddLabel("Settings Password", 255);
            this._textBoxSettingsPassword.Location = new Point(150, 255);
            this._textBoxSettingsPassword.Name = "_textBoxSettingsPassword";
            this._textBoxSettingsPassword.PasswordChar = '*';
            this._textBoxSettingsPassword.Size = new Size(150, 20);
            this._textBoxSettingsPassword.TabIndex = 8;

            this._buttonTest.Location = new Point(12, 290);
            this._buttonTest.Name = "_buttonTest";
            this._buttonTest.Size = new Size(105, 31);
            this._buttonTest.TabIndex = 9;
            this._buttonTest.Text = "Test";
            this._buttonTest.UseVisualStyleBackColor = true;
            this._buttonTest.Click += new EventHandler(this._buttonTest_Click);

            this._labelTest.Location = new Point(125, 290);
            this._labelTest.Name = "_labelTest";
            this._labelTest.Size = new Size(325, 31);
            this._labelTest.TextAlign = ContentAlignment.MiddleLeft;

            this._buttonOK.DialogResult = DialogResult.OK;
            this._buttonOK.Location = new Point(230, 335);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new Size(105, 31);
            this._buttonOK.TabIndex = 10;
            this._buttonOK.Text = "OK";
            this._buttonOK.UseVisualStyleBackColor = true;

            this._buttonCancel.DialogResult = DialogResult.Cancel;
            this._buttonCancel.Location = new Point(345, 335);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new Size(105, 31);
            this._buttonCancel.TabIndex = 11;
            this._buttonCancel.Text = "Cancel";
            this._buttonCancel.UseVisualStyleBackColor = true;

            this.AcceptButton = this._buttonOK;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this._buttonCancel;
            this.ClientSize = new Size(465, 380);
            this.Controls.Add(this._textBoxServerURL);
            this.Controls.Add(this._textBoxStoreID);
            this.Controls.Add(this._textBoxStorePassword);
            this.Controls.Add(this._checkBoxUseDefaultDirectory);
            this.Controls.Add(this._textBoxFilesDirectory);
            this.Controls.Add(this._checkBoxAutoUpload);
            this.Controls.Add(this._pickerUploadTime);
            this.Controls.Add(this._checkBoxAllowEditing);
            this.Controls.Add(this._textBoxSettingsPassword);
            this.Controls.Add(this._buttonTest);
            this.Controls.Add(this._labelTest);
            this.Controls.Add(this._buttonOK);
            this.Controls.Add(this._buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
