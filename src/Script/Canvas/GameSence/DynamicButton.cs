using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 事件紧急按钮
/// </summary>
public class DynamicButton : MonoBehaviour
{
    public Text text;
    // Start is called before the first frame update
    void Awake()
    {
        text = GetComponentInChildren<Text>();
    }

    /// <summary>
    /// Work events use their own text format; every other type goes through ToStringEvent.
    /// </summary>
    public void OnUpdate(GameEventInfo info)
    {
        if (!this)
        {
            return;
        }
        if (info.type == GameEventInfo.Type.work)
        {
            text.text = info.ToStringWorkEvent();
        }
        else
        {
            text.text = info.ToStringEvent();
        }
    }
}
