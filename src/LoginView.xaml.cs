/*
 * Login window. It fills the year list from modules.config and lists the chosen year's accounts
 * plus a trailing add-account entry. On login it stores the account and year in UserContext and
 * opens the main window. The view model's command carries a string that picks the action, and its
 * add-account event opens AccountAddView. LoadAccounts runs only on "switchyear" and after that
 * dialog; setting SelectedYear in the constructor does not call it.
 */
using Beldevo.Year_2018_Rep.Configuration;
using Beldevo.Year_2018_Rep.Configuration.model;
using Beldevo.Year_2018_Rep.DataTransService;
using Beldevo.Year_2018_Rep.Model.Account;
using Beldevo.Year_2018_Rep.Unity;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Threading;

namespace Beldevo.Year_2018_Rep.General
{
    /// <summary>
    /// 登录界面
    /// </summary>
    public partial class LoginView : Window
    {
        private LoginViewModel viewModel;

        public LoginView()
        {
            InitializeComponent();
            this.viewModel = new LoginViewModel();
            this.viewModel.CommandObjectArg = new RelayCommand<object>(CommandObjectArgExecute);
            this.viewModel.OnAccountAddHandler += new Action(viewModel_OnAccountAddHandler);
            // 可选年度即 modules.config 中的年度
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"config/2018/modules.config");
            this.viewModel.Years = new ObservableCollection<int>();
            // The file is a list of year entries, and each Year becomes a choice, in file order.
            // The Years[0] below needs at least one entry, or the constructor throws.
            foreach (ModelYearModule module in XmlSerializerHelper.XmlToObject<List<ModelYearModule>>(File.ReadAllText(file), null))
            {
                this.viewModel.Years.Add(module.Year);
            }
            this.DataContext = this.viewModel;
            this.viewModel.SelectedYear = this.viewModel.Years[0];
        }

        /// <summary>
        /// 命令执行：切换年度、登录、退出
        /// </summary>
        private void CommandObjectArgExecute(object obj)
        {
            // Unknown or non-string arguments match no case and do nothing.
            switch (obj as string)
            {
                case "switchyear":
                    UserContext.Instance.SetCurrentYear(this.viewModel.SelectedYear);
                    this.LoadAccounts(0);
                    break;
                case "login":
                    this.Login();
                    break;
                case "exit":
                    Application.Current.Shutdown();
                    break;
            }
        }

        /// <summary>
        /// 读取所选年度的账套，并选中指定账套或第一个账套
        /// </summary>
        private void LoadAccounts(int accountID)
        {
            List<ModelAccountInfo> accounts = ArchiveHelpser.GetAccounts(this.viewModel.SelectedYear);
            // The add-account entry has ID -1 and is appended after the real accounts, so it is
            // always last. It is never picked automatically, because the search below looks only
            // at the real accounts.
            ModelAccountInfo add = new ModelAccountInfo();
            add.AccountID = -1;
            add.Name = "新建账套...";
            this.viewModel.Accounts = new ObservableCollection<ModelAccountInfo>(accounts);
            this.viewModel.Accounts.Add(add);
            // An ID with no match falls back to the first account. For example, 0 matches nothing
            // that AddAccount created, since AddAccount numbers from 1. With no accounts for the
            // year, nothing is selected.
            ModelAccountInfo selected = accounts.Find(item => item.AccountID == accountID);
            if (selected == null && accounts.Count > 0)
            {
                selected = accounts[0];
            }
            this.viewModel.SelectedAccount = selected;
        }

        /// <summary>
        /// 新建账套
        /// </summary>
        void viewModel_OnAccountAddHandler()
        {
            AccountAddView view = new AccountAddView(this.viewModel.SelectedYear);
            view.Owner = this;
            view.ShowDialog();
            // A cancelled dialog leaves Account null, so 0 is passed and the first account is
            // selected; otherwise the new account is selected.
            this.LoadAccounts(view.Account == null ? 0 : view.Account.AccountID);
        }

        /// <summary>
        /// 登录
        /// </summary>
        private void Login()
        {
            ModelAccountInfo account = this.viewModel.SelectedAccount;
            // ID -1 is the add-account entry, not a real account.
            if (account == null || account.AccountID == -1)
            {
                MessageBox.Show("请选择账套");
                return;
            }
            // A stored null password counts as empty, so an account saved without one accepts an
            // empty password box.
            if (CommentConfig.IsAddPasswordToAccount && (account.Password ?? string.Empty) != this.txt_password.Password)
            {
                MessageBox.Show("密码错误");
                return;
            }
            UserContext.Instance.Account = account;
            // Account is set first because SetCurrentYear looks up ComparSetting for that account.
            UserContext.Instance.SetCurrentYear(this.viewModel.SelectedYear);
            this.viewModel.LoadingTip = "正在加载，请稍候...";
            this.viewModel.LoadingVisible = true;
            // 让加载提示先显示出来，再打开主界面
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(OpenMainWindow));
        }

        /// <summary>
        /// 打开主界面并关闭登录界面
        /// </summary>
        private void OpenMainWindow()
        {
            Window window = new Window();
            window.Title = string.Format("{0}年教育经费统计年报 - {1}", UserContext.Instance.CurrentYear, UserContext.Instance.Account.Name);
            window.WindowState = WindowState.Maximized;
            window.Content = new MainView();
            Application.Current.MainWindow = window;
            window.Show();
            this.Close();
        }
    }
}
