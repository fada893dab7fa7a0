/*
 * Hosts the main work area: a menu built for the logged-in account, a header showing the account's
 * unit, year and data version, and an MDI container where modules open. Menu clicks and module
 * requests raised through UserContext both reach MenuCommandExecute, which calls Show with the
 * current year. Show asks ModuleHelper for the control and opens it as a modal MDI child,
 * disabling the menu until the child closes. UserContext's account-refresh event redraws the
 * header; the constructor subscribes to both UserContext events and the Unloaded handler removes
 * them.
 */
using Beldevo.Year_2018_Rep.Configuration;
using Beldevo.Year_2018_Rep.View.ksdh;
using GalaSoft.MvvmLight.Command;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace Beldevo.Year_2018_Rep.General
{
    /// <summary>
    /// MainView.xaml 的交互逻辑
    /// </summary>
    public partial class MainView : UserControl
    {
        private MdiChild CurrentMdiChild;

        private RelayCommand<string> MenuCommand;

        public MainView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(MainView_Loaded);
            this.Unloaded += new RoutedEventHandler(mainViewUnloaded);
            // These handlers sit on the UserContext singleton, which keeps this view reachable and
            // keeps calling it until mainViewUnloaded removes them.
            UserContext.Instance.OnShowModuleHandler += new System.Action<string>(MenuCommandExecute);
            UserContext.Instance.OnRefreshAccountInformationHandler += new System.Action<object>(Instance_OnRefreshAccountInformationHandler);
        }

        /// <summary>
        /// 刷新用户名称显示
        /// </summary>
        /// <param name="obj"></param>
        void Instance_OnRefreshAccountInformationHandler(object obj)
        {
            this.ShowAccountMessage();
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MainView_Loaded(object sender, RoutedEventArgs e)
        {
            MenuCommand = new RelayCommand<string>(MenuCommandExecute);
            ShowAccountMessage();
            // The menu items depend on the account type and region code, and are wired to the
            // MenuCommand created just above, so the command must exist before InitMenus runs.
            MenuHelper.InitMenus(menu, UserContext.Instance.Account.Type, MenuCommand, null, UserContext.Instance.Account.DQDM);
        }
        /// <summary>
        /// 释放
        /// </summary>
        /// <param name="args"></param>
        /// <param name="sender"></param>
        void mainViewUnloaded(object sender, RoutedEventArgs args)
        {
            // Removing a newly created delegate works because delegates compare equal when they
            // share the same target and method.
            UserContext.Instance.OnShowModuleHandler -= new System.Action<string>(MenuCommandExecute);
            UserContext.Instance.OnRefreshAccountInformationHandler -= new System.Action<object>(Instance_OnRefreshAccountInformationHandler);
        }

        private void ShowAccountMessage()
        {
            this.txt_danweiname.Text = UserContext.Instance.Account.DWMC;
            this.txt_zhangtaoname1.Text = UserContext.Instance.Account.Name;
            this.txt_year.Text = UserContext.Instance.CurrentYear.ToString();
            UserContext.Instance.SetCurrentYear(UserContext.Instance.CurrentYear);

            // Type 1 is the region level, looked up by region code DQDM; every other type is
            // looked up by DWDM. When no archive record is found, the version and update-time text
            // keep whatever they showed before.
            if (UserContext.Instance.Account.Type == 1)
            {//地区层级
                var model = Beldevo.Year_2018_Rep.DataTransService.ArchiveHelpser.GetModelRegionInfo(UserContext.Instance.Account.DQDM);
                if (model != null)
                {
                    CodeVer.Text = model.Ver.ToString();
                    // Four-digit year, two-digit month and day, then 24-hour time with seconds.
                    this.txt_updatetime.Text = model.UpdateTime.ToString("yyyy/MM/dd HH:mm:ss");
                }
            }
            else
            {
                var model = Beldevo.Year_2018_Rep.DataTransService.ArchiveHelpser.GetModelSchoolInfo(UserContext.Instance.Account.DWDM);
                if (model != null)
                {
                    CodeVer.Text = model.Ver.ToString();
                    this.txt_updatetime.Text = model.UpdateTime.ToString("yyyy/MM/dd HH:mm:ss");
                }
            }
            // Shows the prompt text when there is no comparison setting or it names no
            // previous-year account.
            if (UserContext.Instance.ComparSetting == null || string.IsNullOrEmpty(UserContext.Instance.ComparSetting.LastAccountName))
            {
                txt_lastAccount.Text = "请选择上年数据";
            }
            else
            {
                txt_lastAccount.Text = UserContext.Instance.ComparSetting.LastAccountName;
            }

            this.txt_version.Text = UserContext.Instance.Version;
        }

        /// <summary>
        /// 命令执行：加载对应的模块
        /// </summary>
        /// <param name="obj"></param>
        private void MenuCommandExecute(string obj)
        {
            this.Show(UserContext.Instance.CurrentYear, obj);
        }

        public void Show(int year, string moduleName)
        {
            // yhsc opens the user manual instead of a module; the .chm file name takes
            // UserContext's current year, and nothing opens if that file is absent.
            if (moduleName == "yhsc")
            {
                String chmfile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("{0}年全国教育经费统计年报系统用户使用手册.chm", UserContext.Instance.CurrentYear));
                if (File.Exists(chmfile))
                {
                    Beldevo.Year_2018_Rep.Unity.WindowAdministratorHelper.ExecuteStart(AppDomain.CurrentDomain.BaseDirectory, chmfile);
                }
                return;
            }

            Control control = ModuleHelper.Instance.LoadModule(year, moduleName);
            // Null means ModuleHelper found no entry for this name or failed to create the
            // control; the message points to the module attribute in Menu.config.
            if (control == null)
            {
                MessageBox.Show(string.Format("找不到模块名为{0}的模块，请配置Beldevo.Year_2018_Rep.Configuration/config/Menu.config 文件的module属性", moduleName));
                return;
            }
            else
            {
                if (control is MdiChild)
                {
                    CurrentMdiChild = (MdiChild)control;
                    //对于没有指定宽高的页面，设置页面宽高为画布的宽高
                    if (double.IsNaN(CurrentMdiChild.Width) || double.IsNaN(CurrentMdiChild.Height))
                    {
                        CurrentMdiChild.Width = mdiContainer.ChildContainerWidth;
                        CurrentMdiChild.Height = mdiContainer.ChildContainerHeight;
                    }

                    //窗口闭合时解绑
                    CurrentMdiChild.Closed += new RoutedEventHandler(mdic_Closed);
                    CurrentMdiChild.Loaded += new RoutedEventHandler(child_Loaded);
                    CurrentMdiChild.IsModal = true;
                    mdiContainer.Children.Add(CurrentMdiChild);
                    // Disabling the menu keeps menu clicks from opening another module until
                    // mdic_Closed turns it back on.
                    menu.IsEnabled = false;
                }
            }

        }

        void mdic_Closed(object sender, RoutedEventArgs e)
        {
            // Unhooks through CurrentMdiChild before clearing it, which relies on the field still
            // holding the child that just closed.
            CurrentMdiChild.Closed -= new RoutedEventHandler(mdic_Closed);
            this.menu.IsEnabled = true;
            CurrentMdiChild = null;
        }

        /// <summary>
        /// 子窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void child_Loaded(object sender, RoutedEventArgs e)
        {
            MdiChild mdic = sender as MdiChild;
            if (mdic != null)
            {
                // Positioning waits for Loaded, when the child has been added to the container.
                mdic.AdjustPostion();
            }
        }
    }
}
