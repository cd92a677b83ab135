/*
 * Register puts the two scene builders into Engine.scenes by name; when a load is pending, the
 * engine clears its object list and calls the builder. Each new GameObject adds itself to that
 * list, so a builder only has to create objects. Scripts get their references through Wire from
 * field name and value pairs, and the small helpers below make positioned objects, trigger boxes,
 * inactive objects and audio sources. Hidden objects get no Start or Update and are not found by
 * GameObject.Find until something shows them.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's two scenes in code, as the editor's scene files would, and sets each script's
/// serialized fields as the engine's serializer would.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Must run before Engine.Play, which looks the name up here when it loads; calling it
        // again only overwrites the same two entries.
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["SampleScene"] = SampleScene;
    }

    static void Menu()
    {
        var menu = new GameObject("Menu");
        menu.AddComponent<AudioSource>();
        menu.AddComponent<MenuController>().transition = Hidden("Transition");
    }

    static void SampleScene()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>().orthographicSize = 5;
        var cirno = Place(new GameObject("Cirno") { tag = "Player" }, 0, -3);
        var body = cirno.AddComponent<Rigidbody2D>();
        // The physics step skips bodies with a gravityScale of zero, so gravity never pulls Cirno.
        body.gravityScale = 0;
        cirno.AddComponent<Collider2D>();
        var death = Sound("Death");
        Wire(cirno.AddComponent<CirnoController>(), "PlayerRigid", body, "PlayerSpeed", 5f,
            "CirnoAnimation", cirno.AddComponent<Animator>(), "Death", death);
        Wire(camera.AddComponent<CameraMove>(), "Player", cirno);

        // Trigger boxes are centred on their position: against Cirno's default 1 by 1 collider,
        // this 2 by 2 box overlaps while both offsets are under (2 + 1) / 2 = 1.5, as at (2, 10).
        var daiyousei = Trigger("Daiyousei", 3, 10, 2, 2);
        var anvil = Place(Hidden("Anvil"), 3, 14);
        var pared = new GameObject("Pared");
        var pared2 = Hidden("Pared2");
        Wire(daiyousei.AddComponent<DaiyoseiController>(), "Instruction", Hidden("Instruction"), "Anvil", anvil,
            "Frog", new GameObject("Frog"), "FrogCube", Hidden("FrogCube"), "camera", camera, "player", cirno,
            "z", Hidden("Z"), "pared", pared, "pared2", pared2, "Fall", Sound("Fall"), "One", Sound("One"),
            "Two", Sound("Two"), "Sound", Sound("Sound"), "lose", Sound("Lose"));
        var song = Sound("Song");
        song.Play();
        // The default gravityScale of 1 lets physics move the anvil, but only once Anvil is
        // active.
        anvil.AddComponent<Rigidbody2D>();
        Wire(anvil.AddComponent<AnvilController>(), "daiyousei", daiyousei, "Death", death, "Song", song,
            "Song2", Sound("Song2"), "AnvilTexture", new GameObject("AnvilTexture").AddComponent<ParticleSystem>(),
            "pared", pared, "pared2", pared2);

        var canSleep = Trigger("CanSleep", 0, 20, 8, 5);
        Wire(canSleep.AddComponent<CanSleep>(), "puedes", Hidden("Puedes"));
        Wire(Trigger("Bed", 0, 20.25f, 2, 1.5f).AddComponent<Sleep>(), "Player", cirno, "eyes", Hidden(2, "Eye"),
            "vignette", Hidden("Vignette"), "trash", Hidden(16, "Trash"), "rain", Hidden("Rain"),
            "credits", Hidden("Credits"), "credits2", Hidden("Credits2"), "cansleep", canSleep);
    }

    static void Wire(MonoBehaviour script, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            // A name the script has no field for makes GetField return null and SetValue throw; an
            // odd number of arguments throws on fields[i + 1].
            var field = script.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            field.SetValue(script, fields[i + 1]);
        }
    }

    static GameObject Place(GameObject gameObject, float x, float y)
    {
        gameObject.transform.position = new Vector2(x, y);
        return gameObject;
    }

    static GameObject Trigger(string name, float x, float y, float width, float height)
    {
        var trigger = Place(new GameObject(name), x, y);
        var collider = trigger.AddComponent<Collider2D>();
        collider.size = new Vector2(width, height);
        collider.isTrigger = true;
        return trigger;
    }

    static GameObject Hidden(string name)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    static GameObject[] Hidden(int count, string name) => Enumerable.Range(0, count).Select(i => Hidden(name + i)).ToArray();

    static AudioSource Sound(string name) => new GameObject(name).AddComponent<AudioSource>();
}
