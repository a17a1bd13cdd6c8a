// Stand-in for the host application's plug-in SDK: the members this plug-in calls, each doing its work.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    public interface IPlugin2
    {
        string Name();
        FrmTemplate PluginForm();
        void Stop();
        void ResetCount();
        Task Start();
    }

    public class Account
    {
        public string Code, Name;
        public int Id;
    }

    public class Lead
    {
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Location { get; set; }
        public string Url { get; set; }
    }

    public class Log
    {
        public DateTime Time;
        public string Text;
    }

    public class LeadTarget { }

    public class FrmTemplate : Form
    {
        public FrmTemplate(Account account, dynamic frmMenu, Form frmPlugin)
        {
            Text = account.Code + " - " + account.Name;
            ClientSize = new System.Drawing.Size(800, 500);
            frmPlugin.TopLevel = false;
            frmPlugin.FormBorderStyle = FormBorderStyle.None;
            frmPlugin.Dock = DockStyle.Fill;
            Controls.Add(frmPlugin);
            frmPlugin.Show();
        }
    }

    public static class App
    {
        public static List<Form> TranslateForms = new List<Form>();

        public static void Debug(string text, string source) => Console.WriteLine($"[{source}] {text}");
    }

    public class CT
    {
        public string Options = "Options", Filters = "Filters", Login = "Login", Username = "Username", Password = "Password",
            IsSaveOnlyHasPhone = "Save only leads with a phone", Interval = "Interval", GetList = "Get list", NextPage = "Next page",
            GetDetail = "Get detail", Seconds = "seconds", FilterBlockedUrls = "Blocked urls (one a line)",
            ResetDefault = "Reset to default", PhoneInitial = "phone initials kept";
    }

    public static class StringHelper
    {
        public static string Left(string text, int n) => text.Substring(0, Math.Min(n, text.Length));

        public static string Right(string text, int n) => text.Substring(Math.Max(0, text.Length - n));

        public static string GetBetween(string text, string start, string end)
        {
            int from = text.IndexOf(start);
            int to = from < 0 ? -1 : text.IndexOf(end, from + start.Length);
            return to < 0 ? "" : text.Substring(from + start.Length, to - from - start.Length);
        }
    }

    public static class Extensions
    {
        // Key "" is the host's own key pair, kept in this machine's key store.
        static RSACryptoServiceProvider Rsa() => new RSACryptoServiceProvider(new CspParameters { KeyContainerName = "HostApplication" });

        public static string EncryptRSA(this string text, string key)
        {
            using (var rsa = Rsa()) return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
        }

        public static string DecryptRSA(this string text, string key)
        {
            using (var rsa = Rsa()) return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
        }

        public static int ToInt(this string text) => int.Parse(text);
    }
}
