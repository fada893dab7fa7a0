/*
 * Builds WPF menu items from the menu tree in config/Menu.config, skipping nodes not allowed for
 * the account type and DQDM. A node with a module becomes a clickable item bound to the given
 * command, with the module name as its parameter. A node without one becomes a submenu filled by
 * recursion.
 */
using Beldevo.Year_2018_Rep.Configuration.model;
using Beldevo.Year_2018_Rep.Unity;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;

namespace Beldevo.Year_2018_Rep.General
{
    /// <summary>
    /// 根据 config/Menu.config 生成菜单
    /// </summary>
    public class MenuHelper
    {
        /// <summary>
        /// 生成菜单：按账套类型和地区代码筛选，叶子菜单执行命令并传入模块名称
        /// </summary>
        public static void InitMenus(ItemsControl parent, int type, RelayCommand<string> command, List<ModelMenu> menus, string dqdm)
        {
            // Top-level callers pass null to read the file; recursive calls pass a node's Children
            // instead.
            if (menus == null)
            {
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"config/Menu.config");
                menus = XmlSerializerHelper.XmlToObject<List<ModelMenu>>(File.ReadAllText(file), null);
            }
            foreach (ModelMenu item in menus)
            {
                if (!item.IsAllowed(type, dqdm))
                {
                    continue;
                }
                MenuItem menuItem = new MenuItem();
                menuItem.Header = item.Name;
                if (string.IsNullOrEmpty(item.Module))
                {
                    InitMenus(menuItem, type, command, item.Children, dqdm);
                }
                else
                {
                    menuItem.Command = command;
                    menuItem.CommandParameter = item.Module;
                }
                parent.Items.Add(menuItem);
            }
        }
    }
}
