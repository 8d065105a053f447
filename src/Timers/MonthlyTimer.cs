using System;

namespace AlarmClock.Timers
{
	/// <summary>
	/// Fires on every chosen day of the month at the time of day taken from AlarmTime.
	/// </summary>
	public class MonthlyTimer : AlarmTimer
	{
		/// <summary>
		/// Get or set days of the month to activate
		/// </summary>
		private DaysOfMonth days;
		public DaysOfMonth Days
		{
			get { return days; }
			set { days = value; }
		}

		/// <summary>
		/// Days is never null after construction, so NextAlarmTime can read its flags without a
		/// check.
		/// </summary>
		public MonthlyTimer()
			: base()
		{
            this.Days = new DaysOfMonth();
		}

		/// <summary>
		/// Get the next alarm time that this timer would go off
		/// </summary>
		public override DateTime NextAlarmTime
		{
			// Starts from today one month on and keeps the earliest chosen day that is still
			// ahead; if none is earlier, that fallback is returned.
			get
			{
				DateTime nextTime;
                DateTime today = DateTime.Today;
                DateTime now = DateTime.Now;
			    // Holds the length of the current month, for example 30 for April.
			    int days = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month);
				// Fallback result: today's date one month on, at the alarm's time. For example, for
				// a 08:00 alarm seen on 15 March it is 08:00 on 15 April.
				DateTime nextMonth = today.AddMonths(1).Add(new TimeSpan(AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second));

                if (Days.Day1)
					{
					// For each chosen day, a date is built in the current month; days already past
					// move to the next month. For example, Day1 seen on 15 March gives 1 April.
					nextTime = new DateTime(today.Year, today.Month, 1, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    // When today equals the chosen day, the date stays in this month; if its time
                    // has already passed, the later check drops it and the fallback, today's date
                    // one month on, stands.
                    if (today.Day > 1)
						nextTime = nextTime.AddMonths(1);
                    // Only times strictly after now and before the current best are kept, so the
                    // earliest upcoming day wins.
                    if (nextTime > DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day2)
					{
					nextTime = new DateTime(today.Year, today.Month, 2, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 2)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day3)
					{
					nextTime = new DateTime(today.Year, today.Month, 3, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 3)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day4)
					{
					nextTime = new DateTime(today.Year, today.Month, 4, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 4)
						nextTime = nextTime.AddMonths(1);
                    // Same test as the other days, using the now captured at the start rather than
                    // reading the clock again.
                    if (nextTime > now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day5)
					{
					nextTime = new DateTime(today.Year, today.Month, 5, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 5)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day6)
					{
					nextTime = new DateTime(today.Year, today.Month, 6, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 6)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day7)
					{
					nextTime = new DateTime(today.Year, today.Month, 7, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 7)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day8)
					{
					nextTime = new DateTime(today.Year, today.Month, 8, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 8)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day9)
					{
					nextTime = new DateTime(today.Year, today.Month, 9, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 9)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day10)
					{
					nextTime = new DateTime(today.Year, today.Month, 10, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 10)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day11)
					{
					nextTime = new DateTime(today.Year, today.Month, 11, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 11)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day12)
					{
					nextTime = new DateTime(today.Year, today.Month, 12, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 12)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day13)
					{
					nextTime = new DateTime(today.Year, today.Month, 13, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 13)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day14)
					{
					nextTime = new DateTime(today.Year, today.Month, 14, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 14)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day15)
					{
					nextTime = new DateTime(today.Year, today.Month, 15, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 15)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day16)
					{
					nextTime = new DateTime(today.Year, today.Month, 16, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 16)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day17)
					{
					nextTime = new DateTime(today.Year, today.Month, 17, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 17)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day18)
					{
					nextTime = new DateTime(today.Year, today.Month, 18, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 18)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day19)
					{
					nextTime = new DateTime(today.Year, today.Month, 19, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 19)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day20)
					{
					nextTime = new DateTime(today.Year, today.Month, 20, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 20)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day21)
					{
					nextTime = new DateTime(today.Year, today.Month, 21, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 21)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day22)
					{
					nextTime = new DateTime(today.Year, today.Month, 22, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 22)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day23)
					{
					nextTime = new DateTime(today.Year, today.Month, 23, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 23)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day24)
					{
					nextTime = new DateTime(today.Year, today.Month, 24, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 24)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day25)
					{
					nextTime = new DateTime(today.Year, today.Month, 25, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 25)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day26)
					{
					nextTime = new DateTime(today.Year, today.Month, 26, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 26)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day27)
					{
					nextTime = new DateTime(today.Year, today.Month, 27, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 27)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day28)
					{
					nextTime = new DateTime(today.Year, today.Month, 28, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 28)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                // The month-length check runs before new DateTime, which would throw for a day
                // past the end of the month, such as the 29th of a 28-day February.
                if (Days.Day29 && DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month) > 28)
					{
					nextTime = new DateTime(today.Year, today.Month, 29, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    // This is the 29th of the current month moved one month on by AddMonths; if
                    // the next month is shorter, AddMonths clamps it to that month's last day.
                    if (today.Day > 29)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                if (Days.Day30 && DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month) > 29)
					{
					nextTime = new DateTime(today.Year, today.Month, 30, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 30)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}
                // The 31st is only built in 31-day months; at other times a Day31 selection adds
                // nothing and the fallback or another chosen day is used.
                if (Days.Day31 && DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month) > 30)
					{
					nextTime = new DateTime(today.Year, today.Month, 31, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (today.Day > 31)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < nextMonth)
						nextMonth = nextTime;
					}

				// When no chosen day is ahead sooner, this is the fallback.
				return nextMonth;
			}
		}

		/// <summary>
		/// Restart the alarm 
		/// </summary>
		public override void OnAlarmTime()
		{
			// Starts again so the timer is set for the next chosen day.
			Start();
		}

		/// <summary>
		/// Returns a string representation of the AlarmTime for Monthly alarm, 
		/// this will only show Hours Minutes and Seconds
		/// </summary>
		/// <returns>String</returns>
		public override string ToString()
		{
            // Shows only the time of day, because the date depends on which days are chosen.
            return AlarmTime.ToLongTimeString();
		}
	}
}
