/*
 * The root object that ArchiveHelpser serializes to archive.xml. Each list starts empty, so Find
 * and FindAll work on a new archive without null checks.
 */
using Beldevo.Year_2018_Rep.Model.Account;
using System.Collections.Generic;

namespace Beldevo.Year_2018_Rep.Model
{
    /// <summary>
    /// 本地档案文件的内容
    /// </summary>
    public class ModelArchive
    {
        public List<ModelAccountInfo> Accounts = new List<ModelAccountInfo>();
        public List<ModelComparSetting> ComparSettings = new List<ModelComparSetting>();
        public List<ModelRegionInfo> RegionInfos = new List<ModelRegionInfo>();
        public List<ModelSchoolInfo> SchoolInfos = new List<ModelSchoolInfo>();
    }
}
