/*
 * One saved choice per AccountID and Year, naming the account picked in Uc_snsj by both its ID and
 * its name.
 */
namespace Beldevo.Year_2018_Rep.Model
{
    /// <summary>
    /// 上年数据设置：账套在某年度选定的上年账套
    /// </summary>
    public class ModelComparSetting
    {
        public int AccountID { get; set; }
        public int Year { get; set; }
        public int LastAccountID { get; set; }
        public string LastAccountName { get; set; }
    }
}
