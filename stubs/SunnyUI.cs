// Stand-in for the SunnyUI control library (no registry here serves it): plain Windows Forms controls.
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIEditForm : Form
    {
        protected Button btnOK = new Button { Text = "OK", Dock = DockStyle.Right };
        protected Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };

        public UIEditForm()
        {
            var bar = new Panel { Dock = DockStyle.Bottom, Height = 32, Padding = new Padding(4) };
            bar.Controls.AddRange(new Control[] { btnOK, btnCancel });
            Controls.Add(bar);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // OK closes the dialog after the form's own handlers, unless they chose a result.
            Load += (s, e) => btnOK.Click += (o, a) => { if (DialogResult == DialogResult.None) DialogResult = DialogResult.OK; };
        }
    }

    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }

    public class BaseConfig<T> where T : new()
    {
        public static T Current = new T();
    }
}
