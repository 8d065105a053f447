/*
 * Keeps one process-wide collection of alarms and the operations over it: finding the soonest
 * pending alarm, starting, stopping and silencing alarms in bulk, and persisting them to an XML
 * file beside the executable. Save turns each alarm into XAML text with XamlWriter and wraps it as
 * Root, AlarmList, Alarm and Content elements. Load reads that same shape back and rebuilds each
 * alarm with XamlReader through DeserializeAlarm. Because the collection is static and observable,
 * every caller, and anything bound to List, shares the same alarms and sees their changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

using System.Xml;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Markup;
using System.IO;

namespace AlarmClock
{
    public class AlarmList
    {

        #region Members

        /// <summary>
        /// List of Alarms
        /// </summary>
        static ObservableCollection<Alarm> _AlarmList = new ObservableCollection<Alarm>();

        /// <summary>
        /// Get the List of alarms
        /// </summary>
        public static ObservableCollection<Alarm> List
        {
            // Hands out the live collection itself, so adds and removes made by callers change
            // what Save writes and what the start and stop methods touch.
            get { return _AlarmList; }
        }

        #endregion // Members

        #region Properties

        /// <summary>
        /// Get the next alarm time
        /// </summary>
        public static DateTime NextAlarmTime
        {
            get
            {
                // MaxValue stands for no pending alarm when the list is empty or no alarm is both
                // enabled and started.
                DateTime dtNext = DateTime.MaxValue;
                foreach (Alarm alarm in _AlarmList)
                {
                    // The strict less-than keeps the earlier entry in list order when two alarms
                    // share the same next time.
                    if (alarm.IsEnable && alarm.HasStarted && alarm.NextAlarmTime < dtNext)
                    {
                        dtNext = alarm.NextAlarmTime;
                    }
                }
                return dtNext;
            }
        }

        /// <summary>
        /// Get the next alarm
        /// </summary>
        public static Alarm NextAlarm
        {
            get
            {
                // Uses the same filter and scan as NextAlarmTime, so the two agree; this returns
                // null exactly where that property returns MaxValue.
                Alarm src = null;
                DateTime dtNext = DateTime.MaxValue;
                foreach (Alarm alarm in _AlarmList)
                {
                    if (alarm.IsEnable && alarm.HasStarted && alarm.NextAlarmTime < dtNext)
                    {
                        dtNext = alarm.NextAlarmTime;
                        src = alarm;
                    }
                }
                return src;
            }
        }

        #endregion // Properties

        #region Loading and Saving

        /// <summary>
        /// Loads the Alarm list
        /// </summary>
        public static void Load(string file)
        {
            XElement loadedAlarmList = null;

            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // Prohibiting DTDs and clearing the resolver keep the reader from processing
                // document type declarations or fetching external resources while it loads.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                // The file name is resolved against the application base directory rather than the
                // working directory, matching the path Save writes to.
                using (XmlReader reader = XmlReader.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), settings))
                {
                    loadedAlarmList = XElement.Load(reader);
                }
            }
            catch (Exception ex)
            {
                // All exceptions are caught here: a missing file returns at once, and a failure
                // before the document is parsed leaves loadedAlarmList null, so the check below
                // returns as well and the current alarms are kept.
                if (ex is FileNotFoundException)
                {
                    return;
                }
            }

            if (loadedAlarmList == null)
                return;

            // de-serialize the loaded alarms
            _AlarmList.Clear();
			// Expects the shape Save writes, AlarmList children of the root and then their Alarm
			// children; other elements are ignored, and no match leaves the list empty after the
			// Clear.
			IEnumerable<XElement> alarms = loadedAlarmList.Elements("AlarmList").Elements("Alarm");
			foreach (XElement alarm in alarms)
			{
                // Errors while rebuilding an alarm are outside the try block, so they reach the
                // caller after the list has already been cleared.
                _AlarmList.Add(DeserializeAlarm(alarm));
			}
        }

        /// <summary>
        /// Save the Alarm List
        /// </summary>
        public static void Save(string file)
        {
            XElement alarmList = SerializeAlarms(_AlarmList);

            // The AlarmList element is wrapped in Root because Load looks for AlarmList as a child
            // of the root element.
            XElement SaveList = new XElement("Root");

            SaveList.Add(alarmList);

            SaveList.Save(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
        }

        #endregion // Loading and Saving

        #region Static Methods

        /// <summary>
        /// Start all alarms
        /// </summary>
        public static void StartAll()
        {
            foreach (Alarm alarm in _AlarmList)
            {
                // Disabled alarms are not started, while StopAll stops every alarm whatever its
                // IsEnable value.
                if (alarm.IsEnable)
                    alarm.Start();
            }
        }

        /// <summary>
        /// Stop all alarms from going off
        /// </summary>
        public static void StopAll()
        {
            foreach (Alarm alarm in _AlarmList)
            {
                alarm.Stop();
            }
        }

        /// <summary>
        /// Stop the actions of an active alarm
        /// </summary>
        public static void StopActions()
        {
            foreach (Alarm alarm in _AlarmList)
            {
                // Only alarms that are currently active have their actions stopped; the timers
                // themselves are left running.
                if (alarm.IsActive)
                    alarm.StopActions();
            }
        }

        /// <summary>
        /// Serialize all the alarms to an XElement object
        /// </summary>
        /// <param name="alarms">Alarms to serialize</param>
        /// <returns>XElement List</returns>
        static XElement SerializeAlarms(IEnumerable<Alarm> alarms)
        {
            // Each alarm's XAML is stored as the text of a Content element, so LINQ to XML escapes
            // it instead of nesting it as markup; DeserializeAlarm reads it back through Value.
            return new XElement("AlarmList",
                    from alarm in alarms
                    let Content = XamlWriter.Save(alarm)
                    select new XElement("Alarm",
                        new XElement("Content", Content)
                        )
               );
        }

        /// <summary>
        /// De serialize all the alarms from an XElement object
        /// </summary>
        /// <param name="itemXML">XElement item to de serialize</param>
        /// <returns>Alarm object</returns>
        static Alarm DeserializeAlarm(XContainer itemXML)
        {
            if (itemXML != null)
            {
                // A Content child must exist; its text is parsed by XamlReader, and the as cast
                // yields null for an object that is not an Alarm.
                return XamlReader.Load(XmlReader.Create(new StringReader(itemXML.Element("Content").Value))) as Alarm;
            }
            return null;
        }

        #endregion // Static Methods
    }
}
