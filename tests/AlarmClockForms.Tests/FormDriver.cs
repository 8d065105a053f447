/*
 * Test helpers that run the Windows Forms program's Form1 on the test thread and reach its private
 * fields and methods through reflection. Open, Click and Pump keep messages flowing with
 * Application.DoEvents rather than Application.Run. WhileModal watches for a modal form while the
 * trigger that opened it is blocked, and answers it from a timer tick. DataFile is found under the
 * ApplicationData folder, and the static constructor sets XDG_CONFIG_HOME to a fresh temporary
 * folder before that.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace AlarmClock.Tests
{
    /// <summary>
    /// Drives Form1 as a user would: its controls are reached by name, their events raised
    /// through the controls themselves. %AppData% is a temporary folder.
    /// </summary>
    public static class FormDriver
    {
        /// <summary>
        /// A new GUID for each run keeps test runs apart; WriteData creates the folder under it.
        /// </summary>
        public static readonly string AppData = Path.Combine(Path.GetTempPath(), "alarmclock-tests-" + Guid.NewGuid().ToString("N"));

        static FormDriver()
        {
            // Set in the static constructor so it is in place before DataFile first asks for the
            // ApplicationData folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", AppData);
        }

        public static string DataFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AlarmClock", "data.csv"); }
        }

        public static void WriteData(params string[] lines)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DataFile));
            File.WriteAllLines(DataFile, lines);
        }

        public static void ClearData()
        {
            // Deletes only when the file exists, so it does nothing on a fresh folder.
            if (File.Exists(DataFile))
                File.Delete(DataFile);
        }

        public static Form1 Open()
        {
            Form1 form = new Form1();
            form.Show();
            // The 100 ms pump lets the messages queued by showing the form run before a test
            // touches its controls.
            Pump(100);
            return form;
        }

        public static T Get<T>(object owner, string name)
        {
            // Reads an instance field, public or not, by name. A wrong name makes GetField return
            // null, so GetValue throws; a wrong T makes the cast throw.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void Raise(object target, string method, EventArgs e)
        {
            // Climbs from the runtime type through its base classes with DeclaredOnly, so a
            // non-public method declared on a base control is found. The search stops at the most
            // derived type that declares the method.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, new[] { e.GetType() }, null);
                if (m != null)
                {
                    m.Invoke(target, new object[] { e });
                    return;
                }
            }
            // Thrown when no type in the chain declares a method with that name and argument type.
            throw new MissingMethodException(target.GetType().Name, method);
        }

        public static void Click(Form1 form, string button)
        {
            // PerformClick raises the button's Click as a press would, and the short pump lets the
            // messages that follow it run.
            Get<Button>(form, button).PerformClick();
            Pump(50);
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                // DoEvents handles this thread's queued messages, timer ticks included, and the 10
                // ms sleep keeps the loop from spinning. The do-while always runs at least one
                // round, even for zero milliseconds.
                Application.DoEvents();
                Thread.Sleep(10);
            } while (DateTime.Now < end);
        }

        /// <summary>
        /// Runs trigger, then pumps events for the given time; the first modal form of the given
        /// kind that opens meanwhile is handed to answer. Returns the text of that form, or null
        /// if none opened.
        /// </summary>
        public static string WhileModal(string kind, int milliseconds, Action<Form> answer, Action trigger)
        {
            string seen = null;
            // A Windows Forms timer ticks through this thread's message loop, which keeps running
            // inside a modal dialog that trigger opens. So the watch can find and answer the
            // dialog while trigger is still blocked.
            System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer { Interval = 100 };
            watch.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Matches any visible form whose type name contains kind, and only the first
                    // one; once seen is set, later ticks do nothing.
                    if (seen == null && f.Visible && f.GetType().Name.Contains(kind))
                    {
                        // Joins the caption and the text of every nested control, each followed by
                        // a bar.
                        seen = f.Text + "|" + AllText(f);
                        // A message box may draw its text itself, holding it in a field.
                        foreach (FieldInfo field in f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                            if (field.FieldType == typeof(string))
                                seen += field.GetValue(f) + "|";
                        answer(f);
                        return;
                    }
                }
            };
            watch.Start();
            trigger();
            // The pump time only starts once trigger returns, and a trigger that opened a modal
            // form returns only after answer closes it.
            Pump(milliseconds);
            watch.Stop();
            return seen;
        }

        static string AllText(Control c)
        {
            string text = "";
            // Depth-first: each child's text comes before the text of its own children.
            foreach (Control child in c.Controls)
                text += child.Text + "|" + AllText(child);
            return text;
        }

        public static void Press(Form box, string button)
        {
            // Only direct children are searched and the caption must match exactly, so a button
            // inside a panel is not found.
            foreach (Control c in box.Controls)
            {
                if (c is Button && c.Text == button)
                {
                    ((Button)c).PerformClick();
                    return;
                }
            }
            throw new InvalidOperationException("no button " + button);
        }

        /// <summary>
        /// Runs the action with standard output captured, and returns what was written.
        /// </summary>
        public static string Output(Action action)
        {
            // The previous writer is put back in finally, so an action that throws doesn't leave
            // the output captured; the exception still goes to the caller.
            TextWriter old = Console.Out;
            StringWriter sw = new StringWriter();
            Console.SetOut(sw);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(old);
            }
            return sw.ToString();
        }
    }
}
