/*
 * An MDI child window that lets the user pick another account of the current year as the current
 * account's ComparSetting. Confirming saves the choice to the archive, puts it into UserContext
 * and raises the account-refresh event with it, then closes the window.
 */
using Beldevo.Year_2018_Rep.Configuration;
using Beldevo.Year_2018_Rep.DataTransService;
using Beldevo.Year_2018_Rep.Model;
using Beldevo.Year_2018_Rep.Model.Account;
using System.Windows;
using WPF.MDI;

namespace Beldevo.Year_2018_Rep.View.snsj
{
    /// <summary>
    /// 上年数据：选择其他账套作为上年数据
    /// </summary>
    public partial class Uc_snsj : MdiChild
    {
        public Uc_snsj()
        {
            InitializeComponent();
            ModelAccountInfo account = UserContext.Instance.Account;
            // The current account is left out of the list, so it cannot be chosen as its own
            // comparison.
            this.lst_accounts.ItemsSource = ArchiveHelpser.GetAccounts(UserContext.Instance.CurrentYear).FindAll(item => item.AccountID != account.AccountID);
        }

        /// <summary>
        /// 确定：保存选择
        /// </summary>
        private void btn_ok_Click(object sender, RoutedEventArgs e)
        {
            ModelAccountInfo last = this.lst_accounts.SelectedItem as ModelAccountInfo;
            if (last == null)
            {
                MessageBox.Show("请选择上年数据");
                return;
            }
            ModelComparSetting setting = new ModelComparSetting();
            setting.AccountID = UserContext.Instance.Account.AccountID;
            setting.Year = UserContext.Instance.CurrentYear;
            setting.LastAccountID = last.AccountID;
            setting.LastAccountName = last.Name;
            // The archive copy keeps the choice for later sessions, and the UserContext copy makes
            // it current without a reload. Subscribers are told only after both copies are in
            // place.
            ArchiveHelpser.SaveComparSetting(setting);
            UserContext.Instance.ComparSetting = setting;
            UserContext.Instance.RefreshAccountInformation(setting);
            this.Close();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
