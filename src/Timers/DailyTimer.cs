using System;

namespace AlarmClock.Timers
{
	/// <summary>
	/// Fires every day at the time of day taken from AlarmTime.
	/// </summary>
	public class DailyTimer : AlarmTimer
	{
		/// <summary>
		/// Get the next alarm time that this timer would go off
		/// </summary>
		public override DateTime NextAlarmTime
		{
			get
			{
				// Today while the time is ahead, else tomorrow.
				DateTime nextTime = DateTime.Today.Add(AlarmTime.TimeOfDay);
				if (DateTime.Now >= nextTime)
				{
					nextTime = nextTime.AddDays(1);
				}
				return nextTime;
			}
		}
	}
}
