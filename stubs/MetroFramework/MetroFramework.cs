// Stand-in for the MetroFramework (MetroModernUI) library, which no package registry serves:
// the form and control classes that the program's windows use, each a plain WinForms one.
using System.Windows.Forms;

namespace MetroFramework.Forms
{
    public class MetroForm : Form { }
}

namespace MetroFramework.Controls
{
    public class MetroTextBox : TextBox
    {
        // A negative length selects backwards from start, as TextBox.Select does on .NET
        // Framework; Mono's TextBox throws on it.
        public new void Select(int start, int length)
        {
            if (length < 0)
            {
                length = System.Math.Min(-length, start);
                start -= length;
            }
            base.Select(start, length);
        }
    }

    public class MetroComboBox : ComboBox { }

    public class MetroButton : Button { }

    public class MetroTrackBar : TrackBar { }
}
