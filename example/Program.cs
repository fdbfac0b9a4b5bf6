// 代替Unity运行游戏场景：参数为职业ID（默认1），标准输入每行一次点击
using System;
using System.Linq;

var scene = new Scene(args.Length > 0 ? int.Parse(args[0]) : 1);
string line;
while ((line = Console.ReadLine()) != null)
{
    // The click is applied before printing, so each report shows the state after it; input ends
    // when ReadLine returns null.
    scene.Click(line);
    Console.WriteLine("> " + line);
    Console.WriteLine("menu: " + scene.Menu());
    Console.WriteLine($"day {GameInfo.Date.Day} hour {GameInfo.Date.Hour}, health {GameInfo.Health}, hunger {GameInfo.Hunger}, mood {GameInfo.Mood}, "
        + $"money {GameInfo.Money}, food {GameInfo.Food}, masks {GameInfo.Masks}, masks stock {GameInfo.MasksStock}, masks price {GameInfo.GetMasksMoney}");
    Console.WriteLine("event: " + scene.dynamicButton.text.text);
    var windows = new WindowObject[] { scene.askWindow, scene.roleWindow }.Where(w => !w.IsHide);
    // Line breaks in the ask text become spaces so each report stays on one line.
    Console.WriteLine("windows: " + string.Join(" | ", windows.Select(w => w.gameObject.name + (w == scene.askWindow ? " " + scene.askWindow.text.text.Replace("\n", " ") : ""))));
    Console.WriteLine("buttons: " + string.Join(" | ", Scene.Buttons(scene.canvas.transform).Select(Scene.Label)));
}
