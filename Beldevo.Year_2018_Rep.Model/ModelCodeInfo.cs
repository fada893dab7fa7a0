/*
 * Region and school code records kept in the archive. ArchiveHelpser finds them by DQDM and by
 * DWDM respectively, and stores Ver and UpdateTime as given.
 */
using System;

namespace Beldevo.Year_2018_Rep.Model
{
    /// <summary>
    /// 地区代码信息
    /// </summary>
    public class ModelRegionInfo
    {
        public string DQDM { get; set; }
        public int Ver { get; set; }
        public DateTime UpdateTime { get; set; }
    }

    /// <summary>
    /// 学校代码信息
    /// </summary>
    public class ModelSchoolInfo
    {
        public string DWDM { get; set; }
        public int Ver { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
