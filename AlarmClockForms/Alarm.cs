using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WMPLib;

namespace AlarmClock
{
    /// <summary>
    /// One alarm of the Windows Forms program. timer checks the clock every second while the
    /// alarm exists; snoozeTimer stays null until the alarm is first snoozed.
    /// </summary>
    public class Alarm
    {
        public string time;
        public string ampm;
        public string name;
        /// <summary>
        /// clbRepeat's flags in its order: 0 Everyday, 1 Once, 2 Weekdays, 3 to 9 Monday to Sunday.
        /// </summary>
        public List<bool> repeat;
        public int snooze;
        public string tone;
        public bool active;
        public int alarmTime;
        public Timer timer;
        public Timer snoozeTimer;
        /// <summary>
        /// Set while the tone sounds.
        /// </summary>
        private WindowsMediaPlayer player;
        /// <summary>
        /// Stops the sound after alarmTime minutes.
        /// </summary>
        private Timer runTimer = new Timer();
        /// <summary>
        /// The minute of the last ring, so an alarm rings once for its minute.
        /// </summary>
        private DateTime lastRing;

        public Alarm(string time, string ampm, string name, List<bool> repeat, int snooze, string tone, bool active, int alarmTime)
        {
            this.time = time;
            this.ampm = ampm;
            this.name = name;
            this.repeat = repeat;
            this.snooze = snooze;
            this.tone = tone;
            this.active = active;
            this.alarmTime = alarmTime;
            timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
            runTimer.Tick += new EventHandler(runTimer_Tick);
        }

        /// <summary>
        /// True when the clock shows this alarm's time on a day that its Repeat flags allow.
        /// </summary>
        private bool IsDue(DateTime now)
        {
            int h = int.Parse(time.Split(':')[0]);
            int m = int.Parse(time.Split(':')[1]);
            if (h % 12 != now.Hour % 12 || m != now.Minute || (now.Hour >= 12) != (ampm == "PM"))
                return false;
            // Monday is item 3 and Sunday item 9.
            int day = 3 + ((int)now.DayOfWeek + 6) % 7;
            return repeat[0] || repeat[1] || (repeat[2] && day <= 7) || repeat[day];
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            DateTime minute = now.Date.AddHours(now.Hour).AddMinutes(now.Minute);
            if (active && minute != lastRing && IsDue(now))
            {
                lastRing = minute;
                // A one-time alarm turns itself off once it has rung.
                if (repeat[1])
                    active = false;
                Ring();
            }
        }

        /// <summary>
        /// Plays the tone in a loop and shows the name. With a snooze time the default button,
        /// which the spacebar presses, snoozes; otherwise closing the box stops the sound.
        /// </summary>
        private void Ring()
        {
            player = new WindowsMediaPlayer();
            player.URL = tone;
            player.settings.setMode("loop", true);
            player.controls.play();
            if (alarmTime > 0)
            {
                runTimer.Interval = alarmTime * 60000;
                runTimer.Start();
            }
            if (snooze > 0)
            {
                DialogResult r = MessageBox.Show(name + "\n\nSnooze for " + snooze + " min?", "Alarm", MessageBoxButtons.YesNo);
                StopSound();
                if (r == DialogResult.Yes)
                {
                    if (snoozeTimer == null)
                    {
                        snoozeTimer = new Timer();
                        snoozeTimer.Tick += new EventHandler(snoozeTimer_Tick);
                    }
                    snoozeTimer.Interval = snooze * 60000;
                    snoozeTimer.Start();
                }
            }
            else
            {
                MessageBox.Show(name, "Alarm");
                StopSound();
            }
        }

        private void snoozeTimer_Tick(object sender, EventArgs e)
        {
            snoozeTimer.Stop();
            Ring();
        }

        private void runTimer_Tick(object sender, EventArgs e)
        {
            StopSound();
        }

        private void StopSound()
        {
            runTimer.Stop();
            if (player == null)
                return;
            player.controls.stop();
            player = null;
        }
    }
}
