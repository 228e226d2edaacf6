/*
 * Takes one typed line, splits it into words and dispatches on the first word. Call, set and get
 * use reflection on ReferenceManager or on a scene component found by its type name. Get can also
 * walk a dotted path through fields, properties, components and list elements. Wait drives
 * Engine.Step in 1/60-second steps, and wash and spray send Unity messages to a named object.
 * Every failure comes back as an "error:" line rather than an exception, so the read loop keeps
 * going. Output is either empty or ends in a newline.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The typed commands that stand in for what Unity passes on: a button, an animation event or
/// another script calling a method or setting a field, the frames going by, the water of the tap
/// and the player's aim. Run returns what the command prints.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Used only by Member, so get sees private fields and properties too. Call sees public
    /// instance methods only, and Set sees public members only.
    /// </summary>
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static string Run(string line)
    {
        // A null separator splits on any whitespace, and RemoveEmptyEntries drops the gaps, so "
        // call   Foo " gives ["call", "Foo"].
        string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // A blank or all-space line prints nothing.
        if (words.Length == 0)
        {
            return "";
        }
        // Too few arguments (IndexOutOfRangeException), unparsable numbers and failed lookups all
        // land in the catches below and become one error line.
        try
        {
            return Execute(words[0], words.Skip(1).ToArray());
        }
        catch (TargetInvocationException e)
        {
            // Reflection wraps whatever the invoked method threw, so the inner message is the one
            // that says what went wrong.
            return "error: " + e.InnerException.Message + "\n";
        }
        catch (Exception e)
        {
            return "error: " + e.Message + "\n";
        }
    }

    /// <summary>
    /// Looked up again on every use rather than kept in a field.
    /// </summary>
    static ReferenceManager referenceManager
    {
        get { return Singleton<ReferenceManager>.Instance; }
    }

    /// <summary>
    /// Arguments are read by position; a missing one throws and Run turns it into an error line.
    /// </summary>
    static string Execute(string command, string[] args)
    {
        switch (command)
        {
            case "call":
                return Call(args[0], args.Skip(1).ToArray());
            case "set":
                Set(args[0], args[1]);
                return "";
            case "get":
                return Format(Get(args[0])) + "\n";
            case "level":
                referenceManager.LevelMenu.SetActive(false);
                referenceManager.InitLevel(int.Parse(args[0]));
                return "";
            case "wait":
                // Seconds become whole 60 fps frames: "wait 0.5" gives 30 steps of 1/60 s.
                // Invariant culture makes "0.5" parse whatever the machine's locale.
                int frames = (int)Math.Round(float.Parse(args[0], CultureInfo.InvariantCulture) * 60);
                for (int i = 0; i < frames; i++)
                {
                    Engine.Step(1f / 60f);
                }
                return "";
            case "wash":
                // Each repetition tells the object that it stays in the water's collider, as if
                // held under the tap; "wash Cup1 5" sends the message five times.
                Repeat(args, () => FindObject(args[0]).SendMessage("OnTriggerStay", FindObject("water").GetComponent<Collider>()));
                return "";
            case "spray":
                // The object is told that particles of hose1 hit it, once per repetition.
                Repeat(args, () => FindObject(args[0]).SendMessage("OnParticleCollision", referenceManager.hose1));
                return "";
            case "look":
                // Passes the named object's collider to FPSPlayer.HitUsableItem as the thing the
                // player aims at.
                FPSPlayer.HitUsableItem(FindObject(args[0]).GetComponent<Collider>());
                return "";
            case "show":
                return Show();
            default:
                return "unknown command: " + command + "\n";
        }
    }

    static void Repeat(string[] args, Action action)
    {
        // The optional second word is the count, 1 by default; 0 or a negative count runs nothing.
        int times = args.Length > 1 ? int.Parse(args[1]) : 1;
        for (int i = 0; i < times; i++)
        {
            action();
        }
    }

    /// <summary>
    /// "METHOD" is ReferenceManager's, "COMPONENT.METHOD" the scene's component of that type.
    /// </summary>
    static string Call(string name, string[] args)
    {
        // Target may cut "COMPONENT." off the front of name, leaving only the method name.
        object target = Target(ref name);
        // The first public method with that name and argument count wins, so overloads with the
        // same count are not told apart. No match makes First throw, which is reported as an
        // error.
        MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
            .First(m => m.Name == name && m.GetParameters().Length == args.Length);
        ParameterInfo[] parameters = method.GetParameters();
        // Each word is converted to the declared type of the parameter in the same position.
        object result = method.Invoke(target, args.Select((arg, i) => Parse(arg, parameters[i].ParameterType)).ToArray());
        // A method returning IEnumerator is run as a coroutine on the target, which must then be a
        // MonoBehaviour; nothing is printed for it.
        if (result is IEnumerator routine)
        {
            ((MonoBehaviour)target).StartCoroutine(routine);
            return "";
        }
        // Void methods print nothing; a null result from a non-void method prints "null".
        return method.ReturnType == typeof(void) ? "" : Format(result) + "\n";
    }

    /// <summary>
    /// A public field is tried first, then a public property. With neither, property is null and
    /// the call throws, which shows as an error line.
    /// </summary>
    static void Set(string name, string value)
    {
        object target = Target(ref name);
        FieldInfo field = target.GetType().GetField(name);
        if (field != null)
        {
            field.SetValue(target, Parse(value, field.FieldType));
            return;
        }
        PropertyInfo property = target.GetType().GetProperty(name);
        property.SetValue(target, Parse(value, property.PropertyType));
    }

    /// <summary>
    /// Only the first dot splits: "CountDownTimer.Foo" gives that component and name "Foo", while
    /// "Foo" alone gives ReferenceManager with name unchanged.
    /// </summary>
    static object Target(ref string name)
    {
        int dot = name.IndexOf('.');
        if (dot < 0)
        {
            return referenceManager;
        }
        object target = FindComponent(name.Substring(0, dot));
        name = name.Substring(dot + 1);
        return target;
    }

    /// <summary>
    /// A dotted path from ReferenceManager, or from the scene's component or else the scene
    /// object that its first word names. On a GameObject a word may name one of its
    /// components by type, and a word may end in [i] for an element of an array.
    /// </summary>
    static object Get(string path)
    {
        string[] words = path.Split('.');
        object value = referenceManager;
        int first = 0;
        // A member of ReferenceManager takes precedence, so a scene object or component type that
        // shares its name is reachable only as a later word.
        if (Member(referenceManager, Name(words[0])) == null)
        {
            Component component = SceneComponent(words[0]);
            // A component type name beats an object name; FindObject throws if neither exists.
            value = component != null ? component : (object)FindObject(words[0]);
            first = 1;
        }
        foreach (string word in words.Skip(first))
        {
            string name = Name(word);
            // On a GameObject, a word that names one of its component types takes precedence over
            // any member of the same name.
            Component component = value is GameObject go ? go.GetComponents<Component>().FirstOrDefault(c => IsA(c, name)) : null;
            if (component != null)
            {
                value = component;
            }
            else
            {
                MemberInfo member = Member(value, name);
                if (member == null)
                {
                    throw new ArgumentException("no member " + name + " on " + Format(value));
                }
                value = member is FieldInfo field ? field.GetValue(value) : ((PropertyInfo)member).GetValue(value);
            }
            if (word.EndsWith("]"))
            {
                // The index is the text between the brackets: for "images[3]", name is "images" (6
                // characters) and Substring(7, 9 - 6 - 2) is "3". The value must implement IList,
                // as arrays do.
                value = ((IList)value)[int.Parse(word.Substring(name.Length + 1, word.Length - name.Length - 2))];
            }
        }
        return value;
    }

    /// <summary>
    /// Strips an index suffix: "foods[2]" becomes "foods".
    /// </summary>
    static string Name(string word)
    {
        int bracket = word.IndexOf('[');
        return bracket < 0 ? word : word.Substring(0, bracket);
    }

    /// <summary>
    /// Climbs the type chain with DeclaredOnly, so private members of base classes are found too.
    /// At each level a field beats a property, and the most derived level wins.
    /// </summary>
    static MemberInfo Member(object target, string name)
    {
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            MemberInfo member = (MemberInfo)type.GetField(name, Members | BindingFlags.DeclaredOnly) ?? type.GetProperty(name, Members | BindingFlags.DeclaredOnly);
            if (member != null)
            {
                return member;
            }
        }
        return null;
    }

    /// <summary>
    /// Lists, in this order, shown panels, enabled texts, sliders and images, playing audio, the
    /// mute flag and shown map markers. Only objects active in the hierarchy count. A white text
    /// leaves out its colour.
    /// </summary>
    static string Show()
    {
        StringBuilder shown = new StringBuilder();
        foreach (GameObject panel in SceneBuilder.panels.Where(panel => panel.activeInHierarchy))
        {
            shown.AppendLine("panel: " + panel.name);
        }
        List<GameObject> active = Engine.sceneObjects.Where(go => go.activeInHierarchy).ToList();
        foreach (Text text in active.SelectMany(go => go.GetComponents<Text>()).Where(text => text.enabled))
        {
            string colour = text.color.Equals(Color.white) ? "" : " (colour " + text.color + ")";
            shown.AppendLine("text " + text.name + ": " + text.text + colour);
        }
        foreach (Slider slider in active.SelectMany(go => go.GetComponents<Slider>()).Where(slider => slider.enabled))
        {
            shown.AppendLine("slider " + slider.name + ": " + Format(slider.value));
        }
        foreach (Image image in active.SelectMany(go => go.GetComponents<Image>()).Where(image => image.enabled))
        {
            shown.AppendLine("image " + image.name + ": " + Format(image.sprite) + ", alpha " + Format(image.color.a));
        }
        foreach (AudioSource source in active.SelectMany(go => go.GetComponents<AudioSource>()).Where(source => source.isPlaying))
        {
            shown.AppendLine("playing: " + source.name + (source.mute ? " (muted)" : ""));
        }
        shown.AppendLine("muted: " + Format(Singleton<SoundsManager>.Instance.isMuted));
        foreach (bl_MiniMapItem marker in active.SelectMany(go => go.GetComponents<bl_MiniMapItem>()).Where(marker => marker.isShown))
        {
            shown.AppendLine("map marker: " + marker.name + " at " + marker.transform.localPosition);
        }
        return shown.ToString();
    }

    /// <summary>
    /// GameObject and Transform arguments name a scene object. A Color takes exactly four parts, as
    /// "1,0,0,1"; fewer throw. All else goes through Convert.ChangeType, so "3" fills an int and
    /// "true" a bool.
    /// </summary>
    static object Parse(string text, Type type)
    {
        if (type == typeof(GameObject))
        {
            return FindObject(text);
        }
        if (type == typeof(Transform))
        {
            return FindObject(text).transform;
        }
        if (type == typeof(Color))
        {
            float[] c = text.Split(',').Select(part => float.Parse(part, CultureInfo.InvariantCulture)).ToArray();
            return new Color(c[0], c[1], c[2], c[3]);
        }
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static string Format(object value)
    {
        // Checked before null because a destroyed Unity object is not a null reference but
        // compares equal to null; it prints "null" here.
        if (value is UnityEngine.Object unityObject)
        {
            return unityObject == null ? "null" : unityObject.name;
        }
        if (value == null)
        {
            return "null";
        }
        if (value is bool flag)
        {
            // Lower case, where bool.ToString would give "True".
            return flag ? "true" : "false";
        }
        // Checked before IList and recursive, so nested collections print in full, as {a: [1, 2]}.
        if (value is IDictionary dictionary)
        {
            return "{" + string.Join(", ", dictionary.Keys.Cast<object>().Select(key => key + ": " + Format(dictionary[key]))) + "}";
        }
        if (value is IList list)
        {
            return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
        }
        // Invariant culture keeps 0.5 printing as "0.5" under any locale.
        return value is IFormattable formattable ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
    }

    /// <summary>
    /// The scene object of that name, a shown one first.
    /// </summary>
    static GameObject FindObject(string name)
    {
        // OrderBy is stable, so among equally shown objects the first in scene order wins.
        GameObject found = Engine.sceneObjects.Where(go => go.name == name).OrderBy(go => go.activeInHierarchy ? 0 : 1).FirstOrDefault();
        if (found == null)
        {
            throw new ArgumentException("no scene object named " + name);
        }
        return found;
    }

    static Component SceneComponent(string typeName)
    {
        // The first component in scene order whose type or any base type has that name; null if
        // none.
        return Engine.sceneObjects.SelectMany(go => go.GetComponents<Component>()).FirstOrDefault(c => IsA(c, typeName));
    }

    static Component FindComponent(string typeName)
    {
        Component found = SceneComponent(typeName);
        if (found == null)
        {
            throw new ArgumentException("no component " + typeName + " in the scene");
        }
        return found;
    }

    /// <summary>
    /// Whether the component is of the type of that name, as a BoxCollider is a Collider.
    /// </summary>
    static bool IsA(Component component, string typeName)
    {
        // Compares the simple type name only, without namespace; interfaces are not checked.
        for (Type type = component.GetType(); type != null; type = type.BaseType)
        {
            if (type.Name == typeName)
            {
                return true;
            }
        }
        return false;
    }
}
