/*
 * Builds a small Unity-style interface entirely in code and gives tests a way to drive it. The
 * constructor hands Build to EngineLoop.LoadScene, so every object exists before any Awake or
 * Start runs. Build wires the menus, the three event buttons, the role window, the ask window and
 * the dynamic text, and stores the pieces in public fields. Click then finds a visible button by
 * its label, invokes it, and runs one frame with the mouse pressed and one with it released.
 * Buttons and Menu read the current state back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 游戏场景：按编辑器中的样子搭建，由引擎加载，点击按钮并逐帧运行
/// </summary>
public class Scene
{
    public GameObject canvas;
    public WorkButton work;
    public EatButton eat;
    public RestButton rest;
    public AskWindow askWindow;
    public WindowObject roleWindow;
    public DynamicButton dynamicButton;
    public MenuManager menuManager;

    public Scene(int roleId)
    {
        // Build runs inside the load, so Awake and Start come only after the whole hierarchy and
        // its references are in place.
        EngineLoop.LoadScene(delegate {
            Build(roleId);
        });
    }

    private void Build(int roleId)
    {
        canvas = new GameObject("Canvas");
        var title = Child("title", canvas);
        var tap = title.AddComponent<TapEventManager>();
        tap.TapEvent = new UnityEvent();

        var tutorial = Child("tutorial", canvas);
        var image = tutorial.AddComponent<Image>();
        var tutorialManager = tutorial.AddComponent<TutorialManager>();
        // Seven sprites named tutorial0 to tutorial6 are created; the image starts on the first of
        // them.
        tutorialManager.images = Enumerable.Range(0, 7).Select(i => new Sprite { name = "tutorial" + i }).ToArray();
        image.sprite = tutorialManager.images[0];

        var main = Child("main", canvas);
        var gameManager = main.AddComponent<GameManager>();
        gameManager.roleId = roleId;

        var menuPrefab = new GameObject("menu");
        // A null parent leaves this template at the root, outside the canvas, so Buttons never
        // returns it.
        var buttonPrefab = MakeButton("button", null).gameObject;
        work = MakeButton("工作", main).gameObject.AddComponent<WorkButton>();
        eat = MakeButton("饮食", main).gameObject.AddComponent<EatButton>();
        rest = MakeButton("娱乐", main).gameObject.AddComponent<RestButton>();
        // All three buttons share one menu template and one button template.
        work.menuChild = eat.menuChild = rest.menuChild = menuPrefab;
        work.buttonChild = eat.buttonChild = rest.buttonChild = buttonPrefab;
        // Each event button gets references to the other two; the tests show that opening one
        // table hides the other two.
        work.eat = eat;
        work.rest = rest;
        eat.work = work;
        eat.rest = rest;
        rest.work = work;
        rest.eat = eat;

        MakeButton("买口罩", main).gameObject.AddComponent<BuymasksButton>();
        var roleButton = MakeButton("职业", main).gameObject.AddComponent<RoleButton>();
        roleWindow = Child("role", main).AddComponent<WindowObject>();
        roleButton.window = roleWindow;
        MakeButton("关闭", roleWindow.gameObject).onClick.AddListener(delegate {
            roleWindow.IsHide = true;
        });
        // The close button is added while the window is still active, and then the whole window is
        // hidden.
        roleWindow.gameObject.SetActive(false);

        var ask = Child("ask", main);
        askWindow = ask.AddComponent<AskWindow>();
        askWindow.text = Child("text", ask).AddComponent<Text>();
        askWindow.yes = MakeButton("是", ask);
        askWindow.no = MakeButton("否", ask);
        // Buttons skips inactive subtrees, so "是" and "否" cannot be clicked until the ask window
        // is shown.
        ask.SetActive(false);
        work.askWindow = eat.askWindow = rest.askWindow = askWindow;

        var dynamic = Child("dynamic", main);
        Child("text", dynamic).AddComponent<Text>().text = "动态";
        dynamicButton = dynamic.AddComponent<DynamicButton>();
        gameManager.dynamicButton = dynamicButton;

        menuManager = canvas.AddComponent<MenuManager>();
        // The order matters, because Menu returns the first active entry in this array.
        menuManager.menus = new[] { title, tutorial, main };
        tap.TapEvent.AddListener(delegate {
            menuManager.changeMenu("tutorial");
        });
        // Only title stays active, so a new scene always starts on the title menu.
        tutorial.SetActive(false);
        main.SetActive(false);
    }

    private static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        // A null parent passes null to SetParent, which leaves the object at the root.
        child.transform.SetParent(parent?.transform);
        return child;
    }

    private static Button MakeButton(string label, GameObject parent)
    {
        var button = Child(label, parent);
        button.GetComponent<RectTransform>().sizeDelta = new Vector2(160, 40);
        Child("text", button).AddComponent<Text>().text = label;
        return button.AddComponent<Button>();
    }

    /// <summary>
    /// 一次点击，按下一帧、松开一帧：点击标签为label的可点击按钮，没有则点在空处
    /// </summary>
    public void Click(string label)
    {
        // The search is depth-first and takes the first match. A label that matches nothing, such
        // as "", invokes nothing, so the call works as a tap on empty space.
        Buttons(canvas.transform).FirstOrDefault(b => Label(b) == label)?.onClick.Invoke();
        // Two frames are needed because Input.down is true only on the frame where the mouse goes
        // from up to down.
        EngineLoop.Frame(true);
        EngineLoop.Frame(false);
    }

    /// <summary>
    /// 当前可点击的按钮
    /// </summary>
    public static IEnumerable<Button> Buttons(Transform transform)
    {
        // Checking activeSelf at each level prunes a whole inactive subtree, even where its
        // children are active themselves.
        if (!transform.gameObject.activeSelf)
        {
            yield break;
        }
        var button = transform.GetComponent<Button>();
        if (button)
        {
            yield return button;
        }
        for (int i = 0; i < transform.childCount; i++)
        {
            foreach (var child in Buttons(transform.GetChild(i)))
            {
                yield return child;
            }
        }
    }

    public static string Label(Component component)
    {
        // The label is the first Text found at or below the component; for MakeButton buttons,
        // that is the label child.
        return component.GetComponentInChildren<Text>().text;
    }

    /// <summary>
    /// 当前菜单
    /// </summary>
    public string Menu()
    {
        // First throws if no menu is active.
        return menuManager.menus.First(m => m.activeSelf).name;
    }
}
