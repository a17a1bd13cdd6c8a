/*
 * xUnit tests that drive the plug-in against a local HTTP server, which the static constructor
 * starts on a free loopback port and publishes through INDONETWORK_URL for every scrape. Helpers
 * read the forms' private controls by reflection, set up a scrape with fixed waits and
 * credentials, and poll the session until IsProcessing clears; tests then check the frame, the
 * options dialog, lead filtering and counting, the target limit, a failed request and Stop.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obsalin;
using Xunit;

public class PluginTests
{
    static PluginTests()
    {
        // Port 0 yields a free port; the probe is stopped so the server can bind it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        IndonetworkSite.Start(url);
        Environment.SetEnvironmentVariable("INDONETWORK_URL", url);
    }

    static AppPlugin NewPlugin() => new AppPlugin(new Account { Code = "IDN", Id = 7, Name = "Demo" }, new Form());

    static T Field<T>(object form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    static FrmIndonetworkCoIdSetting Dialog(AppSession session)
    {
        var form = new FrmIndonetworkCoIdSetting(session);
        form.Show();
        return form;
    }

    /// <summary>
    /// Equal min and max fix every wait at interval seconds; the password is stored encrypted since
    /// Scrape decrypts it, and the keyword goes through the box's TextChanged handler.
    /// </summary>
    static AppPlugin Scraper(int interval)
    {
        var plugin = NewPlugin();
        var cfg = plugin.FrmPlugin.Session.Cfg;
        cfg.IntervalListMin = cfg.IntervalListMax = cfg.IntervalNextPageMin = cfg.IntervalNextPageMax = cfg.IntervalDetailMin = cfg.IntervalDetailMax = interval;
        cfg.Username = "demo";
        cfg.Password = "secret".EncryptRSA("");
        cfg.PhoneFormat = "(+62) 08000";
        Field<TextBox>(plugin.FrmPlugin, "Keyword").Text = "steel";
        return plugin;
    }

    static AppSession Run(AppPlugin plugin)
    {
        plugin.Start();
        return Finished(plugin);
    }

    /// <summary>
    /// Polls for up to 200 × 50 ms = 10 seconds, then fails if the run is still going.
    /// </summary>
    static AppSession Finished(AppPlugin plugin)
    {
        for (int i = 0; i < 200 && plugin.FrmPlugin.Session.IsProcessing; i++)
            Thread.Sleep(50);
        Assert.False(plugin.FrmPlugin.Session.IsProcessing);
        return plugin.FrmPlugin.Session;
    }

    static (int, int, int) Counts(AppSession session) => (session.JmlInsert, session.JmlUpdate, session.JmlIgnored);

    [Fact]
    public void Load_NamesTheAccountAndFramesTheWorkingForm()
    {
        var plugin = NewPlugin();
        Assert.StartsWith("IDN", plugin.Name());
        Assert.EndsWith("7", plugin.Name());
        Assert.True(plugin.PluginForm().Controls.Contains(plugin.FrmPlugin));
    }

    [Fact]
    public void Options_OkStoresTheFieldsAndTheEncryptedPasswordThatAFreshDialogShows()
    {
        var session = NewPlugin().FrmPlugin.Session;
        var form = Dialog(session);
        Assert.Equal(new CT().FilterBlockedUrls, Field<Label>(form, "LblFilterUrls").Text);
        Field<TextBox>(form, "Username").Text = "demo";
        Field<TextBox>(form, "Password").Text = "secret";
        Field<TextBox>(form, "IntervalDetailMax").Text = "9";
        Field<Button>(form, "btnOK").PerformClick();
        Assert.Equal(("demo", 9), (session.Cfg.Username, session.Cfg.IntervalDetailMax));
        Assert.NotEqual("secret", session.Cfg.Password);
        Assert.Equal("secret", Field<TextBox>(Dialog(session), "Password").Text);
    }

    [Fact]
    public void Options_PreviewFollowsTheFormat_NoNumberIsReported_ResetShowsDefaults()
    {
        var session = NewPlugin().FrmPlugin.Session;
        var form = Dialog(session);
        Field<ComboBox>(form, "PhoneFormat").SelectedIndex = 0;
        Field<TextBox>(form, "FilterPhoneInitial").Text = "12,56";
        string preview = Field<Label>(form, "FilterPhoneInitialInfo").Text;
        Assert.StartsWith("0812", preview);
        Assert.Contains("0856", preview);

        Field<Button>(form, "BtnReset").PerformClick();
        Assert.Equal("", Field<ComboBox>(form, "PhoneFormat").Text);

        Field<TextBox>(form, "IntervalListMin").Text = "3";
        Field<TextBox>(form, "IntervalNextPageMin").Text = "";
        string error = null;
        // Queued before the click, this runs at the next message pump, expected inside the form
        // the failed OK opens; it records that form's title and closes it.
        form.BeginInvoke(new Action(() => { var box = Application.OpenForms.Cast<Form>().Last(); error = box.Text; box.Close(); }));
        Field<Button>(form, "btnOK").PerformClick();
        Assert.Equal(("Options", DialogResult.Cancel), (error, form.DialogResult));
        form.Close();
        // The typed 3 must not reach the session after the failed OK.
        Assert.Equal(1, session.Cfg.IntervalListMin);
    }

    [Fact]
    public void Start_KeepsLeadsByTheOptions_CountsInsertsThenUpdates_ResetCountZeroes()
    {
        var plugin = Scraper(0);
        plugin.FrmPlugin.Session.Cfg.FilterUrls = "x\r\ncompany/102\r\n";
        plugin.FrmPlugin.Session.Cfg.IsSaveOnlyHasPhone = true;
        var session = Run(plugin);
        Assert.Equal(new[] { "PT Steel Jaya 081211112222 Jakarta", "PT Baja Steel 085655556666 Bandung",
            "Steel Mandiri 02177778888 Bekasi", "UD Steel Nusantara 085612345678 Semarang" },
            session.Results.Select(lead => $"{lead.Name} {lead.Phone} {lead.Location}"));
        // Four leads are inserted; two are ignored, one of them the blocked company/102.
        Assert.Equal((4, 0, 2), Counts(session));

        // A second run sees the same ids, so all four are updates; Start does not reset the
        // counters, so inserts stay 4 and ignored reaches 4.
        Run(plugin);
        Assert.Equal((4, 4, 4), Counts(session));
        plugin.ResetCount();
        Assert.Equal((0, 0, 0), Counts(session));
    }

    [Fact]
    public void Start_KeepsOnlyThePhoneInitialsUpToTheTargetLimit()
    {
        var plugin = Scraper(0);
        plugin.FrmPlugin.Session.Cfg.FilterPhoneInitial = "56,13";
        plugin.FrmPlugin.Session.TargetLimit = 1;
        var session = Run(plugin);
        // Only phones starting 0856 or 0813 are kept; the limit of 1 stops the run after the first
        // kept lead, with one company ignored before it.
        Assert.Equal(new[] { "CV Steel Abadi" }, session.Results.Select(lead => lead.Name));
        Assert.Equal(1, session.JmlIgnored);
    }

    [Fact]
    public void Start_ReportsAFailedRequestAndEnds()
    {
        string site = Environment.GetEnvironmentVariable("INDONETWORK_URL");
        // A path no route answers makes the first search return 404, which WebClient throws and
        // the scrape reports through App.Debug to the console captured here.
        Environment.SetEnvironmentVariable("INDONETWORK_URL", site + "gone/");
        var console = new StringWriter();
        Console.SetOut(console);
        Run(Scraper(0));
        Environment.SetEnvironmentVariable("INDONETWORK_URL", site);
        Assert.Contains("[IndonetworkCoIdScraper] The remote server returned an error: (404) Not Found.", console.ToString());
    }

    [Fact]
    public void Stop_ClosesTheWorkingFormAndEndsTheRun()
    {
        // With one-second waits the first list wait is still running when Stop comes at 300 ms, so
        // the run ends before any lead is kept.
        var plugin = Scraper(1);
        plugin.Start();
        Thread.Sleep(300);
        plugin.Stop();
        Assert.Empty(Finished(plugin).Results);
        Assert.True(plugin.FrmPlugin.IsDisposed);
    }
}
