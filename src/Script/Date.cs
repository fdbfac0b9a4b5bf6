/// <summary>
/// 游戏时间，以小时计
/// </summary>
public struct Date
{
    private int hours;

    /// <summary>
    /// 第day天hour点
    /// </summary>
    public Date(int day, int hour)
    {
        hours = day * 24 + hour;
    }

    /// <summary>
    /// 天数
    /// </summary>
    public int Day { get => hours / 24; }

    /// <summary>
    /// 小时，0-23
    /// </summary>
    public int Hour { get => hours % 24; }

    public static Date operator +(Date self, int hour)
    {
        return new Date(0, self.hours + hour);
    }

    public static Date operator -(Date self, Date other)
    {
        return new Date(0, self.hours - other.hours);
    }

    /// <summary>
    /// 总小时数
    /// </summary>
    public static implicit operator int(Date self)
    {
        return self.hours;
    }
}
