/*
 * Creates the objects of each of the eleven levels through helpers that name, place and wire
 * GameObjects. Start resets the engine, registers one builder per level index, asks for level 0
 * and steps one frame; after that the engine runs a level's builder each time that level loads.
 * Each builder calls Script first, then adds sprites, buttons, relays and zones. Button points a
 * tk2dButton at a message on the level's script, while Relay and Content send it pointer press,
 * drag or release messages, with a choice value where given.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part of each level, as the engine loads a scene: the objects that the level's script
/// and Drag find by name, their components, the inspector fields, which button sends which message,
/// and an AdsHandler. The art is blank; choice buttons are named apart from what they choose.
/// </summary>
public static class Levels {

    /// <summary>
    /// Used as object names and message values exactly as spelled. FruitCutting relies on the
    /// order, mapping index 0 to 3 onto Banana, Orrabge, pineapple and kiwi.
    /// </summary>
    static readonly string[] Flavours = { "Banana", "Orrange", "PineApple", "Kiwi" };
    static readonly string[] Colours = { "Red", "Blue", "Green" };

    // A fresh world at level 0.
    public static void Start() {
        // Reset comes first because it clears Engine.Levels as well as every object, so builders
        // registered before it would be lost.
        Engine.Reset();
        Action[] builders = { MainMenu, Loading, GlassSelection, GlassFilling, FruitCutting, IcingTray,
            FreeseWater, MixingFruit, Grinding, SlushFiling, EndScene };
        for (int i = 0; i < builders.Length; i++) {
            Engine.Levels[i] = builders[i];
        }
        Application.LoadLevel(0);
        Engine.Step();
    }

    static void MainMenu() {
        var menu = Script<MainMenu>("MainMenu");
        menu.title = Sprite("title", 0, 7);
        menu.btnRateUS = Button("btnRateUS", menu, "OnRateUsBtnClick", 1, 8, -1);
        menu.btnRateUS.AddComponent<PlayButtonTween>();
        menu.btnPlay = Button("btnPlay", menu, "BtnPlay", 1, -8, -1);
        Make("Sound", typeof(AudioSource));
        Sprite("Background").AddComponent<Rotation>();
    }

    static void Loading() {
        Script<Loading_2>("Loading");
        Sprite("Wheel").AddComponent<rotate_wheel>();
    }

    static void GlassSelection() {
        var selection = Script<GlassSelection_3>("3=GlassSelection");
        // The choices sit at x -2, 0 and 2, y -4. Each sends OnGlassBtnClick with the second
        // string of its pair as value, for example cup-glass for CupBtn.
        selection.content = Content(selection, "OnGlassBtnClick",
            ("ButterflyBtn", "buterfly-glass---big"), ("CupBtn", "cup-glass"), ("TallBtn", "tall-glass"));
        Button("NextBtn", selection, "OnNextBtnClick", 1);
        Button("BackBtn", selection, "OnBackBtnClick", 1);
        Sprites("Indi1", "Indi2");
        Sprite("SelectedGlass", 0, -7, 0);
        Make("GlassMoveSound", typeof(AudioSource));
        Make("ParticleSound", typeof(AudioSource));
        Make("Particle", typeof(ParticleSystem));
    }

    static void GlassFilling() {
        var filling = Script<GlassFilling_4>("4=GlassFilling");
        filling.content = Content(filling, "OnSBtnClick", Array.ConvertAll(Flavours, f => (f + "Btn", f)));
        Sprite("Glass");
        Button("NextBtn", filling, "OnNextBtnClick", 0);
        Button("BackBtn", filling, "OnBackBtnClick", 0);
        Sprites("Indi1", "Indi2");
    }

    static void FruitCutting() {
        var cutting = Script<FruitCutting_5>("5=FruitCutting");
        // Each fruit is placed at (-6, 0) with children s1 and s3 at world x -6.3 and -5.7, then
        // deactivated. While inactive, it and its children are missed by GameObject.Find, so only
        // the fields below reach them.
        GameObject[] fruits = Array.ConvertAll(Flavours, flavour => {
            GameObject fruit = Sprite(flavour, -6, 0);
            Sprite("s1", -0.3f, 0, 1, fruit);
            Sprite("s3", 0.3f, 0, 1, fruit);
            fruit.SetActive(false);
            return fruit;
        });
        cutting.Banana = fruits[0];
        cutting.Orrabge = fruits[1];
        cutting.pineapple = fruits[2];
        cutting.kiwi = fruits[3];
        Sprite("Knife", 6, 1);
        Sprites("Indi1", "Indi2");
        Make("particleSound", typeof(AudioSource));
        Make("Particle", typeof(ParticleSystem));
        // Small zones for Banana and PineApple, big ones for Orrange and Kiwi.
        Zone("rect", -1.5f, 0, 0.5f);
        Zone("rect1", 1.5f, 0, 0.5f);
        Zone("rect2", 0.5f, -1, 0.5f);
        // Renderer.bounds is a unit square scaled by localScale. So rect3 spans x -2.1 to -0.9 and
        // y -2.6 to -1.4, while rect spans only x -1.75 to -1.25.
        Zone("rect3", -1.5f, -2, 1.2f);
        Zone("rect5", 1.5f, -3, 1.2f);
    }

    static void IcingTray() {
        var icing = Script<IcingTray_6>("6=IcingTray");
        icing.content = Content(icing, "TrayColor", Array.ConvertAll(Colours, c => (c + "Btn", c)));
        GameObject tray = Sprite("Tray", 0, -7, 0);
        foreach (string colour in Colours) {
            GameObject cells = Make(colour, parent: tray);
            for (int i = 1; i <= 4; i++) {
                Sprite(colour + "Cell" + i, parent: cells).transform.localScale = new Vector3(0, 0, 1);
            }
        }
        Sprite("Bottle", 6, 0.866f);
        // Its collider starts disabled, and Engine.Mouse skips objects without an enabled
        // Collider2D. So dkn sends Dkn on release only once that collider is enabled again.
        Relay(Sprite("dkn", 2, -2), icing, release: "Dkn").GetComponent<BoxCollider2D>().enabled = false;
        Button("next", icing, "Next", 0).GetComponent<tk2dButton>().enabled = false;
        Sprites("Indi1", "Indi2", "Indi3", "Indi4", "Indi6");
        for (int i = 0; i < 4; i++) {
            // i = 0 gives the name rect rather than rect0. The four zones are stacked at y 2, 1, 0
            // and -1, each 0.4 wide.
            Zone(i == 0 ? "rect" : "rect" + i, -1, 2 - i, 0.4f);
        }
        Make("waterParticles", typeof(ParticleSystem));
        Make("LiquidSound", typeof(AudioSource));
        Sprite("GoingNext");
    }

    static void FreeseWater() {
        var freezer = Script<FreeseWater_7>("7=FreeseWater");
        Button("Freser", freezer, "Freeser", 1);
        Button("door", freezer, "Door", 0);
        Button("Next", freezer, "MoveNext", 0).GetComponent<tk2dButton>().enabled = false;
        Sprites("Indi1", "Indi2", "Indi3", "Indi4", "Indi5");
        Make("Bar", parent: Sprite("BarBg", 0, 4, 0)).transform.localScale = new Vector3(0, 1, 1);
        foreach (string colour in Colours) {
            Sprite(colour + "_", -0.6f, 3, 0);
        }
        Make("ParticleSound", typeof(AudioSource));
        Make("Particle", typeof(ParticleSystem));
        Zone("rect", -0.6f, 3, 1);
    }

    static void MixingFruit() {
        var mixing = Script<mixingFruit_8>("8=mixingFruit");
        foreach (string bowl in new[] { "Fruit", "Ice" }) {
            GameObject holder = Sprite(bowl, bowl == "Fruit" ? -6 : 6, 0);
            Sprite(bowl + "Bowl", parent: holder);
            for (int i = 1; i <= 4; i++) {
                // The four pieces of a bowl share one name, so GameObject.Find returns only the
                // first active one. Local x is 0.2 * i - 0.5, giving -0.3, -0.1, 0.1 and 0.3.
                Sprite(bowl + "Piece", 0.2f * i - 0.5f, 0.2f, 1, holder);
            }
        }
        Sprite("Jug", 0, 6);
        Sprites("Indi1", "Indi2", "Indi3", "Indi4", "Indi5");
        Zone("rect", 0, -1.5f, 1.5f);
        Button("NextButton", mixing, "Next", 0).GetComponent<tk2dButton>().enabled = false;
        Make("ParticleSound", typeof(AudioSource));
        Make("Particle", typeof(ParticleSystem));
    }

    static void Grinding() {
        var grinding = Script<Grinding_9>("9=Grinding");
        GameObject motor = Sprite("Motor", 6, -1.61f);
        // The handle is a child of Motor at world (6.5, -0.61). Engine.Step sends OnMouseDrag on
        // every frame while the handle is pressed, so it relays RotateHandle each frame, but only
        // once its disabled collider is enabled.
        Relay(Sprite("Handle", 0.5f, 1, 1, motor), grinding, drag: "RotateHandle").GetComponent<BoxCollider2D>().enabled = false;
        Sprite("RotateIndi", 1, 0, 0, motor);
        foreach (string flavour in Flavours) {
            Sprite(flavour, 0, 1, 0).transform.localScale = new Vector3(0.7f, 0.7f, 1);
        }
        Sprites("Indi1", "Indi2", "Indi5");
        Make("ParticleSound", typeof(AudioSource));
        Make("Particle", typeof(ParticleSystem));
        Button("NextButton", grinding, "Next", 0).GetComponent<tk2dButton>().enabled = false;
        Zone("rect", 0, -1, 1);
        // The jug arrives with GoingNext; the scene gives it a Drag onto rect.
        GameObject.Find("Jug").AddComponent<Drag>();
    }

    static void SlushFiling() {
        var filling = Script<SlushFiling_10>("10=SlushFiling");
        Sprite("Slush").transform.localScale = new Vector3(0.3f, 0.3f, 1);
        Sprites("Juce", "filler");
        Sprite("GlassFront", parent: Sprite("Glass"));
        // PressBtn keeps its collider enabled, so it answers at once: press sends OnMousePress and
        // release sends OnMouseRelese, both with a null value.
        Relay(Sprite("PressBtn", 0, 0.6263086f), filling, press: "OnMousePress", release: "OnMouseRelese");
        foreach (string flavour in Flavours) {
            Make(flavour, typeof(ParticleSystem));
        }
        Make("ParticleSound", typeof(AudioSource));
        Make("Particle", typeof(ParticleSystem));
        Sprites("Indi1", "Indi2");
        Button("NextButton", filling, "Next", 0).GetComponent<tk2dButton>().enabled = false;
    }

    static void EndScene() {
        var end = Script<EndScene_11>("11=EndScene");
        Sprite("Slush");
        // This relays press and release like PressBtn, but the collider starts disabled, so
        // pointer messages are ignored until it is enabled.
        Relay(Sprite("Glass"), end, press: "OnMousePress", release: "OnMouseRelese").GetComponent<BoxCollider2D>().enabled = false;
        Sprite("Txt1", 0, 7);
        Sprite("Txt2", 0, 7);
        Sprites("Indi1");
        foreach ((string name, string message) in new[] { ("BackBtn", "Back"), ("Home", "Home"), ("RateUs", "RateUs") }) {
            Button(name, end, message, 0).GetComponent<tk2dButton>().enabled = false;
        }
    }

    // The level's script, and the AdsHandler that every level holds.
    static T Script<T>(string name) where T : MonoBehaviour {
        // Every call makes another object named AdsHandler, one per level load, created just
        // before the script's own object.
        Make("AdsHandler", typeof(AdsHandler));
        return Make(name, typeof(T)).GetComponent<T>();
    }

    /// <summary>
    /// Binds calls that pass only types; the object goes to the origin with no parent.
    /// </summary>
    static GameObject Make(string name, params Type[] components) => Make(name, 0, 0, null, components);

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, params Type[] components) {
        var made = new GameObject(name, components);
        // The parent is set before the position. The parent setter keeps the world origin, then
        // localPosition overwrites it, so x and y end up as offsets from the parent. For example,
        // s1 at -0.3 under a fruit at -6 lands at world -6.3.
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    static GameObject Sprite(string name, float x = 0, float y = 0, float alpha = 1, GameObject parent = null) {
        GameObject made = Make(name, x, y, parent, typeof(tk2dSprite));
        // Only alpha varies; red, green and blue stay 1.
        made.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, alpha);
        return made;
    }

    static void Sprites(params string[] names) => Array.ForEach(names, name => Sprite(name));

    static GameObject Button(string name, Component target, string message, float alpha, float x = 0, float y = 0) {
        GameObject made = Sprite(name, x, y, alpha);
        // Engine.Mouse only reaches objects with an enabled Collider2D, so every button gets one.
        made.AddComponent<BoxCollider2D>();
        var button = made.AddComponent<tk2dButton>();
        button.targetObject = target.gameObject;
        button.messageName = message;
        return made;
    }

    static GameObject Relay(GameObject made, Component target, string press = null, string drag = null, string release = null, string value = null) {
        made.AddComponent<BoxCollider2D>();
        var relay = made.AddComponent<Relay>();
        relay.target = target.gameObject;
        (relay.press, relay.drag, relay.release, relay.value) = (press, drag, release, value);
        return made;
    }

    // A scroll list of choice buttons, each sending message with its value.
    static GameObject Content(Component target, string message, params (string name, string value)[] choices) {
        GameObject content = Make("content", typeof(RectTransform));
        for (int i = 0; i < choices.Length; i++) {
            // Choice i sits at x = 2i - 2, y -4: three choices land at -2, 0 and 2, and a fourth
            // at 4. Only release sends, carrying the choice's value.
            Relay(Sprite(choices[i].name, 2 * i - 2, -4, 1, content), target, release: message, value: choices[i].value);
        }
        return content;
    }

    // A drop or cut zone: its Renderer's bounds are a square of this size.
    static void Zone(string name, float x, float y, float size) =>
        Make(name, x, y, null, typeof(Renderer)).transform.localScale = new Vector3(size, size, 1);
}
