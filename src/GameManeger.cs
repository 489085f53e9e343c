/*
 * Runs a four-seat card game in solo mode or hands control to a network object, depending on the
 * IsNetwork preference. In solo mode Start builds and shuffles a 52-card deck, splits it into four
 * hands of 13 and gives them to one user player and three AI players. DealCards then plays the
 * deal animation and starts the first turn. After that the init flag drives turns: go moves
 * currentPlayerIndex on and clears init, and the next Update advances mTrough and mRound and calls
 * TurnUpdate on the new current player. nextTurn asks ScoreManeger for the colour passed to later
 * turns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameManeger : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened manager.
    /// </summary>
    public static GameManeger instance;

    public GameObject[] PlayArea;
    public GameObject[] Sack;
    public GameObject[] AnimeDealer;
    public GameObject[] Glow;
    public GameObject Table, NetManeger, MSGPanel, TrumpAnime, DealHand;
    public GameObject sourceS, ResultWindow, ResultIDE,QuitIDE,Info;

    public Animator Deal, anim;

    public AudioClip swip;
    public Sprite[] mSprite;
    public Sprite Table1, Table2, Table3;
    public int  mRound = 1, currentPlayerIndex;

    private CardVal Temp;
    /// <summary>
    /// mTrough is the turn's place in the round (1 to 4 once play starts); mColor is the last value
    /// from ScoreManeger.NextCall and is passed to every TurnUpdate.
    /// </summary>
    private int mTrough, mColor;
    /// <summary>
    /// True while the current turn has already been started; go clears it so Update starts the next
    /// turn once.
    /// </summary>
    private bool init;

    /// <summary>
    /// Filled by GeneratePlayer in turn order: index 0 is the user, 1 to 3 are the AIs;
    /// currentPlayerIndex indexes this list.
    /// </summary>
    private List<Player> players = new List<Player>();
    private CardVal[] Deck = new CardVal[52];
    private CardVal[] AI1 = new CardVal[13];
    private CardVal[] AI2 = new CardVal[13];
    private CardVal[] AI3 = new CardVal[13];
    private CardVal[] UserHand = new CardVal[13];


    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        int SC = PlayerPrefs.GetInt("Score");
        int TB = PlayerPrefs.GetInt("Table");
        // Table 1 or 2 picks those sprites; any other value, including the 0 GetInt returns for a
        // missing key, picks Table3.
        if (TB == 1)
        { Table.GetComponent<Image>().sprite = Table1; }
        else if (TB == 2)
        { Table.GetComponent<Image>().sprite = Table2; }
        else
        { Table.GetComponent<Image>().sprite = Table3; }
        if (PlayerPrefs.GetString("IsNetwork") == "ON")
        {
            // Network mode only activates NetManeger; no deck, hands or players are built here.
            NetManeger.SetActive(true);
        }
        else
        {
            // A solo game costs 25 coins. With fewer, Info is shown and DealCards never starts, so
            // no turn begins.
            if (SC < 25)
            {
                Info.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt("Score", SC-25);
            }
            NetManeger.SetActive(false);
            int deckIndex = 0;
            // Colours run 1 to 4 and values 13 down to 1 inside each, so mSprite must hold 52
            // sprites in that order: index 0 is value 13 colour 1, index 12 is value 1 colour 1,
            // index 13 is value 13 colour 2.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 13; j > 0; j--)
                {
                    Deck[deckIndex].CSprite = mSprite[deckIndex];
                    Deck[deckIndex].CValue = j;
                    Deck[deckIndex].CColor = i + 1;
                    deckIndex++;
                }
            }
            int mLeegth = Deck.Length;
            // Fisher-Yates shuffle from the end: Random.Range with ints excludes its maximum, so
            // mLeegth + 1 lets each position swap with any index up to and including itself.
            while (mLeegth > 1)
            {
                mLeegth--;

                int mSwap = Random.Range(0, mLeegth + 1);
                Temp = Deck[mSwap];
                Deck[mSwap] = Deck[mLeegth];
                Deck[mLeegth] = Temp;
            }
            // Consecutive blocks of 13: indices 0-12 go to the user, 13-25 to AI1, 26-38 to AI2
            // and 39-51 to AI3.
            for (int i = 0; i < 13; i++)
            {
                UserHand[i] = Deck[i];

            }

            for (int i = 0; i < 13; i++)
            {
                AI1[i] = Deck[i + 13];
            }

            for (int i = 0; i < 13; i++)
            {
                AI2[i] = Deck[i + 26];
            }

            for (int i = 0; i < 13; i++)
            {
                AI3[i] = Deck[i + 39];
            }


            // Must run before DealCards, whose last step calls TurnUpdate on
            // players[currentPlayerIndex].
            GeneratePlayer();

            // Setting init here keeps Update from starting a turn during the deal. DealCards starts
            // the first turn with mTrough 1 and mRound 1.
            if (!init)
            {
                init = true;
                mTrough++;
                if (mTrough == 4)
                {
                    mTrough = 0;
                    mRound++;
                }
               
            }
            if (SC >= 25)
            {
                StartCoroutine("DealCards");
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Turn logic runs only for the exact value "OFF"; a missing key gives an empty string and
        // skips it too.
        if (PlayerPrefs.GetString("IsNetwork") == "OFF")
        {
            // Trace: DealCards starts player 0 at round 1, trough 1; go makes index 1 and the next
            // Update sets trough 2; after player 3 (trough 4) go wraps to 0 and trough 5 becomes 1
            // with round 2.
            if (!init)
            {
                // Vibrates only when the turn returns to the user at index 0 and the Vibrat
                // preference is ON.
                if ((currentPlayerIndex == 0) && ((PlayerPrefs.GetString("Vibrat") == "ON")))
                {
                    Handheld.Vibrate();
                }
                init = true;
                mTrough++;
                if (mTrough == 5)
                {
                    mTrough = 1;
                    mRound++;
                }

                players[currentPlayerIndex].TurnUpdate(mRound, mTrough, mColor);


            }
            // Opens the result window in its quit layout; Cancal hides it again.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                ResultWindow.SetActive(true);
                ResultIDE.SetActive(false);
                QuitIDE.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Does not advance the turn; go does that. It only plays the swipe sound when Music is ON and
    /// stores ScoreManeger's result as mColor.
    /// </summary>
    public void nextTurn()
    {
        if (PlayerPrefs.GetString("Music") == "ON")
        {
            StartCoroutine("playSwip");
        }
        mColor = GetComponent<ScoreManeger>().NextCall(currentPlayerIndex, mTrough);
    }
    /// <summary>
    /// Wraps to 0 after the last of the four players.
    /// </summary>
    public void go()
    {
        if (currentPlayerIndex + 1 < players.Count)
        {
            currentPlayerIndex++;
        }
        else
        {
            currentPlayerIndex = 0;
        }
        init = false;
    }

    /// <summary>
    /// Takes about 11.3 seconds in all (waits of 0.2, 0.7, 0.8, 20 × 0.2, 0.5, three 1s, 1, 0.5 and
    /// 0.6), and needs at least 5 Sack entries and 21 AnimeDealer entries.
    /// </summary>
    IEnumerator DealCards()
    {
        int i = 0;
        yield return new WaitForSeconds(0.2f);
        for (i = 0; i < 4; i++)
        {
            Sack[i].SetActive(true);
        }
        yield return new WaitForSeconds(0.7f);
        for (i = 0; i < 4; i++)
        {
            Sack[i].SetActive(false);
        }
        Sack[4].SetActive(true);
        yield return new WaitForSeconds(0.8f);
        for (i = 0; i < 20; i++)
        {
            AnimeDealer[i].SetActive(true);
            yield return new WaitForSeconds(0.2f);
        }
        Deal.SetBool("Deal", true);
        yield return new WaitForSeconds(0.5f);
        AnimeDealer[20].SetActive(false);
        MSGPanel.SetActive(true);
        anim.SetBool("OneSec", true);
        yield return new WaitForSeconds(1);
        anim.SetBool("OneSec", false);
        MSGPanel.GetComponent<Text>().text = "2";
        yield return new WaitForSeconds(1);
        anim.SetBool("OneSec", false);
        MSGPanel.GetComponent<Text>().text = "1";
        yield return new WaitForSeconds(1);
        for (i = 0; i < 20; i++)
        {
            AnimeDealer[i].SetActive(false);
        }
        anim.SetTrigger("Done");
        MSGPanel.GetComponent<Text>().text = "Best Of Luck";
        yield return new WaitForSeconds(1f);
        MSGPanel.SetActive(false);
        TrumpAnime.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        DealHand.SetActive(true);
        // The user's hand is sorted before the first TurnUpdate call.
        PlayArea[3].GetComponent<UserPlayer>().SortHand();
        yield return new WaitForSeconds(0.6f);
        players[currentPlayerIndex].TurnUpdate(mRound, mTrough, mColor);
    }
    IEnumerator playSwip()
    {
        sourceS.GetComponent<AudioSource>().clip = swip;
        sourceS.GetComponent<AudioSource>().Play();
        // Nothing follows the wait, so the coroutine simply ends once the clip length has passed.
        yield return new WaitForSeconds(swip.length);
    }
    void GeneratePlayer()
    {
        var player = PlayArea[3].GetComponent<UserPlayer>();
        player.Init(UserHand);
        players.Add(player);

        var ai = PlayArea[0].GetComponent<AIPlayer>();
        ai.Init(AI1);
        players.Add(ai);

        ai = PlayArea[1].GetComponent<AIPlayer>();
        ai.Init(AI2);
        players.Add(ai);

        ai = PlayArea[2].GetComponent<AIPlayer>();
        ai.Init(AI3);
        players.Add(ai);
    }
    public void Cancal()
    {
        ResultWindow.SetActive(false);
        QuitIDE.SetActive(false);
    }
    /// <summary>
    /// Loads scenes by build index; index 2 is the one MainMenu loads to start a game.
    /// </summary>
    public void Quit()
    {
        Application.LoadLevel(1);
    }
    public void RE()
    {
        Application.LoadLevel(2);
    }
}
