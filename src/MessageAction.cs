using System;

namespace AlarmClock
{
	/// <summary>
	/// Shows the alarm's message on the main window and in the tray balloon until Stop.
	/// </summary>
	public class MessageAction
	{
		private string message;
		private bool isBusy = false;

		/// <summary>
		/// Get or set the message shown when the alarm rings
		/// </summary>
		public string Message
		{
			get { return message; }
			set { message = value; }
		}

		public bool IsBusy
		{
			get { return isBusy; }
		}

		public void Execute()
		{
			isBusy = true;
			Show(Message);
		}

		public void Stop()
		{
			isBusy = false;
			Show("");
		}

		static void Show(string text)
		{
			MainWindow window = MainWindow.mainWindow as MainWindow;
			if (window == null)
				return;
			window.MessageLabel.Content = text;
			window.notifyIcon.BalloonTipText = text;
			if (!String.IsNullOrEmpty(text))
				window.notifyIcon.ShowBalloonTip(2000);
		}
	}
}
