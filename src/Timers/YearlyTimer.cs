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

				// Throws for 29 February when the current year is not a leap year.
				nextTime = new DateTime(DateTime.Today.Year, AlarmTime.Month, AlarmTime.Day,
                       AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second);

				// If this year's date is now or already past, next year's is used.
				if (DateTime.Now >= nextTime)
				{
					nextTime = nextTime.AddYears(1);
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
