/*
 * Base class for the eat, work and rest menu buttons. Subclasses set Type in Awake, and Start then
 * builds a menu object, collects the events of that type that the current role allows, and creates
 * a MenuChildButton table for them. Each click toggles the table's visibility and refreshes every
 * collected event's coefficient, and subclasses also close their sibling menus.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 感染事件菜单基类
/// </summary>
public abstract class EventButtonObject : MonoBehaviour
{
    /// <summary>
    /// Set by subclasses in Awake, which runs before Start reads it to filter events.
    /// </summary>
    private GameEventInfo.Type type;
    public virtual GameEventInfo.Type Type { get => type; set => type = value; }
    public Sprite normal;
    public Sprite pressed;
    public AskWindow askWindow;
    [HideInInspector]
    public Button button;

    public MenuChildButton table;
    public GameObject menuChild;
    public GameObject buttonChild;
    [HideInInspector]
    public RectTransform rectTransform;
    public List<GameEventInfo> Infos;
    public Vector2 position = new Vector2(0, 0);

    protected virtual void Awake() { }

    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(delegate {
            Click();
        });

        // Must be assigned before CreateMenu, which reads its sizeDelta.
        rectTransform = GetComponent<RectTransform>();

        CreateMenu(out menuChild, position);
        Infos = new List<GameEventInfo>();
        foreach (var info in GameInfo.EventInfos)
        {
            if (info.type == type)
            {
                if(type == GameEventInfo.Type.work)
                {
                    foreach (var id in GameInfo.Role.WorkIds)
                    {
                        // Events match on their id modulo 1000, so event id 2005 matches role id
                        // 5; a role id listed twice adds the event twice.
                        if (info.id % 1000 == id)
                        {
                            Infos.Add(info);
                        }
                    }
                }else if(type == GameEventInfo.Type.eat)
                {
                    foreach (var id in GameInfo.Role.EatIds)
                    {
                        if (info.id % 1000 == id)
                        {
                            Infos.Add(info);
                        }
                    }
                }else if(type == GameEventInfo.Type.rest)
                {
                    foreach (var id in GameInfo.Role.RestIds)
                    {
                        if (info.id % 1000 == id)
                        {
                            Infos.Add(info);
                        }
                    }
                }
                else
                {
                    Infos.Add(info);
                }
            }
        }
        // With no matching events table stays null, which Click and the sibling buttons check
        // before use.
        if (Infos.Count > 0)
        {
            table = new MenuChildButton(menuChild.transform, transform.parent, buttonChild, Infos.Count,3);
            table.Init(Infos, askWindow);
        }
    }

    public virtual void Click()
    {
        if (!this)
        {
            return;
        }
        if (table != null)
        {
            table.IsHide = !table.IsHide;
        }

        foreach (var item in Infos)
        {
            // Runs on every click, whether the table is being shown or hidden.
            item.SetCoefficient();
        }
    }

    public void CreateMenu(out GameObject menu, Vector2 position)
    {
        menu = Instantiate(menuChild);
        menu.transform.SetParent(transform);
        var menuRect = menu.GetComponent<RectTransform>();
        // Anchors and pivot share the same normalized point, and the y offset of one button height
        // places the menu just above that point.
        menuRect.anchorMax = position;
        menuRect.anchorMin = position;
        menuRect.pivot = position;
        menuRect.anchoredPosition = new Vector2(0, rectTransform.sizeDelta.y);
    }
}
