using System.Windows;

namespace AlarmClock
{
	public partial class App : Application
	{
	}
}
