using System;

namespace AlarmClock.Timers
{
	/// <summary>
	/// Fires on every chosen day of the week at the time of day taken from AlarmTime.
	/// </summary>
	public class WeeklyTimer : AlarmTimer
	{
		/// <summary>
		/// Get or set days of the week to activate
		/// </summary>
		private DaysOfWeek days;
		public DaysOfWeek Days
		{
			get { return days; }
			set { days = value; }
		}

		public WeeklyTimer()
			: base()
		{
			this.Days = new DaysOfWeek();
		}

		/// <summary>
		/// Get the next alarm time that this timer would go off
		/// </summary>
		public override DateTime NextAlarmTime
		{
			get
			{
				bool[] chosen = { Days.Sun, Days.Mon, Days.Tues, Days.Wed, Days.Thur, Days.Fri, Days.Sat };
				// Today counts while the time is ahead; seven days on, the same day comes again.
				for (int i = 0; i <= 7; i++)
				{
					DateTime nextTime = DateTime.Today.AddDays(i).Add(AlarmTime.TimeOfDay);
					if (chosen[(int)nextTime.DayOfWeek] && nextTime > DateTime.Now)
						return nextTime;
				}
				// No day is chosen.
				return DateTime.MaxValue;
			}
		}
	}
}
