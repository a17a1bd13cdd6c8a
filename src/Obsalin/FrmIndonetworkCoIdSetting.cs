/*
 * Edits the scraper settings held in Session.Cfg through a Sunny UI dialog. On load the form
 * snapshots the settings as JSON, fills the controls through SetCfg, and restores the snapshot on
 * close unless the dialog result is OK. A few controls write into the settings as soon as they
 * change, while the OK handler copies the rest, turning the interval boxes into integers and
 * storing the password encrypted. After loading, SetFilterPhoneInitial rebuilds a preview label
 * whenever the phone filter text or the phone format changes. Captions come from the current CT
 * language settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin
{
    public partial class FrmIndonetworkCoIdSetting : Sunny.UI.UIEditForm
    {
        /// <summary>
        /// Shared session whose Cfg object is edited in place; the change handlers and the OK
        /// handler all write to this same instance.
        /// </summary>
        AppSession Session;
        /// <summary>
        /// Stays false while Load fills the controls, so the TextChanged and SelectedIndexChanged
        /// handlers skip rebuilding the preview until the settings are fully shown.
        /// </summary>
        bool SdhInit = false;
        private System.ComponentModel.IContainer components = null;
        private Sunny.UI.UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private System.Windows.Forms.TabPage TabFilters;
        private Sunny.UI.UITextBox FilterUrls;
        private Sunny.UI.UILabel LblFilterUrls;
        private Sunny.UI.UILabel LblSecond1;
        private Sunny.UI.UITextBox IntervalListMin;
        private Sunny.UI.UILabel LblIntervalList;
        private Sunny.UI.UILabel LblTo1;
        private Sunny.UI.UITextBox IntervalListMax;
        private Sunny.UI.UILabel LblTo2;
        private Sunny.UI.UITextBox IntervalNextPageMax;
        private Sunny.UI.UILabel LblSecond2;
        private Sunny.UI.UITextBox IntervalNextPageMin;
        private Sunny.UI.UILabel LblIntervalNextPage;
        private Sunny.UI.UILabel LblTo3;
        private Sunny.UI.UITextBox IntervalDetailMax;
        private Sunny.UI.UILabel LblSecond3;
        private Sunny.UI.UITextBox IntervalDetailMin;
        private Sunny.UI.UILabel LblIntervalDetail;
        private Sunny.UI.UISymbolButton BtnReset;
        private Sunny.UI.UITextBox Password;
        private Sunny.UI.UILabel LblPassword;
        private Sunny.UI.UITextBox Username;
        private Sunny.UI.UILabel LblUsername;
        private Sunny.UI.UILabel LblLogin;
        private Sunny.UI.UILabel LblInterval;
        private Sunny.UI.UILabel LblOptions;
        private Sunny.UI.UICheckBox IsSaveOnlyHasPhone;
        private Sunny.UI.UILabel FilterPhoneInitialInfo;
        private Sunny.UI.UITextBox FilterPhoneInitial;
        private Sunny.UI.UILabel LblPhoneFormat;
        private Sunny.UI.UILabel LblFilterPhoneInitial;
        private Sunny.UI.UIComboBox PhoneFormat;

        public FrmIndonetworkCoIdSetting(AppSession session)
        {
            InitializeComponent();
            Session = session;
            // The tab pages take the form's background colour so they blend with the dialog.
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;
            App.TranslateForms.Add(this);
            TranslateForm();
        }


        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs even before SdhInit is set, so the PhoneFormat assignment in SetCfg already
            // writes the chosen format back into the settings.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (SdhInit)
                SetFilterPhoneInitial();
        }

        private void FrmIndonetworkCoIdSetting_Load(object sender, EventArgs e)
        {
            // The snapshot is taken before SetCfg, because filling the controls fires handlers
            // that change Session.Cfg, and the snapshot must hold the values as they were before
            // the dialog opened.
            var saved = JsonConvert.SerializeObject(Session.Cfg);
            // Any close other than OK, including the Cancel set when OK fails, copies the snapshot
            // back over the same Cfg object, undoing both live handler edits and any partial
            // writes from the OK handler.
            FormClosed += (s, a) => { if (DialogResult != DialogResult.OK) JsonConvert.PopulateObject(saved, Session.Cfg); };
            SetCfg(Session.Cfg);
            SdhInit = true;
            // Built once here because the guarded handlers did not run while SetCfg filled the
            // controls.
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Only the controls are reset. Session.Cfg changes only through the live handlers
            // (format, phone-only checkbox, phone filter), and every other field waits for OK.
            SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Step marker (0, 2 or 3) written to the debug log so a failure can be placed in the
            // part of the method where it happened.
            int lineNumber = 0;

            try
            {
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                lineNumber = 2;
                // Each interval box that holds exactly its fixed literal is emptied, and an empty
                // box then makes Convert.ToInt32 below throw a FormatException, which is handled
                // by the catch block.
                if (IntervalListMin.Text == "⧑") IntervalListMin.Text = "";
                if (IntervalListMax.Text == "㨦") IntervalListMax.Text = "";
                if (IntervalNextPageMin.Text == "၂") IntervalNextPageMin.Text = "";
                if (IntervalNextPageMax.Text == "ဋ") IntervalNextPageMax.Text = "";
                if (IntervalDetailMin.Text == "◭") IntervalDetailMin.Text = "";
                if (IntervalDetailMax.Text == "ꙩ") IntervalDetailMax.Text = "";
                // Drops a single trailing fixed character from the URL filter text.
                if (StringHelper.Right(FilterUrls.Text, 1) == "娼") FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);
                lineNumber = 3;
                Session.Cfg.Username = Username.Text;
                // Stored encrypted with EncryptRSA, and SetCfg reverses this with DecryptRSA when
                // the form is filled again.
                Session.Cfg.Password = Password.Text.EncryptRSA("");
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;


                // Reached only when every conversion succeeded, so LastUpdate marks a complete
                // save.
                Session.LastUpdate = DateTime.UtcNow;
            }
            catch (Exception exp)
            {
                App.Debug($"btnOK_Click(error on {lineNumber}) - {exp.Message}", "IndonetworkCoIdScraper");
                // Setting Cancel makes the FormClosed handler from Load restore the snapshot,
                // discarding the fields already written above.
                DialogResult = DialogResult.Cancel;
                MessageBox.Show(this, exp.Message, Text);
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit)
                SetFilterPhoneInitial();
        }
        public void SetCfg(AppSettings cfg)
        {
            // Fills controls only and never touches Session.Cfg directly, but setting them can
            // fire the change handlers that do.
            Username.Text = cfg.Username;
            // Cleared first so an empty stored password leaves the box blank instead of keeping
            // earlier text.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (string.IsNullOrEmpty(cfg.Password) == false)
            {
                Password.Text = cfg.Password.DecryptRSA("");
            }

            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }
        public void TranslateForm()
        {
            // Every caption is read from the language settings that are current when this runs.
            var s = Sunny.UI.BaseConfig<CT>.Current;

            Text = s.Options;
            TabOptions.Text = s.Options;
            TabFilters.Text = s.Filters;
            LblLogin.Text = s.Login;
            LblUsername.Text = s.Username;
            LblPassword.Text = s.Password;
            LblOptions.Text = s.Options;
            IsSaveOnlyHasPhone.Text = s.IsSaveOnlyHasPhone;
            LblInterval.Text = s.Interval;
            LblIntervalList.Text = s.GetList;
            LblIntervalNextPage.Text = s.NextPage;
            LblIntervalDetail.Text = s.GetDetail;
            LblSecond1.Text = s.Seconds;
            LblSecond2.Text = s.Seconds;
            LblSecond3.Text = s.Seconds;
            LblFilterUrls.Text = s.FilterBlockedUrls;
            BtnReset.Text = s.ResetDefault;
        }

        public void SetFilterPhoneInitial()
        {

            // Stays empty if any guard fails or an exception is thrown, so the label then shows
            // only the trailing caption.
            string txt = "";
            try
            {

                // Strips the separator used in the join below, so a pasted preview cannot add
                // separators to the stored filter. If this assignment raises TextChanged again,
                // the second pass finds nothing to strip.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("⩿", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                if (string.IsNullOrEmpty(PhoneFormat.Text) == false)
                {
                    if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        string prefix = StringHelper.GetBetween(PhoneFormat.Text, "(+62) ", "000");
                        if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                        {


                            // Splits without removing empties, so "81," gives two entries and the
                            // empty one still becomes prefix plus suffix in the preview.
                            var arrPhone = FilterPhoneInitial.Text.Split(new[] { "," }, StringSplitOptions.None);
                            var arrNew = new List<string>();
                            foreach (var phone in arrPhone)
                            {
                                arrNew.Add(prefix + phone + "埱埱");
                            }
                            txt = String.Join("⩿", arrNew);
                        }

                    }

                }
            }
            catch (Exception exp)
            {
                App.Debug("FilterPhoneInitial_TextChanged - " + exp.Message, "IndonetworkCoIdScraper");
            }

            // The label always ends with a comma and the translated caption, and it starts with ",
            // " when no preview was built.
            FilterPhoneInitialInfo.Text = txt + ", " + Sunny.UI.BaseConfig<CT>.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            // Frees designer-created components only on explicit disposal, before the base class
            // cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
