/*
 * Checks the rules behind the game without a scene: CSV parsing, loading roles and news from the
 * shipped resource files, clamping in GameInfo, the daily event, the floating mask price and the
 * effect of an event. The assembly attribute turns off parallel test runs, because these tests and
 * the scene tests share the static GameInfo and EngineLoop state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    [Fact]
    public void CsvReadsCellsFromFileAndTextAsset()
    {
        // The text has a header, rows 1 and 2, a blank line and a line holding only a comma.
        // Length 2 shows that the last two are skipped, and "1|2" is a list separated by pipes.
        var text = "ID,名称,数,浮点,时间,列表\r\n1,甲,5,0.5,30,1|2\r\n\r\n,\r\n2,乙,6,1.5,8,3\r\n";
        var path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        // The file constructor and the TextAsset constructor must parse identically.
        foreach (var csv in new[] { new Csv(path), new Csv(new TextAsset { text = text }) })
        {
            var row = csv.Read(1);
            Assert.Equal(2, csv.Length);
            Assert.Equal("甲", (string)row["名称"]);
            Assert.Equal(5, (int)row["数"]);
            Assert.Equal(0.5f, (float)row["浮点"]);
            var date = (Date)row["时间"];
            // A time cell of 30 hours gives day 1, hour 6, since 30 / 24 = 1 and 30 % 24 = 6.
            Assert.Equal((1, 6), (date.Day, date.Hour));
            Assert.Equal(new[] { 1, 2 }, (List<int>)row["列表"]);
            Assert.Equal(new[] { 1, 2 }, (LinkedList<int>)row["列表"]);
            // Reading an ID that is absent gives null.
            Assert.Null(csv.Read(3));
        }
    }

    [Fact]
    public void RoleAndNewsLoadFromShippedFiles()
    {
        var roles = new Csv(Resources.Load<TextAsset>("Role"));
        var role = new Role(roles, 2);
        // Role converts to bool: true for a row that was found, false for the absent ID 9.
        Assert.True(role);
        Assert.Equal("程序员", role.name);
        Assert.Equal(new[] { 3, 4 }, role.WorkIds);
        Assert.Equal(new[] { 2, 3 }, role.EatIds);
        Assert.False(new Role(roles, 9));

        var news = new NewsInfo(new Csv(Resources.Load<TextAsset>("News")), 2);
        Assert.True(news);
        Assert.Equal(0.3f, news.probability);
        Assert.Equal(-0.1f, news.masksMoney);
        // The target is event 2001, which the thousands rule makes an eat event.
        Assert.Equal(2001, news.target.id);
        Assert.Null(Resources.Load<TextAsset>("Missing"));
    }

    [Fact]
    public void GameInfoClampsValues()
    {
        GameInfo.Init();
        GameInfo.Health = 150;
        GameInfo.Mood = -5;
        GameInfo.Masks = 1000;
        GameInfo.Money = 100000;
        GameInfo.MasksStock = -1;
        // The limits are 0 to 100 for health and mood, up to 999 masks, up to 99999 money, and no
        // stock below 0.
        Assert.Equal((100, 0, 999, 99999, 0), (GameInfo.Health, GameInfo.Mood, GameInfo.Masks, GameInfo.Money, GameInfo.MasksStock));
    }

    [Fact]
    public void DateFiresOnEverdayOncePerEightOClock()
    {
        GameInfo.Init();
        int days = 0;
        GameInfo.OnEverday += () => days++;
        // Init starts at day 0, 8 o'clock. After 23 hours it is day 1, hour 7, with no event, and
        // one more hour fires it.
        GameInfo.Date += 23;
        Assert.Equal(0, days);
        GameInfo.Date += 1;
        Assert.Equal(1, days);
        // A single jump of 48 hours still fires once for each 8 o'clock passed.
        GameInfo.Date += 48;
        Assert.Equal((3, 3, 8), (days, GameInfo.Date.Day, GameInfo.Date.Hour));
    }

    [Fact]
    public void MasksPriceFloatsByHalf()
    {
        GameInfo.Init();
        GameInfo.MasksMoney = 100;
        // Before any floating, the price equals the value that was set.
        Assert.Equal(100, GameInfo.GetMasksMoney);
        var prices = new HashSet<int>();
        for (int i = 0; i < 100; i++)
        {
            GameInfo.SetMasksMoneyFloating();
            Assert.InRange(GameInfo.GetMasksMoney, 50, 150);
            prices.Add(GameInfo.GetMasksMoney);
        }
        // More than 10 distinct prices in 100 draws shows that the price really varies.
        Assert.True(prices.Count > 10);
    }

    [Fact]
    public void EventChangesGameInfoByScaledChanges()
    {
        GameInfo.Init();
        GameInfo.Health = GameInfo.Hunger = GameInfo.Mood = 50;
        var info = new GameEventInfo(new Csv(Resources.Load<TextAsset>("Event")), 1001);
        info.SetCoefficient();
        Assert.InRange(info.coefficient, 0.5f, 1.5f);
        Func<int, int> scaled = change => (int)Math.Round(change * info.coefficient);

        // Init starts with 1000 money, 1000 food and 10 masks.
        info.Execute();

        Assert.Equal(GameEventInfo.Type.work, info.type);
        Assert.Equal(50 + scaled(-10), GameInfo.Health);
        Assert.Equal(50 + scaled(-30), GameInfo.Hunger);
        Assert.Equal(50 + scaled(-10), GameInfo.Mood);
        Assert.Equal(1000 + scaled(300), GameInfo.Money);
        Assert.Equal(1000, GameInfo.Food);
        Assert.Equal(10 + scaled(-2), GameInfo.Masks);
        // Event 1001 takes 10 hours, so the clock moves from 8 to 18.
        Assert.Equal(18, GameInfo.Date.Hour);
        Assert.Same(info, GameInfo.NewEvent);
    }
}
