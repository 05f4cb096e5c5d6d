// The host: builds placeholder scenes from the real scripts, runs the frames and turns typed commands into
// the touches and physics events the engine would deliver.
using UnityEngine;
using UnityEngine.UI;

public static class Host {
    /// <summary>
    /// Per scene, maps a button name to the object whose activeSelf decides if it can be pressed,
    /// the object that gets its messages, and the message names sent on press and on release; a
    /// null name sends nothing. Build clears and refills it.
    /// </summary>
    static Dictionary<string, (GameObject shown, GameObject target, string down, string up)> buttons = new();

    public static void Main() {
        Start();
        // Reads commands until end of input, when ReadLine gives null.
        for (string line; (line = Console.ReadLine()) != null;) Do(line);
    }

    public static void Start() {
        Engine.levels = new() { "Menu", "L1", "L2", "Putt" };
        Engine.build = Build;
        // Clearing kept first lets Load(0) destroy every object from an earlier run, Music kept by
        // DontDestroyOnLoad included, so a repeated Start begins from a fresh menu.
        foreach (var g in Engine.objects) g.kept = false;
        Engine.Load(0);
        Show();
    }

    /// <summary>One command, then the frames it takes: one, or as many as a wait.</summary>
    public static void Do(string line) {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        int frames = 1;
        try {
            switch (w[0]) {
                case "press": Press(w[1], true); break;
                case "release": Press(w[1], false); break;
                case "click": Press(w[1], true); Press(w[1], false); break;
                // A wait is counted in frames of 1/60 s: "wait 0.3167" gives 19.002, rounded to 19
                // frames; "wait 0.02" gives 1.2, so 1 frame. Changing Time.deltaTime alters how
                // far time moves, not the frame count.
                case "wait": frames = (int)Math.Round(float.Parse(w[1]) * 60); break;
                case "trigger":
                    GameObject a = Find(w[1]), b = Find(w[2]);
                    // Both objects are told of the contact, each getting the other's collider,
                    // which is null for an object without a Collider2D.
                    a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
                    b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
                    break;
                case "rest":
                    var ball = Find("Ball");
                    ball.transform.position = new Vector3(float.Parse(w[1]), float.Parse(w[2]));
                    ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    // Stands in for the ball settling: it is placed and stopped before it is told
                    // it touches the Ground object.
                    ball.SendMessage("OnCollisionStay2D", new Collision2D { gameObject = Find("Ground") });
                    break;
                case "move": Find(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3])); break;
                // A missing argument, bad number or unknown name also ends up in this catch; then
                // no frame runs and nothing is shown.
                default: throw new Exception("unknown command " + w[0]);
            }
        } catch (Exception x) { Console.WriteLine("error: " + x.Message); return; }
        // The command acts between frames, so its effects are seen by the Update calls of these
        // frames.
        for (; frames > 0; frames--) Engine.Frame();
        Show();
    }

    static void Press(string name, bool down) {
        if (!buttons.TryGetValue(name, out var b)) throw new Exception("no button " + name);
        // A hidden button cannot be pressed; the tests expect the text "Putt is hidden".
        if (!b.shown.activeSelf) throw new Exception(name + " is hidden");
        var m = down ? b.down : b.up;
        if (m != null) b.target.SendMessage(m);
    }

    /// <summary>
    /// Only active objects are found, so commands cannot reach hidden ones; Any below also sees
    /// inactive objects, but not prefabs, which are not in Engine.objects.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new Exception("no object " + name);
    public static GameObject Any(string name) => Engine.objects.Find(g => g.name == name);

    static void Show() {
        string Label(string n) => Any(n)?.GetComponent<Text>().text;
        string At(string n) => Any(n)?.transform.position.ToString() ?? "-";
        string Turn(string n) => Any(n).transform.rotation.eulerAngles.z + "°";
        var shown = new[] { "Putt", "Arrow", "PowerBits", "Right", "Play", "Again", "Rate" }.Where(n => GameObject.Find(n) != null);
        Console.WriteLine($"{Engine.levels[Application.loadedLevel]} | score {Label("Score")} | {Label("ParText")} | shown: {string.Join(" ", shown)}");
        // The second line is written only on a hole, since only Build's hole scenes make a Player.
        if (Any("Player") != null)
            Console.WriteLine($"arrow {Turn("Arrow")} bar {At("PowerBar")} | player {At("Player")} ball {At("Ball")} camera {At("Camera")} cloud {At("Cloud")} | right arrow {Turn("ArrowRight")} bar {At("PowerBarRight")}");
    }

    /// <summary>
    /// Called by Engine.Load after the old scene is destroyed; every object made here is sent Awake
    /// once it returns.
    /// </summary>
    static void Build(string level) {
        buttons.Clear();
        Make("Music", tag: "Music").AddComponent<MusicLooper>();
        if (level == "Menu") {
            Button("Play", Make("MenuManager").AddComponent<MenuManager>().gameObject, null, "PlayPress");
            // With no target the button is its own target, so the Rate component on it gets
            // OnMouseDown on press.
            Button("Rate", null, "OnMouseDown", null).AddComponent<Rate>();
            return;
        }
        var gm = Make("GameManager").AddComponent<GameManager>();
        gm.P1Score = Make("Score").AddComponent<Text>();
        gm.P2Score = Make("ParText").AddComponent<Text>();
        // Objects parented to Player move with it, since setting a Transform's position shifts its
        // children by the same amount.
        gm.Player = Make("Player", -5, -2, "FollowMe");
        Solid("LeftPlayerBody", -5, -2, parent: gm.Player).AddComponent<Rigidbody2D>();
        gm.Arrow = Solid("Arrow", -4.5f, -1.5f, parent: gm.Player);
        gm.Arrow.AddComponent<RotateArrowLeft>();
        gm.PowerBits = Make("PowerBits", -4.8f, -4);
        var left = Make("Golfer", -5, -2, parent: gm.Player).AddComponent<HitBall>();
        left.gameObject.AddComponent<AudioSource>();
        left.Ball1 = Prefab("Ball", "Ball1");
        left.Ball1.AddComponent<Ball>();
        left.ArrowLeft = gm.Arrow;
        left.PowerBar = Make("PowerBar", -5.85f, -4, parent: gm.PowerBits);
        left.PuttButton = gm.PuttButton = Button("Putt", left.gameObject, "HitBallLeft", "LeftButtonUp");
        left.PowerBits = gm.PowerBits;
        var right = Make("RightGolfer", 5, -2).AddComponent<HitBallRight>();
        right.gameObject.AddComponent<AudioSource>();
        right.Arms = Make("Arms", 5, -2);
        right.Arms.AddComponent<Animator>();
        right.ArrowLeft = Solid("ArrowRight", 4.5f, -1.5f);
        right.ArrowLeft.AddComponent<RotateArrowRight>();
        right.PowerBar = Make("PowerBarRight", 5.93f, -4);
        // The right ball's prefab stays untagged, unlike the left one's Ball1, which the hole test
        // relies on.
        right.Ball1 = Prefab("BallRight", "Untagged");
        right.Ball1.AddComponent<BallRight>();
        // The Right button sends the same message names as Putt, here to HitBallRight.
        Button("Right", right.gameObject, "HitBallLeft", "LeftButtonUp");
        Solid("Hole", 3, -3).AddComponent<HoleChecker>();
        Solid("Ground", 0, -3, "Ground");
        Solid("Out", 0, -9, "Out");
        Solid("top", 0, 0, "top");
        Solid("bottom", 0, 0, "bottom");
        var cam = Make("Camera", 0, 0, "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<SmoothFollow2D>();
        // Only L2 gets par 4; L1 and Putt get 3.
        Make("SetPar").AddComponent<SetPar>().Par = level == "L2" ? "4" : "3";
        Make("Cloud", 0, 3).AddComponent<Wrap>();
        Button("Again", gm.gameObject, null, "AgainButtonPress");
        Button("Play", gm.gameObject, null, "PlayPress");
    }

    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", GameObject parent = null) {
        var g = new GameObject(name) { tag = tag };
        // The parent is set before the position, so x and y are world coordinates and, with no
        // children yet, nothing else moves.
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y);
        return g;
    }

    static GameObject Solid(string name, float x, float y, string tag = "Untagged", GameObject parent = null) {
        var g = Make(name, x, y, tag, parent);
        g.AddComponent<BoxCollider2D>();
        return g;
    }

    /// <summary>A prefab stays out of the scene; only its clones get messages.</summary>
    static GameObject Prefab(string name, string tag) {
        var p = Solid(name, 0, 0, tag);
        p.AddComponent<Rigidbody2D>();
        // Out of Engine.objects the prefab gets no Awake, Start or Update, is not destroyed by
        // Load and cannot be found; clones made by Instantiate register themselves.
        Engine.objects.Remove(p);
        return p;
    }

    /// <summary>A button on the screen; with no target it is its own.</summary>
    static GameObject Button(string name, GameObject target, string down, string up) {
        var b = Make(name);
        buttons[name] = (b, target ?? b, down, up);
        return b;
    }
}
