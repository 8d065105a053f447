/*
 * Changes the shared AlarmList.List in place through modal EditAlarmWindow dialogs, so any view
 * bound to that list sees each add, replacement and removal.
 */
using System.Windows;

namespace AlarmClock.Windows
{
	/// <summary>
	/// Lists AlarmList.List; the rows follow each Alarm's PropertyChanged.
	/// </summary>
	public partial class AlarmListWindow : Window
	{
		public AlarmListWindow()
		{
			this.InitializeComponent();
			listViewAlarms.ItemsSource = AlarmList.List;
		}

		private void OnAddClick(object sender, RoutedEventArgs e)
		{
			EditAlarmWindow window = new EditAlarmWindow();
			window.Owner = this;
			if (window.ShowDialog() == true)
			{
				// A newly added alarm always starts enabled.
				window.ResultAlarm.IsEnable = true;
				AlarmList.List.Add(window.ResultAlarm);
			}
		}

		private void OnEditClick(object sender, RoutedEventArgs e)
		{
			Alarm alarm = listViewAlarms.SelectedItem as Alarm;
			if (alarm == null)
				return;
			EditAlarmWindow window = new EditAlarmWindow(alarm);
			window.Owner = this;
			if (window.ShowDialog() == true)
			{
				// The old alarm is stopped before it is swapped out. Its replacement takes the
				// same list position and keeps the old alarm's enabled state.
				alarm.Stop();
				AlarmList.List[AlarmList.List.IndexOf(alarm)] = window.ResultAlarm;
				window.ResultAlarm.IsEnable = alarm.IsEnable;
			}
		}

		private void OnDeleteClick(object sender, RoutedEventArgs e)
		{
			Alarm alarm = listViewAlarms.SelectedItem as Alarm;
			if (alarm == null)
				return;
			// Stopped before removal, as in an edit.
			alarm.Stop();
			AlarmList.List.Remove(alarm);
		}
	}
}
