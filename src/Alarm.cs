/*
 * Ties one timer to a message action and a media action and reports changes through
 * INotifyPropertyChanged. Start subscribes OnAlarmTimer to the timer's OnTimer event, starts the
 * timer and executes the static AlarmStartCommand with the alarm as parameter. Each tick then
 * executes AlarmActiveCommand, raises a change for NextAlarmTime and runs both actions. IsEnable
 * is the usual switch: turning it on calls Start, and turning it off stops the timer. Timer,
 * MsgAction and MediaAction are set from outside, and several members read them without a null
 * check, so they are expected to be assigned first.
 */
using System;
using System.ComponentModel;
using AlarmClock.Timers;
using System.Windows.Input;

namespace AlarmClock
{
    public class Alarm : INotifyPropertyChanged
    {
        /// <summary>
        /// Both commands are static and shared by every alarm, and each is executed with the alarm
        /// itself as the parameter. Because the target passed is null, WPF routes the command from
        /// the element that has keyboard focus.
        /// </summary>
        public static RoutedCommand AlarmActiveCommand = new RoutedCommand();
        public static RoutedCommand AlarmStartCommand = new RoutedCommand();

        /// <summary>
        /// Backing delegate for the PropertyChanged event, which the explicit accessors below add
        /// to and remove from.
        /// </summary>
        event PropertyChangedEventHandler _propertyChanged;
        bool _isEnable = false;
        string _name;
        AlarmTimer _timer;
        MessageAction _msgAction;
        PlayMediaAction _mediaAction;

        public Alarm()
        {
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }


        public AlarmTimer Timer
        {
            get => _timer;
            set => _timer = value;
        }

        public MessageAction MsgAction
        {
            get => _msgAction;
            set => _msgAction = value;
        }


        public PlayMediaAction MediaAction
        {
            get => _mediaAction;
            set => _mediaAction = value;
        }

        /// <summary>
        /// The kind is worked out from the timer's runtime class, tested in the order shown. A null
        /// timer, or one of none of these classes, falls through to Daily.
        /// </summary>
        public AlarmType Type
        {
            get
            {
                return Timer is DateTimer ? AlarmType.DateTime :
                       (Timer is DailyTimer ? AlarmType.Daily : 
                       (Timer is WeeklyTimer ? AlarmType.Weekly :
                       (Timer is MonthlyTimer ? AlarmType.Monthly :
                       (Timer is YearlyTimer ? AlarmType.Yearly :
                       (Timer is IntervalTimer ? AlarmType.Interval : AlarmType.Daily)))));
            }
        }

        public bool IsActive
        {
            get
            {
                // The non-short-circuit | reads IsBusy on both actions even when the first is
                // already true.
                return MsgAction.IsBusy | MediaAction.IsBusy;
            }
        }

        public bool HasStarted
        {
            get
            {
                return Timer.HasStarted;
            }
    
        }

        public bool IsEnable
        {
            get
            {
                return _isEnable;
            }
            set
            {
                // Only a false-to-true change calls Start, and it does so before the flag is set.
                // Setting the current value again does nothing. Disabling stops the timer.
                if (IsEnable == false && value == true)
                {
                    Start();
                    _isEnable = value;
                    OnPropertyChanged("IsEnable");
                }
                else if (IsEnable == true && value == false)
                {
                    // Disabling without a timer only clears the flag and raises the change.
                    if (Timer != null)
                        Timer.Stop();
                    _isEnable = value;
                    OnPropertyChanged("IsEnable");
                }
            }
        }

        /// <summary>
        /// Stops the timer and any running actions but leaves _isEnable unchanged, so IsEnable
        /// still reads true afterwards.
        /// </summary>
        public void Stop()
        {
            if(Timer != null)
                Timer.Stop();

            StopActions();
        }
        /// <summary>
        /// Either action may be null here and is then skipped.
        /// </summary>
        public void StopActions()
        {
            if(MsgAction != null)
                MsgAction.Stop();
            if(MediaAction != null)
                MediaAction.Stop();
        }

        /// <summary>
        /// With a null Timer this does nothing and executes no command. The IsEnable setter still
        /// sets its flag to true after calling it.
        /// </summary>
        public void Start()
        {
            if (Timer != null)
            {
                // Drops an earlier subscription, so one tick runs OnAlarmTimer once however often
                // Start is called.
                Timer.OnTimer -= new EventHandler(OnAlarmTimer);
                Timer.OnTimer += new EventHandler(OnAlarmTimer);
                Timer.Start();

                if (AlarmStartCommand != null)
                {
                    // Lets a bound window react once the alarm has been started.
                    AlarmStartCommand.Execute(this, null);
                }
            }
        }

        public DateTime NextAlarmTime
        {
            get
            {
                return Timer.NextAlarmTime;
            }
        }

        /// <summary>
        /// Runs on each timer tick. The command and the NextAlarmTime notification come before the
        /// actions, so listeners can read the new next time before the message or media starts.
        /// </summary>
        void OnAlarmTimer(object sender, EventArgs e)
        {
            if (AlarmActiveCommand != null)
            {
                AlarmActiveCommand.Execute(this, null);
            }

            OnPropertyChanged("NextAlarmTime");

            MsgAction.Execute();
            MediaAction.Execute();

            // A DateTimer alarm fires only once. Going through IsEnable stops the timer and raises
            // the IsEnable change, so the alarm ends up disabled.
            if (Timer is DateTimer)
            {
                IsEnable = false;
            }

        }

        public override string ToString()
        {
            return Name + ", Time:" + Timer.ToString() + ", Message:" + MsgAction.Message;
        }
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Explicit accessors store handlers in _propertyChanged, which OnPropertyChanged invokes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
