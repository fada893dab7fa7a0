/*
 * At startup, configures log4net from the application's configuration file.
 */
using System.Windows;

namespace Beldevo.Year_2018_Rep
{
    /// <summary>
    /// 程序入口：读取日志配置，打开登录界面
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            log4net.Config.XmlConfigurator.Configure();
        }
    }
}
