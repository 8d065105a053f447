namespace AlarmClock.Helpers
{
	/// <summary>
	/// Win32 message constants for MainWindow's WndProc.
	/// </summary>
	internal static class NativeMethods
	{
		public const int WM_QUERYENDSESSION = 0x0011;
		public const int WM_ENDSESSION = 0x0016;
		public const int WM_SYSCOMMAND = 0x0112;
		public const int SC_CLOSE = 0xF060;
	}
}
