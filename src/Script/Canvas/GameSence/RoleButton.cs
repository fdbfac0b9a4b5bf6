/*
 * Labels the button with the current role's name at Start, so GameInfo.Role must be set by then,
 * and shows the linked window when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 职业按钮
/// </summary>
public class RoleButton : MonoBehaviour
{
    private Button button;
    private Text text;

    public WindowObject window; //对应窗口

    private void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(delegate {
            Click();
        });

        text = GetComponentInChildren<Text>();
        
        text.text = GameInfo.Role.name;
    }

    /// <summary>
    /// 显示自己对应的窗口
    /// </summary>
    public void Click()
    {
        if (!this)
        {
            return;
        }

        window.IsHide = false;
    }
}
