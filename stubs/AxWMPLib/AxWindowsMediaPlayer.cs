// Stand-in for AxWMPLib.AxWindowsMediaPlayer, the Windows Media Player ActiveX control (a Windows component this
// machine lacks): a plain control that takes the recording's file as its URL, shows its name and plays nothing.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Label, ISupportInitialize
    {
        private string url;

        /// <summary>The file or address of the media; shown, never played.</summary>
        public string URL
        {
            get => url;
            set => Text = System.IO.Path.GetFileName(url = value);
        }

        public AxHost.State OcxState { get; set; }

        public Settings settings { get; } = new Settings();

        public Controls Ctlcontrols { get; } = new Controls();

        public Playlist currentPlaylist { get; } = new Playlist();

        /// <summary>Raised when the media can't be played; this stand-in never plays and never raises it.</summary>
        public event _WMPOCXEvents_MediaErrorEventHandler MediaError;

        public void close() => URL = null;

        public void BeginInit() { }

        public void EndInit() { }

        public class Settings
        {
            public bool autoStart { get; set; } = true;
        }

        public class Controls
        {
            public void play() { }

            public void stop() { }
        }

        public class Playlist
        {
            public void clear() { }
        }
    }

    public delegate void _WMPOCXEvents_MediaErrorEventHandler(object sender, _WMPOCXEvents_MediaErrorEvent e);

    public class _WMPOCXEvents_MediaErrorEvent
    {
        public object pMediaObject;
    }
}
