using UnityEngine;

/// <summary>
/// 窗口
/// </summary>
public class WindowObject : MonoBehaviour
{
    /// <summary>
    /// 窗口是否隐藏
    /// </summary>
    public bool IsHide
    {
        get => !gameObject.activeSelf;
        set => gameObject.SetActive(!value);
    }
}
