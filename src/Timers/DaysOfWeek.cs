namespace AlarmClock.Timers
{
	/// <summary>
	/// Holds one flag per day of the week, marking the days a weekly alarm fires; a new instance has
	/// every day off.
	/// </summary>
	public class DaysOfWeek
	{
		private bool sun = false;
		private bool mon = false;
		private bool tues = false;
		private bool wed = false;
		private bool thur = false;
		private bool fri = false;
		private bool sat = false;

		/// <summary>
		/// Get or set day of the week
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Sun
		{
			get { return sun; }
			set { sun = value; }
		}

		/// <summary>
		/// Get or set day of the week
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Mon
		{
			get { return mon; }
			set { mon = value; }
		}

		/// <summary>
		/// Get or set day of the week
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Tues
		{
			get { return tues; }
			set { tues = value; }
		}

		/// <summary>
		/// Get or set day of the week
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Wed
		{
			get { return wed; }
			set { wed = value; }
		}

		/// <summary>
		/// Get or set day of the week
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Thur
		{
			get { return thur; }
			set { thur = value; }
		}

		/// <summary>
		/// Get or set day of the week
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Fri
		{
			get { return fri; }
			set { fri = value; }
		}

		/// <summary>
		/// Get or set day of the week
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Sat
		{
			get { return sat; }
			set { sat = value; }
		}

		/// <summary>
		/// A public parameterless constructor is needed for XAML loading to build the object before
		/// setting each day.
		/// </summary>
		public DaysOfWeek()
		{
		}
	}
}
