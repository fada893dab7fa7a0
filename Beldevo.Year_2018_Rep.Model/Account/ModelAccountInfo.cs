namespace Beldevo.Year_2018_Rep.Model.Account
{
    /// <summary>
    /// 账套信息
    /// </summary>
    public class ModelAccountInfo
    {
        /// <summary>
        /// 账套编号，-1 表示“新建账套”项
        /// </summary>
        public int AccountID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 账套类型：1 地区，其他为学校
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 地区代码
        /// </summary>
        public string DQDM { get; set; }

        /// <summary>
        /// 单位代码
        /// </summary>
        public string DWDM { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string DWMC { get; set; }

        public int Year { get; set; }

        public string Password { get; set; }
    }
}
