/*
 * Builds and drives a submenu of event buttons. The constructor moves the content panel under the
 * given parent, clones the button prefab count times into a grid filled row by row, and hides the
 * panel. Init then labels button i with event i's name and makes its click hide the submenu and
 * open the ask window for that event. Init reads infos by button index, so infos needs at least as
 * many entries as there are buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 菜单按钮的子菜单，每个事件一个按钮
/// </summary>
public class MenuChildButton
{
    private Transform content;

    private List<GameObject> buttons = new List<GameObject>();

    /// <summary>
    /// 子菜单是否隐藏
    /// </summary>
    public bool IsHide
    {
        get => !content.gameObject.activeSelf;
        set => content.gameObject.SetActive(!value);
    }

    /// <summary>
    /// 在content下创建count个按钮，每行columns个，开始时隐藏
    /// </summary>
    /// <param name="content">子菜单</param>
    /// <param name="parent">画布，子菜单移到其下以显示在其他按钮之上</param>
    /// <param name="button">按钮预制体</param>
    /// <param name="count">按钮数量</param>
    /// <param name="columns">每行按钮数量</param>
    public MenuChildButton(Transform content, Transform parent, GameObject button, int count, int columns)
    {
        this.content = content;
        content.SetParent(parent);
        var size = button.GetComponent<RectTransform>().sizeDelta;
        for (int i = 0; i < count; i++)
        {
            var child = Object.Instantiate(button);
            child.transform.SetParent(content);
            // Column is i % columns and row is i / columns, with rows going down; e.g. columns 3
            // and size 100x40 put button 4 at (100, -40).
            child.GetComponent<RectTransform>().anchoredPosition = new Vector2(i % columns * size.x, -(i / columns) * size.y);
            buttons.Add(child);
        }
        IsHide = true;
    }

    /// <summary>
    /// 按钮i显示事件i的名称，点击时关闭子菜单并询问是否进行该事件
    /// </summary>
    public void Init(List<GameEventInfo> infos, AskWindow askWindow)
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            // The loop index is shared by all iterations, so each listener captures this
            // per-iteration copy to open its own event.
            var info = infos[i];
            buttons[i].GetComponentInChildren<Text>().text = info.name;
            buttons[i].GetComponent<Button>().onClick.AddListener(delegate {
                IsHide = true;
                askWindow.Ask(info);
            });
        }
    }
}
