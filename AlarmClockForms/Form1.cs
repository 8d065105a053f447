/*
 * Runs an alarm list editor that lives in the tray. The constructor loads alarms from a
 * semicolon-separated file in the user's AppData folder. It shows them in a grid whose row order
 * matches the alarms list, then opens the editor with a new alarm. The right-hand controls edit
 * one alarm at a time, and AddMode switches them between a read-only View mode and an editable Add
 * mode. The same Add mode serves both adding a new alarm and editing through a double-click. Save,
 * Add and Cancel all leave through another AddMode call. Tones are previewed through one shared
 * Windows Media Player instance. The list is written back to disk only by the tray Close item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Media;
using WMPLib;

namespace AlarmClock
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// View means the editor is read-only and follows the grid selection; Add means it holds an
        /// alarm being added or edited, and the selection handler leaves it untouched.
        /// </summary>
        private Mode mode = Mode.View;
        /// <summary>
        /// Kept in the same order as the grid rows, so a row index is used directly as an index
        /// into this list.
        /// </summary>
        private List<Alarm> alarms;
        /// <summary>
        /// Index of the alarm loaded into the editor, which btnSave_Click overwrites; -1 once a
        /// save has finished.
        /// </summary>
        private int selectedIndex = -1;
        /// <summary>
        /// Snapshot of the repeat check boxes taken after the last change, so
        /// clbRepeat_SelectedValueChanged can find which box the user just toggled.
        /// </summary>
        private List<bool> repeatState;
        /// <summary>
        /// Full path of the file chosen through the "browse" tone entry, or the tone of the alarm
        /// last loaded into the editor.
        /// </summary>
        private string mp3path = "";
        private string filename1 = "";
        private string filename2 = "";
        private string filename3 = "";
        private string filename4 = "";
        /// <summary>
        /// One player shared by the preview buttons, and stopped by Add, Save and Cancel.
        /// </summary>
        private WindowsMediaPlayer wplayer = null;
        /// <summary>
        /// While false, choosing the "browse" tone does not open the file dialog; selectedChanged
        /// clears it while it loads an alarm.
        /// </summary>
        private bool bOfd = true;
        /// <summary>
        /// Set only by the tray Close item, so that Form1FormClosing lets the window really close
        /// instead of hiding it.
        /// </summary>
        private bool close = false;
        public Form1()
        {
            InitializeComponent();
            // The window is placed in the bottom-right corner of the working area; Width and
            // Height are known only after InitializeComponent.
            Rectangle r = Screen.PrimaryScreen.WorkingArea;
            this.StartPosition = FormStartPosition.Manual;

            this.Location = new Point(r.Right - this.Width, r.Bottom - this.Height);

            // The alarms list must exist before FillGrid reads it.
            GetAlarms();
            FillGrid();
            this.MaximizeBox = false;
            string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The four built-in tones are looked up next to the executable; GetToneIndex and
            // getFilePath compare against these exact strings.
            filename1 = path + "\\alarm1.mp3";
            filename2 = path + "\\alarm2.mp3";
            filename3 = path + "\\alarm3.mp3";
            filename4 = path + "\\alarm4.WAV";
            wplayer = new WindowsMediaPlayer();
            if (dgvAlarms.SelectedRows.Count > 0)
            {
                btnPlay.Enabled = true;
                btnRemove.Enabled = true;
            }
            else
            {
                btnPlay.Enabled = false;
                btnRemove.Enabled = false;
            }
            ToolTip playBtn = new ToolTip();
            playBtn.SetToolTip(this.btnPlay, "Play");
            ToolTip stopBtn = new ToolTip();
            stopBtn.SetToolTip(this.btnStop, "Stop");
            ToolTip addBtn = new ToolTip();
            addBtn.SetToolTip(this.btnAdd, "Add new alarm");
            ToolTip saveBtn = new ToolTip();
            saveBtn.SetToolTip(this.btnSave, "Save changes");
            ToolTip cancelBtn = new ToolTip();
            cancelBtn.SetToolTip(this.btnCancel, "Cancel");
            ToolTip removeBtn = new ToolTip();
            removeBtn.SetToolTip(this.btnRemove, "Remove selected alarm");
            ToolTip plus30Btn = new ToolTip();
            plus30Btn.SetToolTip(this.btn30more, "Add 30 minutes");
            ToolTip trayBtn = new ToolTip();
            trayBtn.SetToolTip(this.btnToTray, "Send to tray");
            addBtn.Show("Add new alarm", this);
            // In View mode this fills the editor with defaults and switches to Add mode, so the
            // form opens ready to add an alarm; it also enables btnPlay whatever was set above.
            btnAdd_Click(null, null);
        }

        private void FillGrid()
        {
            // Empties the grid by removing row 0 once per existing row, then rebuilds every row
            // from the alarms list in the same order.
            for (int i = dgvAlarms.Rows.Count; i > 0; i--)
                dgvAlarms.Rows.RemoveAt(0);
            foreach (var alarm in alarms)
            {
                // The first line is "name, time AM/PM" and the second names the repeat days;
                // single days show only when neither Everyday nor Weekdays is checked. For
                // example, Weekdays plus Mon to Fri shows " Weekdays", while Mon and Sat alone
                // show " Mon Sat".
                dgvAlarms.Rows.Add(" " + alarm.name + ", " + alarm.time + " " + alarm.ampm + "\n" +
                (alarm.repeat[0] ? " Everyday" : "") +
                (alarm.repeat[1] ? " Once" : "") +
                (alarm.repeat[2] ? " Weekdays" : "") +
                ((alarm.repeat[3] & !alarm.repeat[2] & !alarm.repeat[0]) ? " Mon" : "") +
                ((alarm.repeat[4] & !alarm.repeat[2] & !alarm.repeat[0]) ? " Tue" : "") +
                ((alarm.repeat[5] & !alarm.repeat[2] & !alarm.repeat[0]) ? " Wed" : "") +
                ((alarm.repeat[6] & !alarm.repeat[2] & !alarm.repeat[0]) ? " Thu" : "") +
                ((alarm.repeat[7] & !alarm.repeat[2] & !alarm.repeat[0]) ? " Fri" : "") +
                ((alarm.repeat[8] & !alarm.repeat[2] & !alarm.repeat[0]) ? " Sat" : "") +
                ((alarm.repeat[9] & !alarm.repeat[2] & !alarm.repeat[0]) ? " Sun" : ""), alarm.active);
            }
            foreach (DataGridViewRow r in dgvAlarms.Rows)
            {
                // The cell text holds a line break, so rows are made tall enough for two lines.
                r.Height = 30;
            }
        }

        private void GetAlarms()
        {
            alarms = new List<Alarm>();
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (File.Exists(path + "\\AlarmClock\\data.csv"))
            {
                TextReader tr = new StreamReader(path + "\\AlarmClock\\data.csv");
                string line;
                while ((line = tr.ReadLine()) != null)
                {
                    // The field order is time, AM/PM, name, repeat, snooze, tone, active and run
                    // time, as written by toolStripMenuItem1_Click.
                    String[] data = line.Split(';');
                    // A name may hold semicolons, so the fields after it are counted from the
                    // end of the line.
                    int n = data.Length - 8;
                    List<bool> repeats = new List<bool>();
                    // ArrayToString leaves a trailing space, which TrimEnd removes so that Split
                    // yields no empty token for bool.Parse. For example, with name "Wake;up" there
                    // are 9 fields, n is 1, the name is data[2] and data[3] joined, and the repeat
                    // field is data[4].
                    String[] str = data[3 + n].TrimEnd().Split(' ');
                    foreach (var t in str)
                    {
                        repeats.Add(bool.Parse(t));
                    }
                    alarms.Add(new Alarm(data[0], data[1], string.Join(";", data, 2, n + 1), repeats, int.Parse(data[4 + n]), data[5 + n], bool.Parse(data[6 + n]), int.Parse(data[7 + n])));
                }
                tr.Close();
            }
        }

        private void DefaultSettings()
        {
            tbName.Text = "New Alarm";
            DefaultTone();
            DefaultSnooze();

            DefaultRepeatSettings();

            DefaultTime();
            tbAlarmTime.Text = "30";

            // The snapshot is taken after DefaultRepeatSettings, so the first toggle is compared
            // against the default checks.
            repeatState = new List<bool>();
            for (int i = 0; i < clbRepeat.Items.Count; i++)
                repeatState.Add(clbRepeat.GetItemChecked(i));
        }

        /// <summary>
        /// Serves two purposes: in View mode it starts a new alarm, and in Add mode it commits the
        /// editor contents as a new active alarm. In both cases AddMode then flips the mode.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (mode == Mode.View)
            {
                DefaultSettings();
                btnPlay.Enabled = true;
                btnStop.Enabled = true;
            }
            else
            {
                List<bool> repeat = new List<bool>();
                for (int i = 0; i < clbRepeat.Items.Count; i++)
                {
                    repeat.Add(clbRepeat.GetItemChecked(i));
                }
                // Snooze index 0 ("None") becomes 0, and the other entries are parsed from their
                // text, so "10" gives 10. Tone index 4 ("browse") uses the chosen file, and an
                // empty run time becomes 0.
                alarms.Add(new Alarm(tbTime.Text, cbAmPm.Text,
                        tbName.Text, repeat,
                        cbSnooze.SelectedIndex == 0 ? 0 : int.Parse(cbSnooze.SelectedItem.ToString()),
                        cbTone.SelectedIndex == 4 ? mp3path : getFilePath(),
                        true,
                        string.IsNullOrEmpty(tbAlarmTime.Text) ? 0 : int.Parse(tbAlarmTime.Text)));
                wplayer.controls.stop();
                FillGrid();
            }
            AddMode();
        }

        private void DefaultTone()
        {
            cbTone.SelectedIndex = 0;
        }
        private void DefaultSnooze()
        {
            cbSnooze.SelectedIndex = 0;
        }
        private void DefaultTime()
        {
            // "hh" is the 12-hour hour, so 14:05 shows as 02:05, with PM selected from the 24-hour
            // value.
            tbTime.Text = DateTime.Now.ToString("hh:mm");
            if (DateTime.Now.Hour >= 12) cbAmPm.SelectedIndex = 1;
            else cbAmPm.SelectedIndex = 0;
        }
        private void NullRepeatSettings()
        {
            clbRepeat.SetItemChecked(0, false);
            clbRepeat.SetItemChecked(1, false);
            clbRepeat.SetItemChecked(2, false);
            clbRepeat.SetItemChecked(3, false);
            clbRepeat.SetItemChecked(4, false);
            clbRepeat.SetItemChecked(5, false);
            clbRepeat.SetItemChecked(6, false);
            clbRepeat.SetItemChecked(7, false);
            clbRepeat.SetItemChecked(8, false);
            clbRepeat.SetItemChecked(9, false);
        }
        private void DefaultRepeatSettings()
        {
            // Weekdays and Monday to Friday (indices 2 to 7) are checked together, which is the
            // combination that checking Weekdays produces in clbRepeat_SelectedValueChanged.
            clbRepeat.SetItemChecked(0, false);
            clbRepeat.SetItemChecked(1, false);
            clbRepeat.SetItemChecked(2, true);
            clbRepeat.SetItemChecked(3, true);
            clbRepeat.SetItemChecked(4, true);
            clbRepeat.SetItemChecked(5, true);
            clbRepeat.SetItemChecked(6, true);
            clbRepeat.SetItemChecked(7, true);
            clbRepeat.SetItemChecked(8, false);
            clbRepeat.SetItemChecked(9, false);
        }

        /// <summary>
        /// Every line inverts its current state instead of setting it, so calls must alternate with
        /// the mode. Two calls in a row restore the earlier state, and the mode field flips the
        /// same way.
        /// </summary>
        private void AddMode()
        {
            dgvAlarms.Enabled = !dgvAlarms.Enabled;
            lblTime.Enabled = !lblTime.Enabled;
            tbTime.Enabled = !tbTime.Enabled;
            lblName.Enabled = !lblName.Enabled;
            tbName.Enabled = !tbName.Enabled;
            lblRepeat.Enabled = !lblRepeat.Enabled;
            clbRepeat.Enabled = !clbRepeat.Enabled;
            lblSnooze.Enabled = !lblSnooze.Enabled;
            cbSnooze.Enabled = !cbSnooze.Enabled;
            lblTone.Enabled = !lblTone.Enabled;
            cbTone.Enabled = !cbTone.Enabled;
            btn30more.Enabled = !btn30more.Enabled;
            cbAmPm.Enabled = !cbAmPm.Enabled;
            btnCancel.Visible = !btnCancel.Visible;
            lblAlarmTime.Enabled = !lblAlarmTime.Enabled;
            tbAlarmTime.Enabled = !tbAlarmTime.Enabled;
            label1.Enabled = !label1.Enabled;
            mode = (mode == Mode.Add) ? Mode.View : Mode.Add;
        }

        private void btnToTray_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Show();
        }

        private string ArrayToString(List<bool> repeats)
        {
            StringBuilder sb = new StringBuilder();
            // Each value is followed by a space, so [True, False] becomes "True False ".
            foreach (var entry in repeats)
                sb.Append(entry.ToString() + " ");
            return sb.ToString();
        }

        /// <summary>
        /// The tray Close item writes all alarms to %AppData%\AlarmClock\data.csv, overwriting the
        /// file, and then exits. It is the only path that saves; a Windows shutdown calls it too.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (!Directory.Exists(path + "\\AlarmClock"))
            {
                Directory.CreateDirectory(path + "\\AlarmClock");
            }
            TextWriter tw = new StreamWriter(path + "\\AlarmClock\\data.csv");
            foreach (var alarm in alarms)
            {
                // One line per alarm, in the field order that GetAlarms reads back.
                tw.WriteLine(alarm.time + ";" + alarm.ampm + ";" + alarm.name + ";" + ArrayToString(alarm.repeat) + ";" + alarm.snooze.ToString() + ";" + alarm.tone + ";" + alarm.active+";"+alarm.alarmTime);
            }
            tw.Close();
            // Set before Application.Exit, whose form closing would otherwise be cancelled by
            // Form1FormClosing.
            close = true;
            // The tray icon goes before the exit, so no stale icon stays and its finalizer has
            // nothing left to do after the display is closed.
            notifyIcon1.Visible = false;
            Application.Exit();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The grid row index is also the alarm's list index. The button is enabled only while
            // a row is selected, so SelectedRows[0] exists.
            int i = dgvAlarms.Rows.IndexOf(dgvAlarms.SelectedRows[0]);
            dgvAlarms.Rows.RemoveAt(i);
            // The alarm's timers are stopped before it is dropped from the list.
            alarms[i].timer.Stop();
            if(alarms[i].snoozeTimer != null)
                alarms[i].snoozeTimer.Stop();
            alarms.RemoveAt(i);
        }

        private void clbRepeat_SelectedValueChanged(object sender, EventArgs e)
        {
            int id = -1;
            // Finds the first box whose check differs from the snapshot, which is the box the user
            // just toggled.
            for (int i = 0; i < clbRepeat.Items.Count; i++)
            {
                if (clbRepeat.GetItemChecked(i) != repeatState[i])
                {
                    id = i;
                    break;
                }
            }
            if (id != -1)
            {
                if (clbRepeat.GetItemChecked(id))
                {
                    if (id == 0)
                    {
                        // Checking Everyday checks all seven days and clears Once and Weekdays.
                        clbRepeat.SetItemChecked(1, false);
                        clbRepeat.SetItemChecked(2, false);
                        clbRepeat.SetItemChecked(3, true);
                        clbRepeat.SetItemChecked(4, true);
                        clbRepeat.SetItemChecked(5, true);
                        clbRepeat.SetItemChecked(6, true);
                        clbRepeat.SetItemChecked(7, true);
                        clbRepeat.SetItemChecked(8, true);
                        clbRepeat.SetItemChecked(9, true);
                    }
                    else
                    {
                        if (id == 1)
                        {
                            // Checking Once clears every other box.
                            clbRepeat.SetItemChecked(0, false);
                            clbRepeat.SetItemChecked(2, false);
                            clbRepeat.SetItemChecked(3, false);
                            clbRepeat.SetItemChecked(4, false);
                            clbRepeat.SetItemChecked(5, false);
                            clbRepeat.SetItemChecked(6, false);
                            clbRepeat.SetItemChecked(7, false);
                            clbRepeat.SetItemChecked(8, false);
                            clbRepeat.SetItemChecked(9, false);
                        }
                        else
                        {
                            if (id == 2)
                            {
                                // Checking Weekdays checks Monday to Friday and clears Everyday,
                                // Once, Saturday and Sunday.
                                clbRepeat.SetItemChecked(0, false);
                                clbRepeat.SetItemChecked(1, false);
                                clbRepeat.SetItemChecked(3, true);
                                clbRepeat.SetItemChecked(4, true);
                                clbRepeat.SetItemChecked(5, true);
                                clbRepeat.SetItemChecked(6, true);
                                clbRepeat.SetItemChecked(7, true);
                                clbRepeat.SetItemChecked(8, false);
                                clbRepeat.SetItemChecked(9, false);
                            }
                            else
                            {
                                // Checking a single day clears Once and Weekdays but leaves
                                // Everyday as it is. For example, with Weekdays set, checking
                                // Saturday leaves Monday to Saturday checked and Weekdays cleared.
                                clbRepeat.SetItemChecked(1, false);
                                clbRepeat.SetItemChecked(2, false);
                            }
                        }
                    }
                }
                else
                {
                    // Unchecking a single day clears Everyday and Weekdays, since the set no
                    // longer matches either. Unchecking Everyday, Once or Weekdays changes nothing
                    // else.
                    if (!(id == 0 || id == 1 || id == 2))
                    {
                        clbRepeat.SetItemChecked(0, false);
                        clbRepeat.SetItemChecked(2, false);
                    }
                }
            }
            // The snapshot is retaken after the rules apply, so the next event is compared against
            // the adjusted checks.
            repeatState = new List<bool>();
            for (int i = 0; i < clbRepeat.Items.Count; i++)
            {
                repeatState.Add(clbRepeat.GetItemChecked(i));
            }
        }

        private void dgvAlarms_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Fires for a click on either column and uses the selected row, not e.RowIndex.
            Alarm a = alarms[dgvAlarms.Rows.IndexOf(dgvAlarms.SelectedRows[0])];
            // A DataGridView check box has not committed Value while the cell is still being
            // edited, so the edited value is read instead.
            a.active = (bool)dgvAlarms.SelectedRows[0].Cells[1].EditedFormattedValue;
            if(a.snoozeTimer!=null)
             a.snoozeTimer.Stop();
        }
        /// <summary>
        /// Any tone that does not match the first three built-in files gives 3, so callers rule out
        /// custom paths before calling this.
        /// </summary>
        private int GetToneIndex(string tone)
        {
            if (tone.Equals(filename1))
                return 0;
            if (tone.Equals(filename2))
                return 1;
            if (tone.Equals(filename3))
                return 2;
            return 3;
        }
        /// <summary>
        /// Replaces the alarm at selectedIndex, which was set when the row was double-clicked, with
        /// a new Alarm built from the editor. The active flag is kept.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            List<bool> repeat = new List<bool>();
            for (int i = 0; i < clbRepeat.Items.Count; i++)
            {
                repeat.Add(clbRepeat.GetItemChecked(i));
            }
            // The old alarm's timers are stopped because that object is discarded by the
            // assignment below.
            alarms[selectedIndex].timer.Stop();
            if(alarms[selectedIndex].snoozeTimer!=null)
            alarms[selectedIndex].snoozeTimer.Stop();
            alarms[selectedIndex] = new Alarm(tbTime.Text, cbAmPm.Text,
                 tbName.Text, repeat,
                 cbSnooze.SelectedIndex == 0 ? 0 : int.Parse(cbSnooze.SelectedItem.ToString()),
                 cbTone.SelectedIndex == 4 ? mp3path : getFilePath(), 
                 alarms[selectedIndex].active,
                 string.IsNullOrEmpty(tbAlarmTime.Text) ? 0 : int.Parse(tbAlarmTime.Text));
            btnSave.Visible = false;
            btnAdd.Visible = true;
            // The grid is rebuilt before AddMode returns to View mode.
            FillGrid();
            AddMode();
            selectedIndex = -1;
            wplayer.controls.stop();
        }

        /// <summary>
        /// Adds 30 minutes on the 12-hour clock. For example, 11:45 becomes 12:15 with AM/PM
        /// switched, and 12:40 becomes 01:10.
        /// </summary>
        private void btn30more_Click(object sender, EventArgs e)
        {
            // Expects "hh:mm" text; both parts are parsed as decimal integers.
            int hours = int.Parse(tbTime.Text.Split(':')[0]);
            int mins = int.Parse(tbTime.Text.Split(':')[1]);
            if (mins < 30) mins += 30;
            else
                if (hours < 12)
                {
                    hours++;
                    mins = (mins + 30) % 60;
                    if (hours == 12)
                        cbAmPm.SelectedIndex = cbAmPm.SelectedIndex == 0 ? 1 : 0;
                }
                else
                {
                    hours = 1;
                    mins = (mins + 30) % 60;
                }
            tbTime.Text = (hours < 10 ? "0" : "") + hours.ToString() + ":" + (mins < 10 ? "0" : "") + mins.ToString();
        }

        private void dgvAlarms_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvAlarms.SelectedRows.Count > 0)
                btnRemove.Enabled = true;
            else
                btnRemove.Enabled = false;
            // In Add mode the editor holds the alarm being added, which a selection made by
            // the grid itself must not overwrite.
            if (mode == Mode.View)
                selectedChanged();
        }

        /// <summary>
        /// Loads the selected alarm into the editor. With no rows, it clears the editor instead;
        /// rows with none selected leave it as it is.
        /// </summary>
        private void selectedChanged()
        {

            if (dgvAlarms.SelectedRows.Count > 0)
            {
                // Loading a custom tone sets cbTone to 4, and clearing bOfd stops that from
                // opening the file dialog.
                bOfd = false;
                btnPlay.Enabled = true;
                // Remembered for btnSave_Click.
                selectedIndex = dgvAlarms.Rows.IndexOf(dgvAlarms.SelectedRows[0]);
                Alarm alarm = alarms[selectedIndex];
                mp3path = alarm.tone;
                tbTime.Text = alarm.time;
                if (alarm.ampm == "PM") cbAmPm.SelectedIndex = 1;
                else cbAmPm.SelectedIndex = 0;
                tbName.Text = alarm.name;
                for (int i = 0; i < alarm.repeat.Count; i++)
                {
                    clbRepeat.SetItemChecked(i, alarm.repeat[i]);
                }
                // The snapshot copies the loaded checks, so the next toggle is compared against
                // this alarm rather than the previous one.
                repeatState = new List<bool>(alarm.repeat);
                // A run time of 0 shows as empty, and Add and Save parse an empty box back to 0.
                tbAlarmTime.Text = alarm.alarmTime == 0 ? "" : alarm.alarmTime.ToString();
                // Maps a snooze value to its list entry: 0 to "None" (0), 1 to 1, 5 to 2, 10 to 3
                // and 15 to 4.
                cbSnooze.SelectedIndex = ((alarm.snooze == 0) || (alarm.snooze == 1) ? alarm.snooze : (alarm.snooze / 5 + 1));
                // A tone that matches none of the four built-in files selects "browse" (4);
                // otherwise the built-in index is used.
                cbTone.SelectedIndex = (!alarm.tone.Equals(filename1) && !alarm.tone.Equals(filename2) && !alarm.tone.Equals(filename3) && !alarm.tone.Equals(filename4)) ? 4 : this.GetToneIndex(alarm.tone);
                if (cbTone.SelectedIndex == 4)
                {
                    tbMP3.Text = Path.GetFileName(alarm.tone);
                    tbMP3.Visible = true;
                }
                bOfd = true;
            }
            else if (dgvAlarms.RowCount == 0)
            {
                tbName.Text = "New Alarm";
                // Index -1 leaves the drop-down lists empty.
                cbTone.SelectedIndex = -1;
                cbSnooze.SelectedIndex = -1;
                cbAmPm.SelectedIndex = -1;
                NullRepeatSettings();
                tbTime.Text = "";
                tbAlarmTime.Text = "";
                repeatState = new List<bool>();
                for (int i = 0; i < clbRepeat.Items.Count; i++)
                    repeatState.Add(clbRepeat.GetItemChecked(i));
                btnPlay.Enabled = false;
            }
        }


        private void tbTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ToolTip ttTimeErrorProvider = new ToolTip();
            ttTimeErrorProvider.ToolTipTitle = "Invalid time value.";
            try
            {
                // Any text that cannot be split and parsed throws and lands in the catch, so both
                // paths show the same tooltip.
                int h = int.Parse(tbTime.Text.Split(':').ElementAt(0));
                int m = int.Parse(tbTime.Text.Split(':').ElementAt(1));
                // Only 1 to 12 hours and 0 to 59 minutes pass on the 12-hour clock, so "13:00" and
                // "00:30" are rejected.
                if (!(h >= 1 && h <= 12 && m >= 0 && m <= 59))
                {
                    ttTimeErrorProvider.Show("Please enter valid time value.", tbTime);
                    // Cancelling keeps the focus in the time box until a valid value is entered.
                    e.Cancel = true;
                }
            }
            catch
            {
                ttTimeErrorProvider.Show("Please enter valid time value.", tbTime);
                e.Cancel = true;
            }
        }

        private void tbTime_Leave(object sender, EventArgs e)
        {
            // WinForms raises Leave before Validating, so the text padded here is the text that is
            // then checked.
            string h = tbTime.Text.Split(':')[0];
            string m = tbTime.Text.Split(':')[1];
            // A one-digit or space-padded part gets a leading zero, so "7:05" becomes "07:05".
            if (h.StartsWith(" ") || h.EndsWith(" ") || h.Length == 1) h = "0" + h.Trim();
            if (m.StartsWith(" ") || m.EndsWith(" ") || m.Length == 1) m = "0" + m.Trim();
            tbTime.Text = h + ":" + m;
        }

        /// <summary>
        /// Indices 0 to 2 map to the first three files. Any other index, including 4 ("browse") and
        /// -1, gives the fourth file, which is why callers check index 4 first.
        /// </summary>
        private string getFilePath()
        {
            if (cbTone.SelectedIndex == 0)
                return filename1;
            else
            {
                if (cbTone.SelectedIndex == 1)
                    return filename2;
                else
                {
                    if (cbTone.SelectedIndex == 2) return filename3;
                    return filename4;
                }
            }
        }
        private void cbTone_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbTone.SelectedIndex == 4)
            {
                if(bOfd)
                {
                OpenFileDialog ofd = new OpenFileDialog();
                // Only MP3 and WAV files are offered.
                ofd.Filter = "(*.mp3;*.wav)|*.mp3;*.wav";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    mp3path = ofd.FileName;
                    tbMP3.Text = Path.GetFileName(ofd.FileName);
                    tbMP3.Visible = true;
                }
                else
                {
                        // A cancelled dialog falls back to the first built-in tone; this raises
                        // the event again, which hides the file name box.
                        cbTone.SelectedIndex = 0;
                }
                }
            }
            else
            {
                tbMP3.Visible = false;
            }
        }

        /// <summary>
        /// Editor changes live only in the controls, so leaving through AddMode without saving
        /// discards them; the alarms list is untouched.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            btnSave.Visible = false;
            btnAdd.Visible = true;
            wplayer.controls.stop();
            if (dgvAlarms.SelectedRows.Count <= 0)
            {
                btnPlay.Enabled = false;
                btnStop.Enabled = false;
            } 
            // Play and Stop share one position, and these lines restore Play as the visible one.
            btnPlay.Visible = true;
            btnStop.Visible = false;
            AddMode();
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
                       
            // Index 4 previews the chosen file, and any other index previews the built-in file
            // from getFilePath.
            wplayer.URL = (cbTone.SelectedIndex == 4) ? mp3path : getFilePath();
            // The preview loops until Stop, Add, Save or Cancel stops the player.
            wplayer.settings.setMode("loop", true);
            wplayer.controls.play();
            // Swaps which of the two overlapping buttons shows.
            btnStop.Visible = !btnStop.Visible;
            btnPlay.Visible = !btnPlay.Visible;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            wplayer.controls.stop();
            btnStop.Visible = !btnStop.Visible;
            btnPlay.Visible = !btnPlay.Visible;
        }

        private void tbAlarmTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace reach the box.
            e.Handled = !Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar);
        }

        private void DgvAlarmsCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The alarm is loaded while the mode is still View. AddMode then switches to Add, so
            // later selection changes do not reload the editor.
            this.selectedChanged();
            this.AddMode();
            btnAdd.Visible = false;
            // Save sits at the same position as Add, so showing it in place of Add makes the
            // button under the grid commit an edit rather than a new alarm.
            btnSave.Visible = true;
            btnPlay.Visible = true;
            btnStop.Visible = false;
        }

        /// <summary>
        /// Closing the window only hides it to the tray unless close was set by the tray Close
        /// item. A Windows shutdown or log-off saves and exits as that item does.
        /// </summary>
        private void Form1FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!close && e.CloseReason == CloseReason.WindowsShutDown)
                toolStripMenuItem1_Click(sender, e);
            if (!close)
            {
                e.Cancel = true;
                // Hiding rather than closing keeps the form and its alarms alive; a double-click
                // on the tray icon shows it again.
                this.Hide();
            }
        }

        public enum Mode
        {
            View = 0,
            /// <summary>
            /// Also used while an existing alarm is edited, where Save replaces Add.
            /// </summary>
            Add = 1
        }
    }
}
