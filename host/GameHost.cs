// The host's part of the Unity player: it starts the game on the engine stand-in and turns the
// typed commands (click, set, swipe, tap, wait, quit) into what the player would do.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class GameHost
{
    const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>Loads scene 0 with the data folder and seed given and runs until the menu is up.</summary>
    public static void Start(string dataPath, int? seed)
    {
        Engine.Reset();
        Application.persistentDataPath = dataPath;
        if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
        GameScenes.Register();
        Engine.Boot(0);
        Engine.Run(3f);
    }

    /// <summary>Runs one typed command; false for quit.</summary>
    public static bool Execute(string line)
    {
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "quit":
                return false;
            case "wait":
                Engine.Run(Number(words[1]));
                break;
            case "click":
                Click(words[1], words[2], words.Length > 3 ? words[3] : null);
                Engine.Frame();
                break;
            case "set":
                SetWidget(words[1], string.Join(" ", words.Skip(2)));
                Engine.Frame();
                break;
            case "swipe":
                Swipe(Number(words[1]), Number(words[2]));
                break;
            case "tap":
                Touch(TouchPhase.Began, Vector2.zero);
                Touch(TouchPhase.Ended, Vector2.zero);
                Touch(null, Vector2.zero);
                break;
            default:
                throw new ArgumentException("unknown command: " + words[0]);
        }
        return true;
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    /// <summary>
    /// The live component of the type named, an active one first; or, where no type has that name,
    /// the component with that member on the GameObject of that name (one of several of a type).
    /// </summary>
    public static Component Find(string name, string member = null)
    {
        var components = Engine.AllGameObjects().SelectMany(g => g.GetComponents<Component>()).ToList();
        var all = components.Where(c => c.GetType().Name == name).ToList();
        if (all.Count == 0)
            all = components.Where(c => c.gameObject.name == name && (member == null || c.GetType().GetMember(member, AnyInstance).Length > 0)).ToList();
        var found = all.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? all.FirstOrDefault();
        if (found == null) throw new ArgumentException("no live " + name);
        return found;
    }

    static void Click(string typeName, string methodName, string arg)
    {
        Component target = Find(typeName, methodName);
        MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (arg == null ? 0 : 1));
        if (method == null) throw new ArgumentException(typeName + " has no handler " + methodName);
        object[] args = new object[0];
        if (arg != null)
        {
            Type type = method.GetParameters()[0].ParameterType;
            if (type == typeof(GameObject))
            {
                GameObject go = Engine.AllGameObjects().FirstOrDefault(g => g.name == arg && g.activeInHierarchy)
                    ?? Engine.AllGameObjects().FirstOrDefault(g => g.name == arg);
                if (go == null) throw new ArgumentException("no GameObject " + arg);
                args = new object[] { go };
            }
            else if (type.IsEnum) args = new[] { Enum.Parse(type, arg) };
            else args = new[] { Convert.ChangeType(arg, type, CultureInfo.InvariantCulture) };
        }
        GameObject button = args.Length == 1 ? args[0] as GameObject : HandlerButton(target, methodName);
        UIButton uiButton = button != null ? button.GetComponent<UIButton>() : null;
        if (button != null && (!button.activeInHierarchy || (uiButton != null && !uiButton.isEnabled)))
        {
            Debug.Log("[host] " + button.name + " can't be pressed: it is " + (button.activeInHierarchy ? "disabled" : "hidden"));
            return;
        }
        try { method.Invoke(target, args); }
        catch (TargetInvocationException e) { Engine.LogException(e.InnerException); }
    }

    /// <summary>
    /// The button that a handler is wired to: the component's UIButton or GameObject field named
    /// after the handler without "ButtonSelected" (or "Selected"), followed by "Button"
    /// (DoneButtonSelected: DoneButton, PauseSelected: PauseButtonGameObject); null where none is.
    /// </summary>
    static GameObject HandlerButton(Component target, string methodName)
    {
        if (!methodName.EndsWith("Selected")) return null;
        string stem = methodName.Substring(0, methodName.Length - (methodName.EndsWith("ButtonSelected") ? "ButtonSelected" : "Selected").Length) + "Button";
        foreach (string name in new[] { stem, stem + "GameObject" })
        {
            FieldInfo field = target.GetType().GetField(name, AnyInstance);
            object value = field != null ? field.GetValue(target) : null;
            if (value is UIButton) return ((UIButton)value).gameObject;
            if (value is GameObject) return (GameObject)value;
        }
        return null;
    }

    static void SetWidget(string path, string value)
    {
        string[] parts = path.Split('.');
        Component owner = Find(parts[0], parts[1]);
        FieldInfo field = null;
        for (Type t = owner.GetType(); t != null && field == null; t = t.BaseType) field = t.GetField(parts[1], AnyInstance | BindingFlags.DeclaredOnly);
        if (field == null) throw new ArgumentException(parts[0] + " has no field " + parts[1]);
        object widget = field.GetValue(owner);
        if (widget is UIProgressBar) ((UIProgressBar)widget).value = Number(value);
        else if (widget is UIInput) ((UIInput)widget).value = value;
        else if (widget is UIToggle) ((UIToggle)widget).value = bool.Parse(value);
        else throw new ArgumentException(path + " is not a slider, progress bar, input or toggle");
    }

    static void Touch(TouchPhase? phase, Vector2 delta)
    {
        Vector2 position = phase == TouchPhase.Began ? new Vector2(Screen.width / 2f, Screen.height / 2f) : (Vector2)Input.mousePosition + delta;
        Input.Feed(phase, position);
        Engine.Frame();
    }

    static void Swipe(float dx, float dy)
    {
        const int steps = 30;
        Touch(TouchPhase.Began, Vector2.zero);
        for (int i = 0; i < steps; i++) Touch(TouchPhase.Moved, new Vector2(dx / steps, dy / steps));
        Touch(TouchPhase.Ended, Vector2.zero);
        Touch(null, Vector2.zero);
    }
}
