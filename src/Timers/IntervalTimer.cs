using System;

namespace AlarmClock.Timers
{
	/// <summary>
	/// Fires at AlarmTime, then every Interval after it.
	/// </summary>
	public class IntervalTimer : AlarmTimer
	{
		private TimeSpan interval;

		/// <summary>
		/// Get or set the time between two alarms
		/// </summary>
		public TimeSpan Interval
		{
			get { return interval; }
			set { interval = value; }
		}

		/// <summary>
		/// Get the next alarm time that this timer would go off
		/// </summary>
		public override DateTime NextAlarmTime
		{
			get
			{
				DateTime now = DateTime.Now;
				// Without a positive interval only AlarmTime itself is an alarm time.
				if (AlarmTime > now || Interval <= TimeSpan.Zero)
					return AlarmTime;
				// The first AlarmTime + n * Interval after now.
				long n = (now - AlarmTime).Ticks / Interval.Ticks + 1;
				return AlarmTime.AddTicks(n * Interval.Ticks);
			}
		}
	}
}
