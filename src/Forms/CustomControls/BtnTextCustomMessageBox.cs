/*
 * Builds a modal dialog at run time that behaves like a standard message box but shows
 * caller-chosen button captions. Show places an optional system icon, a label sized to the
 * measured text and a right-aligned row of buttons, then sizes the form around them. GetResults
 * decides which DialogResult values get buttons, GetButtonText reads each caption from ButtonText,
 * and GetIcon maps the icon kind. Captions are read on every Show call, so they must be set on
 * ButtonText first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProcessManagement.Forms.CustomControls
{
    /// <summary>
    /// ボタンの表示文字を変えられるメッセージボックス
    /// 戻り値は押されたボタンの DialogResult（文字を変えても Yes/No/Cancel のまま）
    /// </summary>
    public class BtnTextCustomMessageBox
    {
        /// <summary>
        /// ボタンの表示文字
        /// </summary>
        public class ButtonTexts
        {
            /// <summary>「はい」ボタンの文字</summary>
            public string Yes { get; set; } = "はい";
            /// <summary>「いいえ」ボタンの文字</summary>
            public string No { get; set; } = "いいえ";
            /// <summary>「キャンセル」ボタンの文字</summary>
            public string Cancel { get; set; } = "キャンセル";
        }

        /// <summary>
        /// ボタンの表示文字
        /// </summary>
        public ButtonTexts ButtonText { get; } = new ButtonTexts();

        /// <summary>
        /// メッセージボックスを表示する
        /// </summary>
        /// <param name="text">メッセージ</param>
        /// <param name="caption">タイトル</param>
        /// <param name="buttons">ボタンの種類</param>
        /// <param name="icon">アイコンの種類</param>
        /// <returns>押されたボタン（×で閉じた時は Cancel）</returns>
        public DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (Form dlg = new Form())
            {
                dlg.Text = caption;
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.MinimizeBox = false;
                dlg.MaximizeBox = false;
                dlg.ShowInTaskbar = false;
                dlg.StartPosition = FormStartPosition.CenterScreen;

                // アイコン
                int left = 12;
                // left is the x position of the next element. With an icon, the label starts at 12
                // + icon width + 12; without one, it starts at 12.
                Icon sysIcon = GetIcon(icon);
                int iconHeight = 0;
                if (sysIcon != null)
                {
                    PictureBox pic = new PictureBox();
                    pic.Image = sysIcon.ToBitmap();
                    pic.Size = sysIcon.Size;
                    pic.Location = new Point(left, 16);
                    dlg.Controls.Add(pic);
                    left += sysIcon.Width + 12;
                    iconHeight = sysIcon.Height;
                }

                // メッセージ
                Label lbl = new Label();
                lbl.Text = text;
                Size textSize = TextRenderer.MeasureText(text ?? string.Empty, dlg.Font);
                lbl.Size = new Size(textSize.Width + 4, textSize.Height);
                lbl.Location = new Point(left, 16);
                dlg.Controls.Add(lbl);

                // ボタン
                List<Button> btnList = new List<Button>();
                foreach (DialogResult res in GetResults(buttons))
                {
                    Button btn = new Button();
                    btn.Text = GetButtonText(res);
                    btn.DialogResult = res;
                    // Each button is at least 85 pixels wide and grows to the caption's measured
                    // width plus 20, so long custom captions are not clipped.
                    btn.Size = new Size(Math.Max(85, TextRenderer.MeasureText(btn.Text, dlg.Font).Width + 20), 26);
                    btnList.Add(btn);
                    // Escape triggers Cancel, or No for a Yes/No set, which has no Cancel button.
                    // A lone OK button gets no CancelButton assignment.
                    if (res == DialogResult.Cancel || (res == DialogResult.No && buttons == MessageBoxButtons.YesNo))
                    {
                        dlg.CancelButton = btn;
                    }
                }
                // The first button (OK or Yes) answers the Enter key. GetResults always returns at
                // least one value, so index 0 exists.
                dlg.AcceptButton = btnList[0];

                int btnWidth = 0;
                foreach (Button btn in btnList) btnWidth += btn.Width + 8;
                int width = Math.Max(left + lbl.Width + 12, btnWidth + 16);
                // Buttons sit 16 pixels below the taller of the icon and the label. With a
                // 32-pixel icon and a 13-pixel label, btnTop is 64 and the client height becomes
                // 64 + 26 + 12 = 102.
                int btnTop = 16 + Math.Max(iconHeight, lbl.Height) + 16;

                // btnWidth includes an 8-pixel gap after the last button, so the row always ends
                // at width - 12. Example: two 85-pixel buttons give btnWidth 186; in a 300-pixel
                // form, x starts at 110, the buttons sit at 110 and 203, and the second ends at
                // 288.
                int x = width - btnWidth - 4;
                foreach (Button btn in btnList)
                {
                    btn.Location = new Point(x, btnTop);
                    dlg.Controls.Add(btn);
                    x += btn.Width + 8;
                }
                dlg.ClientSize = new Size(width, btnTop + 26 + 12);

                return dlg.ShowDialog(Form.ActiveForm);
            }
        }

        /// <summary>
        /// ボタンの種類から並べるボタンを取得する
        /// </summary>
        private static DialogResult[] GetResults(MessageBoxButtons buttons)
        {
            // AbortRetryIgnore, RetryCancel and any other value fall back to a single OK button.
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                default: return new[] { DialogResult.OK };
            }
        }

        /// <summary>
        /// ボタンの表示文字を取得する
        /// </summary>
        private string GetButtonText(DialogResult res)
        {
            switch (res)
            {
                case DialogResult.Yes: return ButtonText.Yes;
                case DialogResult.No: return ButtonText.No;
                case DialogResult.Cancel: return ButtonText.Cancel;
                // OK keeps a fixed caption; ButtonTexts has no setting for it.
                default: return "OK";
            }
        }

        /// <summary>
        /// アイコンの種類からシステムアイコンを取得する
        /// </summary>
        private static Icon GetIcon(MessageBoxIcon icon)
        {
            // MessageBoxIcon.Information, Error, Stop and Warning share values with Asterisk, Hand
            // and Exclamation, so they map here too. None and any other value give no icon, and
            // the label then starts at x 12.
            switch (icon)
            {
                case MessageBoxIcon.Asterisk: return SystemIcons.Information;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Exclamation: return SystemIcons.Exclamation;
                case MessageBoxIcon.Hand: return SystemIcons.Hand;
                default: return null;
            }
        }
    }
}
