/*
 * Creates, before any game code runs, every object that the scripts expect to find. Build makes
 * the three managers and lets Fill give each serialized reference field a fresh object or
 * placeholder through Reference. Each result is recorded in made under its reference name, and
 * made is then used to parent the UI, hide every panel but the home menu and add the extra
 * components and children that particular scripts look up. Engine.Start comes last, once the scene
 * is complete. Commands later reads panels for show and finds objects by the names given here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;
using Obi;

/// <summary>
/// Builds the game's scene in code, as Unity would load it: one object per scene reference of
/// ReferenceManager, SoundsManager, CountDownTimer and PainFade, named after the reference (or
/// with the name that the scripts compare), with the components that the scripts look up and
/// blank placeholder art. Then it runs Awake and Start.
/// </summary>
public static class SceneBuilder
{
    /// <summary>
    /// The names that the scripts compare, by the reference whose object carries them.
    /// </summary>
    static readonly Dictionary<string, string> comparedNames = new Dictionary<string, string>
    {
        { "powder", "Powder" }, { "spoonHand", "handSpoon" }, { "milkKitchen", "milk_pickup" },
        { "mugMachine", "coffeeMug" }, { "choosniKitchen", "Choosni" }, { "feederKitchen", "Feeder" },
        { "cup1Table", "Cup1" }, { "cup2Table", "Cup2" }, { "ovenStart", "OvenStart" }
    };

    /// <summary>
    /// Where the UI references stand: child, parent.
    /// </summary>
    static readonly Dictionary<string, string> parents = new Dictionary<string, string>
    {
        { "HomeMenu", "MsgCanvas" }, { "LevelMenu", "MsgCanvas" }, { "PauseMenu", "MsgCanvas" },
        { "mgsDialog", "MsgCanvas" }, { "MsgCompleteDialog", "MsgCanvas" }, { "gameOverPanel", "MsgCanvas" },
        { "gameFinishPanel", "MsgCanvas" }, { "btnSound", "HomeMenu" },
        { "dialogTitleTxt", "mgsDialog" }, { "msgTxt", "mgsDialog" },
        { "dialogCompleteTitle", "MsgCompleteDialog" }, { "dialogCompleteMsg", "MsgCompleteDialog" },
        { "progressbar", "ProgressPanel" }, { "progressText", "ProgressPanel" }, { "progressImage", "progressbar" },
        { "healthBar", "healthProgress" }, { "healthText", "healthProgress" }, { "healthImage", "healthBar" },
        { "poopBar", "poopProgress" }, { "poopText", "poopProgress" }, { "poopImage", "poopBar" },
        { "currentTaskMsg", "currenTaskContent" }, { "uiText", "currenTaskContent" }, { "mapObject", "miniMap" }
    };

    /// <summary>
    /// Array fields listed here get this many elements, each its own object named like "images[3]".
    /// An unlisted array field is left as it was.
    /// </summary>
    static readonly Dictionary<string, int> arrayLengths = new Dictionary<string, int>
    {
        { "levelPaths", 11 }, { "images", 13 }, { "handToys", 9 }, { "babyToys", 9 }, { "roomToys", 9 },
        { "milkTextures", 2 }, { "foods", 9 }, { "mapPoints", 3 }, { "babyClothes", 3 },
        { "clothesHand", 3 }, { "clothesWardrobe", 3 }, { "fpsPlayerLevelPositions", 1 }
    };

    /// <summary>
    /// The menus, panels, dialogs and bars, which `show` lists while they are shown.
    /// </summary>
    static readonly string[] panelNames =
    {
        "MsgCanvas", "HomeMenu", "LevelMenu", "PauseMenu", "mgsDialog", "MsgCompleteDialog", "gameOverPanel",
        "gameFinishPanel", "currenTaskContent", "ProgressPanel", "healthProgress", "poopProgress", "btnUse",
        "btnDrop", "miniMap"
    };

    /// <summary>
    /// Keyed by reference name, the field name or "name[i]", not by object name. So "powder" finds
    /// the object named "Powder", and looking up a name no field produced throws
    /// KeyNotFoundException.
    /// </summary>
    static Dictionary<string, GameObject> made;

    /// <summary>
    /// In panelNames order; show lists the shown ones in that order.
    /// </summary>
    public static List<GameObject> panels { get; private set; }

    public static void Build()
    {
        Engine.NewScene();
        // Shared by all three Fill calls, so a field name repeated in two scripts keeps only the
        // later script's object.
        made = new Dictionary<string, GameObject>();
        ReferenceManager referenceManager = new GameObject("ReferenceManager").AddComponent<ReferenceManager>();
        SoundsManager soundsManager = new GameObject("SoundsManager").AddComponent<SoundsManager>();
        CountDownTimer countDownTimer = new GameObject("CountDownTimer").AddComponent<CountDownTimer>();
        Fill(referenceManager);
        Fill(soundsManager);
        Fill(countDownTimer);
        // Set by reflection because the field is private; 60 is its starting value.
        typeof(CountDownTimer).GetField("mainTimer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(countDownTimer, 60f);

        // Runs after all Fill calls because both child and parent must already be in made.
        foreach (KeyValuePair<string, string> pair in parents)
        {
            made[pair.Key].transform.parent = made[pair.Value].transform;
        }
        panels = panelNames.Select(name => made[name]).ToList();
        // Leaves MsgCanvas and HomeMenu as the only shown panels, so the game starts on the home
        // menu.
        foreach (GameObject panel in panels.Where(panel => panel.name != "MsgCanvas" && panel.name != "HomeMenu"))
        {
            panel.SetActive(false);
        }

        referenceManager.pStartColor = new Color(1f, 0.8f, 0f);
        referenceManager.pEndColor = new Color(0f, 0.8f, 0f);
        made["weaponCamera"].AddComponent<Camera>();
        made["fpsCamera"].AddComponent<SmoothMouseLook>();
        Child(made["fpsCamera"], "fluidRenderer").AddComponent<ObiSimpleFluidRenderer>();
        made["ObiSolvers"].AddComponent<ObiEmitterShapeDisk>();
        foreach (string hose in new[] { "hose1", "hose2", "showerWater" })
        {
            made[hose].AddComponent<ParticleSystem>();
        }
        made["cerilacMatComplete"].AddComponent<Animator>();
        made["diapperFrefab"].AddComponent<Rigidbody>();
        made["cerlacMatPlate"].transform.localScale = new Vector3(20, 20, 20);
        Child(made["milkHand"], "milk").AddComponent<MeshRenderer>();

        // Three materials on the MeshRenderer that Reference gave this object.
        made["choosniKitchen"].GetComponent<Renderer>().materials = new[] { new Material(), new Material(), new Material() };
        foreach (string item in new[] { "choosniKitchen", "feederKitchen", "cup1Table", "cup2Table" })
        {
            // The four washable items start brown and end white on each of their three colour
            // pairs.
            WashObject washObject = made[item].AddComponent<WashObject>();
            washObject.startColor = washObject.startColor1 = washObject.startColor2 = new Color(0.5f, 0.4f, 0.3f);
            washObject.endColor = washObject.endColor1 = washObject.endColor2 = Color.white;
        }
        GameObject botle = Child(made["feederKitchen"], "botle");
        botle.AddComponent<MeshRenderer>();
        // The bottle is a child of the feeder, with its own renderer.
        made["feederKitchen"].AddComponent<FeederPickup>().botle = botle;

        made["btnUse"].AddComponent<Image>();
        made["btnUse"].AddComponent<TouchButtonSpriteAnimator>();
        made["mapObject"].AddComponent<bl_MiniMapItem>();
        // Map points hang under the mini map, each with its own marker.
        foreach (GameObject mapPoint in referenceManager.mapPoints)
        {
            mapPoint.transform.parent = made["miniMap"].transform;
            mapPoint.AddComponent<bl_MiniMapItem>();
        }
        foreach (GameObject toy in referenceManager.roomToys)
        {
            toy.AddComponent<ToyPickup1>();
        }
        GameObject foods = Item("Foods");
        foreach (GameObject food in referenceManager.foods)
        {
            food.transform.parent = foods.transform;
        }

        made["microwaveOven"].AddComponent<Animator>();
        // The Animator is added first because OpenOven reads and sets its "isOpen" bool through
        // GetComponent.
        made["microwaveOven"].AddComponent<OpenOven>().plate = Child(made["microwaveOven"], "plate").transform;
        GameObject wardrobe = Item("Wardrobe");
        wardrobe.AddComponent<Animator>();
        wardrobe.AddComponent<OpenWardrobe>();
        foreach (string item in new[] { "Toilet", "toilet2", "WashEmpty", "WashEmptyHand" })
        {
            Item(item);
        }
        // Set apart from the origin where the other objects stand.
        Item("basket").transform.position = new Vector3(2, 0, 0);
        // Tagged so it can be told apart by tag, and found by name by the wash command, which uses
        // its BoxCollider.
        Item("water").tag = "water";

        GameObject painImage = new GameObject("painImage");
        // Red at alpha 0, so it starts invisible.
        painImage.AddComponent<Image>().color = new Color(1f, 0f, 0f, 0f);
        painImage.AddComponent<PainFade>();

        Engine.Start();
    }

    /// <summary>
    /// Gives each scene reference of the script an object of its own, or placeholder art.
    /// </summary>
    static void Fill(MonoBehaviour script)
    {
        // DeclaredOnly keeps to fields of the script's own class, not of its base classes.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            // && binds tighter than ||, so a field is skipped if it is both non-public and lacks
            // SerializeField, or if it is footsSound.
            if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null || field.Name == "footsSound")
            {
                continue;
            }
            Type type = field.FieldType;
            if (type.IsArray && arrayLengths.ContainsKey(field.Name))
            {
                Array array = Array.CreateInstance(type.GetElementType(), arrayLengths[field.Name]);
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(Reference(field.Name + "[" + i + "]", type.GetElementType()), i);
                }
                field.SetValue(script, array);
            }
            else if (!type.IsArray)
            {
                // Reference returns null for types it does not make, such as numbers and strings,
                // and the field then keeps its own value.
                object reference = Reference(field.Name, type);
                if (reference != null)
                {
                    field.SetValue(script, reference);
                }
            }
        }
    }

    static object Reference(string name, Type type)
    {
        if (type == typeof(GameObject))
        {
            // Every GameObject reference is a usable item with a BoxCollider; the crib diapers get
            // a SkinnedMeshRenderer and all others a MeshRenderer.
            GameObject go = Item(comparedNames.TryGetValue(name, out string compared) ? compared : name);
            if (name.StartsWith("diapperCrib"))
            {
                go.AddComponent<SkinnedMeshRenderer>();
            }
            else
            {
                go.AddComponent<MeshRenderer>();
            }
            made[name] = go;
            return go;
        }
        if (type == typeof(Transform))
        {
            // A plain object, with no collider or renderer.
            made[name] = new GameObject(name);
            return made[name].transform;
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            made[name] = new GameObject(name);
            // A Button's object also gets an Image.
            if (type == typeof(Button))
            {
                made[name].AddComponent<Image>();
            }
            // The component type is known only at run time, so the generic AddComponent is closed
            // over it by reflection.
            return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(made[name], null);
        }
        if (typeof(Texture).IsAssignableFrom(type))
        {
            // Art placeholders are named after their reference, so show and get print that name
            // for them.
            return new Texture2D(1, 1) { name = name };
        }
        if (type == typeof(Sprite))
        {
            return new Sprite { name = name };
        }
        if (type == typeof(AudioClip))
        {
            return new AudioClip { name = name };
        }
        return null;
    }

    /// <summary>
    /// A usable item: an object with a collider.
    /// </summary>
    static GameObject Item(string name)
    {
        // Every usable item carries a BoxCollider.
        GameObject go = new GameObject(name);
        go.AddComponent<BoxCollider>();
        return go;
    }

    /// <summary>
    /// Parents the new object under the given one.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}
