/*
 * Work menu button: tags itself with the work event type before the base Start filters events, and
 * on click closes the rest and eat menus.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 工作菜单按钮
/// </summary>
public class WorkButton : EventButtonObject
{
    public EatButton eat;
    public RestButton rest;

    protected override void Awake()
    {
        Type = GameEventInfo.Type.work;
        base.Awake();
    }

    public override void Click()
    {
        base.Click();
        if(rest.table != null)
        {
            rest.table.IsHide = true;
        }
        if(eat.table != null)
        {
            eat.table.IsHide = true;
        }
    }
}
