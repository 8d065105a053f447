/*
 * Dialog that loads an existing alarm into its controls and, on OK, builds a new Alarm from them.
 * The timer type is tied to the combo box index, with 0 to 5 for DateTime, Daily, Weekly, Monthly,
 * Yearly and Interval. The constructor and GetAlarmSetting must keep that mapping in step. Each
 * type has its own time picker, and Weekly and Monthly also use a set of day check boxes. OK_Click
 * checks the name, fills ResultAlarm through GetAlarmSetting and sets DialogResult. The "now"
 * check box runs a one-second DispatcherTimer that keeps copying the current time into the
 * interval picker, and OnClosed stops it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Forms.Integration;

namespace AlarmClock.Windows
{
	/// <summary>
	/// EditAlarmWindow.xaml 的交互逻辑
	/// </summary>
	public partial class EditAlarmWindow : Window
	{
		/// <summary>
		/// With this constructor the controls keep their XAML defaults, and ResultAlarm stays null
		/// until OK succeeds.
		/// </summary>
		public EditAlarmWindow()
		{
			this.InitializeComponent();
		}

		public EditAlarmWindow(Alarm alarm)
		{
			this.InitializeComponent();
			// ResultAlarm starts as the passed alarm, so a caller reading it after a cancel gets
			// that same object back; OK_Click later points it at a newly built Alarm instead of
			// changing this one.
			ResultAlarm = alarm;
			this.textBoxAlarmName.Text = alarm.Name;
			AlarmTimer timer = alarm.Timer;
			// Any alarm type not listed below falls into the default branch, which shows its time
			// as Daily (index 1).
			switch (alarm.Type)
			{
				case AlarmType.DateTime:
					// Only the picker that matches the alarm's type gets its time; the other
					// pickers keep their defaults.
					this.dateDateTimePicker.Value = timer.AlarmTime;
					comboBoxTimerType.SelectedIndex = 0;
					break;
				case AlarmType.Daily:
					this.dailyDateTimePicker.Value = timer.AlarmTime;
					comboBoxTimerType.SelectedIndex = 1;
					break;
				case AlarmType.Weekly:
					this.weeklyDateTimePicker.Value = timer.AlarmTime;
					comboBoxTimerType.SelectedIndex = 2;
					// The casts expect a Weekly alarm to carry a Timers.WeeklyTimer; any other
					// timer class here throws InvalidCastException.
					cbSun.IsChecked = ((Timers.WeeklyTimer)timer).Days.Sun;
					cbMon.IsChecked = ((Timers.WeeklyTimer)timer).Days.Mon;
					cbTues.IsChecked = ((Timers.WeeklyTimer)timer).Days.Tues;
					cbWed.IsChecked = ((Timers.WeeklyTimer)timer).Days.Wed;
					cbThur.IsChecked = ((Timers.WeeklyTimer)timer).Days.Thur;
					cbFri.IsChecked = ((Timers.WeeklyTimer)timer).Days.Fri;
					cbSat.IsChecked = ((Timers.WeeklyTimer)timer).Days.Sat;
					break;
				case AlarmType.Monthly:
					this.monthlyDateTimePicker.Value = timer.AlarmTime;
					comboBoxTimerType.SelectedIndex = 3;
					cbDay1.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day1;
					cbDay2.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day2;
					cbDay3.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day3;
					cbDay4.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day4;
					cbDay5.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day5;
					cbDay6.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day6;
					cbDay7.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day7;
					cbDay8.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day8;
					cbDay9.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day9;
					cbDay10.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day10;
					cbDay11.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day11;
					cbDay12.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day12;
					cbDay13.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day13;
					cbDay14.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day14;
					cbDay15.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day15;
					cbDay16.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day16;
					cbDay17.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day17;
					cbDay18.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day18;
					cbDay19.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day19;
					cbDay20.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day20;
					cbDay21.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day21;
					cbDay22.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day22;
					cbDay23.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day23;
					cbDay24.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day24;
					cbDay25.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day25;
					cbDay26.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day26;
					cbDay27.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day27;
					cbDay28.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day28;
					cbDay29.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day29;
					cbDay30.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day30;
					cbDay31.IsChecked = ((Timers.MonthlyTimer)timer).Days.Day31;
					break;
				case AlarmType.Yearly:
					this.yearlyDateTimePicker.Value = timer.AlarmTime;
					comboBoxTimerType.SelectedIndex = 4;
					break;

				case AlarmType.Interval:
					this.intervalDateTimePicker.Value = timer.AlarmTime;
					// The picker holds a DateTime, so only the Hours, Minutes and Seconds of the
					// interval are copied onto a fixed date. GetAlarmSetting reads back only the
					// time of day, so that date plays no part.
					this.intervalTimeSpanPicker.Value = new System.DateTime(2010, 1, 1,
						((Timers.IntervalTimer)timer).Interval.Hours,
						((Timers.IntervalTimer)timer).Interval.Minutes,
						((Timers.IntervalTimer)timer).Interval.Seconds);
					comboBoxTimerType.SelectedIndex = 5;
					break;

				default:
					this.dailyDateTimePicker.Value = timer.AlarmTime;
					comboBoxTimerType.SelectedIndex = 1;
					break;
			}

			this.textBoxAlarmMessage.Text = alarm.MsgAction.Message;

			this.textBoxMediaPath.Text = alarm.MediaAction.MediaPath;
			// Int32.MaxValue marks endless repeat and shows as "Infinity". On the way back,
			// "Infinity" fails Int32.TryParse in GetAlarmSetting, which turns it into
			// Int32.MaxValue again.
			comboBoxAlarmRepeat.Text = alarm.MediaAction.Repeat < Int32.MaxValue ? alarm.MediaAction.Repeat.ToString() : "Infinity";
		}

		/// <summary>
		/// The caller reads this after ShowDialog returns true.
		/// </summary>
		public Alarm ResultAlarm;
		/// <summary>
		/// Created only when the "now" check box is ticked, so it can still be null when the window
		/// closes.
		/// </summary>
		private DispatcherTimer secondTimer;

		private void OK_Click(object sender, RoutedEventArgs e)
		{
			// Only an empty name is rejected; a name of spaces passes.
			if (string.IsNullOrEmpty(this.textBoxAlarmName.Text))
			{
				MessageBox.Show("Alarm Name can not be empty!");
				return;
			}
			// ResultAlarm is replaced before validation. If GetAlarmSetting then fails, it holds a
			// new Alarm with only Name set, and the window stays open.
			ResultAlarm = new Alarm();
			if (GetAlarmSetting(ResultAlarm) == false)
				return;
			this.DialogResult = true;

			this.Close();
		}

		/// <summary>
		/// Fills the given alarm from the controls. It returns false, after a message box, when
		/// Weekly or Monthly has no day checked. Name is set first, but Timer, MsgAction and
		/// MediaAction are assigned only at the end, after all checks pass.
		/// </summary>
		private bool GetAlarmSetting(Alarm alarm)
		{

			alarm.Name = this.textBoxAlarmName.Text;

			AlarmTimer timer;

			switch (comboBoxTimerType.SelectedIndex)
			{
				case 0:
					timer = new Timers.DateTimer { AlarmTime = this.dateDateTimePicker.Value };
					break;
				case 1:
					timer = new Timers.DailyTimer { AlarmTime = this.dailyDateTimePicker.Value };
					break;
				case 2:
					// IsChecked is a bool?, and each (bool) cast throws InvalidOperationException
					// if a box is in its null, indeterminate state.
					timer = new Timers.WeeklyTimer { AlarmTime = this.weeklyDateTimePicker.Value };
					((Timers.WeeklyTimer)timer).Days.Sun = (bool)cbSun.IsChecked;
					((Timers.WeeklyTimer)timer).Days.Mon = (bool)cbMon.IsChecked;
					((Timers.WeeklyTimer)timer).Days.Tues = (bool)cbTues.IsChecked;
					((Timers.WeeklyTimer)timer).Days.Wed = (bool)cbWed.IsChecked;
					((Timers.WeeklyTimer)timer).Days.Thur = (bool)cbThur.IsChecked;
					((Timers.WeeklyTimer)timer).Days.Fri = (bool)cbFri.IsChecked;
					((Timers.WeeklyTimer)timer).Days.Sat = (bool)cbSat.IsChecked;
					// A weekly timer with no day checked would leave nothing for it to fire on, so
					// at least one day is required.
					if (!((bool)cbSun.IsChecked ||
							(bool)cbMon.IsChecked ||
							(bool)cbTues.IsChecked ||
							(bool)cbWed.IsChecked ||
							(bool)cbThur.IsChecked ||
							(bool)cbFri.IsChecked ||
							(bool)cbSat.IsChecked))
					{
						MessageBox.Show("At least one day of week must be checked!");
						return false;
					}
					break;
				case 3:
					// Days 29 to 31 can be checked freely; nothing here compares them with the
					// length of a month.
					timer = new Timers.MonthlyTimer { AlarmTime = this.monthlyDateTimePicker.Value };
					((Timers.MonthlyTimer)timer).Days.Day1 = (bool)cbDay1.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day2 = (bool)cbDay2.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day3 = (bool)cbDay3.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day4 = (bool)cbDay4.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day5 = (bool)cbDay5.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day6 = (bool)cbDay6.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day7 = (bool)cbDay7.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day8 = (bool)cbDay8.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day9 = (bool)cbDay9.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day10 = (bool)cbDay10.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day11 = (bool)cbDay11.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day12 = (bool)cbDay12.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day13 = (bool)cbDay13.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day14 = (bool)cbDay14.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day15 = (bool)cbDay15.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day16 = (bool)cbDay16.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day17 = (bool)cbDay17.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day18 = (bool)cbDay18.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day19 = (bool)cbDay19.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day20 = (bool)cbDay20.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day21 = (bool)cbDay21.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day22 = (bool)cbDay22.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day23 = (bool)cbDay23.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day24 = (bool)cbDay24.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day25 = (bool)cbDay25.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day26 = (bool)cbDay26.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day27 = (bool)cbDay27.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day28 = (bool)cbDay28.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day29 = (bool)cbDay29.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day30 = (bool)cbDay30.IsChecked;
					((Timers.MonthlyTimer)timer).Days.Day31 = (bool)cbDay31.IsChecked;
					if (!((bool)cbDay1.IsChecked ||
							(bool)cbDay2.IsChecked ||
							(bool)cbDay3.IsChecked ||
							(bool)cbDay4.IsChecked ||
							(bool)cbDay5.IsChecked ||
							(bool)cbDay6.IsChecked ||
							(bool)cbDay7.IsChecked ||
							(bool)cbDay8.IsChecked ||
							(bool)cbDay9.IsChecked ||
							(bool)cbDay10.IsChecked ||
							(bool)cbDay11.IsChecked ||
							(bool)cbDay12.IsChecked ||
							(bool)cbDay13.IsChecked ||
							(bool)cbDay14.IsChecked ||
							(bool)cbDay15.IsChecked ||
							(bool)cbDay16.IsChecked ||
							(bool)cbDay17.IsChecked ||
							(bool)cbDay18.IsChecked ||
							(bool)cbDay19.IsChecked ||
							(bool)cbDay20.IsChecked ||
							(bool)cbDay21.IsChecked ||
							(bool)cbDay22.IsChecked ||
							(bool)cbDay23.IsChecked ||
							(bool)cbDay24.IsChecked ||
							(bool)cbDay25.IsChecked ||
							(bool)cbDay26.IsChecked ||
							(bool)cbDay27.IsChecked ||
							(bool)cbDay28.IsChecked ||
							(bool)cbDay29.IsChecked ||
							(bool)cbDay30.IsChecked ||
							(bool)cbDay31.IsChecked))
					{
						MessageBox.Show("At least one day of month must be checked!");
						return false;
					}
					break;
				case 4:
					timer = new Timers.YearlyTimer { AlarmTime = this.yearlyDateTimePicker.Value };
					break;
				case 5:
					timer = new Timers.IntervalTimer
					{
						AlarmTime = this.intervalDateTimePicker.Value,
						Interval = new TimeSpan(this.intervalTimeSpanPicker.Value.Hour, this.intervalTimeSpanPicker.Value.Minute, this.intervalTimeSpanPicker.Value.Second)
					};
					break;
				default:
					timer = new Timers.DailyTimer { AlarmTime = this.dailyDateTimePicker.Value };
					break;
			}

			MessageAction msgAction = new MessageAction { Message = this.textBoxAlarmMessage.Text };

			PlayMediaAction mediaAction = new PlayMediaAction { MediaPath = this.textBoxMediaPath.Text };

			// On failure TryParse sets result to 0, so the else branch puts back Int32.MaxValue.
			// For example "3" gives 3, while "Infinity" or any other text gives Int32.MaxValue.
			int result = Int32.MaxValue;
			if (Int32.TryParse(comboBoxAlarmRepeat.Text, out result))
				mediaAction.Repeat = result;
			else
				mediaAction.Repeat = Int32.MaxValue;

			// These assignments come after every validation return, so a rejected weekly or
			// monthly setting leaves the alarm's earlier Timer and actions unchanged.
			alarm.Timer = timer;
			alarm.MsgAction = msgAction;
			alarm.MediaAction = mediaAction;
			return true;
		}


		private void btnBrowseMedia_Click(object sender, RoutedEventArgs e)
		{
			// A Windows Forms dialog is used here. The first filter entry, the media extensions,
			// is the one shown at first.
			System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog
			{
				AutoUpgradeEnabled = true,
				Filter = "Supported medias(*.mp3,*.wav,*.wma,*.avi,*.wmv)|*.mp3;*.wav;*.wma;*.avi;*.wmv|All Files (*.*)|*.*",
			};
			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// The path changes only when the user confirms; a cancel keeps the earlier text.
				this.textBoxMediaPath.Text = dlg.FileName;
			}
		}

		private void checkBoxNow_Clicked(object sender, RoutedEventArgs e)
		{
			// Each tick of the box creates a new timer and clearing it stops only the latest one.
			// The picker is disabled so the user cannot edit a value that is overwritten every
			// second.
			if (checkBoxNow.IsChecked == true)
			{
				intervalDateTimePicker.Enabled = false;
				secondTimer = new DispatcherTimer();
				secondTimer.Tick += new EventHandler(Time_Update);
				secondTimer.Interval = new TimeSpan(0, 0, 1);
				secondTimer.Start();
			}
			else
			{
				intervalDateTimePicker.Enabled = true;
				// Relies on an earlier check having created secondTimer.
				secondTimer.Stop();
			}
		}

		private void Time_Update(object sender, EventArgs e)
		{
			// A DispatcherTimer fires on the UI thread, so the picker can be set directly. The
			// saved AlarmTime is whatever the last tick wrote before OK.
			intervalDateTimePicker.Value = DateTime.Now;
		}

		/// <summary>
		/// A window closed with "Start from now" checked stops its timer.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			// secondTimer is null when "now" was never checked, hence the guard.
			if (secondTimer != null)
				secondTimer.Stop();
		}
	}

}
