// Stands in for the Unity player: builds the main scene in code from the game's classes, runs the
// frame loop, and turns typed commands into the taps, collisions and pause/resume events Unity delivers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class UnityPlayer
{
    /// <summary>
    /// One frame is a sixtieth of a second; Wait turns seconds into a count of these frames.
    /// </summary>
    const float FrameTime = 1 / 60f;
    /// <summary>
    /// Root of the UI tree, kept so that toggle can add new toggles under it and show can print
    /// from it.
    /// </summary>
    static GameObject canvas;

    public static void Main()
    {
        Build();
        string line;
        // Stops at end of input or at a line that trims to quit; every other line, blank ones
        // included, goes to Run.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line.Trim());
        }
        Console.WriteLine("> quit");
        PlayerLoop.Unload();
    }

    /// <summary>
    /// Builds the scene in three steps. It creates the game's singletons and the canvas with its
    /// panels, fills every unset reference through Fill, then hides popups and starts the frame
    /// loop.
    /// </summary>
    public static void Build()
    {
        PlayerLoop.Clear();
        // Each type gets its own root object named after the type, so find-by-name commands can
        // reach it by its class name.
        foreach (Type type in new[] { typeof(UserData), typeof(ConfigList), typeof(AudioManager), typeof(MaterialControl), typeof(RoadControl), typeof(Road), typeof(GroundPool), typeof(ThemeWallPool), typeof(EffectControl), typeof(OtherPool), typeof(PlayerControl), typeof(Player) })
        {
            new GameObject(type.Name).AddComponent(type);
        }
        // Two AI racers, AIPlayer0 and AIPlayer1, handed to UIControl below for ranking and ball
        // picking.
        List<AIPlayer> aiPlayers = Enumerable.Range(0, 2).Select(i => new GameObject("AIPlayer" + i).AddComponent<AIPlayer>()).ToList();
        canvas = new GameObject("Canvas");
        UIControl ui = canvas.AddComponent<UIControl>();
        Child(canvas, "GameInfo").AddComponent<GameInfo>();
        Dictionary<string, Type> panels = new Dictionary<string, Type>
        {
            { "MergeDlg", typeof(MergeDlg) }, { "mainDlg", typeof(MainDlg) }, { "RunIngDlg", typeof(RunDlg) },
            { "checkpointRunDlg", typeof(CheckpointRunDlg) }, { "resultDlg2", typeof(ResultDlg2) },
            { "TableTip", typeof(TableTip) }, { "OpenBoxTip", typeof(OpenBoxTip) }, { "RewardTip", typeof(RewardTip) }, { "RuleTip", typeof(RuleTip) },
        };
        // Makes a named child of the canvas with the chosen visibility and, when the name is in
        // panels, attaches that script.
        GameObject Panel(string name, bool active)
        {
            GameObject panel = Child(canvas, name);
            panel.SetActive(active);
            if (panels.TryGetValue(name, out Type type))
            {
                panel.AddComponent(type);
            }
            return panel;
        }
        // One panel per DlgId except noDlg, in enum order; all start visible except resultDlg2.
        ui.dlgList = Enum.GetValues<DlgId>().Where(id => id != DlgId.noDlg).Select(id => Panel(id.ToString(), id != DlgId.resultDlg2)).ToList();
        // Tips start hidden; show later lists the ones that are active.
        ui.tipsList = Enum.GetValues<TipsId>().Where(id => id != TipsId.noTip).Select(id => Panel(id.ToString(), false)).ToList();
        // Adds a hidden RuleTip object with its script, not entered in tipsList.
        Panel("RuleTip", false);
        ui.AIPlayers = aiPlayers;
        // The five named toggles the UI starts with; the toggle command appends more on demand.
        ui.Toggles = new[] { "SetBtn", "TypeBtn", "RankingBtn", "RewardBtn", "TableBtn" }.Select(name => Child(canvas, name).AddComponent<Toggle>()).ToList();

        List<Component> scene = AllObjects().SelectMany(go => go.GetComponents<Component>()).ToList();
        // built is a snapshot taken before filling. Only these components can be reused for a
        // reference, while scene keeps growing as new ones are created.
        List<Component> built = scene.ToList();
        // An index loop rather than foreach, because Placeholder appends to scene and those new
        // components must be filled too.
        for (int i = 0; i < scene.Count; i++)
        {
            Fill(scene[i], scene[i].gameObject, scene, built);
        }
        // New objects start active, so these popups are switched off after filling.
        ui.noticeTip.SetActive(false);
        ui.redeemCodeTip.SetActive(false);
        ui.buyTip.SetActive(false);
        ui.advancedDlg.SetActive(false);

        PlayerLoop.Load();
        // Advances one frame before the first command is read.
        PlayerLoop.Frame(FrameTime);
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    // 场景里的引用：其它引擎类型的字段都给一个以字段命名的空白占位对象，列表给7个
    static void Fill(object owner, GameObject holder, List<Component> scene, List<Component> built)
    {
        // Only classes in the global namespace, the game's own, are filled; engine and library
        // components such as Text or Transform are left alone.
        if (owner.GetType().Namespace != null)
        {
            return;
        }
        foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            object value = field.GetValue(owner);
            // NonSerialized fields, such as RoadControl.roadEndPosfList, keep their own value.
            if (field.IsDefined(typeof(NonSerializedAttribute)))
            {
                continue;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type item = type.GetGenericArguments()[0];
                // Lists of engine objects that are null or empty get seven new items named after
                // the field plus an index, such as effects0 to effects6; lists that already hold
                // items are kept.
                if (typeof(UnityEngine.Object).IsAssignableFrom(item) && (value == null || ((IList)value).Count == 0))
                {
                    IList list = (IList)Activator.CreateInstance(type);
                    for (int i = 0; i < 7; i++)
                    {
                        list.Add(Placeholder(item, field.Name + i, holder, scene, built));
                    }
                    field.SetValue(owner, list);
                }
            }
            else if (value == null && typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                field.SetValue(owner, Placeholder(type, field.Name, holder, scene, built));
            }
            else if (value == null && type.Namespace == null && type.IsDefined(typeof(SerializableAttribute)))
            {
                // A null field of a serializable game class gets a new instance, filled
                // recursively with the same holder for its children.
                object inner = Activator.CreateInstance(type);
                field.SetValue(owner, inner);
                Fill(inner, holder, scene, built);
            }
        }
    }

    static object Placeholder(Type type, string name, GameObject holder, List<Component> scene, List<Component> built)
    {
        if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
        {
            // Reuse matches only an exact game class already in built, so a field typed Player
            // links to the one Player; GameObject fields and engine components never match and
            // always get a new child.
            Component existing = built.FirstOrDefault(c => c.GetType() == type && type.Namespace == null);
            if (existing != null)
            {
                return existing;
            }
            // Example: Player.player is a PlayerBall, which was not built, so a child named player
            // is made under the Player object and receives a PlayerBall.
            GameObject go = Child(holder, name);
            if (type == typeof(GameObject))
            {
                return go;
            }
            if (type == typeof(Transform))
            {
                return go.transform;
            }
            Component component = go.AddComponent(type);
            // Appended to scene so the loop in Build fills this component's own fields later, for
            // instance PlayerBall.Feidie.
            scene.Add(component);
            return component;
        }
        // Other engine assets are created through Activator and given the field's name.
        UnityEngine.Object placeholder = (UnityEngine.Object)Activator.CreateInstance(type);
        placeholder.name = name;
        return placeholder;
    }

    static void Wait(float seconds)
    {
        // Example: 0.5 seconds is 30 frames; very short waits can round to zero frames.
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
        {
            PlayerLoop.Frame(FrameTime);
        }
    }

    public static void Run(string line)
    {
        Console.WriteLine("> " + line);
        // Split drops empty entries, so several spaces between words are fine.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Any failure inside a command, whether a missing word or a game exception, is printed as
        // an error line, and input continues.
        try
        {
            switch (words.Length == 0 ? "" : words[0])
            {
                case "click":
                    // click Type Name builds a throwaway Button whose GameObject name is what
                    // onBtnLisenter switches on. It calls the handler on the first component of
                    // that type, then destroys the button.
                    Component target = Find(words[1]);
                    Button button = new GameObject(words[2]).AddComponent<Button>();
                    // DoNotWrapExceptions lets the game's own exception message reach the catch
                    // below; a type with no onBtnLisenter(Button) makes GetMethod return null and
                    // fails here.
                    target.GetType().GetMethod("onBtnLisenter", new[] { typeof(Button) }).Invoke(target, BindingFlags.DoNotWrapExceptions, null, new object[] { button }, null);
                    UnityEngine.Object.Destroy(button.gameObject);
                    break;
                case "toggle":
                    UIControl ui = UIControl._instance;
                    // toggle Name uses the matching toggle, or adds a new one under the canvas and
                    // to ui.Toggles. It then switches the toggle on before passing it to
                    // UIControl.
                    Toggle toggle = ui.Toggles.FirstOrDefault(t => t.name == words[1]);
                    if (toggle == null)
                    {
                        toggle = Child(canvas, words[1]).AddComponent<Toggle>();
                        ui.Toggles.Add(toggle);
                    }
                    toggle.isOn = true;
                    ui.onBtnLisenter(toggle);
                    break;
                case "call":
                    // call Type Method [arg]: the optional fourth word becomes the single
                    // argument.
                    Call(Find(words[1]), words[2], words.Length > 3 ? words[3] : null);
                    break;
                case "open":
                    // open Name activates the first object with that name, hidden ones included,
                    // since AllObjects does not check activity.
                    FindObject(words[1]).SetActive(true);
                    break;
                case "hit":
                case "stay":
                    // hit and stay deliver OnTriggerEnter or OnTriggerStay to the Feidie prop,
                    // with a new collider tagged by the second word.
                    Player._instance.player.Feidie.Send(words[0] == "hit" ? "OnTriggerEnter" : "OnTriggerStay", Collider(words[1]));
                    break;
                case "pause":
                case "resume":
                    // pause sends true and resume sends false to every OnApplicationPause handler.
                    PlayerLoop.Broadcast("OnApplicationPause", words[0] == "pause");
                    break;
                case "wait":
                    // Parsed with the invariant culture, so a dot is always the decimal separator.
                    Wait(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Console.WriteLine("dialog: " + UIControl._instance.GetDlgId());
                    Console.WriteLine("tips: " + string.Join(" ", UIControl._instance.tipsList.Where(t => t.activeSelf).Select(t => t.name)));
                    Show(canvas, "Canvas");
                    break;
                default:
                    Console.WriteLine("error: unknown command " + line);
                    break;
            }
        }
        catch (Exception e) when (!(e is OutOfMemoryException))
        {
            Console.WriteLine("error: " + e.Message);
        }
    }

    static Component Find(string typeName)
    {
        // Throws when no component's class name matches, which Run reports as an error line.
        return AllObjects().SelectMany(go => go.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == typeName)
            ?? throw new ArgumentException("no component " + typeName);
    }

    static GameObject FindObject(string name)
    {
        return AllObjects().FirstOrDefault(go => go.name == name) ?? throw new ArgumentException("no object " + name);
    }

    static IEnumerable<GameObject> AllObjects()
    {
        // Seeding with the roots reversed and pushing children last-first yields a depth-first
        // preorder in scene order, inactive objects included.
        Stack<GameObject> stack = new Stack<GameObject>(PlayerLoop.Roots.Reverse());
        while (stack.Count > 0)
        {
            GameObject go = stack.Pop();
            yield return go;
            for (int i = go.transform.childCount - 1; i >= 0; i--)
            {
                stack.Push(go.transform.GetChild(i).gameObject);
            }
        }
    }

    static void Call(Component component, string name, string arg)
    {
        // Picks the first public method whose name matches and which takes no parameter when arg
        // is absent, or one parameter when it is given; overloads with the same count are not told
        // apart.
        MethodInfo method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (arg == null ? 0 : 1))
            ?? throw new ArgumentException("no method " + name);
        object[] args = arg == null ? new object[0] : new[] { Parse(method.GetParameters()[0].ParameterType, arg) };
        method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    static object Parse(Type type, string value)
    {
        // Enums parse by member name; other types go through Convert. Example: call PlayerControl
        // Revive true passes the bool true.
        return type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
    }

    // 和飞碟道具相碰的碰撞体：障碍物在一个Item_Obs对象下两层，金蛋带着OtherItem
    static Collider Collider(string tag)
    {
        GameObject go = new GameObject(tag) { tag = tag };
        // Parented under Road, so Road.desAll removes these objects along with the track.
        go.transform.parent = Road.Instance.transform;
        if (tag == "Item_Obs")
        {
            GameObject middle = Child(go, "middle");
            go = Child(middle, tag);
            go.tag = tag;
        }
        if (tag == "jindan")
        {
            go.AddComponent<OtherItem>();
        }
        // The returned collider belongs to go, which by now is the innermost object.
        return go.AddComponent<Collider>();
    }

    static void Show(GameObject go, string path)
    {
        Text text = go.GetComponent<Text>();
        // The root line is printed even if the root is inactive; children are visited only while
        // active, so hidden subtrees are skipped whole.
        Console.WriteLine(text == null ? path : path + ": " + text.text);
        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameObject child = go.transform.GetChild(i).gameObject;
            if (child.activeSelf)
            {
                Show(child, path + "/" + child.name);
            }
        }
    }
}
