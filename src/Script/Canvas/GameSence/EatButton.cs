/*
 * Eat menu button: tags itself with the eat event type before the base Start filters events, and
 * on click closes the rest and work menus.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 饮食菜单按钮
/// </summary>
public class EatButton : EventButtonObject
{
    public RestButton rest;
    public WorkButton work;

    protected override void Awake()
    {
        Type = GameEventInfo.Type.eat;
        base.Awake();
    }

    public override void Click()
    {
        base.Click();
        if (rest.table != null)
        {
            rest.table.IsHide = true;
        }
        if (work.table != null)
        {
            work.table.IsHide = true;
        }
    }
}
