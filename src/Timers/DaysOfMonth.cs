namespace AlarmClock.Timers
{
	/// <summary>
	/// Holds one flag per calendar day, 1 to 31, marking the days a monthly alarm fires; a new
	/// instance has every day off.
	/// </summary>
	public class DaysOfMonth
	{
		/// <summary>
		/// Each flag starts false, matching the DefaultValue(false) on its property.
		/// </summary>
		private bool day1 = false;
		private bool day2 = false;
		private bool day3 = false;
		private bool day4 = false;
		private bool day5 = false;
		private bool day6 = false;
		private bool day7 = false;
		private bool day8 = false;
		private bool day9 = false;
		private bool day10 = false;
		private bool day11 = false;
		private bool day12 = false;
		private bool day13 = false;
		private bool day14 = false;
		private bool day15 = false;
		private bool day16 = false;
		private bool day17 = false;
		private bool day18 = false;
		private bool day19 = false;
		private bool day20 = false;
		private bool day21 = false;
		private bool day22 = false;
		private bool day23 = false;
		private bool day24 = false;
		private bool day25 = false;
		private bool day26 = false;
		private bool day27 = false;
		private bool day28 = false;
		private bool day29 = false;
		private bool day30 = false;
		/// <summary>
		/// Day31 is only honoured in months that have 31 days.
		/// </summary>
		private bool day31 = false;

		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day1
		{
			get { return day1; }
			set { day1 = value; }
		}

		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day2
		{
			get { return day2; }
			set { day2 = value; }
		}

		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day3
		{
			get { return day3; }
			set { day3 = value; }
		}

		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day4
		{
			get { return day4; }
			set { day4 = value; }
		}

		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day5
		{
			get { return day5; }
			set { day5 = value; }
		}

		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day6
		{
			get { return day6; }
			set { day6 = value; }
		}

		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day7
		{
			get { return day7; }
			set { day7 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day8
		{
			get { return day8; }
			set { day8 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day9
		{
			get { return day9; }
			set { day9 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day10
		{
			get { return day10; }
			set { day10 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day11
		{
			get { return day11; }
			set { day11 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day12
		{
			get { return day12; }
			set { day12 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day13
		{
			get { return day13; }
			set { day13 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day14
		{
			get { return day14; }
			set { day14 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day15
		{
			get { return day15; }
			set { day15 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day16
		{
			get { return day16; }
			set { day16 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day17
		{
			get { return day17; }
			set { day17 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day18
		{
			get { return day18; }
			set { day18 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day19
		{
			get { return day19; }
			set { day19 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day20
		{
			get { return day20; }
			set { day20 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day21
		{
			get { return day21; }
			set { day21 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day22
		{
			get { return day22; }
			set { day22 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day23
		{
			get { return day23; }
			set { day23 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day24
		{
			get { return day24; }
			set { day24 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day25
		{
			get { return day25; }
			set { day25 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day26
		{
			get { return day26; }
			set { day26 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day27
		{
			get { return day27; }
			set { day27 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day28
		{
			get { return day28; }
			set { day28 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day29
		{
			// Day29 to Day31 are honoured only when the current month is long enough.
			get { return day29; }
			set { day29 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day30
		{
			get { return day30; }
			set { day30 = value; }
		}
		/// <summary>
		/// Get or set day of the month
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Day31
		{
			get { return day31; }
			set { day31 = value; }
		}
		/// <summary>
		/// A public parameterless constructor is needed for XAML loading to build the object before
		/// setting each day.
		/// </summary>
		public DaysOfMonth()
		{
		}
	}
}
