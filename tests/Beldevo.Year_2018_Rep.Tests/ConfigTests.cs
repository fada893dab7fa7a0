/*
 * Checks the shipped config files against each other and checks ModelMenu's XML mapping. The files
 * are read from the test program's folder, so they must be copied there.
 */
using Beldevo.Year_2018_Rep.Configuration.model;
using Beldevo.Year_2018_Rep.Unity;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Beldevo.Year_2018_Rep.Tests
{
    public class ConfigTests
    {
        private static List<T> Read<T>(string file)
        {
            return XmlSerializerHelper.XmlToObject<List<T>>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file)), null);
        }

        /// <summary>
        /// Walks the menu tree and collects leaf modules. A node without a module must have
        /// children, or the test fails.
        /// </summary>
        private static void CollectModules(List<ModelMenu> menus, List<string> modules)
        {
            foreach (ModelMenu menu in menus)
            {
                if (string.IsNullOrEmpty(menu.Module))
                {
                    Assert.NotEmpty(menu.Children);
                    CollectModules(menu.Children, modules);
                }
                else
                {
                    modules.Add(menu.Module);
                }
            }
        }

        [Fact]
        public void EveryMenuModuleIsLoadableFromThe2018Entry()
        {
            ModelYearModule yearModule = Read<ModelYearModule>("config/2018/modules.config").Find(item => item.Year == 2018);
            List<string> modules = new List<string>();
            CollectModules(Read<ModelMenu>("config/Menu.config"), modules);

            Assert.Contains("yhsc", modules);
            Assert.Contains("snsj", modules);
            foreach (string module in modules)
            {
                // Every leaf module except yhsc needs a ModuleDirect entry in the 2018 entry; the
                // module name is used as the failure message.
                Assert.True(module == "yhsc" || yearModule.ModuleDirect.Exists(item => item.Name == module), module);
            }
            foreach (ModelYearModuleDirect module in yearModule.ModuleDirect)
            {
                // Each module's assembly must be listed among the entry's ExternalAssemblies.
                Assert.Contains(module.ExternalAssembly, yearModule.ExternalAssemblies);
            }
        }

        [Fact]
        public void MenuIsLimitedByAccountTypeAndRegionCode()
        {
            // Lists in attributes are space-separated. Node b has no limits, and node c has
            // neither a module nor children.
            string xml = "<ArrayOfModelMenu><ModelMenu name=\"a\" module=\"a\" type=\"1\" dqdm=\"110000 120000\" /><ModelMenu name=\"b\" module=\"b\" /><ModelMenu name=\"c\" /></ArrayOfModelMenu>";
            List<ModelMenu> menus = XmlSerializerHelper.XmlToObject<List<ModelMenu>>(xml, null);

            Assert.True(menus[0].IsAllowed(1, "120000"));
            Assert.False(menus[0].IsAllowed(2, "120000"));
            Assert.False(menus[0].IsAllowed(1, "130000"));
            // With no type or dqdm attribute, both arrays stay null, so any type passes, and even
            // a null code passes.
            Assert.True(menus[1].IsAllowed(2, null));
            // A node without child elements still gets an empty Children list, not null.
            Assert.Empty(menus[2].Children);
        }
    }
}
