/*
 * Buys one mask per click when money covers the current floating mask price and stock remains,
 * moving one unit from stock to the player and charging that price.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 购买口罩按钮
/// </summary>
public class BuymasksButton : MonoBehaviour
{
    private Button button;

    // Start is called before the first frame update
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(() => {
            Click();
        });
    }

    public void Click()
    {
        // Unity objects compare false once destroyed, so a late click on a destroyed button does
        // nothing.
        if (!this)
        {
            return;
        }

        if (GameInfo.Money >= GameInfo.GetMasksMoney && GameInfo.MasksStock > 0)
        {
            GameInfo.Masks += 1;
            GameInfo.MasksStock -= 1;
            GameInfo.Money -= GameInfo.GetMasksMoney;
        }
    }
}
