using System;
using System.Windows.Threading;

namespace AlarmClock
{
	/// <summary>
	/// The base of every timer: raises OnTimer at NextAlarmTime, then calls OnAlarmTime.
	/// </summary>
	public abstract class AlarmTimer
	{
		/// <summary>
		/// One DispatcherTimer wait can't pass about 24 days, so a far time is reached by
		/// checking the clock at least this often.
		/// </summary>
		static readonly TimeSpan MaxWait = TimeSpan.FromMinutes(1);

		private DateTime alarmTime;
		private DateTime armedTime;
		private DispatcherTimer timer;

		/// <summary>
		/// Get or set the time the alarm is set for
		/// </summary>
		public DateTime AlarmTime
		{
			get { return alarmTime; }
			set { alarmTime = value; }
		}

		/// <summary>
		/// Get the next alarm time that this timer would go off
		/// </summary>
		public abstract DateTime NextAlarmTime { get; }

		/// <summary>
		/// True while the timer is armed
		/// </summary>
		public bool HasStarted
		{
			get { return timer != null && timer.IsEnabled; }
		}

		public event EventHandler OnTimer;

		/// <summary>
		/// Arms the timer for NextAlarmTime; a time that is not ahead is not armed.
		/// </summary>
		public virtual void Start()
		{
			Stop();
			armedTime = NextAlarmTime;
			if (armedTime <= DateTime.Now)
				return;
			timer = new DispatcherTimer();
			timer.Tick += new EventHandler(Tick);
			Arm();
		}

		public void Stop()
		{
			if (timer != null)
				timer.Stop();
		}

		/// <summary>
		/// Called after OnTimer is raised: the normal timer arms itself again.
		/// </summary>
		public virtual void OnAlarmTime()
		{
			Start();
		}

		private void Arm()
		{
			TimeSpan wait = armedTime - DateTime.Now;
			timer.Interval = wait < TimeSpan.Zero ? TimeSpan.Zero : (wait > MaxWait ? MaxWait : wait);
			timer.Start();
		}

		private void Tick(object sender, EventArgs e)
		{
			timer.Stop();
			if (DateTime.Now < armedTime)
			{
				Arm();
				return;
			}
			if (OnTimer != null)
				OnTimer(this, EventArgs.Empty);
			OnAlarmTime();
		}
	}
}
