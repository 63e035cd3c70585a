/*
 * A modal date picker. The user picks a day from a calendar limited to recent days, or presses the
 * yesterday or today button. Each choice stores the date in _date and sets DialogResult to OK,
 * which closes the dialog. Escape or the cancel button returns Cancel instead. The caller then
 * reads Date or File_Name.
 */
namespace SimpleEOD.WinUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using SimpleEOD.Logic;

    public class FormDate : Form
    {
        /// <summary>
        /// Stays default(DateTime) until a choice is made, so after Cancel Date returns
        /// DateTime.MinValue and File_Name is built from it.
        /// </summary>
        private DateTime _date;
        private IContainer components;
        private MonthCalendar _calendar;
        private Button _buttonYesterday;
        private Button _buttonToday;
        private StatusStrip _statusStrip;
        private Label _labelDate;
        private Button _buttonCancel;

        #region フォーム

        public FormDate()
        {
            // フォームの初期化
            this.InitializeComponent();

            // 日付の範囲を設定
            this._calendar.MinDate = DateTime.Now.AddDays(-14);
            this._calendar.MaxDate = DateTime.Now;
        }

        /// <summary>
        /// Focus goes to the today button so keyboard input acts on it as soon as the dialog
        /// appears.
        /// </summary>
        private void Form_Shown(object o, EventArgs e)
        {
            // フォーカス設定
            this._buttonToday.Focus();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// Gives an eight-digit year, month and day string plus .csv, so any time of day held in
        /// _date is dropped from the name.
        /// </summary>
        public string File_Name
        {
            // ファイル名
            get { return this._date.ToString("yyyyMMdd") + ".csv"; }
        }

        public DateTime Date
        {
            // 日付
            get { return this._date; }
        }

        #endregion

        #region ボタン

        /// <summary>
        /// MaxSelectionCount is 1, so SelectionRange.Start is the single day that was chosen.
        /// </summary>
        private void _calendar_DateSelected(object o, DateRangeEventArgs e)
        {
            // 指定した日付を記憶
            this._date = this._calendar.SelectionRange.Start;
            this.DialogResult = DialogResult.OK;
        }

        private void _buttonToday_Click(object o, EventArgs e)
        {
            // 今日の日付を記憶
            this._date = DateTime.Now;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// AddDays(-1) keeps the current time of day, unlike a calendar pick, but File_Name ignores
        /// the time.
        /// </summary>
        private void _buttonYesterday_Click(object o, EventArgs e)
        {
            // 昨日の日付を記憶
            this._date = DateTime.Now.AddDays(-1);
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region キー入力

        /// <summary>
        /// Returning true for Escape marks the key as handled, so it is not processed further.
        /// Other keys and messages go to the base implementation.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool status = false;

            if (msg.Msg == (int)NativeMethods.WindowMessage.WM_KEYDOWN ||
                msg.Msg == (int)NativeMethods.WindowMessage.WM_SYSKEYDOWN)
            {
                if (keyData == Keys.Escape)
                {
                    // ESC キー ... 入力を取消す
                    this.DialogResult = DialogResult.Cancel;
                    status = true;
                }
            }

            // キー入力を親クラスに渡す
            return (status || base.ProcessCmdKey(ref msg, keyData));
        }

        #endregion

        #region デザイナー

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
            this._calendar = new MonthCalendar();
            this._buttonYesterday = new Button();
            this._buttonToday = new Button();
            this._statusStrip = new StatusStrip();
            this._labelDate = new Label();
            this._buttonCancel = new Button();
            this.SuspendLayout();

            this._calendar.Location = new Point(12, 88);
            this._calendar.MaxSelectionCount = 1;
            this._calendar.Name = "_calendar";
            this._calendar.TabIndex = 1;
            this._calendar.DateSelected += new DateRangeEventHandler(this._calendar_DateSelected);

            this._buttonYesterday.Font = new Font(this.Font.FontFamily, 9.5f);
            this._buttonYesterday.Location = new Point(12, 16);
            this._buttonYesterday.Name = "_buttonYesterday";
            this._buttonYesterday.Size = new Size(105, 31);
            this._buttonYesterday.TabIndex = 32;
            this._buttonYesterday.TabStop = false;
            this._buttonYesterday.Text = "昨日";
            this._buttonYesterday.UseVisualStyleBackColor = true;
            this._buttonYesterday.Click += new EventHandler(this._buttonYesterday_Click);

            this._buttonToday.Font = new Font(this.Font.FontFamily, 9.5f);
            this._buttonToday.Location = new Point(131, 16);
            this._buttonToday.Name = "_buttonToday";
            this._buttonToday.Size = new Size(105, 31);
            this._buttonToday.TabIndex = 33;
            this._buttonToday.TabStop = false;
            this._buttonToday.Text = "今日";
            this._buttonToday.UseVisualStyleBackColor = true;
            this._buttonToday.Click += new EventHandler(this._buttonToday_Click);

            this._statusStrip.Location = new Point(0, 266);
            this._statusStrip.Name = "_statusStrip";
            this._statusStrip.Size = new Size(401, 22);
            this._statusStrip.TabIndex = 34;
            this._statusStrip.Text = "_statusStrip";

            this._labelDate.AutoSize = true;
            this._labelDate.Font = new Font(this.Font.FontFamily, 9.5f);
            this._labelDate.Location = new Point(10, 67);
            this._labelDate.Name = "_labelDate";
            this._labelDate.Size = new Size(110, 16);
            this._labelDate.TabIndex = 43;
            this._labelDate.Text = "日付を選択";

            this._buttonCancel.DialogResult = DialogResult.Cancel;
            this._buttonCancel.Font = new Font(this.Font.FontFamily, 9.5f);
            this._buttonCancel.Location = new Point(250, 16);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new Size(105, 31);
            this._buttonCancel.TabIndex = 44;
            this._buttonCancel.TabStop = false;
            this._buttonCancel.Text = "キャンセル";
            this._buttonCancel.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(401, 288);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._labelDate);
            this.Controls.Add(this._statusStrip);
            this.Controls.Add(this._buttonToday);
            this.Controls.Add(this._buttonYesterday);
            this.Controls.Add(this._calendar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "日付の選択";
            this.Shown += new EventHandler(this.Form_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
