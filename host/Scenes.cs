// The scenes of the Unity project, built in code (no engine scene files): for each build index
// the objects that its scripts look up, with blank placeholder art, and the buttons wired to the
// handlers as the scene would wire them.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The order fixes each card sprite's colour: Table names sprite i after Colours[i / 13], so
    /// Hart, Dimond, Clube and Spade line up with CardVal's colour numbers 1 to 4.
    /// </summary>
    static readonly string[] Colours = { "Hart", "Dimond", "Clube", "Spade" };

    public static void Register()
    {
        // Builders are keyed by build index, so Engine.Load(0) in Program runs Splash, and a later
        // load of index 1 or 2 builds the menu or the table.
        Engine.Register(0, Splash);
        Engine.Register(1, Menu);
        Engine.Register(2, Table);
    }

    static void Splash()
    {
        var audio = Make("SplashAudio", null, typeof(AudioSource)).GetComponent<AudioSource>();
        audio.clip = new AudioClip { name = "Splash sound", length = 2f };
        var splash = Make("Splash", null).AddComponent<SplshScreen>();
        splash.mAudio = audio.gameObject;
        splash.mClip = audio.clip;
    }

    static void Menu()
    {
        // MainMenu, FBHolder and PHPMasterServerConnect share one object, so each can reach the
        // others with GetComponent.
        var menu = Make("Menu", null);
        var mm = menu.AddComponent<MainMenu>();
        var fb = menu.AddComponent<FBHolder>();
        menu.AddComponent<PHPMasterServerConnect>();

        mm.ScoreLable = Label("Score", null);
        fb.UserName = Label("UserName", null);
        fb.UserDP = Picture("UserDP", null);
        fb.Pic = Picture("Pic", null);
        fb.mFacebook = Picture("Facebook", null);
        mm.FBBtn = Btn("FBBtn", null, fb.FBLogin);
        Btn("Solo", null, mm.SOLOGameBTN);
        mm.Lobby = Btn("Lobby", null, mm.Multiplayer);
        Btn("Privacy", null, mm.Privacy);

        // Clicking the timer background collects the coin; the handler gets null because the
        // button passes no argument.
        mm.TimerBG = Btn("TimerBG", null, () => mm.CollectCoin(null));
        mm.TimerLabel = Label("TimerLabel", mm.TimerBG);
        mm.TimerLabelExtra = Label("TimerLabelExtra", mm.TimerBG);
        // Hide returns the object it deactivates, so a hidden child can be built and assigned in
        // one expression; the coin picture starts hidden under TimerBG.
        mm.mCCoin = Hide(Picture("CollectCoin", mm.TimerBG));
        mm.TimerBG1 = Blank("TimerBG1");
        mm.TimerBG2 = Blank("TimerBG2");
        mm.TimerBG3 = Blank("TimerBG3");

        // Each panel reaches its handler as the Animator that Panel returns, not as its
        // GameObject, and each button's lambda keeps its own panel variable.
        var settings = Panel("SettingsPanel");
        Btn("Settings", null, () => mm.HandelSettings(settings));
        mm.M1 = Toggle("Vibration", settings.gameObject, mm.MI1);
        mm.M2 = Toggle("Music", settings.gameObject, mm.MI2);
        var table = Panel("TablePanel");
        Btn("Table", null, () => mm.HandelTable(table));
        var credits = Panel("CreditsPanel");
        Btn("Credits", null, () => mm.HandelCredits(credits));
        var gameInfo = Panel("GameInfoPanel");
        Btn("GameInfo", null, () => mm.HandelGameInfo(gameInfo));
        var gamePlay = Panel("GamePlayPanel");
        Btn("GamePlay", null, () => mm.HandelGamePlay(gamePlay));
        var soon = Panel("SoonPanel");
        // The soon panel serves twice: its Animator goes to HandelSoon, and its object, started
        // hidden, becomes MainMenu.Soon.
        mm.Soon = Hide(soon.gameObject);
        Btn("Soon", null, () => mm.HandelSoon(soon));

        mm.Exitanim = Panel("QuitPanel");
        // QUIT is the quit panel's own object, started hidden; ExitYes sits under it, so it stays
        // inactive in the hierarchy until that panel is shown.
        mm.QUIT = Hide(mm.Exitanim.gameObject);
        Btn("Exit", null, () => mm.HandelQUIT(mm.Exitanim));
        Btn("ExitYes", mm.QUIT, mm.END);
        mm.mAnim = Panel("InfoPanel");
        mm.INFO = Hide(mm.mAnim.gameObject);
        mm.infoTitle = Label("InfoTitle", mm.INFO);
        Btn("InfoOK", mm.INFO, mm.closeInfo);

        // Fanim is the invite panel's Animator; its object is the parent of the invite buttons,
        // the title, the bar and the InviteList given to FBHolder as Parent.
        mm.Fanim = Panel("InvitePanel");
        var invite = mm.Fanim.gameObject;
        mm.InviteBTN = Btn("InviteBTN", null, () => mm.HandelInvite(mm.Fanim));
        Btn("InviteAll", invite, () => mm.InviteALL(mm.Fanim));
        Btn("SendInvites", invite, fb.MendiInvite);
        Btn("CloseInvites", invite, mm.close);
        fb.InviteMiniTitle = Label("InviteMiniTitle", invite);
        fb.BAR = Picture("BAR", invite);
        fb.Parent = Make("InviteList", invite);

        var friends = Panel("FriendsPanel");
        Btn("Friends", null, () => mm.FriendsPlayer(friends));
        Btn("FriendsPlay", friends.gameObject, mm.StartGame);
        Btn("Host", friends.gameObject, mm.startServer);
        Btn("Send", friends.gameObject, mm.SendREQ);
        mm.SE = Hide(Picture("SE", friends.gameObject));
        // One FriendList object is assigned to both MainMenu and FBHolder, so both point to the
        // same list parent.
        mm.IParent = fb.IParent = Make("FriendList", friends.gameObject);

        // There are two friend entry prefabs; only the second has an Invite button under it.
        fb.FriendFAB = Friend("FriendFAB", false);
        fb.IFriendFAB = Friend("IFriendFAB", true);
    }

    /// <summary>A friend entry prefab, outside the scene.</summary>
    static GameObject Friend(string name, bool invite)
    {
        // Each entry carries FriendManeger and Toggle, with a Name label and a Picture image under
        // it; the picture is also stored in FriendManeger.Pic.
        var entry = Make(name, null, typeof(FriendManeger), typeof(Toggle));
        // The tag is stored exactly as written, space included, so a lookup by tag must use the
        // same string.
        entry.tag = "Friend LIST";
        Label("Name", entry);
        entry.GetComponent<FriendManeger>().Pic = Picture("Picture", entry);
        if (invite) Make("Invite", entry, typeof(Image), typeof(Button));
        // The prefab field gets what Engine.Prefab returns, not entry.
        return Engine.Prefab(entry);
    }

    static void Table()
    {
        var game = Make("Game", null);
        var gm = game.AddComponent<GameManeger>();
        var sm = game.AddComponent<ScoreManeger>();

        gm.mSprite = new Sprite[52];
        // Sprite i is named from Colours[i / 13] and 13 - i % 13: i = 0 gives Hart 13, i = 12
        // gives Hart 1, i = 13 gives Dimond 13, and i = 51 gives Spade 1.
        for (int i = 0; i < 52; i++) gm.mSprite[i] = Blank(Colours[i / 13] + " " + (13 - i % 13));
        gm.Table = Picture("Table", null);
        gm.Table1 = Blank("Table1");
        gm.Table2 = Blank("Table2");
        gm.Table3 = Blank("Table3");
        gm.sourceS = Make("SwipSound", null, typeof(AudioSource));
        gm.swip = new AudioClip { name = "swip", length = 0.3f };

        // There are four seat slots: indices 0 to 2 are the computer seats Seat1 to Seat3 built in
        // the loop, and index 3 is the user's Seat0.
        gm.PlayArea = new GameObject[4];
        for (int i = 0; i < 3; i++)
        {
            gm.PlayArea[i] = Make("Seat" + (i + 1), null, typeof(Image), typeof(Card), typeof(AIPlayer));
            gm.PlayArea[i].GetComponent<Image>().color = new Color(1, 1, 1, 0);
            // Each computer seat gets the Game object, which holds both GameManeger and
            // ScoreManeger, as Othere.
            gm.PlayArea[i].GetComponent<AIPlayer>().Othere = game;
        }
        // The user seat also holds a Card, on which UserPlayer.PlayCard shows the played card;
        // like every object here with a Card, it also has an Image, because Card.setVal writes the
        // sprite there.
        gm.PlayArea[3] = Hide(Make("Seat0", null, typeof(Image), typeof(Card), typeof(UserPlayer)));
        // Arena is in seat order, with Arena[0] the user's Seat0 and Arena[1] to Arena[3] being
        // Seat1 to Seat3, while PlayArea puts the user last.
        sm.Arena = new[] { gm.PlayArea[3], gm.PlayArea[0], gm.PlayArea[1], gm.PlayArea[2] };

        gm.DealHand = Hide(Make("DealHand", null));
        var user = gm.PlayArea[3].GetComponent<UserPlayer>();
        user.HandCards = new GameObject[13];
        for (int i = 0; i < 13; i++)
        {
            // Each pass needs its own copy: without it the lambdas would share the loop variable
            // and every button would call PlayCard(13), past the end of UserPlayer's 13-entry
            // arrays.
            int card = i;
            // Hand buttons are children of the hidden DealHand; button i plays hand slot i, which
            // SortHand fills in the same order.
            user.HandCards[i] = Btn("Card" + i, gm.DealHand, () => user.PlayCard(card));
            user.HandCards[i].AddComponent<Card>();
        }

        // Glow i carries the Animator that UserPlayer switches off through
        // Glow[currentPlayerIndex].
        gm.Glow = Many(4, i => Make("Glow" + i, null, typeof(Image), typeof(Animator)));
        gm.Sack = Many(5, i => Hide(Picture("Sack" + i, null)));
        // Of the 21 dealer pictures, only the last one, index 20, starts shown.
        gm.AnimeDealer = Many(21, i => i < 20 ? Hide(Picture("AnimeDealer" + i, null)) : Picture("AnimeDealer" + i, null));
        gm.Deal = Make("Dealer", null, typeof(Animator)).GetComponent<Animator>();
        // One message panel and its Animator are shared by GameManeger and ScoreManeger.
        gm.MSGPanel = sm.MSGPanel = Hide(Make("MSGPanel", null, typeof(Text), typeof(Animator)));
        gm.anim = sm.anim = gm.MSGPanel.GetComponent<Animator>();
        gm.TrumpAnime = Hide(Make("TrumpAnime", null));
        sm.Trump = Make("Trump", gm.TrumpAnime, typeof(Image), typeof(Card));
        sm.Mendi = Many(8, i => Make("Mendi" + i, null, typeof(Image), typeof(Card)));
        foreach (var slot in sm.Mendi) slot.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        sm.TeamAScoreG = Label("TeamAScoreG", null);
        sm.TeamBScoreG = Label("TeamBScoreG", null);

        // The result window starts hidden with ResultIDE active and QuitIDE hidden under it;
        // GameManeger, ScoreManeger and the network manager all get these same objects.
        gm.ResultWindow = sm.Result = Hide(Make("ResultWindow", null));
        gm.ResultIDE = sm.ResultIDE = Make("ResultIDE", gm.ResultWindow);
        gm.QuitIDE = sm.QuitIDE = Hide(Make("QuitIDE", gm.ResultWindow));
        sm.TeamA = Many(4, i => Picture("TeamA" + i, gm.ResultIDE));
        sm.TeamB = Many(4, i => Picture("TeamB" + i, gm.ResultIDE));
        sm.SCA = Label("SCA", gm.ResultIDE);
        sm.SCB = Label("SCB", gm.ResultIDE);
        sm.resultTitle = Label("resultTitle", gm.ResultIDE);
        sm.ScoreM = Hide(Make("ScoreM", gm.ResultIDE));
        sm.ScoreT = Label("ScoreT", sm.ScoreM);
        sm.btnL = Btn("Quit", gm.ResultIDE, gm.Quit);
        // StartCoroutine with a string finds the ScoreManeger method by name, so the string must
        // match NextRO exactly.
        sm.btnR = Btn("NextRound", gm.ResultIDE, () => sm.StartCoroutine("NextRO"));
        Btn("Cancel", gm.QuitIDE, gm.Cancal);
        Btn("QuitGame", gm.QuitIDE, gm.Quit);
        Btn("Restart", gm.QuitIDE, gm.RE);
        gm.Info = Hide(Make("Info", null));
        Btn("InfoQuit", gm.Info, gm.Quit);

        gm.NetManeger = Hide(Make("NetManeger", null));
        var net = gm.NetManeger.AddComponent<WELVONORNetworkManeger>();
        // It must sit on the same object as WELVONORNetworkManeger, because its query ends by
        // calling GetComponent<WELVONORNetworkManeger>() on its own object.
        gm.NetManeger.AddComponent<PHPMasterServerConnect>();
        net.PlayerCARD = Many(4, i => Make("PlayerCARD" + i, gm.NetManeger, typeof(Image), typeof(Card)));
        // The network manager shares the table's sprite array, not a copy.
        net.mSprite = gm.mSprite;
        net.Wait = Hide(Picture("Wait", gm.NetManeger));
        net.InfoScreen = Hide(Make("InfoScreen", gm.NetManeger));
        net.Info = Label("NetInfo", net.InfoScreen);
        net.ResultWindow = gm.ResultWindow;
        net.ResultIDE = gm.ResultIDE;
        net.QuitIDE = gm.QuitIDE;
        net.mDebug = Label("mDebug", gm.NetManeger);
        Btn("Leave", gm.NetManeger, net.Quit);
    }

    /// <summary>
    /// Components are added in the order given; with a null parent the object stays at the root.
    /// </summary>
    static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        foreach (var type in components) go.AddComponent(type);
        return go;
    }

    /// <summary>
    /// make is called once for each index from 0 to count - 1, in that order.
    /// </summary>
    static GameObject[] Many(int count, Func<int, GameObject> make)
    {
        var all = new GameObject[count];
        for (int i = 0; i < count; i++) all[i] = make(i);
        return all;
    }

    static GameObject Hide(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static GameObject Label(string name, GameObject parent) { return Make(name, parent, typeof(Text)); }

    static GameObject Picture(string name, GameObject parent) { return Make(name, parent, typeof(Image)); }

    /// <summary>
    /// Returns the Animator, so callers reach the panel object through .gameObject.
    /// </summary>
    static Animator Panel(string name) { return Make(name, null, typeof(Image), typeof(Animator)).GetComponent<Animator>(); }

    static Sprite Blank(string name) { return new Sprite { name = name }; }

    static GameObject Btn(string name, GameObject parent, Action click)
    {
        // Every button also gets an Image and an EventAnimation, and the handler is added as a
        // listener on Button.onClick.
        var go = Make(name, parent, typeof(Image), typeof(Button), typeof(EventAnimation));
        go.GetComponent<Button>().onClick.AddListener(click);
        return go;
    }

    static GameObject Toggle(string name, GameObject parent, Action changed)
    {
        var go = Make(name, parent, typeof(Toggle));
        // The new toggle state is dropped; changed is called with no argument on every change.
        go.GetComponent<Toggle>().onValueChanged.AddListener(on => changed());
        return go;
    }
}
