/*
 * Tests ArchiveHelpser against the real archive.xml in the test program's folder, and
 * UserContext's reload of ComparSetting. xUnit builds a new instance for each test, so the
 * constructor deletes the file before every test and each one starts from an empty archive.
 */
using Beldevo.Year_2018_Rep.Configuration;
using Beldevo.Year_2018_Rep.DataTransService;
using Beldevo.Year_2018_Rep.Model;
using Beldevo.Year_2018_Rep.Model.Account;
using Beldevo.Year_2018_Rep.Unity;
using System;
using System.IO;
using Xunit;

namespace Beldevo.Year_2018_Rep.Tests
{
    // 各测试共用一个档案文件，同一类中依次执行
    public class ArchiveTests
    {
        public ArchiveTests()
        {
            File.Delete(ArchiveHelpser.ArchiveFile);
        }

        private static ModelAccountInfo AddAccount(string name, int year)
        {
            ModelAccountInfo account = new ModelAccountInfo();
            account.Name = name;
            account.Year = year;
            ArchiveHelpser.AddAccount(account);
            return account;
        }

        private static void SaveComparSetting(int accountID, int year, string lastAccountName)
        {
            ModelComparSetting setting = new ModelComparSetting();
            setting.AccountID = accountID;
            setting.Year = year;
            setting.LastAccountName = lastAccountName;
            ArchiveHelpser.SaveComparSetting(setting);
        }

        [Fact]
        public void CodeInfosAreFoundByCodeAndMissingOnesAreNull()
        {
            // With no file, Load gives an empty archive, so the lookup gives null.
            Assert.Null(ArchiveHelpser.GetModelRegionInfo("110000"));
            ModelArchive archive = new ModelArchive();
            ModelRegionInfo region = new ModelRegionInfo();
            region.DQDM = "110000";
            region.UpdateTime = new DateTime(2018, 5, 1, 8, 30, 0);
            archive.RegionInfos.Add(region);
            ModelSchoolInfo school = new ModelSchoolInfo();
            school.DWDM = "4111000001";
            school.Ver = 7;
            archive.SchoolInfos.Add(school);
            // The fixture is written directly with the same serializer, since ArchiveHelpser has
            // no writer for code info.
            File.WriteAllText(ArchiveHelpser.ArchiveFile, XmlSerializerHelper.ObjectToXml(archive));

            Assert.Equal(region.UpdateTime, ArchiveHelpser.GetModelRegionInfo("110000").UpdateTime);
            Assert.Equal(7, ArchiveHelpser.GetModelSchoolInfo("4111000001").Ver);
            Assert.Null(ArchiveHelpser.GetModelRegionInfo("120000"));
            // School info is matched on DWDM only, so a region code finds nothing there.
            Assert.Null(ArchiveHelpser.GetModelSchoolInfo("110000"));
        }

        [Fact]
        public void AddedAccountsGetNewIdsAndAreListedByYear()
        {
            AddAccount("甲", 2018);
            AddAccount("乙", 2017);
            // IDs go 1, 2, 3 across years because the maximum is taken over all accounts.
            // GetAccounts then keeps the year's two accounts, in insertion order.
            Assert.Equal(3, AddAccount("丙", 2018).AccountID);
            Assert.Equal(new[] { "甲", "丙" }, ArchiveHelpser.GetAccounts(2018).ConvertAll(item => item.Name));
        }

        [Fact]
        public void ComparSettingIsKeptPerAccountAndYearAndReplaced()
        {
            SaveComparSetting(1, 2018, "甲");
            // The second save for account 1 replaces the first, while account 2 keeps its own
            // record.
            SaveComparSetting(1, 2018, "乙");
            SaveComparSetting(2, 2018, "丙");
            Assert.Equal("乙", ArchiveHelpser.GetComparSetting(1, 2018).LastAccountName);
            Assert.Equal("丙", ArchiveHelpser.GetComparSetting(2, 2018).LastAccountName);
            Assert.Null(ArchiveHelpser.GetComparSetting(1, 2017));
        }

        [Fact]
        public void SetCurrentYearReloadsComparSettingOfCurrentAccount()
        {
            // UserContext is shared across tests, so this test sets Account itself. The account is
            // the first one added, so its ID is 1.
            UserContext.Instance.Account = AddAccount("甲", 2018);
            SaveComparSetting(UserContext.Instance.Account.AccountID, 2018, "乙");
            UserContext.Instance.SetCurrentYear(2018);
            Assert.Equal("乙", UserContext.Instance.ComparSetting.LastAccountName);
            // No setting exists for 2017, so the reload clears the earlier one.
            UserContext.Instance.SetCurrentYear(2017);
            Assert.Null(UserContext.Instance.ComparSetting);
        }
    }
}
