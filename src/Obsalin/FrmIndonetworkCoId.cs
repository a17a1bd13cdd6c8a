/*
 * The working form: keeps the site's companies that match the keyword as leads in its session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin
{
    public partial class FrmIndonetworkCoId : Form
    {
        /// <summary>
        /// The scrape task writes counts, page, results and logs here while the UI thread reads
        /// them in ShowStatus.
        /// </summary>
        public readonly AppSession Session;
        readonly Random Rnd = new Random();

        public FrmIndonetworkCoId(Account account, dynamic frmMenu)
        {
            InitializeComponent();
            Session = new AppSession(account.Code, account.Name, new AppSettings());
            BtnOptions.Text = Sunny.UI.BaseConfig<CT>.Current.Options;
        }

        private void Keyword_TextChanged(object sender, EventArgs e)
        {
            Session.SearchKeyword = Keyword.Text;
        }

        private void BtnOptions_Click(object sender, EventArgs e)
        {
            new FrmIndonetworkCoIdSetting(Session).ShowDialog(this);
        }

        /// <summary>
        /// A Start during a run returns at once; otherwise the run restarts at page 1 with empty
        /// lead and log lists and scrapes on a pool thread.
        /// </summary>
        public void Start()
        {
            if (Session.IsProcessing)
                return;
            Session.IsProcessing = true;
            Session.Page = 1;
            Session.SetData(new List<Lead>(), new List<Log>());
            Task.Run(() => Scrape());
        }

        public void ResetCount()
        {
            Session.JmlInsert = 0;
            Session.JmlUpdate = 0;
            Session.JmlIgnored = 0;
            ShowStatus();
        }

        /// <summary>
        /// Checked before each page and item: the run ends once the form is disposed, as Stop does
        /// in the tests, or once the kept leads reach TargetLimit.
        /// </summary>
        bool Running => IsDisposed == false && Session.Results.Count < Session.TargetLimit;

        /// <summary>
        /// Any exception, such as the WebException WebClient raises on a 404, ends the run in the
        /// catch without the Finished log, and IsProcessing is still cleared.
        /// </summary>
        async Task Scrape()
        {
            var cfg = Session.Cfg;
            string site = Environment.GetEnvironmentVariable("INDONETWORK_URL") ?? "https://www.indonetwork.co.id/";
            try
            {
                using (var web = new WebClient { Encoding = Encoding.UTF8 })
                {
                    // Requests carry Basic credentials of the username and the RSA-decrypted
                    // stored password.
                    if (string.IsNullOrEmpty(cfg.Username) == false)
                        web.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(cfg.Username + ":" + cfg.Password.DecryptRSA("")));
                    // For format "(+62) 08000" the text between "(+62) " and the first "000" is
                    // "08", so initials "12, 56" become "0812" and "0856".
                    string prefix = StringHelper.GetBetween(cfg.PhoneFormat, "(+62) ", "000");
                    var initials = cfg.FilterPhoneInitial.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(i => prefix + i.Trim()).ToArray();
                    // One blocked url fragment per line; Trim strips the \r of Windows line ends
                    // and blank lines are dropped.
                    var blocked = cfg.FilterUrls.Split('\n').Select(url => url.Trim()).Where(url => url != "").ToArray();
                    while (Running)
                    {
                        await Wait(cfg.IntervalListMin, cfg.IntervalListMax, "Get list page " + Session.Page);
                        // The keyword is reread for each page; an empty page ends the run
                        // normally.
                        var list = JsonConvert.DeserializeObject<List<DataList>>(web.DownloadString(site + "search?q=" + Uri.EscapeDataString(Session.SearchKeyword) + "&page=" + Session.Page));
                        if (list.Count == 0)
                            break;
                        foreach (var item in list)
                        {
                            if (Running == false)
                                break;
                            if (blocked.Any(item.Url.Contains))
                            {
                                Ignore("Blocked url " + item.Url);
                                continue;
                            }
                            // The url's last segment is the company id.
                            string id = item.Url.Split('/').Last();
                            await Wait(cfg.IntervalDetailMin, cfg.IntervalDetailMax, "Get detail " + item.Url);
                            var user = JsonConvert.DeserializeObject<IndonetworkUser>(web.DownloadString(site + "api/users/" + id));
                            string phone = FormatPhone(user.data.phone ?? "", cfg.PhoneFormat);
                            // Ignored when only phoned leads are kept and there is no phone, or
                            // when initials are set and the phone starts with none of them.
                            if ((cfg.IsSaveOnlyHasPhone && phone == "") || (initials.Length > 0 && initials.Any(phone.StartsWith) == false))
                            {
                                Ignore("Ignored " + item.Name);
                                continue;
                            }
                            Session.Results.Add(new Lead { Name = item.Name, Phone = phone, Location = item.Location, Url = item.Url });
                            // ListIds survives Start, so an id seen in an earlier run counts as an
                            // update.
                            if (Session.ListIds.Contains(id))
                                Session.JmlUpdate++;
                            else
                            {
                                Session.JmlInsert++;
                                Session.ListIds.Add(id);
                            }
                            AddLog("Saved " + item.Name);
                        }
                        Session.Page++;
                        await Wait(cfg.IntervalNextPageMin, cfg.IntervalNextPageMax, "Next page");
                    }
                }
                AddLog("Finished");
            }
            catch (Exception exp)
            {
                App.Debug(exp.Message, "IndonetworkCoIdScraper");
            }
            Session.IsProcessing = false;
        }

        /// <summary>
        /// Keeps digits, drops one leading 62 or 0 and prefixes the text between "(+62) " and
        /// "8000": format "(+62) 08000" turns "+62 812-1111-2222" into "081211112222".
        /// </summary>
        static string FormatPhone(string phone, string format)
        {
            if (phone == "" || string.IsNullOrEmpty(format))
                return phone;
            return StringHelper.GetBetween(format, "(+62) ", "8000") + Regex.Replace(Regex.Replace(phone, @"\D", ""), "^(62|0)", "");
        }

        /// <summary>
        /// The delay is a whole number of seconds from min to max inclusive; min and max of 0 give
        /// none, and min above max throws, ending the run.
        /// </summary>
        async Task Wait(int min, int max, string text)
        {
            AddLog(text);
            await Task.Delay(Rnd.Next(min, max + 1) * 1000);
        }

        void Ignore(string text)
        {
            Session.JmlIgnored++;
            AddLog(text);
        }

        void AddLog(string text)
        {
            Session.LastProcess = text;
            Session.Logs.Add(new Log { Time = DateTime.Now, Text = text });
            ShowStatus();
        }

        /// <summary>
        /// Runs on the scrape thread too, so the update goes through BeginInvoke; results are
        /// copied to an array first so the grid binds a snapshot.
        /// </summary>
        void ShowStatus()
        {
            if (IsDisposed)
                return;
            var rows = Session.Results.ToArray();
            string text = $"{Session.LastProcess} | Insert: {Session.JmlInsert}, Update: {Session.JmlUpdate}, Ignored: {Session.JmlIgnored}";
            Action show = () => { LblStatus.Text = text; Grid.DataSource = rows; };
            if (InvokeRequired)
                BeginInvoke(show);
            else
                show();
        }
    }
}
