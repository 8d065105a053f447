// Stand-in for the WPF Toolkit's calendar, which is not served here: it hands on to WPF's own
// System.Windows.Controls.Calendar.
namespace Microsoft.Windows.Controls
{
    public class Calendar : System.Windows.Controls.Calendar
    {
    }
}
