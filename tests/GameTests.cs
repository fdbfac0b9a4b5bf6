/*
 * Drives whole scenes through Scene.Click and checks the static GameInfo afterward. The tests
 * cover the start of a new game, the path from title through the tutorial, buying masks, the event
 * menus and their confirmation, the role window, and the daily mask price. Each test builds its
 * own scene, and Main skips straight to the main menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Switches menus directly, which skips the title and the eight clicks through the tutorial.
    /// </summary>
    private static Scene Main(int roleId)
    {
        var scene = new Scene(roleId);
        scene.menuManager.changeMenu("main");
        return scene;
    }

    private static List<string> Labels(Scene scene)
    {
        // The labels come in the depth-first order that Buttons uses.
        return Scene.Buttons(scene.canvas.transform).Select(Scene.Label).ToList();
    }

    [Fact]
    public void NewGameStartsAsTheRole()
    {
        // Constructing the scene is enough, because LoadScene runs Awake and Start before
        // returning.
        new Scene(2);
        var role = GameInfo.Role;
        Assert.Equal(2, role.id);
        Assert.InRange(GameInfo.Health, role.healthMin, role.healthMax);
        Assert.InRange(GameInfo.Hunger, role.hungerMin, role.hungerMax);
        Assert.InRange(GameInfo.Mood, role.moodMin, role.moodMax);
        Assert.InRange(GameInfo.Money, role.moneyMin, role.moneyMax);
        Assert.InRange(GameInfo.Food, role.foodMin, role.foodMax);
        Assert.InRange(GameInfo.Masks, role.masksMin, role.masksMax);
        Assert.InRange(GameInfo.MasksStock, role.masksStockMin, role.masksStockMax);
        Assert.InRange(GameInfo.MasksMoney, role.masksMoneyMin, role.masksMoneyMax);
        Assert.Equal(10, GameInfo.EventInfos.Count);
        Assert.Equal(2, GameInfo.NewsInfos.Count);
    }

    [Fact]
    public void TitleThenSevenTutorialClicksShowMain()
    {
        var scene = new Scene(1);
        Assert.Equal("title", scene.Menu());
        // No button is labelled "", so this click only produces a press frame and a release frame.
        scene.Click("");
        Assert.Equal("tutorial", scene.Menu());
        // Six more clicks stay in the tutorial and the seventh reaches main, so it takes eight
        // clicks in all from the title.
        for (int i = 0; i < 6; i++)
        {
            scene.Click("");
        }
        Assert.Equal("tutorial", scene.Menu());
        scene.Click("");
        Assert.Equal("main", scene.Menu());

        // This manager is built outside the scene. Holding the mouse over two frames must count as
        // one tap, because Frame sets Input.down only when the previous frame had the mouse up.
        var tap = new GameObject("title").AddComponent<TapEventManager>();
        int taps = 0;
        tap.TapEvent.AddListener(delegate { taps++; });
        EngineLoop.Frame(true);
        EngineLoop.Frame(true);
        EngineLoop.Frame(false);
        Assert.Equal(1, taps);
    }

    [Fact]
    public void BuyMasksOnlyWithMoneyAndStock()
    {
        var scene = Main(1);
        GameInfo.Money = 100;
        GameInfo.Masks = 3;
        GameInfo.MasksStock = 1;
        // The price is fixed before the click so that the expected deduction is known.
        GameInfo.SetMasksMoneyFloating();
        var price = GameInfo.GetMasksMoney;
        scene.Click("买口罩");
        Assert.Equal((100 - price, 4, 0), (GameInfo.Money, GameInfo.Masks, GameInfo.MasksStock));

        // The stock is now 0, so the second purchase changes nothing.
        scene.Click("买口罩");
        Assert.Equal((100 - price, 4, 0), (GameInfo.Money, GameInfo.Masks, GameInfo.MasksStock));
        GameInfo.MasksStock = 1;
        // With money one short of the price, the purchase is refused and the stock is kept.
        GameInfo.Money = price - 1;
        scene.Click("买口罩");
        Assert.Equal((price - 1, 4, 1), (GameInfo.Money, GameInfo.Masks, GameInfo.MasksStock));
    }

    [Theory]
    [InlineData("工作", "写代码", "改bug")]
    [InlineData("饮食", "点外卖", "吃泡面")]
    [InlineData("娱乐", "打游戏", "看书")]
    public void MenuOpensRoleEventsAndCarriesOneOut(string label, string first, string second)
    {
        var scene = Main(2);
        var buttons = new EventButtonObject[] { scene.work, scene.eat, scene.rest };
        var button = buttons.Single(b => Scene.Label(b) == label);
        foreach (var other in buttons.Where(b => b != button))
        {
            // The other two tables are opened first, to show that clicking this button hides them.
            other.table.IsHide = false;
        }
        scene.Click(label);
        Assert.All(buttons, b => Assert.Equal(b != button, b.table.IsHide));
        // The two events of the opened table must follow the first five clickable buttons in
        // depth-first order.
        Assert.Equal(new[] { first, second }, Labels(scene).Skip(5));
        // A second click on the same button closes its table.
        scene.Click(label);
        Assert.True(button.table.IsHide);

        scene.Click(label);
        // Choosing an event only opens the confirmation and closes the table; nothing is applied
        // yet.
        scene.Click(first);
        Assert.False(scene.askWindow.IsHide);
        Assert.True(button.table.IsHide);
        scene.Click("否");
        Assert.True(scene.askWindow.IsHide);
        // Declining leaves the clock at 8 o'clock and the dynamic text at its initial value.
        Assert.Equal((8, "动态"), (GameInfo.Date.Hour, scene.dynamicButton.text.text));

        // Values of 50 keep the sums clear of the 0 to 100 clamp for these fields.
        GameInfo.Health = GameInfo.Hunger = GameInfo.Mood = GameInfo.Food = GameInfo.Masks = 50;
        var before = new[] { GameInfo.Health, GameInfo.Hunger, GameInfo.Mood, GameInfo.Money, GameInfo.Food, GameInfo.Masks };
        scene.Click(label);
        // The first entry of Infos is the event labelled first, which is the one about to be
        // confirmed.
        var info = button.Infos[0];
        scene.Click(first);
        scene.Click("是");
        var changes = new[] { info.health, info.hunger, info.mood, info.money, info.food, info.masks };
        // The expected values use the same rounding as Scale.
        var expected = before.Zip(changes, (value, change) => value + (int)Math.Round(change * info.coefficient));
        Assert.Equal(expected, new[] { GameInfo.Health, GameInfo.Hunger, GameInfo.Mood, GameInfo.Money, GameInfo.Food, GameInfo.Masks });
        // The check holds only while 8 plus the event's hours stays under 24.
        Assert.Equal(8 + info.hours, GameInfo.Date.Hour);
        var shown = info.type == GameEventInfo.Type.work ? info.ToStringWorkEvent() : info.ToStringEvent();
        Assert.Equal(shown, scene.dynamicButton.text.text);
        Assert.True(scene.askWindow.IsHide);
    }

    [Fact]
    public void RoleButtonOpensItsWindow()
    {
        var scene = Main(2);
        Assert.True(scene.roleWindow.IsHide);
        // For role 2, the role button is labelled with the role name.
        scene.Click("程序员");
        Assert.False(scene.roleWindow.IsHide);
    }

    [Fact]
    public void EachDayAtEightTheMasksPriceFloats()
    {
        var scene = Main(1);
        int days = 0;
        GameInfo.OnEverday += () => days++;
        // The price is checked each time the clock reads 8 o'clock. Six sleeps cross two mornings,
        // so three distinct prices are expected: the initial one and two floated ones.
        GameInfo.MasksMoney = 9999;
        var prices = new List<int> { GameInfo.GetMasksMoney };
        for (int i = 0; i < 6; i++)
        {
            scene.Click("娱乐");
            scene.Click("睡觉");
            scene.Click("是");
            if (GameInfo.Date.Hour == 8)
            {
                prices.Add(GameInfo.GetMasksMoney);
            }
        }
        // The loop ends at day 2, 8 o'clock, with OnEverday raised twice.
        Assert.Equal((2, 8, 2), (GameInfo.Date.Day, GameInfo.Date.Hour, days));
        Assert.Equal(3, prices.Distinct().Count());
    }
}
