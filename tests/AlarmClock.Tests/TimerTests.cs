/*
 * xUnit tests for the alarm timers. Most of them check NextAlarmTime for the date, daily, weekly,
 * monthly, yearly and interval timers against times built from Earlier and Later. Those are two
 * whole-second times of day on either side of the moment the class loads, so each case knows
 * whether today's time has passed. The last tests check that Start and Stop arm and disarm the
 * timer, and that a fired timer is armed again or not. They pump a WPF dispatcher frame until
 * OnTimer is raised or five seconds pass.
 */
using System;
using System.Windows.Threading;
using AlarmClock.Timers;
using Xunit;

namespace AlarmClock.Tests
{
    public class TimerTests
    {
        // Whole seconds halfway between now and midnight, on either side of now, always today.
        static readonly DateTime Now = DateTime.Now;
        /// <summary>
        /// With Now at 18:00, or 64800 s, Later is (64800 + 86400) / 2 = 75600 s, which is 21:00,
        /// and Earlier is 32400 s, which is 09:00.
        /// </summary>
        static readonly DateTime Later = DateTime.Today.AddSeconds((int)((Now.TimeOfDay.TotalSeconds + 86400) / 2));
        static readonly DateTime Earlier = DateTime.Today.AddSeconds((int)(Now.TimeOfDay.TotalSeconds / 2));

        [Fact]
        public void DateTimerIsItsAlarmTime()
        {
            // A date timer's next time is its AlarmTime as it stands, even though Earlier has
            // already passed.
            Assert.Equal(Earlier, new DateTimer { AlarmTime = Earlier }.NextAlarmTime);
        }

        [Fact]
        public void DailyTimerRingsTodayWhileAheadElseTomorrow()
        {
            // Only the time of day of AlarmTime counts. A date three days back still gives today
            // at Later, and a date five days ahead at Earlier, which has passed today, gives
            // tomorrow.
            Assert.Equal(Later, new DailyTimer { AlarmTime = Later.AddDays(-3) }.NextAlarmTime);
            Assert.Equal(Earlier.AddDays(1), new DailyTimer { AlarmTime = Earlier.AddDays(5) }.NextAlarmTime);
        }

        /// <summary>
        /// Builds a weekly timer at the given time with the listed days switched on; naming a day
        /// twice changes nothing.
        /// </summary>
        static WeeklyTimer Weekly(DateTime time, params DayOfWeek[] days)
        {
            WeeklyTimer timer = new WeeklyTimer { AlarmTime = time };
            foreach (DayOfWeek d in days)
            {
                if (d == DayOfWeek.Sunday) timer.Days.Sun = true;
                if (d == DayOfWeek.Monday) timer.Days.Mon = true;
                if (d == DayOfWeek.Tuesday) timer.Days.Tues = true;
                if (d == DayOfWeek.Wednesday) timer.Days.Wed = true;
                if (d == DayOfWeek.Thursday) timer.Days.Thur = true;
                if (d == DayOfWeek.Friday) timer.Days.Fri = true;
                if (d == DayOfWeek.Saturday) timer.Days.Sat = true;
            }
            return timer;
        }

        [Fact]
        public void WeeklyTimerRingsOnTheNextCheckedDay()
        {
            DayOfWeek today = Now.DayOfWeek;
            DayOfWeek yesterday = Now.AddDays(-1).DayOfWeek;
            DayOfWeek inTwoDays = Now.AddDays(2).DayOfWeek;
            // Today counts while Later is ahead. Earlier has passed today, so the next checked day
            // wins: two days on, or yesterday's weekday six days on, or today's weekday only a
            // week later.
            Assert.Equal(Later, Weekly(Later, today, yesterday).NextAlarmTime);
            Assert.Equal(Earlier.AddDays(2), Weekly(Earlier, today, inTwoDays).NextAlarmTime);
            Assert.Equal(Earlier.AddDays(6), Weekly(Earlier, yesterday).NextAlarmTime);
            Assert.Equal(Earlier.AddDays(7), Weekly(Earlier, today).NextAlarmTime);
        }

        /// <summary>
        /// The first day with that number, at the given time, after now.
        /// </summary>
        static DateTime NextDay(int day, DateTime time)
        {
            // Steps one day at a time until the day of the month matches and the moment is ahead.
            // Months too short for the day are skipped, so day 31 asked on 30 April lands on 31
            // May.
            DateTime next = DateTime.Today.Add(time.TimeOfDay);
            while (next.Day != day || next <= DateTime.Now)
                next = next.AddDays(1);
            return next;
        }

