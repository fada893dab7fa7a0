/*
 * Turns a year and module name into a new control instance. A modules.config XML file lists, per
 * year, the external assemblies and each module's name, assembly and class path. The first call,
 * and any call with a different year, reloads that list and loads every listed assembly from the
 * application folder; later calls for the same year reuse both. One lazily created instance holds
 * this cache.
 */
using Beldevo.Year_2018_Rep.Configuration.model;
using Beldevo.Year_2018_Rep.Unity;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2018_Rep.General
{
    /// <summary>
    /// 负责各个模块的加载，单例模式
    /// </summary>
    public class ModuleHelper
    {
        private string modulePath;

        private static ModuleHelper _Instance;
        public static ModuleHelper Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new ModuleHelper();
                }
                return _Instance;
            }
        }

        private ILog log = LogManager.GetLogger(typeof(ModuleHelper));

        /// <summary>
        /// 已加载的年度
        /// </summary>
        private int year;
        /// <summary>
        /// Map and assemblies for the year held in year; year starts at 0, so the first LoadModule
        /// call always loads.
        /// </summary>
        private ModelYearModule yearModule;
        private Dictionary<string, Assembly> loadedAssemblies;
        

        private ModuleHelper()
        {
        }

        /// <summary>
        /// 加载年度模块文件
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        private ModelYearModule LoadYearModules(int year)
        {
            this.modulePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format(@"config/{0}/modules.config", 2018));
            if (!File.Exists(this.modulePath))
            {
                throw new FileNotFoundException("文件不存在:" + modulePath);
            }

            string configText = File.ReadAllText(modulePath);
            List<ModelYearModule> yearModules = XmlSerializerHelper.XmlToObject<List<ModelYearModule>>(configText, null);
            // Returns null when the file has no entry for the requested year.
            return yearModules.Find(item => item.Year == year);
        }

        /// <summary>
        /// 加载组件
        /// </summary>
        /// <param name="_yearModule"></param>
        /// <returns></returns>
        private Dictionary<string, Assembly> LoadAssembly(ModelYearModule _yearModule)
        {
            Dictionary<string, Assembly> assemblies = new Dictionary<string, Assembly>();
            string assemblyPath = string.Empty;
            for (int i = 0; i < _yearModule.ExternalAssemblies.Count; i++)
            {
                assemblyPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _yearModule.ExternalAssemblies[i]);
                if (File.Exists(assemblyPath))
                {
                    // Keys are the paths as written in the config, matching the ExternalAssembly
                    // value each module uses for lookup; a path listed twice makes Add throw.
                    assemblies.Add(_yearModule.ExternalAssemblies[i], Assembly.LoadFrom(assemblyPath));
                }
                else
                {
                    throw new FileLoadException("找不到组件" + assemblyPath);
                }
            }
            return assemblies;
        }

        /// <summary>
        /// 根据年度和模块加载模块
        /// </summary>
        /// <param name="year"></param>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        public Control LoadModule(int year, string moduleName)
        {
            //如果年度不一样则重新加载
            if (year != this.year)
            {
                // Both caches are cleared before reloading; if loading throws, year keeps its old
                // value, so the next call for this year tries again.
                this.yearModule = null;
                this.loadedAssemblies = null;
                this.yearModule = LoadYearModules(year);
                this.loadedAssemblies = LoadAssembly(yearModule);
                this.year = year;
            }
            // Names must match exactly; an unknown name returns null without any message.
            ModelYearModuleDirect module = yearModule.ModuleDirect.Find(sub => sub.Name == moduleName);
            if (module != null)
            {
                try
                {
                    // GetType returns null for an unknown class path and the indexer throws for an
                    // unlisted assembly; both, like a failing constructor, end in the catch. The
                    // as cast yields null for a type that is not a ContentControl.
                    return Activator.CreateInstance(loadedAssemblies[module.ExternalAssembly].GetType(module.ClassPath)) as ContentControl;
                }
                catch (Exception ex)
                {  
                    // The error is shown and logged, then the method falls through to return null.
                    MessageBox.Show("模块未打开，查看是否缺少当前工作模块");
                    log.Error("模块未打开，查看是否缺少当前工作模块", ex);
                }
            }
            return null;
        }
    }
}
