/*
 * Rest menu button: tags itself with the rest event type before the base Start filters events, and
 * on click closes the eat and work menus.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 娱乐菜单按钮
/// </summary>
public class RestButton : EventButtonObject
{
    public WorkButton work;
    public EatButton eat;
    protected override void Awake()
    {
        Type = GameEventInfo.Type.rest;
        base.Awake();
    }

    public override void Click()
    {
        base.Click();
        if (eat.table != null)
        {
            eat.table.IsHide = true;
        }
        if (work.table != null)
        {
            work.table.IsHide = true;
        }
    }
}
