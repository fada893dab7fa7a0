/*
 * Home page whose buttons open modules: a click passes the button's Tag, a module name, to
 * UserContext.ShowModule.
 */
using Beldevo.Year_2018_Rep.Configuration;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2018_Rep.View.ksdh
{
    /// <summary>
    /// 首页：快速导航
    /// </summary>
    public partial class Uc_home : UserControl
    {
        public Uc_home()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 打开按钮对应的模块
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the element actually clicked, so this finds the Button even when
            // the handler sits above it; sources that are not a Button are ignored.
            Button button = e.OriginalSource as Button;
            if (button != null)
            {
                UserContext.Instance.ShowModule((string)button.Tag);
            }
        }
    }
}
