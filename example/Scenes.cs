// Builds each scene that the scripts load, in code, as Unity would from its scene files: objects named as
// the scripts find them, the scripts' public fields filled, blank placeholders for textures, clips and materials.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Build is the callback the host puts in Engine.load; its helpers share the static fields below,
/// so the objects buttons refer to must be made before the buttons.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Position here is the scene index: LoadLevel(0) gives MAIN_menu, "load 4" gives GamePlay 1.
    /// </summary>
    public static readonly string[] Names = { "MAIN_menu", "levelselection", "Select_scene", "Select_player_mode", "GamePlay 1", "level3" };
    /// <summary>
    /// Next free cell for Gui, set back to 0 for each scene so every scene fills the grid from its
    /// first cell.
    /// </summary>
    static int slot;
    static AudioClip click;
    /// <summary>
    /// Made anew only in menu scenes; MenuButton and KickButton copy whatever these hold when they
    /// run.
    /// </summary>
    static GameObject loading;
    static GUIText totalTickets;

    public static void Build(object level)
    {
        // An index outside Names becomes null and an unknown name stays as it is; both fail the
        // check below, so Build(9) prints "no scene 9".
        string name = level is int i ? Names.ElementAtOrDefault(i) : (string) level;
        slot = 0;
        click = Asset<AudioClip>("click");
        if (Array.IndexOf(Names, name) < 0)
        {
            Console.WriteLine("no scene " + level);
            return;
        }
        // Play scenes get no ticket text or loading object; menu scenes make both before any
        // button, since the buttons copy them.
        if (name != "GamePlay 1" && name != "level3")
        {
            totalTickets = Obj("text_totalticket").AddComponent<GUIText>();
            loading = Obj("loading", active: false);
        }
        if (name == "MAIN_menu") MainMenu();
        if (name == "levelselection") LevelSelection();
        if (name == "Select_scene") Shop();
        if (name == "Select_player_mode") PlayerMode();
        if (name == "level3") Level();
        Console.WriteLine("scene " + name + (name == "GamePlay 1" ? " (empty: its scripts are not in this project)" : ""));
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { active = active, tag = tag };
        go.transform.parent = parent?.transform;
        return go;
    }

    /// <summary>
    /// A blank asset carries only its name, which is what Show prints for textures and materials.
    /// </summary>
    static T Asset<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    static Texture2D[] Textures(params string[] names) => names.Select(Asset<Texture2D>).ToArray();

    // A GUITexture in the next free cell of a 10 x 10 grid over the screen.
    static GUITexture Gui(GameObject go, Texture texture)
    {
        // Cells fill rows of ten from the bottom left, slot / 10 being integer division: slot 12
        // is column 2, row 1, at (0.25, 0.15).
        go.transform.position = new Vector3(0.05f + slot % 10 * 0.1f, 0.05f + slot / 10 * 0.1f, 0);
        slot++;
        var gui = go.AddComponent<GUITexture>();
        gui.texture = texture;
        // Show prints this AudioSource's playing state and last one-shot.
        go.AddComponent<AudioSource>();
        return gui;
    }

    /// <summary>
    /// The "&lt;name&gt; normal" texture is shown first; target falls back to the current loading
    /// object, so Score and Credit get their own hidden panels as gameobject and the rest get
    /// loading.
    /// </summary>
    static menubtns MenuButton(string name, Btn type, GameObject target = null)
    {
        var go = Obj(name);
        var b = go.AddComponent<menubtns>();
        b.BtnType = type;
        b.level_tex2d = Textures(name + " normal", name + " selected");
        b.level_guitexture = Gui(go, b.level_tex2d[0]);
        b.click_BtnSound = click;
        b.gameobject = target ?? loading;
        b.text_totalticket = totalTickets;
        return b;
    }

    static void MainMenu()
    {
        // Music takes no grid cell; the speaker starts with "sound on".
        var music = Obj("Music");
        music.AddComponent<Music>();
        music.AddComponent<AudioSource>();
        var speakerObject = Obj("speaker");
        var s = speakerObject.AddComponent<speaker>();
        s.level_tex2d = Textures("sound on", "sound off");
        s.guitexture = Gui(speakerObject, s.level_tex2d[0]);
        s.click_BtnSound = click;
        MenuButton("Play", Btn.Play);
        MenuButton("Shop", Btn.Shop);
        MenuButton("select_gamemode", Btn.select_gamemode);
        MenuButton("MoreGames", Btn.MoreGames);
        MenuButton("RateUs", Btn.RateUs);
        MenuButton("Score", Btn.Score, Obj("Score panel", active: false));
        MenuButton("Credit", Btn.Credit, Obj("Credit panel", active: false));
        MenuButton("Back", Btn.Back);

        // The kick-game menu: its Play button, the team panel with the flags, and "flag".
        var buttons = Obj("GameObject");
        KickButton("btn_play", Btns.Play, buttons);
        // These two carry only an Animation, no button script.
        foreach (var name in new[] { "btn_team", "btn_setting" })
            Obj(name, buttons).AddComponent<Animation>();
        // One array, "flag 0" to "flag 5", shared by every FlagSelector and the flag object.
        var flags = Textures(Enumerable.Range(0, 6).Select(i => "flag " + i).ToArray());
        var panelObject = Obj("selectionmenu");
        var player = Obj("player", panelObject);
        var opponent = Obj("opponent", panelObject);
        player.AddComponent<Animation>();
        opponent.AddComponent<Animation>();
        // Both flag displays start with no texture and are shared by every selector.
        var playerFlag = Gui(player, null);
        var opponentFlag = Gui(opponent, null);
        // One selector per click_state value, named after it; its up and down fields hold the same
        // GUITexture.
        foreach (click_state state in Enum.GetValues(typeof(click_state)))
        {
            var go = Obj(state.ToString(), panelObject);
            var f = go.AddComponent<FlagSelector>();
            f.BtnType = state;
            f.pup_guitexture = f.pdown_guitexture = Gui(go, Asset<Texture2D>(state + " arrow"));
            f.playerflages_guitexture = playerFlag;
            f.oppontflages_guitexture = opponentFlag;
            f.flages_texture2d = flags;
            f.click_BtnSound = click;
            f.swipeSound = Asset<AudioClip>("swipe");
        }
        KickButton("btn_back", Btns.Back, panelObject).gameobject = panelObject;
        var flagObject = Obj("flag");
        Gui(flagObject, null);
        flagObject.AddComponent<flag>().flages_texture2d = flags;
    }

    /// <summary>
    /// Like MenuButton but parented, with an Animation added first; it copies the loading field, so
    /// it must run after Build has made loading.
    /// </summary>
    static MainMenuButton KickButton(string name, Btns type, GameObject parent)
    {
        var go = Obj(name, parent);
        go.AddComponent<Animation>();
        var b = go.AddComponent<MainMenuButton>();
        b.BtnType = type;
        b.level_tex2d = Textures(name + " normal", name + " selected");
        b.level_guitexture = Gui(go, b.level_tex2d[0]);
        b.click_BtnSound = click;
        b.swipeSound = Asset<AudioClip>("swipe");
        b.loading = loading;
        return b;
    }

    static void LevelSelection()
    {
        // These get only the script, no GUITexture or grid cell; "click level3" sends its
        // OnMouseUp, which saves 3 under levelselect and asks for scene level3.
        for (int i = 1; i <= 15; i++)
            Obj("level" + i).AddComponent<selectlevel>().level_no = i;
        // One preview shared by both arrows, each given the same three scene textures.
        var preview = Gui(Obj("scene preview"), null);
        foreach (Arrows type in Enum.GetValues(typeof(Arrows)))
        {
            var go = Obj("arrow " + type);
            var a = go.AddComponent<arrow>();
            a.ArrowsType = type;
            a.level_tex2d = Textures(type + " normal", type + " selected");
            a.gui_arrow = Gui(go, a.level_tex2d[0]);
            a.click_ArrowsSound = click;
            a.gui_scene = preview;
            a.tex_scene = Textures("scene 0", "scene 1", "scene 2");
        }
        MenuButton("Back", Btn.Back);
    }

    static void Shop()
    {
        // Index i ties price, light, price text and ball together: ball 3 costs 150, and only
        // light0 starts on.
        var prices = new[] { 0, 50, 100, 150, 200, 300 };
        var lights = Enumerable.Range(0, 6).Select(i => Obj("light" + i, active: i == 0)).ToArray();
        var priceTexts = Enumerable.Range(0, 6).Select(i => Obj("price" + i)).ToArray();
        foreach (var (text, price) in priceTexts.Zip(prices)) text.AddComponent<GUIText>().text = "" + price;
        var balls = Enumerable.Range(0, 6).Select(i => Obj("ball" + i).AddComponent<Rotate>()).ToArray();
        var buy = MenuButton("Buy", Btn.Buy);
        var ok = MenuButton("OK", Btn.ok);
        // MenuButton always makes an active object, so Buy is hidden afterwards while OK stays
        // shown.
        buy.gameObject.active = false;
        // Both buttons and all six selectball scripts get the same arrays and the same Buy and OK
        // objects.
        foreach (var b in new[] { buy, ok })
        {
            b.ticket_price = prices;
            b.text_price = priceTexts;
            b.btn_buy = buy.gameObject;
            b.btn_ok = ok.gameObject;
        }
        for (int i = 0; i < 6; i++)
        {
            var s = balls[i].gameObject.AddComponent<selectball>();
            s.ball_no = i;
            s.lights = lights;
            s.balls = balls;
            s.text_price = priceTexts;
            s.btn_buy = buy.gameObject;
            s.btn_ok = ok.gameObject;
        }
        Obj("text_not enough money").AddComponent<Animation>();
    }

    /// <summary>
    /// This scene has no Music object; game music gets its own AudioSource and musicplay.
    /// </summary>
    static void PlayerMode()
    {
        MenuButton("single player", Btn.play_sinple_player);
        MenuButton("double player", Btn.play_double_player);
        MenuButton("Back", Btn.Back);
        var music = Obj("game music");
        music.AddComponent<AudioSource>();
        music.AddComponent<musicplay>();
    }

    // The lane runs along +z under the swipe area; seven holes across it at z 50, the 100 hole on the right.
    static void Level()
    {
        // The same six materials go to the ball and to throwAllBall.
        var materials = Enumerable.Range(0, 6).Select(i => Asset<Material>("ball material " + i)).ToArray();
        var camera = Obj("Main Camera", tag: "MainCamera");
        // With orthographicSize 30 over 480 pixels one pixel is 60 / 480 = 0.125 units, so this
        // camera sees z 0 to 60 bottom to top and x -50 to 50; the ball at z 3 is at screen y (3 -
        // 30) / 0.125 + 240 = 24.
        camera.transform.position = new Vector3(0, 50, 30);
        camera.AddComponent<Camera>();
        camera.AddComponent<Animation>();
        var track = Obj("Track", tag: "Track");
        track.transform.position = new Vector3(0, 0, 30);
        // The track spans x -11 to 11 and z 0 to 60, the whole height of the view.
        track.AddComponent<Collider>().size = new Vector3(22, 1, 60);

        var ball = Obj("ball", tag: "ball");
        ball.transform.position = new Vector3(0, 0.5578865f, 3);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>();
        ball.AddComponent<Renderer>();
        ball.AddComponent<ch_ball>().Materials = materials;

        var scores = new[] { 10, 20, 30, 40, 50, 70, 100 };
        var points = new Transform[7];
        for (int i = 0; i < 7; i++)
        {
            var hole = Obj("hole" + i);
            // Hole i is at x = -9 + 3i: hole 0 (10 points) at x -9, hole 6 (100 points) at x 9;
            // each is 3 wide, so the seven touch edge to edge from -10.5 to 10.5, spanning z 48 to
            // 52.
            hole.transform.position = new Vector3(-9 + 3 * i, 0.5f, 50);
            var box = hole.AddComponent<Collider>();
            box.isTrigger = true;
            box.size = new Vector3(3, 2, 4);
            hole.AddComponent<AudioSource>();
            var c = hole.AddComponent<call_particals>();
            c.scores = scores[i];
            c.cylinger_no = i;
            c.particals_frb = Particles("particles");
            c.particals_extra = Particles("extra particles");
            c.partical_autio = Asset<AudioClip>("hole sound");
            // A point at each hole's centre, given to throwAllBall as extraballposition.
            points[i] = Obj("point" + i).transform;
            points[i].position = hole.transform.position;
        }
        foreach (var name in new[] { "gui_extraball", "gui_ticket" }) Obj(name).AddComponent<Animation>();

        // Both end panels start hidden and get texts with the same four names.
        var pauseWindow = Obj("pausewindow", active: false);
        var complete = Obj("complete", active: false);
        var model = Obj("bowlingPanelModel");
        model.AddComponent<AudioSource>();
        var t = model.AddComponent<throwAllBall>();
        t.power = 2;
        t.speed = 40;
        t.ball = ball;
        t.text_totalball = Obj("text_totalball").AddComponent<TextMesh>();
        t.text_multiple = Obj("text_multiple").AddComponent<TextMesh>();
        t.text_score = Obj("text_score").AddComponent<TextMesh>();
        t.gameover = pauseWindow;
        t.compl_panel = complete;
        t.audio_gameover = Asset<AudioClip>("game over");
        t.audio_swipe = Asset<AudioClip>("swipe");
        t.text_scores = Obj("score", pauseWindow).AddComponent<GUIText>();
        t.text_highscore = Obj("best score", pauseWindow).AddComponent<GUIText>();
        t.text_ticket = Obj("tickets", pauseWindow).AddComponent<GUIText>();
        t.text_totalticket = Obj("total tickets", pauseWindow).AddComponent<GUIText>();
        t.text_scores1 = Obj("score", complete).AddComponent<GUIText>();
        t.text_highscore1 = Obj("best score", complete).AddComponent<GUIText>();
        t.text_ticket1 = Obj("tickets", complete).AddComponent<GUIText>();
        t.text_totalticket1 = Obj("total tickets", complete).AddComponent<GUIText>();
        t.extraballposition = points;
        t.extraball = Obj("extraball", active: false);
        t.extra_ticket = Obj("extra_ticket");
        t.extra_multiple = Obj("extra_multiple", active: false);
        t.ball_mat = materials;

        // Resume and facebook are stored in t first because PauseButton copies t.resume_btn and
        // t.facebook_btn into each later button; Resume itself gets neither, and facebook gets
        // only Resume.
        t.resume_btn = PauseButton("Resume", ButtonKind.Resume, pauseWindow, t);
        t.facebook_btn = PauseButton("facebook", ButtonKind.facebook, pauseWindow, t);
        // With no parent, Pause is not inside the hidden pause window.
        PauseButton("Pause", ButtonKind.Pause, null, t);
        PauseButton("Mainmenu", ButtonKind.Mainmenu, pauseWindow, t);
        PauseButton("replay", ButtonKind.replay, pauseWindow, t);
        PauseButton("next", ButtonKind.next, pauseWindow, t);
        PauseButton("next", ButtonKind.next, complete, t);
        Obj("AdHeyzep").AddComponent<AdHeyzep>();
    }

    // A particle effect that hides once its animation has ended.
    static GameObject Particles(string name)
    {
        // Clip and Deactivate's animationname are both the object's name, lasting one second; once
        // out of Engine.objects the object is reachable only through the fields it is put in.
        var go = Obj(name);
        var a = go.AddComponent<Animation>();
        a.clip = go.AddComponent<Deactivate>().animationname = name;
        a.length = 1;
        Engine.objects.Remove(go);
        return go;
    }

    static GameObject PauseButton(string name, ButtonKind type, GameObject parent, throwAllBall t)
    {
        var go = Obj(name, parent);
        var p = go.AddComponent<Pause>();
        p.btnsType = type;
        p.btn_nrml_txture = Asset<Texture2D>(name + " normal");
        p.btn_slctr_txture = Asset<Texture2D>(name + " selected");
        p.btn_gui = Gui(go, p.btn_nrml_txture);
        p.click_btnsSound = click;
        p.pause_window = t.gameover;
        p.resume_btn = t.resume_btn;
        p.facebook_btn = t.facebook_btn;
        return go;
    }
}
