/*
 * Holds the logged-in account, the working year and that pair's ComparSetting in one lazily
 * created shared instance. It also relays module-open and account-refresh requests from screens to
 * whoever subscribed to its two events. SetCurrentYear must run after Account is set, because it
 * is the only step that reloads ComparSetting from the archive. Screens that change the setting
 * assign ComparSetting directly instead.
 */
using Beldevo.Year_2018_Rep.DataTransService;
using Beldevo.Year_2018_Rep.Model;
using Beldevo.Year_2018_Rep.Model.Account;
using System;
using System.Reflection;

namespace Beldevo.Year_2018_Rep.Configuration
{
    /// <summary>
    /// 当前用户上下文，单例模式
    /// </summary>
    public class UserContext
    {
        private static UserContext _Instance;
        public static UserContext Instance
        {
            get
            {
                // The object is created on first access, and every later caller gets the same one,
                // so Account and ComparSetting set by one screen are seen by all.
                if (_Instance == null)
                {
                    _Instance = new UserContext();
                }
                return _Instance;
            }
        }

        private UserContext()
        {
        }

        #region 属性
        public ModelAccountInfo Account { get; set; }

        public int CurrentYear { get; private set; }

        /// <summary>
        /// 当前账套当前年度的上年数据设置
        /// </summary>
        public ModelComparSetting ComparSetting { get; set; }

        /// <summary>
        /// 程序版本
        /// </summary>
        public string Version
        {
            get { return Assembly.GetEntryAssembly().GetName().Version.ToString(); }
        }
        #endregion

        #region 事件
        /// <summary>
        /// 打开模块
        /// </summary>
        public event Action<string> OnShowModuleHandler;

        /// <summary>
        /// 刷新账套信息
        /// </summary>
        public event Action<object> OnRefreshAccountInformationHandler;
        #endregion

        /// <summary>
        /// 设置当前年度，并重新读取当前账套该年度的上年数据设置
        /// </summary>
        public void SetCurrentYear(int year)
        {
            this.CurrentYear = year;
            // With no account the setting is cleared rather than looked up; with an account, a
            // year that has no saved setting also gives null.
            this.ComparSetting = this.Account == null ? null : ArchiveHelpser.GetComparSetting(this.Account.AccountID, year);
        }

        /// <summary>
        /// 通知打开模块
        /// </summary>
        public void ShowModule(string moduleName)
        {
            // With no subscriber the request is dropped silently; the same holds for
            // RefreshAccountInformation.
            if (this.OnShowModuleHandler != null)
            {
                this.OnShowModuleHandler(moduleName);
            }
        }

        /// <summary>
        /// 通知刷新账套信息
        /// </summary>
        public void RefreshAccountInformation(object obj)
        {
            if (this.OnRefreshAccountInformationHandler != null)
            {
                this.OnRefreshAccountInformationHandler(obj);
            }
        }
    }
}
