/*
 * A DateTimePicker that shows "-" until a date is chosen and "yyyy/MM/dd" after. Setting Format to
 * Custom in the constructor makes CustomFormat control the display. A value change, any key other
 * than Delete, or a date-change notification switches to the date pattern; Delete switches back to
 * "-". Only the display text changes: Value keeps its date while "-" is shown.
 */
using System;
using System.Windows.Forms;

namespace TelvaLio
{
    /// <summary>
    /// カスタムしたDateTimePicker 系のパクリ
    /// </summary>
    public class CustomDateTimePicker : DateTimePicker
    {
        /// <summary>
        /// Compared with the message ID and with the notification code read from lParam in WndProc.
        /// </summary>
        private const int WM_NOTIFY = 78;
        private const int DTN_DATETIMECHANGE = -746;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomDateTimePicker()
        {
            InitializeComponent();
            Format = DateTimePickerFormat.Custom; //形式をカスタムにする
            this.KeyDown += CustomDateTimePicker_KeyDown;
            ValueChanged += CustomDateTimePicker_ValueChanged; //カレンダーの「今日」をクリックしたとき

            CustomFormat = "-"; //初期時点は「-」で表示
        }

        /// <summary>
        /// ウィンドウメッセージへ応答
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NOTIFY)
            {
                NMHDR hdr;
                // GetLParam copies the native header into NMHDR, so the struct's field order must
                // match that header.
                hdr = (NMHDR)m.GetLParam(typeof(NMHDR));

                if (hdr.code == DTN_DATETIMECHANGE)
                {
                    // Shows the date as soon as this notification arrives.
                    CustomFormat = "yyyy/MM/dd";
                }

            }
            // Called for every message, so the control's default handling still runs.
            base.WndProc(ref m);
        }

        /// <summary>
        /// OnPaint をオーバーライドされて、ペイントイベントを発生させます
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        #region イベント
        /// <summary>
        /// キーDown
        /// ・Delete キーを押したら「-」で表示するようにし、それ以外のキーを押したら「yyyy/MM/dd」形式にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomDateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            var dtp = (DateTimePicker)sender;
            // Delete only changes the display to "-"; it does not clear Value.
            if (e.KeyCode == Keys.Delete)
            {
                dtp.CustomFormat = "-";
            }
            else {
                 dtp.CustomFormat = "yyyy/MM/dd";
            }
        }

        /// <summary>
        /// 値が変更されたとき
        /// ・値が変更されたら「yyyy/MM/dd」形式にする
        /// </summary>
        private void CustomDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            var dtp = (DateTimePicker)sender;
            dtp.CustomFormat = "yyyy/MM/dd";
        }
        #endregion

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// NMHDR
        /// </summary>
        struct NMHDR
        {
            /// <summary>
            /// Field order and types form the layout read by GetLParam; reordering them would
            /// misread code.
            /// </summary>
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
        }
    }
}
