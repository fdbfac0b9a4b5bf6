/*
 * Each subclass sets itself as Instance in Awake; a later instance replaces an earlier one.
 */
using UnityEngine;

/// <summary>
/// 单例基类，Instance为场景中的T
/// </summary>
public class SingletonMono<T> : MonoBehaviour where T : SingletonMono<T>
{
    public static T Instance { get; private set; }

    protected virtual void Awake()
    {
        Instance = (T)this;
    }
}
