/*
 * Shows the saved licence name and key for editing. OK saves both and closes with a true result
 * only when License.CheckLicenseKey accepts the key; otherwise the dialog stays open.
 */
using System.Windows;

namespace AlarmClock.Windows
{
	public partial class RegWindow : Window
	{
		public RegWindow()
		{
			this.InitializeComponent();
			textBoxUserName.Text = Properties.Settings.Default.LicenseUserName;
			textBoxLicenseKey.Text = Properties.Settings.Default.LicenseKey;
		}

		private void OK_Click(object sender, RoutedEventArgs e)
		{
			// Only an accepted key is kept.
			if (!License.CheckLicenseKey(textBoxLicenseKey.Text))
			{
				MessageBox.Show("The license key is not valid!");
				return;
			}
			Properties.Settings.Default.LicenseUserName = textBoxUserName.Text;
			Properties.Settings.Default.LicenseKey = textBoxLicenseKey.Text;
			// Save writes the user-scoped settings so they last beyond this run.
			Properties.Settings.Default.Save();
			this.DialogResult = true;
		}
	}
}
