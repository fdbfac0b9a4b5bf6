/*
 * changeMenu shows every menu whose name matches and hides all others; a name matching none hides
 * them all.
 */
using UnityEngine;

/// <summary>
/// 菜单管理
/// </summary>
public class MenuManager : SingletonMono<MenuManager>
{
    public GameObject[] menus;

    /// <summary>
    /// 显示名为name的菜单，隐藏其他菜单
    /// </summary>
    public void changeMenu(string name)
    {
        foreach (var menu in menus)
        {
            menu.SetActive(menu.name == name);
        }
    }
}
