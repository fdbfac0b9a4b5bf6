/*
 * Holds a playable role read from one table row: difficulty, name, description, a min/max range
 * for each starting stat and resource, and lists of allowed event, eat, rest and work ids. The
 * menu buttons filter events by these lists, matching each event id modulo 1000. A role whose row
 * is missing keeps id 0 and converts to false.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 职业
/// </summary>
public class Role
{
    public int id; //职业ID
    public int difficulty; //难度
    public string name; //名称
    public string text; //描述
    public int healthMin; //初始健康值浮动下限
    public int healthMax; //初始健康值浮动上限
    public int hungerMin; //初始饥饿值浮动下限
    public int hungerMax; //初始饥饿值浮动上限
    public int moodMin; //初始心情值浮动下限
    public int moodMax; //初始心情值浮动上限
    public int moneyMin; //初始余额下限
    public int moneyMax; //初始余额上限
    public int foodMin; //初始食物下限
    public int foodMax; //初始食物上限
    public int masksMin; //初始口罩下限
    public int masksMax; //初始口罩上限
    public int masksStockMin; //初始口罩库存下限
    public int masksStockMax; //初始口罩库存上限
    public int masksMoneyMin; //初始口罩价格基准下限
    public int masksMoneyMax; //初始口罩价格基准上限
    /// <summary>
    /// Parsed from '|'-separated cells, so "5|12" gives the ids 5 and 12.
    /// </summary>
    private LinkedList<int> eventIds; //触发事件ID范围
    private LinkedList<int> eatIds; //饮食ID范围
    private LinkedList<int> restIds; //娱乐ID范围
    private LinkedList<int> workIds; //工作ID范围
    private LinkedList<int> underMoods; //心情降低时事件ID范围
    private LinkedList<int> quarantines; //隔离时事件范围ID
    /// <summary>
    /// Both flags start false; the constructor does not set them.
    /// </summary>
    public bool isUnderMood; //心情低落标志位
    public bool isQuarantine; //隔离标志位

    /// <summary>
    /// 触发事件ID范围
    /// </summary>
    public LinkedList<int> EventIds
    {
        get => eventIds; set
        {
            eventIds = value;
        }
    }

    /// <summary>
    /// 工作ID范围
    /// </summary>
    public LinkedList<int> WorkIds
    {
        get => workIds; set
        {
            workIds = value;
        }
    }

    /// <summary>
    /// 心情降低时事件ID范围
    /// </summary>
    public LinkedList<int> UnderMoods
    {
        get => underMoods; set
        {
            underMoods = value;
        }
    }

    /// <summary>
    /// 隔离时事件范围ID
    /// </summary>
    public LinkedList<int> Quarantines
    {
        get => quarantines; set
        {
            quarantines = value;
        }
    }

    /// <summary>
    /// 饮食ID范围
    /// </summary>
    public LinkedList<int> EatIds
    {
        get => eatIds; set
        {
            eatIds = value;
        }
    }

    /// <summary>
    /// 娱乐ID范围
    /// </summary>
    public LinkedList<int> RestIds
    {
        get => restIds; set
        {
            restIds = value;
        }
    }

    /// <summary>
    /// 构建职业
    /// </summary>
    /// <param name="csv"></param>
    /// <param name="id"></param>
    public Role(Csv csv, int id)
    {
        // A missing row returns early, leaving id 0, the numbers at 0 and every id list null, so
        // the bool conversion reports the role invalid.
        var info = csv.Read(id);
        if (info == null)
        {
            return;
        }
        this.id = info["ID"];
        difficulty = info["难度"];
        name = info["职业"];
        text = info["职业介绍"];
        healthMin = info["初始健康值浮动下限"];
        healthMax = info["初始健康值浮动上限"];
        hungerMin = info["初始饥饿值浮动下限"];
        hungerMax = info["初始饥饿值浮动上限"];
        moodMin = info["初始心情值浮动下限"];
        moodMax = info["初始心情值浮动上限"];
        moneyMin = info["初始余额下限"];
        moneyMax = info["初始余额上限"];
        foodMin = info["初始食物下限"];
        foodMax = info["初始食物上限"];
        masksMin = info["初始口罩下限"];
        masksMax = info["初始口罩上限"];
        // Each assignment converts the cell through Csv.String, so an empty or non-numeric bound
        // becomes 0.
        masksStockMax = info["初始口罩库存上限"];
        masksStockMin = info["初始口罩库存下限"];
        masksMoneyMax = info["初始口罩价格基准上限"];
        masksMoneyMin = info["初始口罩价格基准下限"];
        // These go through the LinkedList<int> conversion, so an empty cell yields a list holding
        // one 0.
        EventIds = info["触发事件ID范围"];
        WorkIds = info["工作id范围"];
        EatIds = info["饮食id范围"];
        RestIds = info["娱乐id范围"];
        // The mood and quarantine lists are not read from the table and start empty.
        UnderMoods = new LinkedList<int>();
        Quarantines = new LinkedList<int>();
    }

    /// <summary>
    /// 判断职业有效性，ID为0无效
    /// </summary>
    /// <param name="self"></param>
    public static implicit operator bool(Role self)
    {
        // Expects a non-null instance, since it reads self.id directly.
        if (self.id == 0)
        {
            return false;
        }
        return true;
    }
}
