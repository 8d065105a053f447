using System;
using System.Linq;

namespace AlarmClock.Timers
{
	/// <summary>
	/// Fires once at AlarmTime and is not rearmed.
	/// </summary>
	public class DateTimer : AlarmTimer
	{
		/// <summary>
		/// Get the next alarm time that this timer would go off
		/// </summary>
		public override DateTime NextAlarmTime
		{
			get { return AlarmTime; }
		}

		/// <summary>
		/// Start the timer so that it is activated at the given DateTime.
		/// This is different from the normal AlarmTimer because we will never re activate the alarm
		/// </summary>
		public override void Start()
		{
			// An alarm whose time has passed is never started, so it cannot fire late.
			if (DateTime.Now >= AlarmTime)
				return;

			base.Start();
		}
	}
}
