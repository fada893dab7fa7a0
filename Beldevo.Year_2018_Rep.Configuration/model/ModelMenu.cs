/*
 * One node of the menu tree that XmlSerializer reads from Menu.config. A node with a module is a
 * leaf; a node without one holds nested ModelMenu children.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Beldevo.Year_2018_Rep.Configuration.model
{
    /// <summary>
    /// 菜单项（config/Menu.config）
    /// </summary>
    public class ModelMenu
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// 模块名称，叶子菜单执行命令时传入
        /// </summary>
        [XmlAttribute("module")]
        public string Module { get; set; }

        /// <summary>
        /// 限定的账套类型，为空时不限
        /// </summary>
        [XmlAttribute("type")]
        public int[] Types { get; set; }

        /// <summary>
        /// 限定的地区代码，为空时不限
        /// </summary>
        [XmlAttribute("dqdm")]
        public string[] DQDMs { get; set; }

        [XmlElement("ModelMenu")]
        public List<ModelMenu> Children { get; set; }

        /// <summary>
        /// 该账套类型和地区代码是否显示此菜单
        /// </summary>
        public bool IsAllowed(int type, string dqdm)
        {
            // Both limits must pass. With Types {1} and DQDMs {"110000","120000"}, type 1 with
            // "120000" is shown, but type 2, or code "130000", is not.
            return (this.Types == null || Array.IndexOf(this.Types, type) >= 0)
                && (this.DQDMs == null || Array.IndexOf(this.DQDMs, dqdm) >= 0);
        }
    }
}
