/*
 * Reads the IsAddPasswordToAccount flag from appSettings. Only the text "true", in any letter
 * case, turns it on; a missing key or any other value leaves it off.
 */
using System;
using System.Configuration;

namespace Beldevo.Year_2018_Rep.Configuration
{
    /// <summary>
    /// 程序配置（App.config 的 appSettings）
    /// </summary>
    public class CommentConfig
    {
        /// <summary>
        /// 账套是否带密码
        /// </summary>
        public static bool IsAddPasswordToAccount
        {
            get { return string.Equals(ConfigurationManager.AppSettings["IsAddPasswordToAccount"], "true", StringComparison.OrdinalIgnoreCase); }
        }
    }
}
