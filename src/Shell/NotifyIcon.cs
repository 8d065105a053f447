/*
 * Wraps a Windows Forms tray icon in a WPF element so that XAML can host it. The icon's Windows
 * Forms mouse events become WPF routed events raised from this element, and right clicks open the
 * element's own WPF ContextMenu. BalloonTipText and ShowBalloonTip pass straight through to the
 * wrapped icon.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace AlarmClock.Shell
{
	/// <summary>
	/// A tray icon placed in a window: a right click opens its ContextMenu, a double-click raises
	/// MouseDoubleClick and a left click raises Click. The icon goes when the window closes.
	/// </summary>
	public class NotifyIcon : FrameworkElement
	{
		/// <summary>
		/// Both events bubble, so a handler set on the hosting window or on any ancestor element
		/// also receives them.
		/// </summary>
		public static readonly RoutedEvent MouseDoubleClickEvent = EventManager.RegisterRoutedEvent(
			"MouseDoubleClick", RoutingStrategy.Bubble, typeof(MouseButtonEventHandler), typeof(NotifyIcon));
		public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent(
			"Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NotifyIcon));

		private System.Windows.Forms.NotifyIcon icon;

		public NotifyIcon()
		{
			icon = new System.Windows.Forms.NotifyIcon();
			// A blank placeholder icon.
			icon.Icon = System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(16, 16).GetHicon());
			icon.Text = "Alarm Clock";
			icon.Visible = true;
			icon.MouseClick += new System.Windows.Forms.MouseEventHandler(OnIconMouseClick);
			icon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(OnIconMouseDoubleClick);
			// The Closed handler is attached on Loaded because the element has to be in a window's
			// tree before Window.GetWindow can find that window; disposing the icon takes it out
			// of the tray.
			Loaded += delegate { Window.GetWindow(this).Closed += delegate { icon.Dispose(); }; };
		}

		public event MouseButtonEventHandler MouseDoubleClick
		{
			add { AddHandler(MouseDoubleClickEvent, value); }
			remove { RemoveHandler(MouseDoubleClickEvent, value); }
		}

		public event RoutedEventHandler Click
		{
			add { AddHandler(ClickEvent, value); }
			remove { RemoveHandler(ClickEvent, value); }
		}

		public string BalloonTipText
		{
			get { return icon.BalloonTipText; }
			set { icon.BalloonTipText = value; }
		}

		public void ShowBalloonTip(int timeout)
		{
			icon.ShowBalloonTip(timeout);
		}

		void OnIconMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right click with no ContextMenu set falls to the left-button test and so raises
			// nothing; middle clicks also raise nothing.
			if (e.Button == System.Windows.Forms.MouseButtons.Right && ContextMenu != null)
			{
				ContextMenu.Placement = PlacementMode.MousePoint;
				ContextMenu.IsOpen = true;
			}
			else if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				RaiseEvent(new RoutedEventArgs(ClickEvent, this));
			}
		}

		void OnIconMouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Any button other than left, middle included, is reported as Right; the event args
			// carry the primary mouse device and the current tick count as their timestamp.
			MouseButton button = e.Button == System.Windows.Forms.MouseButtons.Left ? MouseButton.Left : MouseButton.Right;
			RaiseEvent(new MouseButtonEventArgs(Mouse.PrimaryDevice, Environment.TickCount, button) { RoutedEvent = MouseDoubleClickEvent });
		}
	}
}
