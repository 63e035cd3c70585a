/*
 * A modal single-line text prompt. The constructor sets the title and message. OK or Enter runs
 * CloseInput, which trims the text, strips ASCII control characters and writes the result back
 * into the text box. It sets DialogResult to OK only when something is left, and otherwise shows a
 * message box and keeps the dialog open. Escape and the cancel button return Cancel without
 * validation, and the caller reads the cleaned text through Value.
 */
namespace SimpleEOD.WinUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using SimpleEOD.Logic;

    public class FormInput : Form
    {
        /// <summary>
        /// Matches a single character in the range 0x00 to 0x1F or 0x7F. RemoveControl tests it one
        /// character at a time.
        /// </summary>
        private Regex _controlWord = new Regex("[\x00-\x1F\x7F]");
        private IContainer components;
        private TextBox _textBoxInput;
        private Label _labelMessage;
        private Button _buttonCancel;
        private Button _buttonOK;

        #region フォーム

        public FormInput(string _title, string _message)
        {
            // フォームの初期化
            this.InitializeComponent();

            // コントロールを設定
            this.Text = _title;
            this._labelMessage.Text = _message;
        }

        private void Form_Shown(object o, EventArgs e)
        {
            // フォーカス設定
            this._textBoxInput.Focus();
        }

        #endregion

        #region ユーザープロパティ

        /// <summary>
        /// Reads the text box directly, so it holds the cleaned text only after CloseInput has run.
        /// After Cancel it returns whatever was typed.
        /// </summary>
        public string Value
        {
            // 入力された値
            get { return this._textBoxInput.Text; }
        }

        #endregion

        #region その他

        private string RemoveControl(string _value)
        {
            StringBuilder _buffer = new StringBuilder();

            // テキストボックスに入力された値を取得する
            string _text = _value.Trim();
            for (int i = 0; i < _text.Length; i++)
            {
                // 1 文字取得する
                char _char = _text[i];
                if (!this._controlWord.IsMatch(_char.ToString()))
                {
                    _buffer.Append(_char.ToString());
                }
            }

            return _buffer.ToString();
        }

        #endregion

        #region ボタン

        private void _buttonOK_Click(object o, EventArgs e)
        {
            // 閉じる
            this.CloseInput();
        }

        /// <summary>
        /// Shared by the OK button and Enter. Writing the cleaned text back makes Value match what
        /// is shown. Input made only of spaces or control characters ends up empty and is refused.
        /// </summary>
        private void CloseInput()
        {
            // テキストボックスに入力された値を取得する
            this._textBoxInput.Text = this.RemoveControl(this._textBoxInput.Text.Trim());

            // テキストボックスに文字列が入力されているか確認する
            if (this._textBoxInput.Text != string.Empty)
            {
                // 入力された値を設定する
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // DialogResult stays unset here, so the dialog remains open for another try.
                MessageBox.Show("値を入力してください。");
            }
        }

        #endregion

        #region キー入力

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool status = false;

            if (msg.Msg == (int)NativeMethods.WindowMessage.WM_KEYDOWN ||
                msg.Msg == (int)NativeMethods.WindowMessage.WM_SYSKEYDOWN)
            {
                switch (keyData)
                {
                    // Enter runs the same validation as the OK button and is marked handled, so
                    // the text box does not receive it.
                    case Keys.Return:
                        // ENTER キー ... OK ボタンをクリックすると同じ動作を行う
                        this.CloseInput();
                        status = true;
                        break;
                    case Keys.Escape:
                        // ESC キー ... 入力を取消す
                        this.DialogResult = DialogResult.Cancel;
                        status = true;
                        break;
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

        /// <summary>
        /// The cancel button closes the dialog through its DialogResult alone. The OK button has no
        /// DialogResult and closes only through CloseInput.
        /// </summary>
        private void InitializeComponent()
        {
            this._textBoxInput = new TextBox();
            this._labelMessage = new Label();
            this._buttonCancel = new Button();
            this._buttonOK = new Button();
            this.SuspendLayout();

            this._textBoxInput.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._textBoxInput.Font = new Font(this.Font.FontFamily, 9.5f);
            this._textBoxInput.Location = new Point(12, 86);
            this._textBoxInput.Name = "_textBoxInput";
            this._textBoxInput.Size = new Size(451, 23);
            this._textBoxInput.TabIndex = 43;

            this._labelMessage.Font = new Font(this.Font.FontFamily, 9.5f);
            this._labelMessage.Location = new Point(9, 15);
            this._labelMessage.Name = "_labelMessage";
            this._labelMessage.Size = new Size(441, 61);
            this._labelMessage.TabIndex = 44;

            this._buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._buttonCancel.DialogResult = DialogResult.Cancel;
            this._buttonCancel.Font = new Font(this.Font.FontFamily, 9.5f);
            this._buttonCancel.Location = new Point(354, 124);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new Size(109, 31);
            this._buttonCancel.TabIndex = 46;
            this._buttonCancel.TabStop = false;
            this._buttonCancel.Text = "キャンセル";
            this._buttonCancel.UseVisualStyleBackColor = true;

            this._buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._buttonOK.Font = new Font(this.Font.FontFamily, 9.5f);
            this._buttonOK.Location = new Point(233, 124);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new Size(109, 31);
            this._buttonOK.TabIndex = 45;
            this._buttonOK.TabStop = false;
            this._buttonOK.Text = "OK";
            this._buttonOK.UseVisualStyleBackColor = true;
            this._buttonOK.Click += new EventHandler(this._buttonOK_Click);

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(475, 173);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonOK);
            this.Controls.Add(this._textBoxInput);
            this.Controls.Add(this._labelMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "入力";
            this.Shown += new EventHandler(this.Form_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
