/*
 * Runs the main menu: first-run defaults, settings toggles, panels shown and hidden through
 * animator flags, mode choice before loading scene 2, a 30-minute free-coin timer and a daily
 * invite button. PlayerPrefs is the shared state; the game scene reads IsNetwork, Score, Table,
 * Music and Vibrat written here. The coin timer keeps its start, fetched from a web time service,
 * in CoinTimer. Update calls TimeShow each frame, which fetches server time when needed and adds
 * mTime local seconds to it to estimate now. The invite button follows the same pattern with
 * inviteTime and a one-day wait, and invites go through FBHolder and a web registration request.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class MainMenu : MonoBehaviour
{

    public GameObject M1, M2, ScoreLable,  Lobby, TimerBG, TimerLabel,TimerLabelExtra, mCCoin,FBBtn,QUIT,INFO,infoTitle,Soon,SE,IParent,MBUG,InviteBTN;
    public Animator Exitanim,mAnim,Fanim;
    public Sprite TimerBG1, TimerBG2, TimerBG3;

    private float mTime,allMinutes;
    /// <summary>
    /// REQ starts at 3 and is decremented by both sendInvite and REQCheck.
    /// </summary>
    private int mScore,REQ = 3;
    /// <summary>
    /// isRuuning, isGet and isInviteRun each guard one fetch coroutine (PrefTime, SeeTime, IVTime)
    /// so only one of each runs at a time; isTimeOut is true while a coin collect is available; the
    /// other flags record which panels are shown.
    /// </summary>
    private bool isRuuning,isInviteRun, mSett, mTable, mCredits, mQUIT, isTimeOut, isGet, isGameI, isGameP, mSoon;
    /// <summary>
    /// Holds DateTime's default, its minimum value, until a fetch completes, so TimeShow sees it as
    /// earlier than any timer start and fetches.
    /// </summary>
    System.DateTime serverTime;
    public GameObject TimeDebug;
    private bool mGift,isPlay;
    private string s1 = string.Empty, s2 = string.Empty, s3 = string.Empty;

	// Use this for initialization
	void Start ()
    {
        
        // Leaves any network session still open when the menu loads.
        if (Network.peerType != NetworkPeerType.Disconnected)
        {
            Network.Disconnect();
        }
        int mV = PlayerPrefs.GetInt("GameV");
        // A missing GameV key reads as 0, so a first launch writes these defaults, including 500
        // starting coins, and then runs Init.
        if (mV != 1)
        {
            PlayerPrefs.SetInt("GameV",1);
            PlayerPrefs.SetInt("Table", 1);
            PlayerPrefs.SetInt("Score", 500);
            PlayerPrefs.SetString("IsNetwork", "OFF");
            PlayerPrefs.SetString("IsFriend", "OFF");
            PlayerPrefs.SetString("IsLogin", "false");
            PlayerPrefs.SetString("Invite", "ON");
            Init();
        }
        // Runs on every start, after Init on a first launch, so the toggles and score label match
        // the stored preferences.
        Settings();
        #region
        // Offline start: lobby and timer are disabled, and the Facebook button is shown unless
        // already logged in.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Lobby.GetComponent<Button>().interactable = false;
            TimerBG.GetComponent<Image>().sprite = TimerBG3;
            TimerLabel.SetActive(false);
            TimerLabelExtra.SetActive(false);
            mCCoin.SetActive(false);
            TimerBG.GetComponent<Button>().interactable = false;
            if (PlayerPrefs.GetString("IsLogin") != "true")
            {
                FBBtn.SetActive(true);
            }
        }
        else
        {
            GetComponent<FBHolder>().getScore();
            GetComponent<FBHolder>().SaveScore(PlayerPrefs.GetInt("Score"));
        }
        #endregion
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            HandelQUIT(Exitanim);
        }
        // The invite button mirrors the Invite preference each frame; close sets it OFF and the
        // day check below sets it back ON.
        if (PlayerPrefs.GetString("Invite") == "ON")
        {
            InviteBTN.SetActive(true);
        }
        else
        {
            InviteBTN.SetActive(false);
        }
        // Seconds since the scene started or the last collect, added to serverTime to estimate the
        // current time.
        mTime += Time.deltaTime;
        // Re-read every frame, so score changes written elsewhere show at once.
        ScoreLable.GetComponent<Text>().text = PlayerPrefs.GetInt("Score").ToString();
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Lobby.GetComponent<Button>().interactable = false;
            if (PlayerPrefs.GetString("IsLogin") != "true")
            {
                FBBtn.SetActive(true);
            }
            else
            {
                FBBtn.SetActive(false);
            }
            TimerLabel.SetActive(false);
            TimerLabelExtra.SetActive(false);
            mCCoin.SetActive(false);
            TimerBG.GetComponent<Image>().sprite = TimerBG3;
            TimerBG.GetComponent<Button>().interactable = false;
        }
        else
        {
            Lobby.GetComponent<Button>().interactable = true;

            if (PlayerPrefs.GetString("IsLogin") == "true")
            {
                FBBtn.SetActive(false);
            }
            TimeShow();
            if (PlayerPrefs.GetString("inviteTime") == string.Empty && !isInviteRun)
            {
                isInviteRun = true;
                StartCoroutine(IVTime());
            }
            else if (!isInviteRun)
            {
                // Example: an invite stored at 09:00 on one day is due at 09:00 the next day; once
                // serverTime plus mTime reaches that, Invite turns ON.
                DateTime inviteDue = Convert.ToDateTime(PlayerPrefs.GetString("inviteTime"));
                TimeSpan dif;
                inviteDue = inviteDue.AddDays(1);
                dif = inviteDue.Subtract(serverTime.AddSeconds((int)mTime));
                if (dif <= TimeSpan.Zero)
                {
                    PlayerPrefs.SetString("Invite", "ON");
                }
            }
        }
    }

    void Init()
    {
        mScore = PlayerPrefs.GetInt("Score");
        ScoreLable.transform.GetComponent<UnityEngine.UI.Text>().text = mScore.ToString();
        M1.GetComponent<Toggle>().isOn = true;
        PlayerPrefs.SetString("Vibrat", "ON");
        M2.GetComponent<Toggle>().isOn = true;
        PlayerPrefs.SetString("Music", "ON");
        // Offline first launches skip this, and TimeShow starts the fetch later once online.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            StartCoroutine(PrefTime());
            isRuuning = true;
        }
    }
    void Settings()
    {
        if (PlayerPrefs.GetString("Vibrat") == "ON")
        {
            M1.GetComponent<Toggle>().isOn = true;
        }
        else
        {
            M1.GetComponent<Toggle>().isOn = false;
        }
        if (PlayerPrefs.GetString("Music") == "ON")
        {
            M2.GetComponent<Toggle>().isOn = true;
        }
        else
        {
            M2.GetComponent<Toggle>().isOn = false;
        }
        mScore = PlayerPrefs.GetInt("Score");
        ScoreLable.transform.GetComponent<UnityEngine.UI.Text>().text = mScore.ToString();
    }
    /// <summary>
    /// Stores the server time as the start of the coin timer and as serverTime. If the reply does
    /// not parse, nothing is stored and TimeShow fetches again.
    /// </summary>
    public IEnumerator PrefTime()
    {
        string url = "https://www.jalbedor.com/Time.php";
        WWW www = new WWW(url);
        yield return www;
        isRuuning = false;
        // The raw reply is stored rather than serverTime.ToString(), so TimeShow parses the same
        // text again.
        serverTime = Convert.ToDateTime(www.text);
        PlayerPrefs.SetString("CoinTimer", www.text);
    }
    /// <summary>
    /// Refreshes serverTime only; the timer start stays unchanged.
    /// </summary>
    public IEnumerator SeeTime()
    {
        string url = "https://www.jalbedor.com/Time.php";
        WWW www = new WWW(url);
        yield return www;
        // The flag is cleared before parsing, so after an unparsable reply TimeShow can request
        // again on the next frame.
        isGet = false;
        serverTime = Convert.ToDateTime(www.text);
    }
    /// <summary>
    /// Example: timer start 10:00:00, serverTime 10:05:00, mTime 125 s gives 10:07:05. That leaves
    /// 22:55 until 10:30:00, shown as "22 : 55".
    /// </summary>
    public void TimeShow()
    {
        // No stored start, on a first launch or after a collect, means a new start is fetched.
        if (PlayerPrefs.GetString("CoinTimer") == string.Empty )
        {
            if (!isRuuning)
            {
                isRuuning = true;
                StartCoroutine(PrefTime());
            }
        }
        else 
        {
            DateTime timerStart=Convert.ToDateTime(PlayerPrefs.GetString("CoinTimer"));
            DateTime timerEnd=timerStart.AddMinutes(30);
            // serverTime is behind the timer start before any fetch, or after a new timer, so the
            // server time is fetched again.
            if (serverTime < timerStart)
            {
                if (!isGet)
                {
                    isGet = true;
                    StartCoroutine(SeeTime());
                }
            }
            else
            {
                // The cast drops fractions, so the estimate moves in whole seconds.
                DateTime now = serverTime.AddSeconds((int)mTime);
                TimeSpan span = timerEnd.Subtract(now);
                // At zero or below the collect-coin view is shown; otherwise the countdown view.
                if ((span <= TimeSpan.Zero))
                {
                    isTimeOut = true;
                    TimerLabel.SetActive(false);
                    TimerLabelExtra.SetActive(false);
                    mCCoin.SetActive(true);
                    TimerBG.GetComponent<Image>().sprite = TimerBG2;

                }
                else
                {
                    isTimeOut = false;
                    TimerLabel.SetActive(true);
                    TimerLabelExtra.SetActive(true);
                    mCCoin.SetActive(false);
                    TimerBG.GetComponent<Image>().sprite = TimerBG1;

                }
                // Minutes is only the minute part of the span. This is enough because serverTime >=
                // timerStart keeps the span at 30 minutes or less.
                TimerLabel.GetComponent<Text>().text = string.Format( "{0:00} : {1:00}", Math.Abs(span.Minutes), Math.Abs(span.Seconds));
            }
        }
    }
    /// <summary>
    /// Only works once the timer has run out: adds 100 coins, deletes CoinTimer so TimeShow fetches
    /// a new start, and resets mTime. The label reads "Loading" until that fetch lands.
    /// </summary>
    public void CollectCoin(Animator anim)
    {
        if(isTimeOut)
        {
            TimerLabel.SetActive(true);
            TimerLabelExtra.SetActive(true);
            mCCoin.SetActive(false);
            TimerLabel.GetComponent<Text>().text = "Loading";
            TimerBG.GetComponent<Image>().sprite = TimerBG1;
            PlayerPrefs.DeleteKey("CoinTimer");
            mScore = PlayerPrefs.GetInt("Score");
            mScore = mScore + 100;
            PlayerPrefs.SetInt("Score", mScore);
            ScoreLable.transform.GetComponent<UnityEngine.UI.Text>().text = mScore.ToString();
            isTimeOut = false;
            mTime = 0;
        }
    }

    // Event Handelers
    public void HandelSettings(Animator anim)
    {
        if (!mSett)
        {
            mSett = true;
            anim.SetBool("IsDisplayed", true);
        } else
        {
            mSett = false;
            anim.SetBool("IsDisplayed", false);
        }
    }
    /// <summary>
    /// Called by the vibration toggle; GameManeger reads Vibrat when the user's turn starts.
    /// </summary>
    public void MI1()
    {
        if (M1.GetComponent<Toggle>().isOn)
        {
            PlayerPrefs.SetString("Vibrat", "ON");
        }
        else
        {
            PlayerPrefs.SetString("Vibrat", "OFF");
        }
    }
    public void MI2()
    {
        if (M2.GetComponent<Toggle>().isOn)
        {
            PlayerPrefs.SetString("Music", "ON");
        }
        else
        {
            PlayerPrefs.SetString("Music", "OFF");
        }
    }
    public void HandelTable(Animator anim)
    {
        if (!mTable)
        {
            mTable = true;
            anim.SetBool("IsDisplayed", true);
        }
        else
        {
            mTable = false;
            anim.SetBool("IsDisplayed", false);
        }
    }
    public void HandelCredits(Animator anim)
    {
        if (!mCredits)
        {
            mCredits = true;
            anim.SetBool("IsDisplayed", true);
        }
        else
        {
            mCredits = false;
            anim.SetBool("IsDisplayed", false);
        }
    }
    public void HandelGameInfo(Animator anim)
    {
        if (!isGameI)
        {
            isGameI = true;
            anim.SetBool("IsDisplayed", true);
        }
        else
        {
            isGameI = false;
            anim.SetBool("IsDisplayed", false);
        }
    }
    public void HandelGamePlay(Animator anim)
    {
        if (!isGameP)
        {
            isGameP = true;
            anim.SetBool("IsDisplayed", true);
        }
        else
        {
            isGameP = false;
            anim.SetBool("IsDisplayed", false);
        }
    }
    public void SOLOGameBTN()
    {
        PlayerPrefs.SetString("IsNetwork","OFF");
        PlayerPrefs.SetString("IsFriend","OFF");
        // mScore is the value cached by Settings, Init or CollectCoin, not re-read here.
        // GameManeger charges 25 coins, so a score from 1 to 24 passes this check and is met by
        // that scene's Info panel.
        if (mScore <= 0)
        {
            infoTitle.GetComponent<Text>().text = "You don't have enough coins";
            INFO.SetActive(true);
        }
        else
        {
            Application.LoadLevel(2);
        }
    }

    //network
    public void FriendsPlayer(Animator anim)
    {
        
        // Offline shows a message; logged in toggles the panel and calls Host only when opening;
        // otherwise starts a Facebook login.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            infoTitle.GetComponent<Text>().text= "No Internet Connection";
            INFO.SetActive(true);
        }
        else if (PlayerPrefs.GetString("IsLogin") == "true")
        {
            if (!isPlay)
            {
                isPlay = true;
                anim.SetBool("IsDisplayed", true);
               GetComponent<FBHolder>().Host();
            }
            else
            {
                isPlay = false;
                anim.SetBool("IsDisplayed", false);
            }
        }
        else
        {
            GetComponent<FBHolder>().FBLogin();
        }
    }
    public void Privacy()
    {
        string url = "https://www.jalbedor.com/game.php";
        Application.OpenURL(url);
    }
    

    //EXIT
    public void HandelQUIT(Animator anim)
    {
        // Opening activates QUIT before animating; closing animates first and HideQuit deactivates
        // it 0.2 seconds later so the closing animation can play.
        if (!mQUIT)
        {
            mQUIT = true;
            QUIT.SetActive(true);
            anim.SetBool("IsDisplayed", true);
        } else 
        {                                           
            mQUIT = false;
            anim.SetBool("IsDisplayed",false);
            StartCoroutine("HideQuit");
        }
    }
    IEnumerator HideQuit()
    {
        yield return new WaitForSeconds(0.2f);
        QUIT.SetActive(false);
    }
    public void END()
    {
        Application.Quit();
    }
    public void closeInfo()
    {
        mAnim.SetBool("IsDisplayed", false);
        StartCoroutine("HideInfo");
    }
    IEnumerator HideInfo()
    {
        yield return new WaitForSeconds(0.2f);
        INFO.SetActive(false);
    }

    public void HandelInvite(Animator anim)
    {
        if(Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (PlayerPrefs.GetString("IsLogin") == "true")
            {
                if (!mGift)
                {
                    GetComponent<FBHolder>().getFriend();
                    mGift = true;
                    anim.SetBool("IsDisplayed", true);
                }
                else
                {
                    mGift = false;
                    anim.SetBool("IsDisplayed", false);
                }
            }
            else
            {
                Giveinfo("Login To Facebook");
            }
        } else
        {
            INFO.SetActive(true);
            infoTitle.GetComponent<Text>().text = "No Internet Connection Available";
        }
    }
    /// <summary>
    /// Clears every object tagged "Friend LIST", but only when IParent has children.
    /// </summary>
    public void SendREQ()
    {
        if (IParent.transform.childCount > 0)
        {
            GameObject[] DesObj = GameObject.FindGameObjectsWithTag("Friend LIST"); foreach (GameObject tempLogic in DesObj) { Destroy(tempLogic); }
        }
        
    }
    public void REQCheck()
    {
        // Pruning happens only when REQ lands exactly on 0; from 3, the third call removes
        // unticked entries and a fourth goes to -1 and does nothing.
        REQ--;
        if (REQ == 0)
        {
            GameObject[] mObj = GameObject.FindGameObjectsWithTag("Friend LIST");
            foreach(GameObject go in mObj)
            {
                if(!go.GetComponentInChildren<Toggle>().isOn)
                {
                    Destroy(go);
                }
            }
        }
    }
    public void sendInvite(string ID)
    {
        // Sends while REQ is above 0; then it shows SE. REQ is decremented either way.
        if (REQ > 0)
        {
            StartCoroutine(RegisterREQ(ID));
        } else
        {
            SE.SetActive(true);
        }
        REQ--;
    }
    public void StartGame()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            infoTitle.GetComponent<Text>().text = "No Internet Connection";
            INFO.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetString("IsNetwork", "OFF");
            PlayerPrefs.SetString("IsFriend", "ON");
            Application.LoadLevel(2);
        }
    }
    //END

    public void HandelSoon(Animator anim)
    {
        if (!mSoon)
        {
            mSoon = true;
            Soon.SetActive(true);
            anim.SetBool("IsDisplayed", true);
        }
        else
        {
            mSoon = false;
            anim.SetBool("IsDisplayed", false);
            StartCoroutine("HideSoon");
        }
    }
    IEnumerator HideSoon()
    {
        yield return new WaitForSeconds(0.1f);
        Soon.SetActive(false);
    }

    /// <summary>
    /// Sends this game's network details and the target PlayerID as a GET query; the reply is
    /// awaited but not read.
    /// </summary>
    IEnumerator RegisterREQ(string ID)
    {
        string url = "https://www.jalbedor.com/RegisterREQ.php";
        url += "?gameType=" + GetComponent<PHPMasterServerConnect>().gameType;
        url += "&gameID=" + PlayerPrefs.GetString("ID");
        url += "&comment=" + GetComponent<PHPMasterServerConnect>().comment;
        url += "&useNat=" + !Network.HavePublicAddress();
        // Counts this player plus every current connection.
        url += "&connectedPlayers=" + (Network.connections.GetLength(0) +1);
        url += "&playerLimit=" + Network.maxConnections;
        url += "&internalIp=" + Network.player.ipAddress;
        url += "&internalPort=" + Network.player.port;
        url += "&externalIp=" + Network.player.externalIP;
        url += "&externalPort=" + Network.player.externalPort;
        url += "&guid=" + Network.player.guid;
        // 1 when an incoming password is set, 0 otherwise.
        url += "&passwordProtected=" + (Network.incomingPassword != "" ? 1 : 0);
        url += "&PlayerID=" +ID;
        Debug.Log(url);
        WWW www = new WWW(url);
        yield return www;
    }

    public void InviteALL( Animator anim)
    {
        anim.SetBool("IsDisplayed", true);
        GetComponent<FBHolder>().InviteAll();

    }

    /// <summary>
    /// Records the current server time through IVTime and hides the invite button; Update turns it
    /// back on a day after that time.
    /// </summary>
    public void close()
    {
       StartCoroutine( IVTime());
        PlayerPrefs.SetString("Invite", "OFF");
        Fanim.SetBool("IsDisplayed", false);
    }
    public IEnumerator IVTime()
    {
        string url = "https://www.jalbedor.com/Time.php";
        WWW www = new WWW(url);
        yield return www;
        isInviteRun = false;
        DateTime inviteTime = Convert.ToDateTime(www.text);
        // Stored with DateTime.ToString, which Update reads back with Convert.ToDateTime.
        PlayerPrefs.SetString("inviteTime", inviteTime.ToString());
    }


    public void Multiplayer()
    {
        // Logged-in users get IsNetwork ON, which makes GameManeger activate its network object
        // instead of dealing a solo game.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            infoTitle.GetComponent<Text>().text = "No Internet Connection";
            INFO.SetActive(true);
        }
        else if (PlayerPrefs.GetString("IsLogin") == "true")
        {
            PlayerPrefs.SetString("IsNetwork", "ON");
            PlayerPrefs.SetString("IsFriend", "OFF");
            Application.LoadLevel(2);
        } else
        {
            GetComponent<FBHolder>().FBLogin();
        }
    }
    public void Giveinfo(string mInfo)
    {
        INFO.SetActive(true);
        infoTitle.GetComponent<Text>().text = mInfo;
    }
    // hosting start
    public void startServer()
    {
        PlayerPrefs.SetString("IsNetwork", "OFF");
        PlayerPrefs.SetString("IsFriend", "ON");
        Application.LoadLevel(2);
    }
    //Hosting END
}
