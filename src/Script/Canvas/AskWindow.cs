/*
 * Shows one game event and asks whether to carry it out. Ask stores the event, writes its
 * description, hours and scaled stat changes into the text, and shows the window. The buttons
 * wired in Awake call Yes, which runs the stored event's Execute and hides the window, or No,
 * which only hides it. Ask must run before Yes so that info is set.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 询问是否进行事件的窗口
/// </summary>
public class AskWindow : WindowObject
{
    public Text text;
    public Button yes;
    public Button no;

    private GameEventInfo info;

    private void Awake()
    {
        yes.onClick.AddListener(delegate {
            Yes();
        });
        no.onClick.AddListener(delegate {
            No();
        });
    }

    /// <summary>
    /// 显示事件和它带来的变化，询问是否进行
    /// </summary>
    public void Ask(GameEventInfo info)
    {
        this.info = info;
        text.text = info.ToStringEvent() + "\n耗时" + info.hours + "小时，健康" + info.Scale(info.health)
            + "，饥饿" + info.Scale(info.hunger) + "，心情" + info.Scale(info.mood) + "，余额" + info.Scale(info.money)
            + "，食物" + info.Scale(info.food) + "，口罩" + info.Scale(info.masks);
        IsHide = false;
    }

    /// <summary>
    /// 进行事件并关闭窗口
    /// </summary>
    public void Yes()
    {
        // The bool conversion is false for a destroyed component, so a late click does nothing.
        if (!this)
        {
            return;
        }
        info.Execute();
        IsHide = true;
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void No()
    {
        if (!this)
        {
            return;
        }
        IsHide = true;
    }
}
