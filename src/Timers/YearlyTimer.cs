using System;

namespace AlarmClock.Timers
{
	/// <summary>
	/// Fires once a year on the month and day of AlarmTime.
	/// </summary>
	public class YearlyTimer : AlarmTimer
	{
		/// <summary>
		/// Get the next alarm time that this timer would go off
		/// </summary>
		public override DateTime NextAlarmTime
		{
			get
			{
				DateTime nextTime;
				DateTime date = new DateTime(AlarmTime.Year, AlarmTime.Month, AlarmTime.Day,
                       AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second);

				// AddYears gives 28 February for a 29 February in a year that has none.
				nextTime = date.AddYears(DateTime.Today.Year - date.Year);

				// If this year's date is now or already past, next year's is used.
				if (DateTime.Now >= nextTime)
				{
					nextTime = date.AddYears(DateTime.Today.Year + 1 - date.Year);
				}
				return nextTime;
			}
		}

		/// <summary>
		/// Restart the alarm 
		/// </summary>
		public override void OnAlarmTime()
		{
			Start();
		}
	}
}
