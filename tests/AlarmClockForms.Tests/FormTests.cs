/*
 * Tests the alarm clock's main window through its private controls with xUnit. Each test seeds or
 * clears the saved alarm data, opens a Form1, sets controls found by name, and clicks buttons or
 * raises protected event handlers. It then checks the alarms list, the grid rows and captured
 * console output. Ringing tests build Alarm objects directly, wait for the alarm's own minute, and
 * watch for a modal message box that the driver answers. Saved rows hold semicolon-separated
 * fields in the order time, AM/PM, name, repeat flags, snooze, tone, active and run time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static AlarmClock.Tests.FormDriver;

namespace AlarmClock.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel with each other. This matters because
    /// they share the data file, Console.Out and the clock-driven alarm timers.
    /// </summary>
    [Collection("Form1")]
    public class FormTests
    {
        /// <summary>
        /// Ten repeat flags, each followed by a space, as the data file stores them. Only indexes 2
        /// to 7 are true: the Weekdays item and Monday through Friday, because days start at index
        /// 3 with Monday.
        /// </summary>
        const string Weekdays = "False False True True True True True True False False ";

        /// <summary>
        /// Reads the text of the grid's first column for one row. The form formats it as " name,
        /// hh:mm AM\n repeat label".
        /// </summary>
        static string Row(Form1 form, int i)
        {
            return (string)Get<DataGridView>(form, "dgvAlarms").Rows[i].Cells[0].Value;
        }

        static List<Alarm> Alarms(Form1 form)
        {
            return Get<List<Alarm>>(form, "alarms");
        }

        [Fact]
        public void StartsBottomRightWithSavedAlarmsAndTheEditorInAddMode()
        {
            // Seeds a single saved row with a snooze of 5, an active flag of True and a run time
            // of 10, so the form loads one alarm at start.
            WriteData("07:30;AM;Work;" + Weekdays + ";5;tone.mp3;True;10");
            Form1 form = Open();
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // The form places itself so its right and bottom edges meet the primary screen's
            // working area, which excludes the taskbar.
            Assert.Equal(new Point(area.Right - form.Width, area.Bottom - form.Height), form.Location);
            Assert.Equal(" Work, 07:30 AM\n Weekdays", Row(form, 0));

            Assert.Equal("New Alarm", Get<TextBox>(form, "tbName").Text);
            Assert.True(Get<TextBox>(form, "tbName").Enabled);
            // In add mode the editor is enabled and the grid is disabled, so the user can't pick
            // another alarm mid-edit.
            Assert.False(Get<DataGridView>(form, "dgvAlarms").Enabled);
            DateTime now = DateTime.Now;
            Assert.Equal(now.ToString("hh:mm"), Get<MaskedTextBox>(form, "tbTime").Text);
            // The default AM/PM follows the current hour. For example, 13:05 gives PM, and the
            // time box shows "01:05" through the "hh" format.
            Assert.Equal(now.Hour >= 12 ? "PM" : "AM", Get<ComboBox>(form, "cbAmPm").Text);
            CheckedListBox repeat = Get<CheckedListBox>(form, "clbRepeat");
            for (int i = 0; i < 10; i++)
                Assert.Equal(i >= 2 && i <= 7, repeat.GetItemChecked(i));
            Assert.Equal("None", Get<ComboBox>(form, "cbSnooze").Text);
            Assert.Equal("Alarm 1", Get<ComboBox>(form, "cbTone").Text);
            Assert.Equal("30", Get<TextBox>(form, "tbAlarmTime").Text);
            form.Dispose();
        }

        [Fact]
        public void AddCommitsTheEditorAsAnActiveAlarm()
        {
            ClearData();
            Form1 form = Open();
            Get<TextBox>(form, "tbName").Text = "Gym";
            Get<MaskedTextBox>(form, "tbTime").Text = "06:15";
            // Snooze index 2 maps to 5 minutes, as the assertion on alarm.snooze below shows.
            Get<ComboBox>(form, "cbSnooze").SelectedIndex = 2;
            Click(form, "btnAdd");
            Alarm alarm = Alarms(form)[0];
            Assert.Equal("Gym", alarm.name);
            Assert.Equal("06:15", alarm.time);
            Assert.Equal(5, alarm.snooze);
            // The run time was not edited, so it keeps the editor default of 30 from tbAlarmTime.
            Assert.Equal(30, alarm.alarmTime);
            Assert.True(alarm.active);
            Assert.StartsWith(" Gym, 06:15", Row(form, 0));
            // Column 1 of the grid is the active checkbox, and a newly added alarm starts ticked.
            Assert.Equal(true, Get<DataGridView>(form, "dgvAlarms").Rows[0].Cells[1].Value);
            Assert.False(Get<TextBox>(form, "tbName").Enabled);

            // Add again opens a new editor with the defaults.
            Click(form, "btnAdd");
            Assert.Equal("New Alarm", Get<TextBox>(form, "tbName").Text);
            Assert.True(Get<TextBox>(form, "tbName").Enabled);
            form.Dispose();
        }

        [Fact]
        public void EditSavesTheChangeAndCancelKeepsTheAlarm()
        {
            WriteData("07:30;AM;Work;" + Weekdays + ";0;tone.mp3;False;10");
            Form1 form = Open();
            // Cancel first leaves the default add-mode editor, so the grid accepts the
            // double-click.
            Click(form, "btnCancel");
            DataGridView grid = Get<DataGridView>(form, "dgvAlarms");
            // Double-clicking row 0 loads that alarm into the editor in edit mode, where Save is
            // shown in place of Add.
            Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0));
            Assert.Equal("Work", Get<TextBox>(form, "tbName").Text);
            Assert.True(Get<Button>(form, "btnSave").Visible);
            Get<TextBox>(form, "tbName").Text = "Late";
            Click(form, "btnCancel");
            // Cancel drops the edited name, so the stored alarm still reads "Work".
            Assert.Equal("Work", Alarms(form)[0].name);

            Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0));
            Get<TextBox>(form, "tbName").Text = "Late";
            Get<ComboBox>(form, "cbAmPm").SelectedIndex = 1;
            Click(form, "btnSave");
            Alarm alarm = Alarms(form)[0];
            Assert.Equal("Late", alarm.name);
            Assert.Equal("PM", alarm.ampm);
            // Saving from the editor keeps the alarm's active flag, which is False in the seeded
            // row, rather than turning it on.
            Assert.False(alarm.active);
            Assert.StartsWith(" Late, 07:30 PM", Row(form, 0));
            Assert.True(Get<Button>(form, "btnAdd").Visible);
            form.Dispose();
        }

        [Fact]
        public void RemoveDropsTheSelectedAlarm()
        {
            // Two alarms are seeded so that removing the first leaves one to check.
            WriteData("07:30;AM;First;" + Weekdays + ";0;tone.mp3;True;10", "08:30;AM;Second;" + Weekdays + ";0;tone.mp3;True;10");
            Form1 form = Open();
            Click(form, "btnCancel");
            Alarm first = Alarms(form)[0];
            // Remove acts on the grid's selected row, so row 0 is selected first.
            Get<DataGridView>(form, "dgvAlarms").Rows[0].Selected = true;
            Click(form, "btnRemove");
            Assert.Single(Alarms(form));
            Assert.Equal("Second", Alarms(form)[0].name);
            Assert.StartsWith(" Second", Row(form, 0));
            // The removed alarm's timer is stopped, so it can no longer ring after leaving the
            // list.
            Assert.False(first.timer.Enabled);
            // The editor shows the alarm that is now selected.
            Assert.Equal("Second", Get<TextBox>(form, "tbName").Text);
            form.Dispose();
        }

        [Fact]
        public void ActiveBoxTurnsTheAlarmOffAndOn()
        {
            WriteData("07:30;AM;Work;" + Weekdays + ";0;tone.mp3;True;10");
            Form1 form = Open();
            Click(form, "btnCancel");
            DataGridView grid = Get<DataGridView>(form, "dgvAlarms");
            // The cell value is set before the content-click event is raised, because the handler
            // reads the checkbox value to set the alarm's active flag.
            grid.Rows[0].Cells[1].Value = false;
            Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(1, 0));
            Assert.False(Alarms(form)[0].active);
            grid.Rows[0].Cells[1].Value = true;
            Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(1, 0));
            Assert.True(Alarms(form)[0].active);
            form.Dispose();
        }

        /// <summary>
        /// Renders the checked state as a string, x for checked and . for unchecked, so a whole
        /// list state fits in one assertion.
        /// </summary>
        static string Checked(CheckedListBox list)
        {
            string s = "";
            for (int i = 0; i < list.Items.Count; i++)
                s += list.GetItemChecked(i) ? "x" : ".";
            return s;
        }

        static void Toggle(CheckedListBox list, int item)
        {
            list.SetItemChecked(item, !list.GetItemChecked(item));
            // SetItemChecked alone does not raise the form's repeat handler, so the handler is
            // raised by hand with the new state in place.
            Raise(list, "OnSelectedValueChanged", EventArgs.Empty);
        }

        [Fact]
        public void RepeatListStaysConsistent()
        {
            // The saved alarm repeats Once (index 1 only). The editor still opens with the
            // add-mode defaults, which is why the first check shows the weekday pattern.
            WriteData("07:30;AM;Trip;" + string.Concat(Days(false, true).ConvertAll(b => b + " ")) + ";0;tone.mp3;True;10");
            Form1 form = Open();
            CheckedListBox repeat = Get<CheckedListBox>(form, "clbRepeat");
            Assert.Equal("..xxxxxx..", Checked(repeat));
            Toggle(repeat, 0);
            // Checking Everyday ticks all seven days (3 to 9), clears Weekdays and keeps Once off.
            Assert.Equal("x..xxxxxxx", Checked(repeat));
            // Unchecking a single day clears Everyday.
            Toggle(repeat, 9);
            Assert.Equal("...xxxxxx.", Checked(repeat));
            Toggle(repeat, 1);
            // Checking Once clears every other item.
            Assert.Equal(".x........", Checked(repeat));
            // Checking a single day clears Once.
            Toggle(repeat, 8);
            Assert.Equal("........x.", Checked(repeat));
            Toggle(repeat, 2);
            // Checking Weekdays ticks Monday to Friday and clears Saturday, which was checked
            // before.
            Assert.Equal("..xxxxxx..", Checked(repeat));
            Toggle(repeat, 4);
            // Unchecking one weekday (Tuesday at 4) also clears the Weekdays item.
            Assert.Equal("...x.xxx..", Checked(repeat));
            // Unchecking Weekdays leaves the days as they are.
            Toggle(repeat, 2);
            Toggle(repeat, 2);
            // Toggling Weekdays on and then off ends with Monday to Friday still ticked and only
            // the Weekdays item cleared.
            Assert.Equal("...xxxxx..", Checked(repeat));

            // A loaded alarm's days are what the next click is compared with.
            Click(form, "btnCancel");
            Raise(Get<DataGridView>(form, "dgvAlarms"), "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0));
            // The editor now holds the loaded alarm's Once pattern. The Saturday click below must
            // clear Once, which shows the handler compares with this loaded state and not the
            // earlier list.
            Assert.Equal(".x........", Checked(repeat));
            Toggle(repeat, 8);
            Assert.Equal("........x.", Checked(repeat));
            form.Dispose();
        }

        /// <summary>
        /// Sets a time and AM/PM, presses the +30 button, and returns the result as "hh:mm AM/PM".
        /// </summary>
        static string Plus30(Form1 form, string time, string ampm)
        {
            Get<MaskedTextBox>(form, "tbTime").Text = time;
            Get<ComboBox>(form, "cbAmPm").Text = ampm;
            Click(form, "btn30more");
            return Get<MaskedTextBox>(form, "tbTime").Text + " " + Get<ComboBox>(form, "cbAmPm").Text;
        }

        [Fact]
        public void Plus30AddsHalfAnHourOnTheTwelveHourClock()
        {
            ClearData();
            Form1 form = Open();
            Assert.Equal("09:35 AM", Plus30(form, "09:05", "AM"));
            Assert.Equal("10:10 PM", Plus30(form, "09:40", "PM"));
            // Crossing 12 flips AM and PM: 11:45 AM plus 30 is 12:15 PM, and 11:45 PM plus 30 is
            // 12:15 AM.
            Assert.Equal("12:15 PM", Plus30(form, "11:45", "AM"));
            Assert.Equal("12:15 AM", Plus30(form, "11:45", "PM"));
            // Crossing 1 keeps the half: 12:40 PM plus 30 is 01:10 PM.
            Assert.Equal("01:10 PM", Plus30(form, "12:40", "PM"));
            form.Dispose();
        }

        /// <summary>
        /// Raises the time box's Validating handler and reports whether it set Cancel, which keeps
        /// focus in the box.
        /// </summary>
        static bool Refused(Form1 form, string time)
        {
            MaskedTextBox box = Get<MaskedTextBox>(form, "tbTime");
            box.Text = time;
            CancelEventArgs e = new CancelEventArgs();
            Raise(box, "OnValidating", e);
            return e.Cancel;
        }

        [Fact]
        public void TimeFieldRefusesBadTimesAndPadsGoodOnes()
        {
            ClearData();
            Form1 form = Open();
            Assert.False(Refused(form, "12:59"));
            // Hours must be 1 to 12 and minutes 0 to 59, so 13:00, 00:30 and 10:60 are refused,
            // along with the incomplete "10".
            Assert.True(Refused(form, "13:00"));
            Assert.True(Refused(form, "00:30"));
            Assert.True(Refused(form, "10:60"));
            Assert.True(Refused(form, "10"));

            MaskedTextBox box = Get<MaskedTextBox>(form, "tbTime");
            box.Text = "7 :5";
            // On leaving, the handler zero-pads each part: "7 :5" becomes "07:05".
            Raise(box, "OnLeave", EventArgs.Empty);
            Assert.Equal("07:05", box.Text);
            form.Dispose();
        }

        static string Preview(Form1 form)
        {
            // Captures console output while the tone is played and stopped. Play and Stop swap
            // visibility, so only one of the two buttons shows at a time.
            return Output(delegate
            {
                Click(form, "btnPlay");
                Assert.True(Get<Button>(form, "btnStop").Visible);
                Click(form, "btnStop");
                Assert.True(Get<Button>(form, "btnPlay").Visible);
            });
        }

        [Fact]
        public void ToneIsPreviewedFromTheBuiltInFilesOrABrowsedFile()
        {
            WriteData("07:30;AM;Song;" + Weekdays + ";0;/music/song.mp3;True;10");
            Form1 form = Open();
            // The four built-in tones are looked up next to the Form1 assembly, and the play/stop
            // lines show that directory joined with a backslash.
            string dir = Path.GetDirectoryName(typeof(Form1).Assembly.Location);
            ComboBox tone = Get<ComboBox>(form, "cbTone");
            string[] files = { "alarm1.mp3", "alarm2.mp3", "alarm3.mp3", "alarm4.WAV" };
            for (int i = 0; i < 4; i++)
            {
                Assert.True(File.Exists(Path.Combine(dir, files[i])));
                tone.SelectedIndex = i;
                string url = dir + "\\" + files[i];
                // Built-in tones play looped. Carriage returns are removed so the expected text
                // can use bare \n line endings.
                Assert.Equal("WMPLib: play " + url + " (loop)\nWMPLib: stop " + url + "\n", Preview(form).Replace("\r", ""));
            }

            // A cancelled file dialog falls back to the first tone.
            Assert.NotNull(WhileModal("DialogForm", 200, delegate (Form dialog) { dialog.Close(); }, delegate { tone.SelectedIndex = 4; }));
            Assert.Equal(0, tone.SelectedIndex);

            // The saved alarm's browsed file is shown and previewed.
            Click(form, "btnCancel");
            Raise(Get<DataGridView>(form, "dgvAlarms"), "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0));
            // A saved tone that is not one of the built-in files selects index 4. The file name
            // alone goes to tbMP3, while the full path is still what plays.
            Assert.Equal(4, tone.SelectedIndex);
            Assert.Equal("song.mp3", Get<TextBox>(form, "tbMP3").Text);
            Assert.StartsWith("WMPLib: play /music/song.mp3", Preview(form));
            form.Dispose();
        }

        /// <summary>
        /// Now, at least five seconds before the minute ends, so that a ring check stays in it.
        /// </summary>
        static DateTime SafeNow()
        {
            // Pumping messages instead of sleeping keeps the form's timers and UI responsive while
            // waiting.
            while (DateTime.Now.Second >= 55)
                Pump(200);
            return DateTime.Now;
        }

        [Fact]
        public void AlarmRingsAtItsTimeAndTheSpacebarButtonSnoozes()
        {
            ClearData();
            Form1 form = Open();
            Get<TextBox>(form, "tbName").Text = "Wake up";
            // Toggling index 0 checks Everyday, so the alarm rings whatever today is.
            Toggle(Get<CheckedListBox>(form, "clbRepeat"), 0);
            // Snooze index 1 gives a one-minute snooze, which is the 60000 ms interval asserted
            // below.
            Get<ComboBox>(form, "cbSnooze").SelectedIndex = 1;
            string dir = Path.GetDirectoryName(typeof(Form1).Assembly.Location);
            string box = null;
            string output = Output(delegate
            {
                // The alarm is set to the current minute, and SafeNow leaves at least five seconds
                // so the ring check falls within it.
                Get<MaskedTextBox>(form, "tbTime").Text = SafeNow().ToString("hh:mm");
                // Adding the alarm should raise a message box naming it within 2.5 seconds.
                // Pressing its accept button stops the tone and starts the snooze timer.
                box = WhileModal("MessageBoxForm", 2500, delegate (Form b) { ((Button)b.AcceptButton).PerformClick(); }, delegate { Click(form, "btnAdd"); });
            });
            Assert.Contains("Wake up", box);
            Assert.EndsWith("WMPLib: play " + dir + "\\alarm1.mp3 (loop)\nWMPLib: stop " + dir + "\\alarm1.mp3\n", output.Replace("\r", ""));
            Alarm alarm = Alarms(form)[0];
            // With a snooze set, dismissing the box leaves the alarm active and arms a snooze
            // timer for the chosen minutes.
            Assert.True(alarm.snoozeTimer.Enabled);
            Assert.Equal(60000, alarm.snoozeTimer.Interval);
            Assert.True(alarm.active);
            form.Dispose();
        }

        [Fact]
        public void RingingStopsByItselfAfterItsRunTime()
        {
            DateTime now = SafeNow();
            StringWriter output = new StringWriter();
            TextWriter old = Console.Out;
            Console.SetOut(output);
            string whenClosed = null;
            Alarm alarm = null;
            try
            {
                // While the ringing box is open, a UI timer waits 62 seconds, records the output
                // so far, and only then presses OK. The stop line must already be present by then.
                WhileModal("MessageBoxForm", 500, delegate (Form box)
                {
                    System.Windows.Forms.Timer later = new System.Windows.Forms.Timer { Interval = 62000 };
                    later.Tick += delegate
                    {
                        later.Stop();
                        whenClosed = output.ToString();
                        Press(box, "OK");
                    };
                    later.Start();
                }, delegate
                {
                    // A run time of 1 with Everyday ringing now. The stop is expected within the
                    // 62-second window, before OK is pressed.
                    alarm = new Alarm(now.ToString("hh:mm"), now.Hour >= 12 ? "PM" : "AM", "Run", Days(true), 0, "tone.mp3", true, 1);
                    Pump(1500);
                });
            }
            finally
            {
                // Console.Out is restored and the alarm timer stopped even if the wait fails, so
                // later tests don't get this test's output or a second ring.
                Console.SetOut(old);
                alarm.timer.Stop();
            }
            Assert.Equal("WMPLib: play tone.mp3 (loop)\nWMPLib: stop tone.mp3\n", whenClosed.Replace("\r", ""));
        }

        /// <summary>
        /// Pads the given flags with false up to the ten repeat items. For example, Days(false,
        /// true) is Once only.
        /// </summary>
        static List<bool> Days(params bool[] flags)
        {
            List<bool> repeat = new List<bool>(flags);
            while (repeat.Count < 10)
                repeat.Add(false);
            return repeat;
        }

        static List<bool> Day(DateTime date)
        {
            List<bool> repeat = Days();
            // DayOfWeek counts from Sunday = 0, so (n + 6) % 7 makes Monday 0 and Sunday 6. Adding
            // 3 lands on the day items: Monday is 3 and Sunday is 9.
            repeat[3 + ((int)date.DayOfWeek + 6) % 7] = true;
            return repeat;
        }

        static bool Rings(List<bool> repeat, bool active, out Alarm alarm)
        {
            DateTime now = SafeNow();
            // Run time 0 is used here, and WhileModal returns null when no box appears within 1.5
            // seconds, so a non-null box means the alarm rang.
            alarm = new Alarm(now.ToString("hh:mm"), now.Hour >= 12 ? "PM" : "AM", "Rule", repeat, 0, "tone.mp3", active, 0);
            string box = WhileModal("MessageBoxForm", 1500, delegate (Form b) { Press(b, "OK"); }, delegate { });
            alarm.timer.Stop();
            return box != null;
        }

        [Fact]
        public void AlarmRingsOnlyOnTheDaysItsRepeatAllows()
        {
            Alarm alarm;
            Output(delegate
            {
                Assert.True(Rings(Day(DateTime.Today), true, out alarm));
                // A repeat set only for tomorrow must not ring today.
                Assert.False(Rings(Day(DateTime.Today.AddDays(1)), true, out alarm));
                // An inactive alarm must not ring even on its day.
                Assert.False(Rings(Day(DateTime.Today), false, out alarm));
                DayOfWeek today = DateTime.Today.DayOfWeek;
                // Weekdays (index 2 alone) rings only from Monday to Friday.
                Assert.Equal(today != DayOfWeek.Saturday && today != DayOfWeek.Sunday, Rings(Days(false, false, true), true, out alarm));
                Assert.True(Rings(Days(true), true, out alarm));
                Assert.True(alarm.active);
                // Once rings the next time it comes, then turns itself off.
                Assert.True(Rings(Days(false, true), true, out alarm));
                // After ringing once, a Once alarm clears its active flag, while the Everyday
                // alarm above stays active.
                Assert.False(alarm.active);
            });
        }

        [Fact]
        public void TrayButtonAndCloseBoxHideTheWindowAndTheTrayIconShowsIt()
        {
            ClearData();
            Form1 form = Open();
            Click(form, "btnToTray");
            Assert.False(form.Visible);
            // Double-clicking the tray icon shows the hidden window again.
            Raise(Get<NotifyIcon>(form, "notifyIcon1"), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Assert.True(form.Visible);
            // A user close is cancelled and hides the window instead, so the form is still usable
            // and not disposed.
            form.Close();
            Pump(50);
            Assert.False(form.Visible);
            Assert.False(form.IsDisposed);

            // A Windows shutdown lets the window close, and saves the alarms first.
            FormClosingEventArgs end = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
            // The FormClosing handler is raised directly with a shutdown reason. It leaves Cancel
            // false and writes the data file before returning.
            Raise(form, "OnFormClosing", end);
            Assert.False(end.Cancel);
            Assert.True(File.Exists(DataFile));
            form.Dispose();
        }

        [Fact]
        public void TrayCloseSavesEveryAlarmForTheNextStart()
        {
            WriteData("07:30;AM;Work;" + Weekdays + ";5;/music/a.mp3;True;10");
            Form1 form = Open();
            // The semicolon in the name tests that saving and loading keep it whole even though
            // fields are separated by semicolons.
            Get<TextBox>(form, "tbName").Text = "Nap;short";
            Get<MaskedTextBox>(form, "tbTime").Text = "02:45";
            Get<ComboBox>(form, "cbAmPm").SelectedIndex = 1;
            Toggle(Get<CheckedListBox>(form, "clbRepeat"), 1);
            // An empty run time is saved and reloaded as 0.
            Get<TextBox>(form, "tbAlarmTime").Text = "";
            Click(form, "btnAdd");
            DataGridView grid = Get<DataGridView>(form, "dgvAlarms");
            grid.Rows[0].Selected = true;
            // The first alarm is switched off before the tray close, so the reload must show
            // active False for it.
            grid.Rows[0].Cells[1].Value = false;
            Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(1, 0));
            // The tray menu item closes the app, and the alarms are saved on the way out, which
            // the fresh Form1 below reads back.
            Get<ToolStripMenuItem>(form, "toolStripMenuItem1").PerformClick();
            Pump(100);
            Assert.True(form.IsDisposed || !form.Visible);

            Form1 next = Open();
            List<Alarm> alarms = Alarms(next);
            Assert.Equal(2, alarms.Count);
            Alarm work = alarms[0], nap = alarms[1];
            // The seeded alarm keeps every field, including its browsed tone path and run time,
            // with only the active flag changed.
            Assert.Equal(new object[] { "07:30", "AM", "Work", 5, "/music/a.mp3", false, 10 },
                new object[] { work.time, work.ampm, work.name, work.snooze, work.tone, work.active, work.alarmTime });
            Assert.Equal(Weekdays, string.Concat(work.repeat.ConvertAll(b => b + " ")));
            Assert.Equal(new object[] { "02:45", "PM", "Nap;short", 0, true, 0 },
                new object[] { nap.time, nap.ampm, nap.name, nap.snooze, nap.active, nap.alarmTime });
            Assert.Equal(Days(false, true), nap.repeat);
            // Added alarms come after loaded ones, and a Once-only repeat is labelled "Once" in
            // the grid row.
            Assert.StartsWith(" Nap;short, 02:45 PM\n Once", Row(next, 1));
            next.Dispose();
        }
    }
}
