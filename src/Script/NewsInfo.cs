/*
 * Builds one news item from a table row: its text, trigger probability, minimum interval in days,
 * the changes it applies to each stat and resource, and a Target describing a follow-up action
 * with a variation for each stat. An id of 0 marks the item as invalid.
 */
using UnityEngine;

/// <summary>
/// 新闻
/// </summary>
public class NewsInfo
{
    public int id;

    public string name;

    public string text;

    public float probability;

    public int interval;

    public Date newDate;

    public int health;

    public int hunger;

    public int mood;

    public int money;

    public int food;

    public int masks;

    public float masksMoney;

    public int masksStock;

    public Target target;

    /// <summary>
    /// 新闻
    /// </summary>
    /// <param name="csv"></param>
    /// <param name="id"></param>
    public NewsInfo(Csv csv, int id)
    {
        // The id must exist in the table: a null row makes the first indexer below throw, and a
        // missing column throws KeyNotFoundException.
        var info = csv.Read(id);
        // Each cell converts through Csv.String to the field's type, so an unparsable number
        // becomes 0.
        this.id = info["ID"];
        name = info["事件名称"];
        text = info["事件文本"];
        probability = info["事件触发概率"];
        interval = info["最少事件触发间隔天数"];
        health = info["健康值变化"];
        mood = info["心情值变化"];
        hunger = info["饥饿值变化"];
        money = info["余额变化"];
        masks = info["口罩数量变化"];
        food = info["食物变化"];
        masksMoney = info["口罩价格变动"];
        masksStock = info["口罩库存变动"];
        // Target is a struct stored in a field, so its members are set in place on this instance.
        target.id = info["目标行为id"];
        target.food = info["目标行为食物资源变化属性值浮动"];
        target.money = info["目标行为余额资源变化属性值浮动"];
        target.mood = info["目标行为心情数值变化属性值浮动"];
        target.health = info["目标行为健康数值变化属性值浮动"];
        target.hunger = info["目标行为饥饿数值变化属性值浮动"];
    }

    /// <summary>
    /// 判断新闻有效性，ID为0无效
    /// </summary>
    /// <param name="self"></param>
    public static implicit operator bool(NewsInfo self)
    {
        // Expects a non-null instance, since it reads self.id directly.
        if (self.id == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 事件链
    /// </summary>
    public struct Target
    {
        public int id;

        public float food;

        public float money;

        public float mood;

        public float health;

        public float hunger;

        /// <summary>
        /// 判断事件链有效性，ID为0无效
        /// </summary>
        /// <param name="self"></param>
        public static implicit operator bool(Target self)
        {
            if (self.id == 0)
            {
                return false;
            }
            return true;
        }
    }
}
