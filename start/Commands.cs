using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>The player's commands: call, tap, type, wait, quit.</summary>
public static class Commands
{
    static readonly Assembly game = typeof(GameManager).Assembly;

    /// <summary>Runs one command, then the frames it starts, then prints the screen.</summary>
    public static void Run(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return;
        string[] parts = line.Split(' ', 2);
        string rest = parts.Length > 1 ? parts[1].Trim() : "";
        try
        {
            switch (parts[0])
            {
                case "call": Call(rest); break;
                case "tap": Tap(rest); break;
                case "type": Type(rest); break;
                case "wait":
                    Engine.RunFor(float.Parse(rest, CultureInfo.InvariantCulture));
                    Engine.FlushScreen();
                    return;
                case "quit": Engine.Quit = true; return;
                default: Console.Out.WriteLine("? unknown command: " + parts[0]); return;
            }
        }
        catch (TargetInvocationException e)
        {
            Engine.Report(e.InnerException);
        }
        catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is FormatException)
        {
            Console.Out.WriteLine("? " + e.Message);
        }
        Engine.RunUntilIdle();
        Engine.FlushScreen();
    }

    static void Call(string text)
    {
        string[] words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string[] target = words[0].Split('.');
        System.Type type = game.GetType(target[0]) ?? throw new ArgumentException("no type " + target[0]);
        Component component = Engine.FindAllActive(type).LastOrDefault() ?? throw new ArgumentException("no active " + target[0]);
        if (Covered() && !(component is UnlockPanel || component is InformationProtectPanel))
            throw new InvalidOperationException("the activation panel covers " + target[0]);
        string[] args = words.Skip(1).ToArray();
        MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
            .FirstOrDefault(m => m.Name == target[1] && m.GetParameters().Length == args.Length)
            ?? throw new ArgumentException($"no method {target[1]} with {args.Length} arguments");
        object[] values = method.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray();
        object result = method.Invoke(component, values);
        if (result is IEnumerator routine) ((MonoBehaviour)component).StartCoroutine(routine);
    }

    /// <summary>
    /// The activation and privacy panels cover the game's scenes until the licence answer and the
    /// consent are stored: only those panels take presses, whatever else the hierarchy holds.
    /// </summary>
    static bool Covered() => Scenes.InBuild(Engine.CurrentScene)
        && (PlayerPrefs.GetInt("激活游戏", 0) != 1 || PlayerPrefs.GetInt("接受信息保护政策", 0) != 1);

    static object Parse(string text, System.Type type)
    {
        if (type.IsEnum) return Enum.Parse(type, text);
        if (type == typeof(string)) return text;
        if (typeof(Component).IsAssignableFrom(type)) return Engine.FindActive(text)?.GetComponent(type);
        if (type == typeof(GameObject)) return Engine.FindActive(text);
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static void Tap(string name)
    {
        if (name.Length == 0)
        {
            Engine.Tap(null, false);
            return;
        }
        GameObject target = name.Contains('/') ? FindActivePath(name.Split('/')) : Engine.FindActive(name) ?? Showing(name);
        if (target == null)
        {
            Engine.Tap(null, false, name);
            return;
        }
        if (Covered() && target.GetComponentInParent<UnlockPanel>() == null && target.GetComponentInParent<InformationProtectPanel>() == null)
            throw new InvalidOperationException("the activation panel covers " + name);
        Button button = target.GetComponent<Button>();
        IPointerClickHandler[] handlers = target.GetComponents<IPointerClickHandler>();
        if (button != null || handlers.Length > 0)
        {
            Engine.Tap(null, true);
            // As Unity: an exception in a click's handler is logged, and the game goes on.
            try
            {
                if (button != null && button.interactable) button.onClick.Invoke();
                foreach (IPointerClickHandler handler in handlers) handler.OnPointerClick(new PointerEventData { pointerPress = target });
            }
            catch (Exception e) { Engine.Report(e is TargetInvocationException t ? t.InnerException : e); }
            return;
        }
        Engine.Tap(target, false);
    }

    /// <summary>Where no object has the name: the clickable object showing it as its text (a row of a list made from one template).</summary>
    static GameObject Showing(string text) => Engine.FindAllActive(typeof(Text)).Cast<Text>().Where(t => t.text == text)
        .Select(t => Clickable(t.transform)).LastOrDefault(g => g != null);

    static GameObject Clickable(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            if (t.GetComponent<Button>() != null || t.GetComponents<IPointerClickHandler>().Length > 0) return t.gameObject;
            // A row whose own button stands beside the text it shows.
            foreach (Transform child in t)
                if (child.gameObject.activeInHierarchy && child.GetComponent<Button>() != null) return child.gameObject;
        }
        return null;
    }

    /// <summary>The active object at the end of a path of names ("Parent/Child"), where a name alone is not one object.</summary>
    static GameObject FindActivePath(string[] path) => Engine.AllObjects().LastOrDefault(g =>
    {
        Transform t = g.transform;
        for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
            if (t == null || t.name != path[i]) return false;
        return g.activeInHierarchy;
    });

    static void Type(string text)
    {
        InputField field = (InputField)Engine.FindAllActive(typeof(InputField)).LastOrDefault() ?? throw new ArgumentException("no active InputField");
        field.text = text;
    }
}
