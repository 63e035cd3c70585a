/*
 * Splash and About window showing the version; the constructor chooses between closing itself on a
 * timer and waiting for the Close button.
 */
namespace SimpleEOD.WinUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormSplash : Form
    {
        private IContainer components;
        private Timer _timerClose;
        private Label _labelTitle;
        private Label _labelVersion;
        private Button _buttonClose;

        #region Form

        public FormSplash(string _version, bool _auto_close)
        {
            // initialize the form
            this.InitializeComponent();

            this._labelVersion.Text = "Version " + _version;

            // at start-up the splash closes itself, from Help > About it stays until closed
            this._buttonClose.Visible = !_auto_close;
            // With auto close the 2000 ms timer runs and the button is hidden; otherwise the timer
            // stays off and the visible button, also the cancel button, closes it.
            this._timerClose.Enabled = _auto_close;
        }

        #endregion

        #region Buttons

        private void _timerClose_Tick(object o, EventArgs e)
        {
            // Stopping the timer first keeps a later tick from closing the form again.
            this._timerClose.Enabled = false;
            this.Close();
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

        private void InitializeComponent()
        {
            this.components = new Container();
            this._timerClose = new Timer(this.components);
            this._labelTitle = new Label();
            this._labelVersion = new Label();
            this._buttonClose = new Button();
            this.SuspendLayout();

            this._timerClose.Interval = 2000;
            this._timerClose.Tick += new EventHandler(this._timerClose_Tick);

            this._labelTitle.Font = new Font(this.Font.FontFamily, 16f, FontStyle.Bold);
            this._labelTitle.Location = new Point(12, 30);
            this._labelTitle.Name = "_labelTitle";
            this._labelTitle.Size = new Size(336, 35);
            this._labelTitle.Text = "SimpleEOD - EOD Uploader";
            this._labelTitle.TextAlign = ContentAlignment.MiddleCenter;

            this._labelVersion.Font = new Font(this.Font.FontFamily, 9.5f);
            this._labelVersion.Location = new Point(12, 75);
            this._labelVersion.Name = "_labelVersion";
            this._labelVersion.Size = new Size(336, 20);
            this._labelVersion.TextAlign = ContentAlignment.MiddleCenter;

            this._buttonClose.DialogResult = DialogResult.Cancel;
            this._buttonClose.Font = new Font(this.Font.FontFamily, 9.5f);
            this._buttonClose.Location = new Point(128, 110);
            this._buttonClose.Name = "_buttonClose";
            this._buttonClose.Size = new Size(105, 31);
            this._buttonClose.TabIndex = 0;
            this._buttonClose.Text = "Close";
            this._buttonClose.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this._buttonClose;
            this.ClientSize = new Size(360, 160);
            this.Controls.Add(this._buttonClose);
            this.Controls.Add(this._labelVersion);
            this.Controls.Add(this._labelTitle);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSplash";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
