/*
 * Opens a file through the shell, so the program associated with it runs, with workingDirectory as
 * the start folder. The call returns without waiting for that program.
 */
using System.Diagnostics;

namespace Beldevo.Year_2018_Rep.Unity
{
    /// <summary>
    /// 外部程序帮助类
    /// </summary>
    public class WindowAdministratorHelper
    {
        /// <summary>
        /// 在指定目录下用外壳程序打开文件
        /// </summary>
        public static void ExecuteStart(string workingDirectory, string file)
        {
            ProcessStartInfo info = new ProcessStartInfo(file);
            info.WorkingDirectory = workingDirectory;
            info.UseShellExecute = true;
            Process.Start(info);
        }
    }
}
