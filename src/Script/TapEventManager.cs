/*
 * Invokes TapEvent on every frame the left mouse button goes down; Awake creates an empty event
 * when none was assigned.
 */
using UnityEngine;
using UnityEngine.Events;

public class TapEventManager : MonoBehaviour
{
    public UnityEvent TapEvent; //组件有一个Tap事件

    private void Awake()
    {
        if (TapEvent == null)
        {
            TapEvent = new UnityEvent();
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            TapEvent.Invoke(); //按键按下调用的方法
        }
    }
}
