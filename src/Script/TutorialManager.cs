using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 教程
/// </summary>
public class TutorialManager : MonoBehaviour
{
    public Sprite[] images;

    private int count;

    private int index;

    // Start is called before the first frame update
    void Start()
    {
        count = images.Length;
        index = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // images[0] is never shown by this script; the Image starts with its own sprite. With
            // 3 images, the third click returns to the main menu.
            index++;
            if (index == count)
            {
                index = 0;
                SingletonMono<MenuManager>.Instance.changeMenu("main");
                return;
            }
            GetComponent<Image>().sprite = images[index];
        }
    }
}
