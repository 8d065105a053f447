/*
 * Names the kinds of alarm schedule; DateTime is fixed at zero and the rest count upward.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;


using AlarmClock.Timers;
using AlarmClock.Shell;

namespace AlarmClock
{
    public enum AlarmType
    {
        DateTime = 0,
        Daily,
        Weekly,
        Monthly,
        Yearly,
        Interval
    }
}