        [Fact]
        public void MonthlyTimerRingsOnTheNextCheckedDay()
        {
            DateTime today = DateTime.Today;
            MonthlyTimer timer = new MonthlyTimer { AlarmTime = Later };
            // The day is switched on by reflection, through the DaysOfMonth property named "Day"
            // plus the number.
            typeof(DaysOfMonth).GetProperty("Day" + today.Day).SetValue(timer.Days, true);
            Assert.Equal(Later, timer.NextAlarmTime);

            // Today's time has passed: the same day next month.
            timer.AlarmTime = Earlier;
            Assert.Equal(NextDay(today.Day, Earlier), timer.NextAlarmTime);

            // A day before today: that day next month.
            if (today.Day > 1)
            {
                timer = new MonthlyTimer { AlarmTime = Earlier };
                timer.Days.Day1 = true;
                // Day 1 has passed this month. For example, on the 15th AddDays(-14) gives the
                // 1st, and AddMonths(1) moves it to the 1st of next month.
                Assert.Equal(Earlier.AddDays(1 - today.Day).AddMonths(1), timer.NextAlarmTime);
            }
            // A day after today: that day this month, before next month's days.
            if (today.Day < 28)
            {
                timer = new MonthlyTimer { AlarmTime = Earlier };
                timer.Days.Day1 = true;
                timer.Days.Day28 = true;
                // Days 1 and 28 are both set, and this month's 28th comes first, 28 - today.Day
                // days ahead.
                Assert.Equal(Earlier.AddDays(28 - today.Day), timer.NextAlarmTime);
            }
            // The 29th to the 31st: the first month that has the day.
            for (int day = 29; day <= 31; day++)
            {
                timer = new MonthlyTimer { AlarmTime = Earlier };
                typeof(DaysOfMonth).GetProperty("Day" + day).SetValue(timer.Days, true);
                // Each of the 29th to the 31st is checked against NextDay, which skips months that
                // lack that day.
                Assert.Equal(NextDay(day, Earlier), timer.NextAlarmTime);
            }
        }

        [Fact]
        public void YearlyTimerRingsThisYearWhileAheadElseNextYear()
        {
            // Going back four years keeps the month and day, so only the time of day decides
            // between this year and next.
            DateTime later = Later.AddYears(-4);
            Assert.Equal(Later, new YearlyTimer { AlarmTime = later }.NextAlarmTime);
            Assert.Equal(Earlier.AddYears(1), new YearlyTimer { AlarmTime = Earlier.AddYears(-4) }.NextAlarmTime);

            // 29 February comes on the 28th in a year without it.
            DateTime next = new YearlyTimer { AlarmTime = new DateTime(2024, 2, 29).Add(Earlier.TimeOfDay) }.NextAlarmTime;
            // The expected date is the last day of February in next's own year; the second check
            // requires the same date a year earlier to be no later than now, so next is the first
            // such date ahead.
            Assert.Equal(new DateTime(next.Year, 2, DateTime.DaysInMonth(next.Year, 2)).Add(Earlier.TimeOfDay), next);
            Assert.True(next > Now && new DateTime(next.Year - 1, 2, DateTime.DaysInMonth(next.Year - 1, 2)).Add(Earlier.TimeOfDay) <= Now);
        }

        [Fact]
        public void IntervalTimerRingsAtTheFirstStepAfterNow()
        {
            TimeSpan hour = TimeSpan.FromHours(1);
            DateTime ahead = Now.AddMinutes(10);
            Assert.Equal(ahead, new IntervalTimer { AlarmTime = ahead, Interval = hour }.NextAlarmTime);
            // Started 150 minutes ago with hourly steps: (150 min / 60 min) in whole ticks is 2,
            // plus 1 gives n = 3, so the expected time is the start plus 3 hours, 30 minutes from
            // now.
            DateTime start = DateTime.Now.AddMinutes(-150);
            DateTime next = new IntervalTimer { AlarmTime = start, Interval = hour }.NextAlarmTime;
            Assert.Equal(start.AddHours(3), next);
        }

        [Fact]
        public void StartArmsAndStopDisarms()
        {
            // Later is ahead, so Start arms the timer; for a date timer at Earlier, already past,
            // Start returns before any DispatcherTimer is made.
            DailyTimer timer = new DailyTimer { AlarmTime = Later };
            Assert.False(timer.HasStarted);
            timer.Start();
            Assert.True(timer.HasStarted);
            timer.Stop();
            Assert.False(timer.HasStarted);

            // A date that has passed is never armed.
            DateTimer past = new DateTimer { AlarmTime = Earlier };
            past.Start();
            Assert.False(past.HasStarted);
        }

        static int RunUntilFired(AlarmTimer timer)
        {
            int fired = 0;
            // The frame runs the dispatcher loop until either the OnTimer handler or the
            // five-second limit clears Continue; the returned count tells which of them did.
            DispatcherFrame frame = new DispatcherFrame();
            timer.OnTimer += delegate { fired++; frame.Continue = false; };
            DispatcherTimer limit = new DispatcherTimer { Interval = TimeSpan.FromSeconds(5) };
            limit.Tick += delegate { frame.Continue = false; };
            limit.Start();
            timer.Start();
            Dispatcher.PushFrame(frame);
            limit.Stop();
            return fired;
        }

        [Fact]
        public void FiredRepeatingTimerArmsAgainAndDateTimerDoesNot()
        {
            // 300 ms is below AlarmTimer's one-minute cap, so a single wait reaches it. After
            // firing, OnAlarmTime calls Start, which arms the interval timer for an hour later;
            // the date timer is expected to stay unarmed.
            IntervalTimer interval = new IntervalTimer { AlarmTime = DateTime.Now.AddMilliseconds(300), Interval = TimeSpan.FromHours(1) };
            Assert.Equal(1, RunUntilFired(interval));
            Assert.True(interval.HasStarted);
            interval.Stop();

            DateTimer once = new DateTimer { AlarmTime = DateTime.Now.AddMilliseconds(300) };
            Assert.Equal(1, RunUntilFired(once));
            Assert.False(once.HasStarted);
        }
    }
}
