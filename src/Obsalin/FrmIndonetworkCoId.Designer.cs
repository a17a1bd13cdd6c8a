using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmIndonetworkCoId
    {
        private UITextBox Keyword;
        private UISymbolButton BtnOptions;
        private DataGridView Grid;
        private UILabel LblStatus;

        private void InitializeComponent()
        {
            Keyword = new UITextBox();
            BtnOptions = new UISymbolButton();
            Grid = new DataGridView();
            LblStatus = new UILabel();

            Keyword.SetBounds(8, 8, 300, 23);
            BtnOptions.SetBounds(316, 7, 120, 25);
            Grid.SetBounds(8, 40, 784, 424);
            Grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Grid.ReadOnly = true;
            Grid.AllowUserToAddRows = false;
            Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            LblStatus.SetBounds(8, 470, 784, 23);
            LblStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            ClientSize = new System.Drawing.Size(800, 500);
            Controls.AddRange(new Control[] { Keyword, BtnOptions, Grid, LblStatus });
            Keyword.TextChanged += Keyword_TextChanged;
            BtnOptions.Click += BtnOptions_Click;
        }
    }
}
