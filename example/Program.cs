// Plays the host application's part: a menu that loads the plug-in and drives it, against the stand-in site.
using System;
using System.Windows.Forms;

namespace Obsalin
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Only when INDONETWORK_URL is unset does it start a local HTTP server on port 8089
            // and point the variable there; the scraper reads this variable on every run, so an
            // existing value sends requests elsewhere.
            if (Environment.GetEnvironmentVariable("INDONETWORK_URL") == null)
            {
                IndonetworkSite.Start("http://127.0.0.1:8089/");
                Environment.SetEnvironmentVariable("INDONETWORK_URL", "http://127.0.0.1:8089/");
            }
            var menu = new Form { ClientSize = new System.Drawing.Size(420, 40) };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Fill };
            menu.Controls.Add(bar);
            // The menu form is handed to the plug-in as its host menu, and each button below calls
            // the plug-in directly.
            var plugin = new AppPlugin(new Account { Code = "IDN", Id = 1, Name = "Demo account" }, menu);
            foreach (var (text, click) in new (string, Action)[] { ("Start", () => plugin.Start()), ("Stop", plugin.Stop), ("Reset count", plugin.ResetCount) })
            {
                var button = new Button { Text = text, AutoSize = true };
                button.Click += (s, e) => click();
                bar.Controls.Add(button);
            }
            menu.Text = plugin.Name();
            // The working frame is shown once the menu is on screen, so it can sit just under the
            // menu's bottom edge, owned by it.
            menu.Shown += (s, e) =>
            {
                var frame = plugin.PluginForm();
                frame.StartPosition = FormStartPosition.Manual;
                frame.Location = new System.Drawing.Point(menu.Left, menu.Bottom);
                frame.Show(menu);
            };
            Application.Run(menu);
        }
    }
}
