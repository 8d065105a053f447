/*
 * Main clock window. It shows the current date and time and the next alarm, and it hides into a
 * notification-area icon instead of closing when the user clicks the close button. On load it
 * checks the trial period and registration key, hooks raw window messages, starts a one-second UI
 * timer, and loads and starts all alarms from AlarmList.xml. On close it saves the alarms and
 * settings. OnClosing and WndProc share _closeReason, so a close-button click only hides the
 * window, while Exit, logoff or shutdown really close it. A menu item adds or removes the program
 * from the current user's Run registry key.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using AlarmClock.Helpers;
using Microsoft.Win32;
using AlarmClock.Windows;
using System.Windows.Input;
using AlarmClock.Timers;
using Microsoft.Windows.Controls;
using System.Diagnostics;
using System.Windows.Interop;

namespace AlarmClock
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Handled by the command bindings added in the constructor.
        /// </summary>
        public static RoutedCommand ShowCalendarCommand = new RoutedCommand();
        public static RoutedCommand AlarmListCommand = new RoutedCommand();
        /// <summary>
        /// Set in the constructor to the last MainWindow created.
        /// </summary>
        public static Window mainWindow;
        bool _exitCalled = false;
        /// <summary>
        /// Last state other than minimized, restored when the window is reopened from the tray.
        /// </summary>
        WindowState lastWindowState;
        /// <summary>
        /// Opened writable on the current user's Run key, whose values list programs that Windows
        /// starts at logon.
        /// </summary>
        Microsoft.Win32.RegistryKey rkApp = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
        public MainWindow()
        {
            InitializeComponent();
            // Fills the labels at once instead of waiting for the first timer tick. Time_Update
            // does not use its arguments, so nulls are fine here.
            Time_Update(null, null);

            mainWindow = this;

            // Both alarm commands are bound here, so an Execute from Alarm can find a handler when
            // it routes through this window.
            CommandBindings.Add(new CommandBinding(AlarmClock.Alarm.AlarmActiveCommand, OnAlarm));
            CommandBindings.Add(new CommandBinding(AlarmClock.Alarm.AlarmStartCommand, OnAlarm));
            CommandBindings.Add(new CommandBinding(ShowCalendarCommand, OnShowCalendar));
            CommandBindings.Add(new CommandBinding(AlarmListCommand, OnAlarmList));
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            String userName = Properties.Settings.Default.LicenseUserName;
            String userKey = Properties.Settings.Default.LicenseKey;
            // A year before 2010 is taken to mean the trial start was never recorded, so today
            // becomes the start. It is persisted when Settings are saved on close.
            if (Properties.Settings.Default.TralTime.Year < 2010)
            {
                Properties.Settings.Default.TralTime = DateTime.Today;
            }
            else if ((DateTime.Today - Properties.Settings.Default.TralTime).Days > (long)Properties.Constants.Default.MaxTrialDays &&
                !License.CheckLicenseKey(userKey))
            {
                // Shown modally once more than MaxTrialDays whole days have passed without a valid
                // key. If MaxTrialDays were 30 and the trial started 31 days ago, 31 > 30 and the
                // window appears.
                RegWindow regWindow = new RegWindow();
                regWindow.Owner = this;
                regWindow.ShowDialog();

            }

            if (License.CheckLicenseKey(userKey) == false)
            {
                // Days left are clamped at zero for the title. For example, 30 - 12 gives "(12
                // days left)" becoming "(18 days left)"; a negative result shows 0.
                long daysOfTrial = (long)Properties.Constants.Default.MaxTrialDays - (DateTime.Today - Properties.Settings.Default.TralTime).Days;
                Title = string.Format("{0} - Unregistered({1} days left)", Title, daysOfTrial <= 0 ? 0 : daysOfTrial);
            }


            //处理注销消息
            HwndSource source = (HwndSource)PresentationSource.FromDependencyObject(this);
            // Lets WndProc see raw messages before WPF handles them.
            source.AddHook(new HwndSourceHook(WndProc));

            // DispatcherTimer ticks on the UI thread, so Time_Update can touch the labels
            // directly.
            DispatcherTimer timer = new DispatcherTimer();
            timer.Tick += new EventHandler(Time_Update);
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Start();

            // AlarmList resolves the name against the program folder. Alarms must be loaded
            // before StartAll.
            AlarmList.Load("AlarmList.xml");
            AlarmList.StartAll();

            // Restores the calendar visibility saved by Window_Closed.
            calendar.Visibility = (Properties.Settings.Default.ShowCanlendar == false) ? Visibility.Hidden : Visibility.Visible;
        }

        private void bedtimer_OnTimer(object sender, EventArgs e)
        {

        }

        private void OnAlarm(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void OnShowCalendar(object sender, ExecutedRoutedEventArgs e)
        {
            if (calendar.Visibility == Visibility.Visible)
                calendar.Visibility = Visibility.Hidden;
            else
                calendar.Visibility = Visibility.Visible;
        }

        private void OnAlarmList(object sender, ExecutedRoutedEventArgs e)
        {
            AlarmListWindow window = new AlarmListWindow();
            window.Owner = this;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.Show();
        }

        DateTime lastTime;
        /// <summary>
        /// Called every second by the DispatcherTimer and once from the constructor.
        /// </summary>
        private void Time_Update(object sender, EventArgs e)
        {
            DateLabel.Content = DateTime.Now.ToLongDateString();
            TimeLabel.Content = DateTime.Now.ToLongTimeString();

            // DateTime.MaxValue is used as the marker for having no upcoming alarm.
            if (AlarmList.NextAlarmTime != DateTime.MaxValue)
            {
                Alarm nextAlarm = AlarmList.NextAlarm;
                ComingAlarmlabel.Content = nextAlarm.NextAlarmTime.ToString("MM/dd/yyyy hh:mm:ss tt");
                ComingAlarmlabel.ToolTip = "Next Alarm: " + nextAlarm.Name + ", " + nextAlarm.NextAlarmTime.ToLongDateString() + ", " + nextAlarm.NextAlarmTime.ToLongTimeString();
            }
            else
            {
                ComingAlarmlabel.Content = "No Alarm";
            }

            // Compares the day of month only, to spot midnight and reset the calendar. On the
            // first call, lastTime is still default and its day is 1.
            if (DateTime.Now.Day != lastTime.Day)
            {
                calendar.DisplayDate = DateTime.Today;
                calendar.SelectedDate = null;
            }
            lastTime = DateTime.Now;
        }

        /// <summary>
        /// DragMove blocks until the button is released. A click on the window also resets the
        /// calendar and silences any alarm actions that are playing.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
            {
                this.DragMove();
                calendar.DisplayDate = DateTime.Today;
                calendar.SelectedDate = null;
                AlarmList.StopActions();
            }
        }

        /// <summary>
        /// Any failure while saving is shown in a message box instead of being thrown on close.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                AlarmList.Save("AlarmList.xml");
                Properties.Settings.Default.ShowCanlendar = calendar.Visibility == Visibility.Visible;
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void Window_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Minimizing hides the window so only the tray icon remains, and lastWindowState is not
        /// updated for Minimized.
        /// </summary>
        protected override void OnStateChanged(EventArgs e)
        {
            if (WindowState == WindowState.Minimized)
            {
                base.Hide();
            }
            else
            {
                lastWindowState = WindowState;
                UpdateLayout();
            }
        }

        private void OnBalloonClick(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(notifyIcon.BalloonTipText))
            {
                // The balloon is shown for 2000 ms, and only when there is text to show.
                notifyIcon.ShowBalloonTip(2000);
            }
        }

        private void OnNotifyIconDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Only a left-button double-click restores the window.
            if (e.ChangedButton == MouseButton.Left)
            {
                Show();
                WindowState = lastWindowState;
                Activate();
                this.UpdateLayout();
            }
        }

        private void OnOpenClick(object sender, RoutedEventArgs e)
        {
            Show();
            WindowState = lastWindowState;
            Activate();
        }

        private void OnExitClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // The application ends when the main window closes, even if other windows are open.
            System.Windows.Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // Only a close-button click, flagged by WndProc, is cancelled and turned into a hide.
            // The reset afterwards lets a later Close from Exit or a shutdown go through.
            if (_closeReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                e.Cancel = true;
                base.Hide();
            }
            _closeReason = System.Windows.Forms.CloseReason.None;
        }
        System.Windows.Forms.CloseReason _closeReason;
        /// <summary>
        /// Always returns zero and never sets handled, so WPF still processes every message.
        /// </summary>
        IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case NativeMethods.WM_ENDSESSION:
                case NativeMethods.WM_QUERYENDSESSION:
                    // Marks a logoff or shutdown so OnClosing does not cancel it.
                    _closeReason = System.Windows.Forms.CloseReason.WindowsShutDown;
                    break;

                case NativeMethods.WM_SYSCOMMAND:
                    //单击关闭
                    if (((uint)wParam.ToInt64() & 0xFFF0) == NativeMethods.SC_CLOSE)
                        _closeReason = System.Windows.Forms.CloseReason.UserClosing;
                    break;
            }

            return IntPtr.Zero;
        }

        private void OnAlarmListClick(object sender, RoutedEventArgs e)
        {
            // OnAlarmList ignores its arguments, so null is passed.
            OnAlarmList(sender, null);
        }

        private void OnSetWindowStartup(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            // Reads the check state as it is when the handler runs, then adds or removes the Run
            // entry to match.
            if (item.IsChecked)
            {
                rkApp.SetValue("Alarm Clock", System.Windows.Forms.Application.ExecutablePath);
            }
            else
            {
                // Passing false means no exception is thrown if the value is already gone.
                rkApp.DeleteValue("Alarm Clock", false);
            }
            // Resynchronises the checkmark with what the registry now holds.
            OnNotifyIconContextMenuOpened(sender, e);
        }
        private void OnNotifyIconContextMenuOpened(object sender, RoutedEventArgs e)
        {
            // The item is checked only when the stored value matches the current executable path
            // exactly. A missing value or an old path shows as unchecked.
            if(Convert.ToString(rkApp.GetValue("Alarm Clock")) != System.Windows.Forms.Application.ExecutablePath)
            {
                menuItemStartup.IsChecked = false;
            }
            else
            {
                menuItemStartup.IsChecked = true;
            }
        }

        private void OnAboutClick(object sender, RoutedEventArgs e)
        {
            AboutWindow window = new AboutWindow();
            window.Owner = this;
            window.ShowDialog();
        }

        private void OnBuyClick(object sender, RoutedEventArgs e)
        {
            // Opens the configured purchase address through the shell.
            Process.Start(Properties.Constants.Default.PurchaseLink);
        }

        private void OnOnlineHelpClick(object sender, RoutedEventArgs e)
        {
            Process.Start(Properties.Constants.Default.OnlineHelpLink);
        }

        private void OnRegisterClick(object sender, RoutedEventArgs e)
        {
            // Modal, so the menu action returns only after the registration window closes.
            RegWindow window = new RegWindow();
            window.Owner = this;
            window.ShowDialog();
        }
    }
}
