/*
 * Shows the about box, filling its version label from the running assembly's version.
 */
using System.Reflection;
using System.Windows;

namespace AlarmClock.Windows
{
	public partial class AboutWindow : Window
	{
		public AboutWindow()
		{
			this.InitializeComponent();
			labelVersion.Content = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
		}
	}
}
