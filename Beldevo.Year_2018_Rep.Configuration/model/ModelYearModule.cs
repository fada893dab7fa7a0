/*
 * The shape of one year's entry in modules.config: the assemblies to load and, for each module
 * name, the assembly and class that implement it. ConfigTests expects each module's
 * ExternalAssembly to appear in ExternalAssemblies.
 */
using System.Collections.Generic;

namespace Beldevo.Year_2018_Rep.Configuration.model
{
    /// <summary>
    /// 年度模块配置（config/年度/modules.config）
    /// </summary>
    public class ModelYearModule
    {
        public int Year { get; set; }

        /// <summary>
        /// 外部组件，相对程序目录的路径
        /// </summary>
        public List<string> ExternalAssemblies { get; set; }

        public List<ModelYearModuleDirect> ModuleDirect { get; set; }
    }

    /// <summary>
    /// 模块：名称、所在组件与类名
    /// </summary>
    public class ModelYearModuleDirect
    {
        public string Name { get; set; }
        public string ExternalAssembly { get; set; }
        public string ClassPath { get; set; }
    }
}
