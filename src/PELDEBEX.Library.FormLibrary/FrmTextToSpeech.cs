/*
 * Shows text in an editor and drives reading by sending synthesized key presses through
 * keybd_event, using play and stop key codes supplied by the caller. When the form is first shown,
 * it loads the text, selects all of it and sends the play keys. The Play and Stop buttons resend
 * their key sets and swap which button is enabled, and closing the form sends the stop keys.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Library.FormLibrary
{
    public partial class FrmTextToSpeech : DevExpress.XtraEditors.XtraForm
    {

        private int[] _PlayKeyCodes;
        private string _ReadingText;
        /// <summary>
        /// Write-only and read once, in the Shown handler, so it must be set before the form is
        /// shown.
        /// </summary>
        public string ReadingText
        {
            set { _ReadingText = value; }
        }

        private int[] _StopKeyCodes;
        public int[] PlayKeyCodes
        {
            set { _PlayKeyCodes = value; }
        }
        public int[] StopKeyCodes
        {
            set { _StopKeyCodes = value; }
        }
        public string EditorFont
        {
            set { LoginEditHtmlCtrl.EditorFont = value; }
        }
        public float EditorFontSize
        {
            set { LoginEditHtmlCtrl.EditorFontSize = value; }
        }
        public FrmTextToSpeech()
        {
            InitializeComponent();
            LoadPage();
            AddEventHandler();
        }

        private void LanguageService_LanguageChanged(object sender, string newLanguage)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ChangeUILanguage));
            }
            else
            {
                ChangeUILanguage();
            }
        }

        private void ChangeUILanguage()
        {
            Text = LanguageService.GetString(LanguageConstants.TEXT_TO_SPEECH_TITLE);
            btnPlay.Text = LanguageService.GetString(LanguageConstants.PLAY_READING);
            btnStop.Text = LanguageService.GetString(LanguageConstants.STOP_READING);
        }

        private void LoadPage()
        {
            ChangeUILanguage();
            LoginEditHtmlCtrl.Focus();
        }

        private void AddEventHandler()
        {
            LanguageService.LanguageChanged += LanguageService_LanguageChanged;
            btnPlay.Click += btnPlay_Click;
            btnStop.Click += btnStop_Click;
            Closing += TextToSpeech_Closing;
            Shown += TextToSpeech_Shown;
        }

        private void TextToSpeech_Closing(object sender, CancelEventArgs e)
        {
            // Sends the stop keys on close; if no stop codes were set, nothing is sent.
            PerformKey(_StopKeyCodes);
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            // With nothing selected, the whole text is selected before the play keys are sent; a
            // partial selection is kept as it is.
            if (string.IsNullOrEmpty(LoginEditHtmlCtrl.SelectedText))
            {
                LoginEditHtmlCtrl.SetCursorToEnd();
                LoginEditHtmlCtrl.SelectAll();
            }
            // Blocks the UI thread for 200 ms after selecting. After the keys are sent, DoEvents
            // processes pending messages before the buttons swap.
            Thread.Sleep(200);
            PerformKey(_PlayKeyCodes);
            Application.DoEvents();
            btnStop.Enabled = true;
            btnPlay.Enabled = false;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            btnStop.Enabled = false;
            btnPlay.Enabled = true;
            PerformKey(_StopKeyCodes);
        }

        private void TextToSpeech_Shown(object sender, EventArgs e)
        {
            // Same sequence as Play, except the whole text is always selected.
            LoginEditHtmlCtrl.Html = _ReadingText;
            LoginEditHtmlCtrl.SetCursorToEnd();
            LoginEditHtmlCtrl.SelectAll();
            Thread.Sleep(200);
            PerformKey(_PlayKeyCodes);
            Application.DoEvents();
            btnStop.Enabled = true;
            btnPlay.Enabled = false;
        }

        //Key event
        [DllImport("user32.dll")]
        private static extern void keybd_event(byte virtualKey, byte scanCode, int flags, int extraInfo);

        private static void PerformKey(ICollection<int> keyCodes)
        {
            // Presses every key in order (flag 0), then releases them in the same order (flag 2,
            // key up); codes [a, b] send a down, b down, a up, b up. Each code is cast to byte,
            // which keeps its low 8 bits.
            if (null == keyCodes || keyCodes.Count == 0)
                return;
            foreach (var s in keyCodes)
                keybd_event((byte)s, 0, 0, 0);
            foreach (var s in keyCodes)
                keybd_event((byte)s, 0, 2, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The static event would otherwise keep this form referenced after disposal.
                LanguageService.LanguageChanged -= LanguageService_LanguageChanged;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
