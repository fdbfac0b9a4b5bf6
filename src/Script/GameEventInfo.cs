/*
 * Holds one playable event read from a CSV row: its kind, its text and its changes to the player's
 * values. A random coefficient scales every change, both when Execute applies them to the static
 * GameInfo and when the work text shows the income. Execute also advances the clock and records
 * this event as the newest one.
 */
using UnityEngine;

/// <summary>
/// 事件，玩家可以进行的工作、饮食、娱乐
/// </summary>
public class GameEventInfo
{
    public int id;

    public Type type;

    public string name;

    public string text;

    public int hours;

    public int health;

    public int hunger;

    public int mood;

    public int money;

    public int food;

    public int masks;

    /// <summary>
    /// The default of 1 makes Scale return each value unchanged until SetCoefficient is called.
    /// </summary>
    public float coefficient = 1;

    /// <summary>
    /// 事件，ID的千位为类型：1工作，2饮食，3娱乐
    /// </summary>
    /// <param name="csv"></param>
    /// <param name="id"></param>
    public GameEventInfo(Csv csv, int id)
    {
        var info = csv.Read(id);
        this.id = info["ID"];
        // The thousands digit gives the kind: 1001 / 1000 - 1 = 0, which is work, and 2001 gives
        // 1, which is eat.
        type = (Type)(this.id / 1000 - 1);
        name = info["事件名称"];
        text = info["事件文本"];
        hours = info["耗时"];
        health = info["健康值变化"];
        hunger = info["饥饿值变化"];
        mood = info["心情值变化"];
        money = info["余额变化"];
        food = info["食物变化"];
        masks = info["口罩数量变化"];
    }

    /// <summary>
    /// 刷新变化系数，具有±浮动
    /// </summary>
    public void SetCoefficient()
    {
        // The result lies between 0.5 and 1.5, so a change of -10 becomes roughly -5 to -15.
        coefficient = 1 + Random.Range(-0.5f, 0.5f);
    }

    /// <summary>
    /// 按变化系数计算的变化
    /// </summary>
    public int Scale(int value)
    {
        // Math.Round rounds halves to the even number: -10 × 1.25 = -12.5 gives -12.
        return (int)System.Math.Round(value * coefficient);
    }

    /// <summary>
    /// 进行事件：改变各属性，时间流逝
    /// </summary>
    public void Execute()
    {
        GameInfo.Health += Scale(health);
        GameInfo.Hunger += Scale(hunger);
        GameInfo.Mood += Scale(mood);
        GameInfo.Money += Scale(money);
        GameInfo.Food += Scale(food);
        GameInfo.Masks += Scale(masks);
        // The clock advances only after all six values have changed.
        GameInfo.Date += hours;
        GameInfo.NewEvent = this;
    }

    public string ToStringEvent()
    {
        return name + "：" + text;
    }

    public string ToStringWorkEvent()
    {
        // The income is scaled again with the current coefficient, so it matches what Execute
        // added only if SetCoefficient has not been called in between.
        return ToStringEvent() + "，收入" + Scale(money);
    }

    /// <summary>
    /// 事件类型
    /// </summary>
    public enum Type
    {
        work,
        eat,
        rest
    }
}
