using System;
using System.Windows.Media;

namespace AlarmClock
{
	/// <summary>
	/// Plays MediaPath Repeat times; Int32.MaxValue plays it without end.
	/// </summary>
	public class PlayMediaAction
	{
		private string mediaPath;
		private int repeat = Int32.MaxValue;
		private MediaPlayer player;
		private int played;

		/// <summary>
		/// Get or set the media file to play
		/// </summary>
		public string MediaPath
		{
			get { return mediaPath; }
			set { mediaPath = value; }
		}

		/// <summary>
		/// Get or set how many times the media is played
		/// </summary>
		public int Repeat
		{
			get { return repeat; }
			set { repeat = value; }
		}

		public bool IsBusy
		{
			get { return player != null; }
		}

		public void Execute()
		{
			Stop();
			if (String.IsNullOrEmpty(MediaPath) || Repeat <= 0)
				return;
			played = 0;
			player = new MediaPlayer();
			player.MediaEnded += new EventHandler(OnMediaEnded);
			player.Open(new Uri(MediaPath, UriKind.RelativeOrAbsolute));
			player.Play();
		}

		public void Stop()
		{
			if (player == null)
				return;
			player.Stop();
			player.Close();
			player = null;
		}

		void OnMediaEnded(object sender, EventArgs e)
		{
			// Plays again from the start until it has played Repeat times.
			played++;
			if (played >= Repeat)
			{
				Stop();
				return;
			}
			player.Position = TimeSpan.Zero;
			player.Play();
		}
	}
}
