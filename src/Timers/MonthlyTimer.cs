/*
 * Computes when a monthly alarm next goes off from a set of chosen days of the month and the hour,
 * minute and second of the inherited AlarmTime. NextAlarmTime builds one candidate date for each
 * chosen day, moves it into a later month once its moment has passed, and returns the earliest.
 * Days 29 to 31 instead search forward for a month long enough to hold them. The date part of
 * AlarmTime is never used. When the alarm fires, OnAlarmTime calls Start again, so the schedule
 * keeps repeating month after month.
 */
using System;

namespace AlarmClock.Timers
{
	public class MonthlyTimer : AlarmTimer
	{
		/// <summary>
		/// Get or set days of the month to activate
		/// </summary>
		private DaysOfMonth days;
		/// <summary>
		/// Read on every NextAlarmTime call, so it must not be null at that point; assigning a new
		/// DaysOfMonth takes effect on the next read.
		/// </summary>
		public DaysOfMonth Days
		{
			get { return days; }
			set { days = value; }
		}

		public MonthlyTimer()
			: base()
		{
            // A fresh DaysOfMonth has every flag false, so until some day is set NextAlarmTime
            // returns DateTime.MaxValue.
            this.Days = new DaysOfMonth();
		}

		/// <summary>
		/// Get the next alarm time that this timer would go off
		/// </summary>
		public override DateTime NextAlarmTime
		{
			// Keeps the earliest chosen day that is still ahead.
			get
			{
				DateTime nextTime;
                // today supplies only the year and month of each candidate; now is taken once and
                // used for the passed-time tests on each day.
                DateTime today = DateTime.Today;
                DateTime now = DateTime.Now;
				// With no day chosen, MaxValue stands for no alarm.
				DateTime earliest = DateTime.MaxValue;

                // The day blocks are independent of one another, and their order does not change
                // the result, since a candidate replaces earliest only when it is strictly sooner.
                if (Days.Day1)
					{
					// For each chosen day, a date is built in the current month; a date whose time
					// has passed moves to the next month. For example, Day1 seen on 15 March gives
					// 1 April.
					nextTime = new DateTime(today.Year, today.Month, 1, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    // A moment equal to now counts as passed. For example, with AlarmTime at 08:00
                    // and Day1 set, a read at exactly 08:00 on the 1st gives the 1st of next
                    // month.
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day2)
					{
					// Days 1 to 28 exist in every month, so neither the constructor call nor
					// AddMonths ever has to clamp the day for these blocks.
					nextTime = new DateTime(today.Year, today.Month, 2, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day3)
					{
					nextTime = new DateTime(today.Year, today.Month, 3, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day4)
					{
					nextTime = new DateTime(today.Year, today.Month, 4, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    // After the one-month shift a candidate lies at most about a month ahead. For
                    // example, Day4 at 07:00 read on the 4th at 06:00 stays on today at 07:00.
                    if (nextTime > now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day5)
					{
					nextTime = new DateTime(today.Year, today.Month, 5, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day6)
					{
					nextTime = new DateTime(today.Year, today.Month, 6, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day7)
					{
					nextTime = new DateTime(today.Year, today.Month, 7, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day8)
					{
					nextTime = new DateTime(today.Year, today.Month, 8, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day9)
					{
					nextTime = new DateTime(today.Year, today.Month, 9, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day10)
					{
					// Same pattern as the blocks above, with the tenth as the day of the month and
					// AlarmTime supplying the time of day.
					nextTime = new DateTime(today.Year, today.Month, 10, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day11)
					{
					nextTime = new DateTime(today.Year, today.Month, 11, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day12)
					{
					nextTime = new DateTime(today.Year, today.Month, 12, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day13)
					{
					nextTime = new DateTime(today.Year, today.Month, 13, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day14)
					{
					nextTime = new DateTime(today.Year, today.Month, 14, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day15)
					{
					nextTime = new DateTime(today.Year, today.Month, 15, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day16)
					{
					nextTime = new DateTime(today.Year, today.Month, 16, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day17)
					{
					nextTime = new DateTime(today.Year, today.Month, 17, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day18)
					{
					nextTime = new DateTime(today.Year, today.Month, 18, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day19)
					{
					nextTime = new DateTime(today.Year, today.Month, 19, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day20)
					{
					nextTime = new DateTime(today.Year, today.Month, 20, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day21)
					{
					nextTime = new DateTime(today.Year, today.Month, 21, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day22)
					{
					nextTime = new DateTime(today.Year, today.Month, 22, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                // Same pattern again; a candidate from here is kept only if it is sooner than any
                // day already found above.
                if (Days.Day23)
					{
					nextTime = new DateTime(today.Year, today.Month, 23, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day24)
					{
					nextTime = new DateTime(today.Year, today.Month, 24, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day25)
					{
					nextTime = new DateTime(today.Year, today.Month, 25, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day26)
					{
					nextTime = new DateTime(today.Year, today.Month, 26, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day27)
					{
					nextTime = new DateTime(today.Year, today.Month, 27, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day28)
					{
					nextTime = new DateTime(today.Year, today.Month, 28, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    if (nextTime <= now)
						nextTime = nextTime.AddMonths(1);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                // The 29th to the 31st are built from the 1st, which every month has, in the first
                // month that has the day with its time still ahead. For example, Day30 seen in
                // February gives 30 March.
                if (Days.Day29)
					{
					// Starting from the 1st gives a date that every month has, so the month can be
					// stepped with AddMonths before the day is applied.
					nextTime = new DateTime(today.Year, today.Month, 1, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    // A month is skipped when it is too short or its 29th has already passed. In a
                    // common year, Day29 read on 30 January moves to February, which is skipped
                    // for having 28 days, and ends in March. No two months in a row are too short,
                    // so the loop steps at most twice.
                    while (DateTime.DaysInMonth(nextTime.Year, nextTime.Month) < 29 || nextTime.AddDays(28) <= now)
						nextTime = nextTime.AddMonths(1);
                    // Adding 28 days to the 1st lands on the 29th of the month the loop settled
                    // on, keeping the hour, minute and second taken from AlarmTime.
                    nextTime = nextTime.AddDays(28);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day30)
					{
					nextTime = new DateTime(today.Year, today.Month, 1, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    // Only February is too short for day 30. For example, Day30 read on 30 January
                    // after its time goes to February, skips it, and stops at March.
                    while (DateTime.DaysInMonth(nextTime.Year, nextTime.Month) < 30 || nextTime.AddDays(29) <= now)
						nextTime = nextTime.AddMonths(1);
                    // Adding 29 days to the 1st gives the 30th of the chosen month.
                    nextTime = nextTime.AddDays(29);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}
                if (Days.Day31)
					{
					nextTime = new DateTime(today.Year, today.Month, 1, AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second, DateTimeKind.Local);
                    // Months with 30 days or fewer are skipped. For example, Day31 read in April
                    // moves straight on to May, since April has only 30 days.
                    while (DateTime.DaysInMonth(nextTime.Year, nextTime.Month) < 31 || nextTime.AddDays(30) <= now)
						nextTime = nextTime.AddMonths(1);
                    // Adding 30 days to the 1st gives the 31st, which the loop has made sure the
                    // month has.
                    nextTime = nextTime.AddDays(30);
                    if (nextTime > System.DateTime.Now && nextTime < earliest)
						earliest = nextTime;
					}

				// When no flag is set this is MaxValue, which AlarmList also uses as its starting
				// value, so such an alarm never becomes the next alarm there.
				return earliest;
			}
		}

		/// <summary>
		/// Restart the alarm 
		/// </summary>
		public override void OnAlarmTime()
		{
			// Calls Start again after each firing, so unlike DateTimer, which will not start once
			// its time has passed, a monthly alarm keeps recurring.
			Start();
		}

		/// <summary>
		/// Returns a string representation of the AlarmTime for Monthly alarm, 
		/// this will only show Hours Minutes and Seconds
		/// </summary>
		/// <returns>String</returns>
		public override string ToString()
		{
            // Shows only the time of day, since the chosen days and not AlarmTime's date decide
            // when the alarm fires; the format follows the current culture.
            return AlarmTime.ToLongTimeString();
		}
	}
}
