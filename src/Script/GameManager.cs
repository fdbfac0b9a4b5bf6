/*
 * Sets up a new game when the scene wakes. It resets GameInfo, loads the role with roleId from the
 * Role table and draws each starting stat at random within that role's range, then loads every row
 * of the Event and News tables into GameInfo's lists. Last it hooks the dynamic button to
 * GameInfo.OnNewEvent and the mask price update to GameInfo.OnEverday.
 */
using UnityEngine;

/// <summary>
/// 游戏场景，开始新的一局游戏
/// </summary>
public class GameManager : MonoBehaviour
{
    public int roleId = 1;

    public DynamicButton dynamicButton;

    private void Awake()
    {
        GameInfo.Init();
        var role = new Role(new Csv(Resources.Load<TextAsset>("Role")), roleId);
        GameInfo.Role = role;
        // Integer Random.Range excludes its maximum, hence the +1; e.g. min 60 and max 80 can give
        // any value from 60 to 80.
        GameInfo.Health = Random.Range(role.healthMin, role.healthMax + 1);
        GameInfo.Hunger = Random.Range(role.hungerMin, role.hungerMax + 1);
        GameInfo.Mood = Random.Range(role.moodMin, role.moodMax + 1);
        GameInfo.Money = Random.Range(role.moneyMin, role.moneyMax + 1);
        GameInfo.Food = Random.Range(role.foodMin, role.foodMax + 1);
        GameInfo.Masks = Random.Range(role.masksMin, role.masksMax + 1);
        GameInfo.MasksStock = Random.Range(role.masksStockMin, role.masksStockMax + 1);
        GameInfo.MasksMoney = Random.Range(role.masksMoneyMin, role.masksMoneyMax + 1);

        var events = new Csv(Resources.Load<TextAsset>("Event"));
        foreach (var row in events.row)
        {
            GameInfo.EventInfos.Add(new GameEventInfo(events, row["ID"]));
        }
        var news = new Csv(Resources.Load<TextAsset>("News"));
        foreach (var row in news.row)
        {
            GameInfo.NewsInfos.Add(new NewsInfo(news, row["ID"]));
        }

        GameInfo.OnNewEvent += dynamicButton.OnUpdate;
        GameInfo.OnEverday += GameInfo.SetMasksMoneyFloating;
    }
}
