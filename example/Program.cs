// The host's part, which Unity plays on a device: registers the scenes, starts scene 0, runs the
// frames and feeds the input typed on standard input, one command a line (see the README).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reads standard input line by line until it ends, splits each line on spaces and passes the words
/// to Command. Command turns them into engine input or reflection calls, then advances the engine
/// with Engine.Frame or Engine.Run. Pointer commands set the static Input fields before the frame
/// that must see them, and release the button on a later frame. An exception from any command is
/// printed and the loop reads the next line, so a bad line does not end the session.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Load("SceneLoading");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (w.Length > 0) Command(w);
            }
            catch (Exception e)
            {
                // Click's reflection calls wrap a script's exception in TargetInvocationException,
                // so the inner message is the useful one. A line with too few words, such as "tap
                // 5", reports the array index error instead.
                Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    static void Command(string[] w)
    {
        switch (w[0])
        {
            case "wait": Engine.Run(Number(w[1])); break;
            case "tap": Tap(Number(w[1]), Number(w[2])); break;
            case "drag": Drag(Number(w[1]), Number(w[2]), Number(w[3]), Number(w[4])); break;
            case "key": Key(w[1]); break;
            case "click": Click(w[1], w[2], w.Length > 3 ? w[3] : null); break;
            case "trigger": Trigger(w[1], w[2]); break;
            case "load": Load(w[1]); break;
            case "show": Show(w[1]); break;
            default: Console.WriteLine("Unknown command: " + w[0]); break;
        }
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same whatever the system locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static void Tap(float x, float y)
    {
        // The button is down for one frame and up the next. FingerGestures sees the press and then
        // the release, and the release is when it raises OnFingerTap if the pointer stayed within
        // its tolerance.
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseDown = true;
        Engine.Frame();
        Input.mouseDown = false;
        Engine.Frame();
    }

    public static void Drag(float x, float y, float dx, float dy)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseDown = true;
        Engine.Frame();
        // There are five equal steps, one frame each, between press and release. For example,
        // "drag 100 100 50 0" moves x by 10 per frame to 150, seven frames in all. A step of 10 is
        // above FingerGestures' default MoveTolerance of 5, so the drag begins on the first step.
        for (int i = 0; i < 5; i++)
        {
            Input.mousePosition += new Vector3(dx / 5, dy / 5, 0);
            Engine.Frame();
        }
        Input.mouseDown = false;
        Engine.Frame();
    }

    public static void Key(string key)
    {
        // The parse ignores case, so "space" and "Space" give the same KeyCode. An unknown name
        // throws, and Main reports it.
        Input.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), key, true);
        Engine.Frame();
    }

    // What a UI button does: calls the method on the object's components, with the argument
    // converted to the method's parameter type.
    public static void Click(string name, string method, string arg)
    {
        // Only the components of the named object itself are searched, not its children. Each
        // public method with that name and as many parameters as words given (0 or 1) is invoked,
        // so overloads of the other arity are skipped. For example, "click Canvas ShowPage Shop"
        // calls UIServerNix.ShowPage(string) with "Shop", not the two-argument overload. Enum
        // names are matched case-sensitively.
        foreach (Component c in Components(Find(name)))
            foreach (MethodInfo m in c.GetType().GetMethods().Where(m => m.Name == method && m.GetParameters().Length == (arg == null ? 0 : 1)))
            {
                Type t = arg == null ? null : m.GetParameters()[0].ParameterType;
                m.Invoke(c, arg == null ? null : new[] { t.IsEnum ? Enum.Parse(t, arg) : Convert.ChangeType(arg, t, CultureInfo.InvariantCulture) });
            }
    }

    // The host's physics: other's collider enters trigger's trigger.
    public static void Trigger(string trigger, string other)
    {
        // Only the trigger object's own scripts receive the message, with the other object's first
        // Collider as argument. A missing receiver is not an error.
        Find(trigger).SendMessage("OnTriggerEnter", Find(other).GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
    }

    static void Show(string name)
    {
        GameObject go = Find(name);
        Console.WriteLine(go.name + (go.activeSelf ? " (active)" : " (inactive)") + " at " + go.transform.position);
        for (int i = 0; i < go.transform.childCount; i++)
            Console.WriteLine("  child " + go.transform.GetChild(i).name);
        // Lists every public instance field of each component; Text formats the values.
        foreach (Component c in Components(go))
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + " = " + Text(f.GetValue(c)))));
    }

    static string Text(object value)
    {
        // Strings are IEnumerable too and would otherwise print as a list of characters.
        if (value is IEnumerable && !(value is string))
            return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Text)) + "]";
        // A value with a val property, such as PrefBool or PrefInt, prints its stored value. Null
        // prints as an empty string.
        PropertyInfo val = value == null ? null : value.GetType().GetProperty("val");
        return val != null ? val.GetValue(value).ToString() : value + "";
    }

    static GameObject Find(string name)
    {
        // Inactive objects are searched as well, so hidden panels can be shown or clicked. When
        // several objects share the name, the first one found wins.
        GameObject go = (GameObject)Resources.FindObjectsOfTypeAll(typeof(GameObject)).FirstOrDefault(o => o.name == name);
        if (go == null) throw new Exception("No object named " + name);
        return go;
    }

    static Component[] Components(GameObject go)
    {
        // Inactive components are included, but only those on go itself.
        return go.transform.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == go).ToArray();
    }
}
