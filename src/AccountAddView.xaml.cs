/*
 * A dialog that creates an account for the given year and saves it to the archive. After a save,
 * Account holds the new account with its new ID and DialogResult is true; if the dialog closes any
 * other way, Account stays null. The password panel is hidden unless IsAddPasswordToAccount is on.
 */
using Beldevo.Year_2018_Rep.Configuration;
using Beldevo.Year_2018_Rep.DataTransService;
using Beldevo.Year_2018_Rep.Model.Account;
using System.Windows;

namespace Beldevo.Year_2018_Rep.General
{
    /// <summary>
    /// 新建账套
    /// </summary>
    public partial class AccountAddView : Window
    {
        private int year;

        /// <summary>
        /// 保存后的账套，取消时为 null
        /// </summary>
        public ModelAccountInfo Account { get; private set; }

        public AccountAddView(int year)
        {
            InitializeComponent();
            this.year = year;
            if (!CommentConfig.IsAddPasswordToAccount)
            {
                this.pnl_password.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 保存账套
        /// </summary>
        private void btn_save_Click(object sender, RoutedEventArgs e)
        {
            // Only the name is required; the codes and unit name may be left empty.
            if (this.txt_name.Text.Trim().Length == 0)
            {
                MessageBox.Show("账套名称不能为空");
                return;
            }
            ModelAccountInfo account = new ModelAccountInfo();
            account.Name = this.txt_name.Text.Trim();
            // The first entry of the type list stores 1; any other selection stores 2.
            account.Type = this.cmb_type.SelectedIndex == 0 ? 1 : 2;
            account.DQDM = this.txt_dqdm.Text.Trim();
            account.DWDM = this.txt_dwdm.Text.Trim();
            account.DWMC = this.txt_dwmc.Text.Trim();
            account.Year = this.year;
            account.Password = this.txt_password.Password;
            ArchiveHelpser.AddAccount(account);
            this.Account = account;
            this.DialogResult = true;
        }
    }
}
