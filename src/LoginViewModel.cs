/*
 * Holds the state a login screen binds to: the account list and chosen account, the year list and
 * chosen year, and a loading indicator with its text. Each setter raises PropertyChanged with its
 * property's name so bound controls refresh. Choosing a year runs CommandObjectArg with
 * "switchyear". Choosing the account whose AccountID is -1 raises OnAccountAddHandler on the UI
 * dispatcher, so CommandObjectArg and any handler must be set before the view writes these
 * properties.
 */
using Beldevo.Year_2018_Rep.Configuration;
using Beldevo.Year_2018_Rep.Model;
using Beldevo.Year_2018_Rep.Model.Account;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace Beldevo.Year_2018_Rep.General
{
    public class LoginViewModel : INotifyPropertyChanged
    {
        #region 字段
        private ObservableCollection<ModelAccountInfo> _Accounts;
        private ModelAccountInfo _SelectedAccount;

        private ObservableCollection<int> _Years;
        private int _SelectedYear;
        private bool _loadingVisible;
        private string _loadingTip;
        #endregion

        #region 属性
        public ObservableCollection<ModelAccountInfo> Accounts
        {
            get { return _Accounts; }
            set { _Accounts = value; RaisePropertyChanged("Accounts"); }
        }
        public ModelAccountInfo SelectedAccount
        {
            get { return _SelectedAccount; }
            set
            {
                // A null selection is ignored and the previous account stays selected, which also
                // keeps the AccountID check below from dereferencing null.
                if (value == null) return;
                _SelectedAccount = value;
                RaisePropertyChanged("SelectedAccount");
                if (value.AccountID == -1 && this.OnAccountAddHandler != null)
                {
                    // BeginInvoke queues the handler on the UI thread rather than running it
                    // inside the setter, so the add-account action starts only after this property
                    // update returns.
                    Application.Current.Dispatcher.BeginInvoke(this.OnAccountAddHandler);
                }
            }
        }
        public ObservableCollection<int> Years
        {
            get { return _Years; }
            set { _Years = value; RaisePropertyChanged("Years"); }
        }
        public int SelectedYear
        {
            get { return _SelectedYear; }
            set
            {
                _SelectedYear = value;
                RaisePropertyChanged("SelectedYear");
                // Runs on every assignment, even when the year is unchanged; CommandObjectArg must
                // be non-null here or the setter throws.
                this.CommandObjectArg.Execute("switchyear");
            }
        }

        /// <summary>
        /// 是否显示正在加载提示
        /// </summary>
        public bool LoadingVisible
        {
            get { return _loadingVisible; }
            set
            {
                _loadingVisible = value;
                this.RaisePropertyChanged("LoadingVisible");
            }
        }

        /// <summary>
        /// 加载提示文本
        /// </summary>
        public string LoadingTip
        {
            get { return _loadingTip; }
            set
            {
                _loadingTip = value;
                this.RaisePropertyChanged("LoadingTip");
            }
        }
        #endregion

        #region 事件
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        public void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public bool IsPasswordToolTipEnabled
        {
            // Read from configuration on each get and never announced through PropertyChanged, so
            // a changed setting shows only when the binding reads it again.
            get { return CommentConfig.IsAddPasswordToAccount; }
        }

        public RelayCommand<Object> CommandObjectArg { get; set; }
        public event Action OnAccountAddHandler;
    }
}
