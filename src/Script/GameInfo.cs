/*
 * Holds the state of one game session in static fields behind properties, and publishes every
 * change through static events that UI code subscribes to. Bounded setters clamp the value first,
 * then invoke the event with the clamped value, then store it, so a handler reading the property
 * still sees the old value. Init resets the fields directly without raising events and then
 * removes every subscriber, so it must run before components subscribe. The Date setter also fires
 * OnEverday for each step it passes whose Hour is 8.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对游戏中各个可变属性进行的封装，以包含不同游戏局各自的信息
/// </summary>
public static class GameInfo
{
    #region 事件

    public delegate void OnChangeInt(int value);

    public delegate void OnChangeString(string value);

    public delegate void OnChangeEvent(GameEventInfo value);

    public delegate void OnChangeNews(NewsInfo value);

    public delegate void OnChangeDate(Date value);

    public delegate void OnEvent();

    /// <summary>
    /// 健康值变化时触发
    /// </summary>
    public static event OnChangeInt OnHealth;

    /// <summary>
    /// 健康值上限变化时触发
    /// </summary>
    public static event OnChangeInt OnHealthMax;

    /// <summary>
    /// 饥饿槽变化时触发
    /// </summary>
    public static event OnChangeInt OnHunger;

    /// <summary>
    /// 饥饿槽上限变化时触发
    /// </summary>
    public static event OnChangeInt OnHungerMax;

    /// <summary>
    /// 心情值变化时触发
    /// </summary>
    public static event OnChangeInt OnMood;

    /// <summary>
    /// 心情值上限变化时触发
    /// </summary>
    public static event OnChangeInt OnMoodMax;

    /// <summary>
    /// 余额变化时触发
    /// </summary>
    public static event OnChangeInt OnMoney;

    /// <summary>
    /// 食物数量变化时触发
    /// </summary>
    public static event OnChangeInt OnFood;

    /// <summary>
    /// 口罩数量变化时触发
    /// </summary>
    public static event OnChangeInt OnMasks;

    /// <summary>
    /// 口罩价格变化时触发
    /// </summary>
    public static event OnChangeInt OnMasksMoney;

    /// <summary>
    /// 口罩库存变化时触发
    /// </summary>
    public static event OnChangeInt OnMasksStock;

    /// <summary>
    /// 出门次数增加时触发
    /// </summary>
    public static event OnChangeInt OnOuts;

    /// <summary>
    /// 危险区域出门次数增加时触发
    /// </summary>
    public static event OnChangeInt OnDangerOuts;

    /// <summary>
    /// 时间增加时触发
    /// </summary>
    public static event OnChangeDate OnDate;

    /// <summary>
    /// 危险区域事件发生时间更改时触发
    /// </summary>
    public static event OnChangeDate OnDangerOutsDate;

    /// <summary>
    /// 有新事件发生时触发
    /// </summary>
    public static event OnChangeEvent OnNewEvent;

    /// <summary>
    /// 有新新闻时触发
    /// </summary>
    public static event OnChangeNews OnNewNews;

    /// <summary>
    /// 每天8点触发
    /// </summary>
    public static event OnEvent OnEverday;

    /// <summary>
    /// 发送提示
    /// </summary>
    public static event OnChangeString OnPrompt;
    #endregion

    #region 属性
    /// <summary>
    /// 健康值
    /// </summary>
    public static int Health
    {
        get => health;
        set
        {
            // Bounded to 0..HealthMax; lowering HealthMax later does not change the stored health
            // until the next assignment.
            int v = value;
            if (v > HealthMax)
            {
                v = HealthMax;
            }
            else if (v < 0)
            {
                v = 0;
            }
            // Listeners receive the clamped value before it is stored, so reading Health inside a
            // handler returns the previous value.
            OnHealth?.Invoke(v);
            health = v;
        }
    }

    /// <summary>
    /// 健康值上限
    /// </summary>
    public static int HealthMax
    {
        get => healthMax; set
        {
            // Not bounded and not reapplied to Health.
            OnHealthMax?.Invoke(value);
            healthMax = value;
        }
    }

    /// <summary>
    /// 饥饿值
    /// </summary>
    public static int Hunger
    {
        get => hunger; set
        {
            // Hunger and Mood follow the same rule as Health, each bounded by its own maximum.
            int v = value;
            if (v > HungerMax)
            {
                v = HungerMax;
            }
            else if (v < 0)
            {
                v = 0;
            }
            OnHunger?.Invoke(v);
            hunger = v;
        }
    }

    /// <summary>
    /// 饥饿值上限
    /// </summary>
    public static int HungerMax
    {
        get => hungerMax; set
        {
            OnHungerMax?.Invoke(value);
            hungerMax = value;
        }
    }

    /// <summary>
    /// 心情值
    /// </summary>
    public static int Mood
    {
        get => mood; set
        {
            int v = value;
            if (v > MoodMax)
            {
                v = MoodMax;
            }
            else if (v < 0)
            {
                v = 0;
            }
            OnMood?.Invoke(v);
            mood = v;
        }
    }

    /// <summary>
    /// 心情值上限
    /// </summary>
    public static int MoodMax
    {
        get => moodMax; set
        {
            OnMoodMax?.Invoke(value);
            moodMax = value;
        }
    }

    /// <summary>
    /// 口罩数量
    /// </summary>
    public static int Masks
    {
        get => masks; set
        {
            int v = value;
            // Mask count is held in 0..999, so assigning 1000 stores and reports 999.
            if (v > 999)
            {
                v = 999;
            }
            else if (v < 0)
            {
                v = 0;
            }
            OnMasks?.Invoke(v);
            masks = v;
        }
    }



    /// <summary>
    /// 口罩价格
    /// </summary>
    public static int MasksMoney
    {
        get => masksMoney; set
        {
            // Price and stock are both held in 0..9999.
            int v = value;
            if (v > 9999)
            {
                v = 9999;
            }
            else if (v < 0)
            {
                v = 0;
            }
            OnMasksMoney?.Invoke(v);
            masksMoney = v;
        }
    }

    /// <summary>
    /// 获取口罩价格，具有±浮动
    /// </summary>
    public static int GetMasksMoney { get => (int)(MasksMoney * (1 - masksMoneyFloating) + 0.5f); }

    /// <summary>
    /// 刷新口罩价格的浮动
    /// </summary>
    public static void SetMasksMoneyFloating()
    {
        // The factor is drawn from -0.5 to 0.5, and GetMasksMoney charges MasksMoney times (1 -
        // factor), rounded half up by adding 0.5 and truncating: with MasksMoney 10, a factor of
        // 0.2 gives 8.5 → 8 and -0.5 gives 15.5 → 15. Until this is called again the factor keeps
        // its last value, which is 0 after Init.
        masksMoneyFloating = UnityEngine.Random.Range(-0.5f, 0.5f);
    }



    /// <summary>
    /// 口罩库存
    /// </summary>
    public static int MasksStock
    {
        get => masksStock; set
        {
            int v = value;
            if (v > 9999)
            {
                v = 9999;
            }
            else if (v < 0)
            {
                v = 0;
            }
            OnMasksStock?.Invoke(v);
            masksStock = v;
        }
    }

    /// <summary>
    /// 余额
    /// </summary>
    public static int Money
    {
        get => money; set
        {
            int v = value;
            // Money is held in 0..99999, so a charge that would go negative stores 0 instead.
            if (v > 99999)
            {
                v = 99999;
            }
            else if (v < 0)
            {
                v = 0;
            }
            OnMoney?.Invoke(v);
            money = v;
        }
    }

    /// <summary>
    /// 食物数量
    /// </summary>
    public static int Food
    {
        get => food; set
        {
            int v = value;
            if (v > 99999)
            {
                v = 99999;
            }
            else if (v < 0)
            {
                v = 0;
            }
            OnFood?.Invoke(v);
            food = v;
        }
    }

    /// <summary>
    /// 出门次数
    /// </summary>
    public static int Outs
    {
        get => outs; set
        {
            // Outs and DangerOuts are stored unbounded, and the event fires with the raw value.
            OnOuts?.Invoke(value);
            outs = value;
        }
    }

    /// <summary>
    /// 危险区域出门次数
    /// </summary>
    public static int DangerOuts
    {
        get => dangerOuts;
        set
        {
            OnDangerOuts?.Invoke(value);
            dangerOuts = value;
        }
    }

    /// <summary>
    /// 游戏经过的时间
    /// </summary>
    public static Date Date
    {
        get => date; set
        {
            OnDate?.Invoke(value);
            // OnDate fires first with the target value; s is the difference between the new and
            // old date, and the loop steps a copy forward by adding 1, s times.
            Date m = date, s = value - m;

            for (int i = 0; i < s; i++)
            {
                m = m + 1;

                // At each step whose Hour is 8 the stored date moves to that step before OnEverday
                // fires, so handlers read that moment; a zero or negative difference fires
                // nothing.
                if (m.Hour == 8)
                {
                    date = m;
                    OnEverday?.Invoke();
                }
            }
            // The final value replaces any intermediate date set during the loop.
            date = value;
        }
    }

    /// <summary>
    /// 最近一个事件，用于界面刷新最近一个事件按钮
    /// </summary>
    public static GameEventInfo NewEvent
    {
        // NewEvent and NewNews pass the incoming value to listeners before storing it, with no
        // bounds.
        get => newEvent; set
        {
            OnNewEvent?.Invoke(value);
            newEvent = value;
        }
    }

    /// <summary>
    /// 最近一个新闻，用于界面刷新情报站
    /// </summary>
    public static NewsInfo NewNews
    {
        get => newNews; set
        {
            OnNewNews?.Invoke(value);
            newNews = value;
        }
    }

    /// <summary>
    /// 所有事件的列表，每次开始新的一局游戏都会清空并重新填充
    /// </summary>
    public static List<GameEventInfo> EventInfos { get => eventInfos; set => eventInfos = value; }

    /// <summary>
    /// 所有新闻的列表，每次开始新的一局游戏都会清空并重新填充
    /// </summary>
    public static List<NewsInfo> NewsInfos { get => newsInfos; set => newsInfos = value; }

    /// <summary>
    /// 职业
    /// </summary>
    public static Role Role { get => role; set => role = value; }

    /// <summary>
    /// 危险区域事件发生时间
    /// </summary>
    public static Date DangerOutsDate { get => dangerOutsDate; set
        {
            // Same ordering as the other setters: listeners get the new date while the property
            // still returns the old one.
            OnDangerOutsDate?.Invoke(value);
            dangerOutsDate = value;
        }
    }

    /// <summary>
    /// 游戏持续天数
    /// </summary>
    public static int EndDay { get => endDay; set => endDay = value; }
    #endregion

    /// <summary>
    /// 每次开始新的一局游戏时调用，填充信息并设置为默认值。
    /// </summary>
    public static void Init()
    {
        // Role is cleared here and must be assigned before components that read GameInfo.Role,
        // such as the menu buttons and RoleButton, start.
        role = null;
        // Backing fields are assigned directly so no change events fire during the reset; these
        // values replace the field initializers below, so money becomes 1000.
        health = 100;
        healthMax = 100;
        hunger = 100;
        hungerMax = 100;
        mood = 100;
        moodMax = 100;
        money = 1000;
        food = 1000;
        masks = 10;
        masksMoney = 10;
        masksMoneyFloating = 0;
        masksStock = 10;
        outs = 0;
        dangerOuts = 0;
        dangerOutsDate = default(Date);
        // The game clock restarts at new Date(0, 8), the same value the field initializer uses.
        date = new Date(0, 8);
        newEvent = null;
        newNews = null;
        eventInfos = new List<GameEventInfo>();
        newsInfos = new List<NewsInfo>();
        // Runs last, so every subscription made before Init is dropped and listeners must register
        // afterward.
        LogoutEvent();
    }

    /// <summary>
    /// 清空事件列表
    /// </summary>
    public static void LogoutEvent()
    {
        // Assigning null removes all handlers at once, which only code inside this class may do to
        // an event.
        OnHealth = null;
        OnHealthMax = null;
        OnHunger = null;
        OnHungerMax = null;
        OnMood = null;
        OnMoodMax = null;
        OnMoney = null;
        OnFood = null;
        OnMasks = null;
        OnMasksMoney = null;
        OnMasksStock = null;
        OnOuts = null;
        OnDangerOuts = null;
        OnDate = null;
        OnNewEvent = null;
        OnNewNews = null;
        OnDangerOutsDate = null;
        OnEverday = null;
        OnPrompt = null;
    }

    /// <summary>
    /// 发送一条提示
    /// </summary>
    public static void Prompt(string s)
    {
        // With no subscriber the prompt is silently dropped.
        OnPrompt?.Invoke(s);
    }

    #region 私有变量
    private static Role role;

    private static int health = 100;

    private static int healthMax = 100;

    private static int hunger = 100;

    private static int hungerMax = 100;

    private static int mood = 100;

    private static int moodMax = 100;

    private static int money = 1000000000; //测试

    private static int food = 1000000;

    private static int masks = 10;

    private static int masksMoney = 10;

    /// <summary>
    /// Price factor for GetMasksMoney; at 0 the price stays at MasksMoney, so 10 → 10.5 → 10.
    /// </summary>
    private static float masksMoneyFloating = 0;

    private static int masksStock = 10;

    private static int outs = 0;

    private static int dangerOuts = 0;

    /// <summary>
    /// Starts as default(Date), which Init also assigns.
    /// </summary>
    private static Date dangerOutsDate;

    private static Date date = new Date(0, 8);

    private static GameEventInfo newEvent;

    private static NewsInfo newNews;

    private static List<GameEventInfo> eventInfos = new List<GameEventInfo>();

    private static List<NewsInfo> newsInfos = new List<NewsInfo>();

    private static int endDay;
    #endregion

    /// <summary>
    /// Not touched by Init, so it keeps its value across sessions.
    /// </summary>
    public static int difficulty = 1;
}
