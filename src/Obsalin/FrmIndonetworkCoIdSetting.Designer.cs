using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmIndonetworkCoIdSetting
    {
        private void InitializeComponent()
        {
            Tab1 = new UITabControl();
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            LblLogin = new UILabel();
            LblUsername = new UILabel();
            Username = new UITextBox();
            LblPassword = new UILabel();
            Password = new UITextBox();
            LblInterval = new UILabel();
            LblIntervalList = new UILabel();
            IntervalListMin = new UITextBox();
            LblTo1 = new UILabel();
            IntervalListMax = new UITextBox();
            LblSecond1 = new UILabel();
            LblIntervalNextPage = new UILabel();
            IntervalNextPageMin = new UITextBox();
            LblTo2 = new UILabel();
            IntervalNextPageMax = new UITextBox();
            LblSecond2 = new UILabel();
            LblIntervalDetail = new UILabel();
            IntervalDetailMin = new UITextBox();
            LblTo3 = new UILabel();
            IntervalDetailMax = new UITextBox();
            LblSecond3 = new UILabel();
            LblOptions = new UILabel();
            IsSaveOnlyHasPhone = new UICheckBox();
            BtnReset = new UISymbolButton();
            LblPhoneFormat = new UILabel();
            PhoneFormat = new UIComboBox();
            LblFilterPhoneInitial = new UILabel();
            FilterPhoneInitial = new UITextBox();
            FilterPhoneInitialInfo = new UILabel();
            LblFilterUrls = new UILabel();
            FilterUrls = new UITextBox();

            Tab1.SetBounds(8, 8, 464, 352);
            Tab1.Controls.AddRange(new Control[] { TabOptions, TabFilters });
            TabOptions.Controls.AddRange(new Control[] { LblLogin, LblUsername, Username, LblPassword, Password,
                LblInterval, LblIntervalList, IntervalListMin, LblTo1, IntervalListMax, LblSecond1,
                LblIntervalNextPage, IntervalNextPageMin, LblTo2, IntervalNextPageMax, LblSecond2,
                LblIntervalDetail, IntervalDetailMin, LblTo3, IntervalDetailMax, LblSecond3,
                LblOptions, IsSaveOnlyHasPhone, BtnReset });
            TabFilters.Controls.AddRange(new Control[] { LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial,
                FilterPhoneInitial, FilterPhoneInitialInfo, LblFilterUrls, FilterUrls });

            LblLogin.SetBounds(8, 8, 200, 23);
            LblUsername.SetBounds(24, 36, 110, 23);
            Username.SetBounds(140, 36, 200, 23);
            LblPassword.SetBounds(24, 64, 110, 23);
            Password.SetBounds(140, 64, 200, 23);
            Password.PasswordChar = '*';
            LblInterval.SetBounds(8, 100, 200, 23);
            LblIntervalList.SetBounds(24, 128, 110, 23);
            IntervalListMin.SetBounds(140, 128, 50, 23);
            LblTo1.SetBounds(194, 128, 14, 23);
            IntervalListMax.SetBounds(212, 128, 50, 23);
            LblSecond1.SetBounds(268, 128, 80, 23);
            LblIntervalNextPage.SetBounds(24, 156, 110, 23);
            IntervalNextPageMin.SetBounds(140, 156, 50, 23);
            LblTo2.SetBounds(194, 156, 14, 23);
            IntervalNextPageMax.SetBounds(212, 156, 50, 23);
            LblSecond2.SetBounds(268, 156, 80, 23);
            LblIntervalDetail.SetBounds(24, 184, 110, 23);
            IntervalDetailMin.SetBounds(140, 184, 50, 23);
            LblTo3.SetBounds(194, 184, 14, 23);
            IntervalDetailMax.SetBounds(212, 184, 50, 23);
            LblSecond3.SetBounds(268, 184, 80, 23);
            LblTo1.Text = "-";
            LblTo2.Text = "-";
            LblTo3.Text = "-";
            LblOptions.SetBounds(8, 220, 200, 23);
            IsSaveOnlyHasPhone.SetBounds(24, 248, 300, 23);
            BtnReset.SetBounds(24, 284, 160, 28);

            LblPhoneFormat.SetBounds(8, 8, 130, 23);
            LblPhoneFormat.Text = "Phone format";
            PhoneFormat.SetBounds(140, 8, 200, 23);
            PhoneFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            PhoneFormat.Items.AddRange(new object[] { "(+62) 08000", "(+62) 628000", "(+62) +628000" });
            LblFilterPhoneInitial.SetBounds(8, 36, 130, 23);
            LblFilterPhoneInitial.Text = "Phone initials";
            FilterPhoneInitial.SetBounds(140, 36, 200, 23);
            FilterPhoneInitialInfo.SetBounds(140, 64, 300, 23);
            LblFilterUrls.SetBounds(8, 96, 300, 23);
            FilterUrls.SetBounds(8, 124, 440, 190);
            FilterUrls.Multiline = true;
            FilterUrls.ScrollBars = ScrollBars.Vertical;

            ClientSize = new System.Drawing.Size(480, 400);
            Controls.Add(Tab1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Load += FrmIndonetworkCoIdSetting_Load;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            BtnReset.Click += BtnReset_Click;
            btnOK.Click += btnOK_Click;
        }
    }
}
