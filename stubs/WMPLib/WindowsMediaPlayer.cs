// Stand-in for Windows Media Player (WMPLib), a component of Windows that can't be had here.
// It plays nothing: each play and stop writes one line to standard output naming the URL.
using System;

namespace WMPLib
{
    public class WindowsMediaPlayer
    {
        public string URL { get; set; }
        public readonly Settings settings = new Settings();
        public readonly Controls controls;

        public WindowsMediaPlayer()
        {
            controls = new Controls(this);
        }

        public class Settings
        {
            public bool Loop { get; private set; }

            public void setMode(string mode, bool value)
            {
                if (mode == "loop")
                    Loop = value;
            }
        }

        public class Controls
        {
            private readonly WindowsMediaPlayer player;

            internal Controls(WindowsMediaPlayer player)
            {
                this.player = player;
            }

            public void play()
            {
                Console.WriteLine("WMPLib: play " + player.URL + (player.settings.Loop ? " (loop)" : ""));
            }

            public void stop()
            {
                Console.WriteLine("WMPLib: stop " + player.URL);
            }
        }
    }
}
