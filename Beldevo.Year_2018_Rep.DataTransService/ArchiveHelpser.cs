/*
 * Keeps accounts, ComparSetting records and region and school code info in archive.xml in the
 * program folder. Every public method rereads the whole file through Load, so nothing is cached
 * between calls. The two writers load the archive, change one list and write the whole archive
 * back, so the next read sees each change. A missing file reads as an empty archive, so lookups
 * give null or an empty list until something is saved.
 */
using Beldevo.Year_2018_Rep.Model;
using Beldevo.Year_2018_Rep.Model.Account;
using Beldevo.Year_2018_Rep.Unity;
using System;
using System.Collections.Generic;
using System.IO;

namespace Beldevo.Year_2018_Rep.DataTransService
{
    /// <summary>
    /// 本地档案：账套、上年数据设置、地区与学校代码信息，保存在程序目录下的一个 XML 文件中
    /// </summary>
    public class ArchiveHelpser
    {
        /// <summary>
        /// 档案文件
        /// </summary>
        public static readonly string ArchiveFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "archive.xml");

        private static ModelArchive Load()
        {
            if (!File.Exists(ArchiveFile))
            {
                return new ModelArchive();
            }
            return XmlSerializerHelper.XmlToObject<ModelArchive>(File.ReadAllText(ArchiveFile), null);
        }

        private static void Save(ModelArchive archive)
        {
            File.WriteAllText(ArchiveFile, XmlSerializerHelper.ObjectToXml(archive));
        }
        #region 代码信息
        /// <summary>
        /// 地区代码信息，没有时返回 null
        /// </summary>
        public static ModelRegionInfo GetModelRegionInfo(string dqdm)
        {
            return Load().RegionInfos.Find(item => item.DQDM == dqdm);
        }

        /// <summary>
        /// 学校代码信息，没有时返回 null
        /// </summary>
        public static ModelSchoolInfo GetModelSchoolInfo(string dwdm)
        {
            return Load().SchoolInfos.Find(item => item.DWDM == dwdm);
        }
        #endregion

        #region 账套
        /// <summary>
        /// 某年度的账套
        /// </summary>
        public static List<ModelAccountInfo> GetAccounts(int year)
        {
            return Load().Accounts.FindAll(item => item.Year == year);
        }

        /// <summary>
        /// 新增账套，分配新的账套编号
        /// </summary>
        public static void AddAccount(ModelAccountInfo account)
        {
            ModelArchive archive = Load();
            // The new ID is one more than the largest stored ID, counting from 0. The first
            // account therefore gets 1, and stored IDs 1 and 5 give 6; gaps are never refilled.
            // The ID is written into the passed object, so callers read it from there afterwards.
            int id = 0;
            foreach (ModelAccountInfo item in archive.Accounts)
            {
                id = Math.Max(id, item.AccountID);
            }
            account.AccountID = id + 1;
            archive.Accounts.Add(account);
            Save(archive);
        }
        #endregion

        #region 上年数据设置
        /// <summary>
        /// 账套在某年度选定的上年数据，没有时返回 null
        /// </summary>
        public static ModelComparSetting GetComparSetting(int accountID, int year)
        {
            return Load().ComparSettings.Find(item => item.AccountID == accountID && item.Year == year);
        }

        /// <summary>
        /// 保存上年数据设置，替换同一账套同一年度的旧设置
        /// </summary>
        public static void SaveComparSetting(ModelComparSetting setting)
        {
            ModelArchive archive = Load();
            // Removing before adding keeps at most one setting per account and year. Saving twice
            // for account 1 in the same year leaves only the second setting.
            archive.ComparSettings.RemoveAll(item => item.AccountID == setting.AccountID && item.Year == setting.Year);
            archive.ComparSettings.Add(setting);
            Save(archive);
        }
        #endregion
    }
}
