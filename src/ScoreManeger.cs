/*
 * Scores a four-seat, two-team trick-taking card game and moves play from trick to trick. NextCall
 * takes each card as it lands in a seat's arena, fixes the lead suit on the first card and the
 * trump suit on the first off-suit card. On the fourth card it scores the trick through
 * NotTrumpFinder or TrumpFinder, which credit Team A (seats 0 and 2) or Team B (seats 1 and 3) and
 * pass any CValue 9 cards to MendiCollector. EndTrick repeats that comparison to pick the next
 * leader, then either calls GameManeger.go() as PassTurn does or starts ShowResult. Trump,
 * counters and flags last until the scene reloads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Must share its GameObject with GameManeger, because PassTurn and EndTrick reach that component
/// through GetComponent rather than a stored reference.
/// </summary>
public class ScoreManeger : MonoBehaviour {
    /// <summary>
    /// Static handle to the live scorer, assigned in Awake.
    /// </summary>
    public static ScoreManeger instance;
    /// <summary>
    /// One entry per seat, indexed like THR. Each must hold a Card in its children by the time
    /// NextCall runs for that seat. Seat 0 is shown and hidden with SetActive, while seats 1 to 3
    /// are shown and hidden through their Image color.
    /// </summary>
    public GameObject[] Arena;
    /// <summary>
    /// Trick-time display slots for collected CValue 9 cards. MendiCollector uses MendiNUmber for
    /// Team A and MendiNUmber + 4 for Team B, so indices 0 to 7 are addressed while MendiNUmber
    /// stays below 4. Each slot needs an Image and a Card component.
    /// </summary>
    public GameObject[] Mendi;
    /// <summary>
    /// Result-screen slots that ShowResult fills in order from TeamAMendi, and TeamB does the same
    /// from TeamBMendi. Each slot needs an Image.
    /// </summary>
    public GameObject[] TeamA;
    public GameObject[] TeamB;
    /// <summary>
    /// Shows the card that fixed the trump suit. Its Card component receives that card's sprite,
    /// value and color through setVal.
    /// </summary>
    public GameObject Trump;
    /// <summary>
    /// Text objects that NextCall refreshes with the running trick counts after every fourth card.
    /// </summary>
    public GameObject TeamAScoreG;
    public GameObject TeamBScoreG;
    /// <summary>
    /// ShowResult turns on Result and ResultIDE and hides QuitIDE, then reveals resultTitle, btnL
    /// and btnR one step at a time.
    /// </summary>
    public GameObject Result;
    public GameObject resultTitle;
    public GameObject ResultIDE;
    public GameObject QuitIDE;
    public GameObject btnL;
    public GameObject btnR;
    /// <summary>
    /// Result-screen Text fields for Team B's and Team A's trick counts.
    /// </summary>
    public GameObject SCB;
    public GameObject SCA;
    /// <summary>
    /// Text object that NextRO uses for its countdown before reloading the scene.
    /// </summary>
    public GameObject MSGPanel;
    /// <summary>
    /// ScoreM is switched on and ScoreT shows the stored Score total once ShowResult has applied
    /// any bonus.
    /// </summary>
    public GameObject ScoreM;
    public GameObject ScoreT;
    /// <summary>
    /// NextRO sets its OneSec bool once per countdown step.
    /// </summary>
    public Animator anim;
    /// <summary>
    /// Trump suit as a CColor value. It is set from the first card played off the lead suit while
    /// isTramp is false, and it is not reassigned here after that, so the trump holds for the rest
    /// of the scene.
    /// </summary>
    public int TrampColor;
    /// <summary>
    /// Turns true the first time a card differs from the lead suit and is never set back to false
    /// in this class.
    /// </summary>
    public bool isTramp;
    /// <summary>
    /// Lead suit of the current trick, taken from the card NextCall receives with Throgh 1.
    /// </summary>
    int RoundColor;
    /// <summary>
    /// Tricks won this game. TeamAScoreI counts wins by seats 0 and 2, and TeamBScoreI counts wins
    /// by seats 1 and 3.
    /// </summary>
    int TeamAScoreI;
    int TeamBScoreI;
    /// <summary>
    /// Counts CValue 9 cards taken per team. These also index TeamAMendi and TeamBMendi, so each
    /// must stay at 4 or below.
    /// </summary>
    int TeamAScoreM;
    int TeamBScoreM;
    /// <summary>
    /// Counts CValue 9 cards taken by both teams together. When it reaches 4, the end-of-round
    /// check in EndTrick runs.
    /// </summary>
    int MendiNUmber;
    /// <summary>
    /// Which team took the current trick. Both are cleared when a trick is led, and the finder
    /// methods set one of them before MendiCollector reads them.
    /// </summary>
    bool TeameA;
    bool TeameB;
    /// <summary>
    /// Card played by each seat in the current trick, indexed by seat rather than by play order.
    /// Entries are overwritten as seats play and are not cleared between tricks.
    /// </summary>
    Card[] THR = new Card[4];
    /// <summary>
    /// Collected CValue 9 cards per team, kept for ShowResult. TeamAScoreM and TeamBScoreM fill the
    /// slots from index 0 upward.
    /// </summary>
    CardVal[] TeamAMendi = new CardVal[4];
    CardVal[] TeamBMendi = new CardVal[4];
    /// <summary>
    /// Once true, EndTrick stops handing out turns and shows the result.
    /// </summary>
    bool Winner;

    // Use this for initialization
    void Awake() {
        // Each Awake replaces the static handle, so after a scene reload it points at the new
        // scene's instance.
        instance = this;
        }
    /// <summary>
    /// Records the card just placed in the arena of seat player. Throgh is the card's position in
    /// the trick, from 1 for the lead to 4 for the last. The first card sets the lead suit and the
    /// fourth scores the trick. Returns RoundColor, the lead suit of the trick in progress.
    /// </summary>
    public int NextCall(int player,int Throgh) {
        // Seat 0's arena is switched on, while the other seats' arenas are made opaque. EndTrick
        // undoes both after each trick.
        if (player==0) {
            Arena[player].SetActive(true);
        }
        else {
            Arena[player].GetComponent<Image>().color = Color.white;
        }
  
        // Reads the card back from the arena instead of taking it as an argument, so the card must
        // already sit under Arena[player] when this is called.
        THR[player] = Arena[player].GetComponentInChildren<Card>();

        // The lead card fixes the suit the others are compared against. The winner flags are
        // cleared here so that MendiCollector only sees this trick's result.
        if (Throgh == 1) {
            RoundColor = Arena[player].GetComponentInChildren<Card>().CColor;
            TeameA = false;
            TeameB = false;
        }
        else if (Throgh == 4) {
            // A trump suit is already known, so the trump comparison is used only if some card in
            // this trick is trump.
            if (isTramp) {
                // None of the four cards is trump, so the highest lead-suit card wins.
                if(THR[0].CColor!= TrampColor&&THR[1].CColor != TrampColor&&THR[2].CColor != TrampColor&&THR[3].CColor != TrampColor) {  
                    NotTrumpFinder();
                    TeamAScoreG.GetComponent<Text>().text = TeamAScoreI.ToString();
                    TeamBScoreG.GetComponent<Text>().text = TeamBScoreI.ToString();
                }
                else {
                    // At least one card is trump, so the highest trump wins.
                    TrumpFinder();
                    TeamAScoreG.GetComponent<Text>().text = TeamAScoreI.ToString();
                    TeamBScoreG.GetComponent<Text>().text = TeamBScoreI.ToString();
                }
            }
            else {
                // No trump yet, so cards 1 to 3 all matched the lead suit. A differing fourth card
                // becomes trump on the spot and, as the only trump, wins through TrumpFinder. For
                // example, with lead suit 1, a fourth card of color 3 sets TrampColor to 3 and
                // takes the trick.
                if (THR[player].CColor != RoundColor) {
                    TrampColor = THR[player].CColor;
                    // Shows the new trump card on the Trump object.
                    Trump.transform.GetComponent<Card>().setVal(THR[player].CSprite, THR[player].CValue, THR[player].CColor);
                    isTramp = true;
                    TrumpFinder();
                    TeamAScoreG.GetComponent<Text>().text = TeamAScoreI.ToString();
                    TeamBScoreG.GetComponent<Text>().text = TeamBScoreI.ToString();
                }
                else {
                    // All four cards matched the lead suit, so plain comparison decides the trick.
                    NotTrumpFinder();
                    TeamAScoreG.GetComponent<Text>().text = TeamAScoreI.ToString();
                    TeamBScoreG.GetComponent<Text>().text = TeamBScoreI.ToString();
                }
            }
        }
        // Covers the second and third cards, where the first off-suit card sets trump even though
        // the trick is not scored yet. The lead card never matches here because it defines
        // RoundColor, and a differing fourth card was already handled above.
        if (!isTramp&& THR[player].CColor != RoundColor) {
            TrampColor = THR[player].CColor;
            Trump.transform.GetComponent<Card>().setVal(THR[player].CSprite, THR[player].CValue, THR[player].CColor);
            isTramp = true;
        }
        // Cards 1 to 3 pass the turn on. The fourth card goes to EndTrick, which picks the next
        // leader from the trick winner.
        if (Throgh<4) {
            StartCoroutine(PassTurn());
        }
        else {
            StartCoroutine(EndTrick());
        }
        return RoundColor;
		}
    /// <summary>
    /// Finds the highest lead-suit card with a fixed tree of pairwise comparisons over seats 0 to 3
    /// and adds one trick to that card's team. Every leaf credits exactly one team, then
    /// MendiCollector runs once. For example, with lead suit 2 and cards (2,10), (2,12), (1,14),
    /// (2,8) in seats 0 to 3, seat 1 beats seat 0, seat 2 is skipped as off suit, seat 1 beats seat
    /// 3, and Team B gets the trick.
    /// </summary>
    void NotTrumpFinder() {
        // Seat 0 holds the lead suit, so it is the first candidate. Each nested level keeps the
        // higher of the current best card and the next seat's card.
        if (THR[0].CColor == RoundColor) {
            
            // Seat 1 is in suit but lower, so seat 0 stays best.
            if (THR[1].CColor == RoundColor && THR[0].CValue > THR[1].CValue) {
                if (THR[2].CColor == RoundColor && THR[0].CValue > THR[2].CValue) {
                    if (THR[3].CColor == RoundColor && THR[0].CValue > THR[3].CValue) {
                        // Seat 0 beats all three other cards.
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    else if (THR[3].CColor == RoundColor && THR[0].CValue < THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else {
                        // Seat 3 is off suit, so seat 0 keeps the trick. Equal values also fall
                        // into these else branches and leave the earlier seat as best.
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    // Called once per trick and after the team flag is set, so any 9s go to the
                    // winning team.
                    MendiCollector();
                }
                else if (THR[2].CColor == RoundColor && THR[0].CValue < THR[2].CValue) {
                    // Seat 2 beat seat 0 and now meets seat 3.
                    if (THR[3].CColor == RoundColor && THR[2].CValue > THR[3].CValue) {
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    else if (THR[3].CColor == RoundColor && THR[2].CValue < THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else {
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    MendiCollector();
                }
                else {
                    // Seat 2 was off suit, so seat 0 meets seat 3 directly.
                    if (THR[3].CColor == RoundColor && THR[0].CValue > THR[3].CValue) {
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    else if (THR[3].CColor == RoundColor && THR[0].CValue < THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else {
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    MendiCollector();
                }

            }
            else if (THR[1].CColor == RoundColor && THR[0].CValue < THR[1].CValue) {
                // Seat 1 beat seat 0 and now meets seat 2. Every outcome below in which seat 1 or
                // seat 3 ends best credits Team B.
                if (THR[2].CColor == RoundColor && THR[1].CValue > THR[2].CValue) {
                    if (THR[3].CColor == RoundColor && THR[1].CValue > THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else if (THR[3].CColor == RoundColor && THR[1].CValue < THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    MendiCollector();
                }
                else if (THR[2].CColor == RoundColor && THR[1].CValue < THR[2].CValue) {
                    if (THR[3].CColor == RoundColor && THR[2].CValue > THR[3].CValue) {
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    else if (THR[3].CColor == RoundColor && THR[2].CValue < THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else {
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    MendiCollector();
                }
                else {
                    if (THR[3].CColor == RoundColor && THR[1].CValue > THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else if (THR[3].CColor == RoundColor && THR[1].CValue < THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    MendiCollector();
                }

            }
            else if (THR[2].CColor == RoundColor && THR[0].CValue > THR[2].CValue) {
                // Seat 1 was off suit, and seat 0 beat seat 2, so seat 0 now meets seat 3.
                if (THR[3].CColor == RoundColor && THR[0].CValue > THR[3].CValue) {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                else if (THR[3].CColor == RoundColor && THR[0].CValue < THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                MendiCollector();
            }
            else if (THR[2].CColor == RoundColor && THR[0].CValue < THR[2].CValue) {
                if (THR[3].CColor == RoundColor && THR[2].CValue > THR[3].CValue) {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                else if (THR[3].CColor == RoundColor && THR[2].CValue < THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                MendiCollector();
            }
            else {
                if (THR[3].CColor == RoundColor && THR[0].CValue > THR[3].CValue) {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                else if (THR[3].CColor == RoundColor && THR[0].CValue < THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                MendiCollector();
            }

        }
        else if (THR[1].CColor == RoundColor) {
            // Seat 0 is off suit, so seat 1 starts as the best card.
            if (THR[2].CColor == RoundColor && THR[1].CValue > THR[2].CValue) {
                if (THR[3].CColor == RoundColor && THR[1].CValue > THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else if (THR[3].CColor == RoundColor && THR[1].CValue < THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                MendiCollector();
            }
            else if (THR[2].CColor == RoundColor && THR[1].CValue < THR[2].CValue) {
                if (THR[3].CColor == RoundColor && THR[2].CValue > THR[3].CValue) {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                else if (THR[3].CColor == RoundColor && THR[2].CValue < THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                MendiCollector();
            }
            else {
                if (THR[3].CColor == RoundColor && THR[1].CValue > THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else if (THR[3].CColor == RoundColor && THR[1].CValue < THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                MendiCollector();
            }

        }
        else if (THR[2].CColor == RoundColor) {
            // Seats 0 and 1 are off suit, so seat 2 meets seat 3.
            if (THR[3].CColor == RoundColor && THR[2].CValue > THR[3].CValue) {
                TeamAScoreI += 1;
                TeameA = true;

            }
            else if (THR[3].CColor == RoundColor && THR[2].CValue < THR[3].CValue) {
                TeamBScoreI += 1;
                TeameB = true;

            }
            else {
                TeamAScoreI += 1;
                TeameA = true;

            }
            MendiCollector();
        }
        else {
            // Seats 0 to 2 are all off suit, so the trick is credited to Team B as seat 3's.
            TeamBScoreI += 1;
            TeameB = true;
            MendiCollector();
        }
    }
	/// <summary>
	/// Uses the same comparison tree as NotTrumpFinder, but only trump-colored cards compete, so
	/// any trump beats every lead-suit card. If no card is trump, no team is credited and
	/// MendiCollector does not run. For example, with trump 3 and cards (1,14), (3,6), (1,12),
	/// (3,9) in seats 0 to 3, seat 1 is the first trump, seat 2 is skipped, and seat 3 beats seat
	/// 1. Team B takes the trick and seat 3's 9.
	/// </summary>
	void TrumpFinder() {
        // Seat 0 is trump, so it starts as the best card.
        if (THR[0].CColor == TrampColor) {

            if (THR[1].CColor == TrampColor && THR[0].CValue > THR[1].CValue) {
                if (THR[2].CColor == TrampColor && THR[0].CValue > THR[2].CValue) {
                    if (THR[3].CColor == TrampColor && THR[0].CValue > THR[3].CValue) {
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    else if (THR[3].CColor == TrampColor && THR[0].CValue < THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else {
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    MendiCollector();
                }
                else if (THR[2].CColor == TrampColor && THR[0].CValue < THR[2].CValue) {
                    if (THR[3].CColor == TrampColor && THR[2].CValue > THR[3].CValue) {
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    else if (THR[3].CColor == TrampColor && THR[2].CValue < THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else {
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    MendiCollector();
                }
                else {
                    if (THR[3].CColor == TrampColor && THR[0].CValue > THR[3].CValue) {
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    else if (THR[3].CColor == TrampColor && THR[0].CValue < THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else {
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    MendiCollector();
                }

            }
            else if (THR[1].CColor == TrampColor && THR[0].CValue < THR[1].CValue) {
                if (THR[2].CColor == TrampColor && THR[1].CValue > THR[2].CValue) {
                    if (THR[3].CColor == TrampColor && THR[1].CValue > THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else if (THR[3].CColor == TrampColor && THR[1].CValue < THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    MendiCollector();
                }
                else if (THR[2].CColor == TrampColor && THR[1].CValue < THR[2].CValue) {
                    if (THR[3].CColor == TrampColor && THR[2].CValue > THR[3].CValue) {
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    else if (THR[3].CColor == TrampColor && THR[2].CValue < THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else {
                        TeamAScoreI += 1;
                        TeameA = true;

                    }
                    MendiCollector();
                }
                else {
                    if (THR[3].CColor == TrampColor && THR[1].CValue > THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else if (THR[3].CColor == TrampColor && THR[1].CValue < THR[3].CValue) {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    else {
                        TeamBScoreI += 1;
                        TeameB = true;

                    }
                    MendiCollector();
                }

            }
            else if (THR[2].CColor == TrampColor && THR[0].CValue > THR[2].CValue) {
                if (THR[3].CColor == TrampColor && THR[0].CValue > THR[3].CValue) {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                else if (THR[3].CColor == TrampColor && THR[0].CValue < THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                MendiCollector();
            }
            else if (THR[2].CColor == TrampColor && THR[0].CValue < THR[2].CValue) {
                if (THR[3].CColor == TrampColor && THR[2].CValue > THR[3].CValue) {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                else if (THR[3].CColor == TrampColor && THR[2].CValue < THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                MendiCollector();
            }
            else {
                if (THR[3].CColor == TrampColor && THR[0].CValue > THR[3].CValue) {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                else if (THR[3].CColor == TrampColor && THR[0].CValue < THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                MendiCollector();
            }
        }
        else if (THR[1].CColor == TrampColor) {
            if (THR[2].CColor == TrampColor && THR[1].CValue > THR[2].CValue) {
                if (THR[3].CColor == TrampColor && THR[1].CValue > THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else if (THR[3].CColor == TrampColor && THR[1].CValue < THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                MendiCollector();
            }
            else if (THR[2].CColor == TrampColor && THR[1].CValue < THR[2].CValue) {
                if (THR[3].CColor == TrampColor && THR[2].CValue > THR[3].CValue) {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                else if (THR[3].CColor == TrampColor && THR[2].CValue < THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else {
                    TeamAScoreI += 1;
                    TeameA = true;

                }
                MendiCollector();
            }
            else {
                if (THR[3].CColor == TrampColor && THR[1].CValue > THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else if (THR[3].CColor == TrampColor && THR[1].CValue < THR[3].CValue) {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                else {
                    TeamBScoreI += 1;
                    TeameB = true;

                }
                MendiCollector();
            }

        }
        else if (THR[2].CColor == TrampColor) {
            if (THR[3].CColor == TrampColor && THR[2].CValue > THR[3].CValue) {
                TeamAScoreI += 1;
                TeameA = true;

            }
            else if (THR[3].CColor == TrampColor && THR[2].CValue < THR[3].CValue) {
                TeamBScoreI += 1;
                TeameB = true;

            }
            else {
                TeamAScoreI += 1;
                TeameA = true;

            }
            MendiCollector();
        }
        else if (THR[3].CColor == TrampColor) {
            TeamBScoreI += 1;
            TeameB = true;
            MendiCollector();
        }

    }
	/// <summary>
	/// Lights the seat after currentPlayerIndex, wrapping 3 to 0, then hands control back to
	/// GameManeger.go(). Seat 0's cue is its Glow Image set to black at alpha 174/255, while seats
	/// 1 to 3 get the Anime animator bool. When the next seat is 0, go() runs at once; otherwise it
	/// runs two seconds later.
	/// </summary>
	IEnumerator PassTurn() {
        if(GetComponent<GameManeger>().currentPlayerIndex == 3) {
            GetComponent<GameManeger>().Glow[0].GetComponent<Image>().color = new Color(0,0,0,174/255f);
        }
        else {
            GetComponent<GameManeger>().Glow[GetComponent<GameManeger>().currentPlayerIndex + 1].GetComponent<Animator>().SetBool("Anime", true);
        }
        
        if(GetComponent<GameManeger>().currentPlayerIndex != 3) {
            yield return new WaitForSeconds(2);
        }
        
        GetComponent<GameManeger>().go();
	}
    /// <summary>
    /// Stores the trick winner as the seat just before it, wrapping round: winner 0 stores 3,
    /// winner 1 stores 0, winner 2 stores 1 and winner 3 stores 2. This matches PassTurn, which
    /// acts on index + 1, so the winner leads the next trick. Trump cards are searched first, then
    /// the lead suit, using the same seat order and strict comparisons as the scoring methods, so
    /// the credited team and the next leader come from the same card.
    /// </summary>
    IEnumerator EndTrick() {
        // && binds tighter than ||, so isTramp gates only the seat 0 test. A trump-colored card in
        // seats 1 to 3 enters this branch on its own.
        if (isTramp && THR[0].CColor == TrampColor || THR[1].CColor == TrampColor || THR[2].CColor == TrampColor || THR[3].CColor == TrampColor) {

            // Uses the same tree as TrumpFinder, but each leaf stores the winning seat minus one
            // instead of scoring.
            if (THR[0].CColor == TrampColor) {

                if (THR[1].CColor == TrampColor && THR[0].CValue > THR[1].CValue) {
                    if (THR[2].CColor == TrampColor && THR[0].CValue > THR[2].CValue) {
                        if (THR[3].CColor == TrampColor && THR[0].CValue > THR[3].CValue) {
                            // Seat 0 wins, so 3 is stored.
                            GetComponent<GameManeger>().currentPlayerIndex = 3;

                        }
                        else if (THR[3].CColor == TrampColor && THR[0].CValue < THR[3].CValue) {
                            // Seat 3 wins, so 2 is stored.
                            GetComponent<GameManeger>().currentPlayerIndex = 2;

                        }
                        else {
                            GetComponent<GameManeger>().currentPlayerIndex = 3;

                        }

                    }
                    else if (THR[2].CColor == TrampColor && THR[0].CValue < THR[2].CValue) {
                        if (THR[3].CColor == TrampColor && THR[2].CValue > THR[3].CValue) {
                            // Seat 2 wins, so 1 is stored.
                            GetComponent<GameManeger>().currentPlayerIndex = 1;

                        }
                        else if (THR[3].CColor == TrampColor && THR[2].CValue < THR[3].CValue) {
                            GetComponent<GameManeger>().currentPlayerIndex = 2;

                        }
                        else {
                            GetComponent<GameManeger>().currentPlayerIndex = 1;

                        }

                    }
                    else {
                        if (THR[3].CColor == TrampColor && THR[0].CValue > THR[3].CValue) {
                            GetComponent<GameManeger>().currentPlayerIndex = 3;

                        }
                        else if (THR[3].CColor == TrampColor && THR[0].CValue < THR[3].CValue) {
                            GetComponent<GameManeger>().currentPlayerIndex = 2;

                        }
                        else {
                            GetComponent<GameManeger>().currentPlayerIndex = 3;

                        }

                    }

                }
                else if (THR[1].CColor == TrampColor && THR[0].CValue < THR[1].CValue) {
                    if (THR[2].CColor == TrampColor && THR[1].CValue > THR[2].CValue) {
                        if (THR[3].CColor == TrampColor && THR[1].CValue > THR[3].CValue) {
                            // Seat 1 wins, so 0 is stored.
                            GetComponent<GameManeger>().currentPlayerIndex = 0;

                        }
                        else if (THR[3].CColor == TrampColor && THR[1].CValue < THR[3].CValue) {
                            GetComponent<GameManeger>().currentPlayerIndex = 2;

                        }
                        else {
                            GetComponent<GameManeger>().currentPlayerIndex = 0;

                        }

                    }
                    else if (THR[2].CColor == TrampColor && THR[1].CValue < THR[2].CValue) {
                        if (THR[3].CColor == TrampColor && THR[2].CValue > THR[3].CValue) {
                            GetComponent<GameManeger>().currentPlayerIndex = 1;

                        }
                        else if (THR[3].CColor == TrampColor && THR[2].CValue < THR[3].CValue) {
                            GetComponent<GameManeger>().currentPlayerIndex = 2;

                        }
                        else {
                            GetComponent<GameManeger>().currentPlayerIndex = 1;

                        }

                    }
                    else {
                        if (THR[3].CColor == TrampColor && THR[1].CValue > THR[3].CValue) {
                            GetComponent<GameManeger>().currentPlayerIndex = 0;

                        }
                        else if (THR[3].CColor == TrampColor && THR[1].CValue < THR[3].CValue) {
                            GetComponent<GameManeger>().currentPlayerIndex = 2;

                        }
                        else {
                            GetComponent<GameManeger>().currentPlayerIndex = 0;

                        }

                    }

                }
                else if (THR[2].CColor == TrampColor && THR[0].CValue > THR[2].CValue) {
                    if (THR[3].CColor == TrampColor && THR[0].CValue > THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 3;

                    }
                    else if (THR[3].CColor == TrampColor && THR[0].CValue < THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 2;

                    }
                    else {
                        GetComponent<GameManeger>().currentPlayerIndex = 3;

                    }

                }
                else if (THR[2].CColor == TrampColor && THR[0].CValue < THR[2].CValue) {
                    if (THR[3].CColor == TrampColor && THR[2].CValue > THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 1;

                    }
                    else if (THR[3].CColor == TrampColor && THR[2].CValue < THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 2;

                    }
                    else {
                        GetComponent<GameManeger>().currentPlayerIndex = 1;

                    }

                }
                else {
                    if (THR[3].CColor == TrampColor && THR[0].CValue > THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 3;

                    }
                    else if (THR[3].CColor == TrampColor && THR[0].CValue < THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 2;

                    }
                    else {
                        GetComponent<GameManeger>().currentPlayerIndex = 3;

                    }

                }

            }
            else if (THR[1].CColor == TrampColor) {
                if (THR[2].CColor == TrampColor && THR[1].CValue > THR[2].CValue) {
                    if (THR[3].CColor == TrampColor && THR[1].CValue > THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 0;

                    }
                    else if (THR[3].CColor == TrampColor && THR[1].CValue < THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 2;

                    }
                    else {
                        GetComponent<GameManeger>().currentPlayerIndex = 0;

                    }

                }
                else if (THR[2].CColor == TrampColor && THR[1].CValue < THR[2].CValue) {
                    if (THR[3].CColor == TrampColor && THR[2].CValue > THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 1;

                    }
                    else if (THR[3].CColor == TrampColor && THR[2].CValue < THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 2;

                    }
                    else {
                        GetComponent<GameManeger>().currentPlayerIndex = 1;

                    }

                }
                else {
                    if (THR[3].CColor == TrampColor && THR[1].CValue > THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 0;

                    }
                    else if (THR[3].CColor == TrampColor && THR[1].CValue < THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 2;

                    }
                    else {
                        GetComponent<GameManeger>().currentPlayerIndex = 0;

                    }

                }

            }
            else if (THR[2].CColor == TrampColor) {
                if (THR[3].CColor == TrampColor && THR[2].CValue > THR[3].CValue) {
                    GetComponent<GameManeger>().currentPlayerIndex = 1;

                }
                else if (THR[3].CColor == TrampColor && THR[2].CValue < THR[3].CValue) {
                    GetComponent<GameManeger>().currentPlayerIndex = 2;

                }
                else {
                    GetComponent<GameManeger>().currentPlayerIndex = 1;

                }

            }
            else {
                // Seats 0 to 2 are not trump, so seat 3 met the condition above and wins.
                GetComponent<GameManeger>().currentPlayerIndex = 2;
            }
        }
        else if (THR[0].CColor == RoundColor) {
            // No trump is in the trick, so this tree matches NotTrumpFinder. For example, cards
            // (2,10), (2,12), (1,14), (2,8) with lead suit 2 end with seat 1 best, and 0 is
            // stored.
            if (THR[1].CColor == RoundColor && THR[0].CValue > THR[1].CValue) {
                if (THR[2].CColor == RoundColor && THR[0].CValue > THR[2].CValue) {
                    if (THR[3].CColor == RoundColor && THR[0].CValue > THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 3;

                    }
                    else if (THR[3].CColor == RoundColor && THR[0].CValue < THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 2;

                    }
                    else {
                        GetComponent<GameManeger>().currentPlayerIndex = 3;

                    }

                }
                else if (THR[2].CColor == RoundColor && THR[0].CValue < THR[2].CValue) {
                    if (THR[3].CColor == RoundColor && THR[2].CValue > THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 1;

                    }
                    else if (THR[3].CColor == RoundColor && THR[2].CValue < THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 2;

                    }
                    else {
                        GetComponent<GameManeger>().currentPlayerIndex = 1;

                    }

                }
                else {
                    if (THR[3].CColor == RoundColor && THR[0].CValue > THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 3;

                    }
                    else if (THR[3].CColor == RoundColor && THR[0].CValue < THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 2;

                    }
                    else {
                        GetComponent<GameManeger>().currentPlayerIndex = 3;

                    }

                }

            }
            else if (THR[1].CColor == RoundColor && THR[0].CValue < THR[1].CValue) {
                if (THR[2].CColor == RoundColor && THR[1].CValue > THR[2].CValue) {
                    if (THR[3].CColor == RoundColor && THR[1].CValue > THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 0;

                    }
                    else if (THR[3].CColor == RoundColor && THR[1].CValue < THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 2;

                    }
                    else {
                        GetComponent<GameManeger>().currentPlayerIndex = 0;

                    }

                }
                else if (THR[2].CColor == RoundColor && THR[1].CValue < THR[2].CValue) {
                    if (THR[3].CColor == RoundColor && THR[2].CValue > THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 1;

                    }
                    else if (THR[3].CColor == RoundColor && THR[2].CValue < THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 2;

                    }
                    else {
                        GetComponent<GameManeger>().currentPlayerIndex = 1;

                    }

                }
                else {
                    if (THR[3].CColor == RoundColor && THR[1].CValue > THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 0;

                    }
                    else if (THR[3].CColor == RoundColor && THR[1].CValue < THR[3].CValue) {
                        GetComponent<GameManeger>().currentPlayerIndex = 2;

                    }
                    else {
                        GetComponent<GameManeger>().currentPlayerIndex = 0;

                    }

                }

            }
            else if (THR[2].CColor == RoundColor && THR[0].CValue > THR[2].CValue) {
                if (THR[3].CColor == RoundColor && THR[0].CValue > THR[3].CValue) {
                    GetComponent<GameManeger>().currentPlayerIndex = 3;

                }
                else if (THR[3].CColor == RoundColor && THR[0].CValue < THR[3].CValue) {
                    GetComponent<GameManeger>().currentPlayerIndex = 2;

                }
                else {
                    GetComponent<GameManeger>().currentPlayerIndex = 3;

                }

            }
            else if (THR[2].CColor == RoundColor && THR[0].CValue < THR[2].CValue) {
                if (THR[3].CColor == RoundColor && THR[2].CValue > THR[3].CValue) {
                    GetComponent<GameManeger>().currentPlayerIndex = 1;

                }
                else if (THR[3].CColor == RoundColor && THR[2].CValue < THR[3].CValue) {
                    GetComponent<GameManeger>().currentPlayerIndex = 2;

                }
                else {
                    GetComponent<GameManeger>().currentPlayerIndex = 1;

                }

            }
            else {
                if (THR[3].CColor == RoundColor && THR[0].CValue > THR[3].CValue) {
                    GetComponent<GameManeger>().currentPlayerIndex = 3;

                }
                else if (THR[3].CColor == RoundColor && THR[0].CValue < THR[3].CValue) {
                    GetComponent<GameManeger>().currentPlayerIndex = 2;

                }
                else {
                    GetComponent<GameManeger>().currentPlayerIndex = 3;

                }

            }

        }
        else if (THR[1].CColor == RoundColor) {
            if (THR[2].CColor == RoundColor && THR[1].CValue > THR[2].CValue) {
                if (THR[3].CColor == RoundColor && THR[1].CValue > THR[3].CValue) {
                    GetComponent<GameManeger>().currentPlayerIndex = 0;

                }
                else if (THR[3].CColor == RoundColor && THR[1].CValue < THR[3].CValue) {
                    GetComponent<GameManeger>().currentPlayerIndex = 2;

                }
                else {
                    GetComponent<GameManeger>().currentPlayerIndex = 0;

                }

            }
            else if (THR[2].CColor == RoundColor && THR[1].CValue < THR[2].CValue) {
                if (THR[3].CColor == RoundColor && THR[2].CValue > THR[3].CValue) {
                    GetComponent<GameManeger>().currentPlayerIndex = 1;

                }
                else if (THR[3].CColor == RoundColor && THR[2].CValue < THR[3].CValue) {
                    GetComponent<GameManeger>().currentPlayerIndex = 2;

                }
                else {
                    GetComponent<GameManeger>().currentPlayerIndex = 1;

                }

            }
            else {
                if (THR[3].CColor == RoundColor && THR[1].CValue > THR[3].CValue) {
                    GetComponent<GameManeger>().currentPlayerIndex = 0;

                }
                else if (THR[3].CColor == RoundColor && THR[1].CValue < THR[3].CValue) {
                    GetComponent<GameManeger>().currentPlayerIndex = 2;

                }
                else {
                    GetComponent<GameManeger>().currentPlayerIndex = 0;

                }

            }

        }
        else if (THR[2].CColor == RoundColor) {
            if (THR[3].CColor == RoundColor && THR[2].CValue > THR[3].CValue) {
                GetComponent<GameManeger>().currentPlayerIndex = 1;

            }
            else if (THR[3].CColor == RoundColor && THR[2].CValue < THR[3].CValue) {
                GetComponent<GameManeger>().currentPlayerIndex = 2;

            }
            else {
                GetComponent<GameManeger>().currentPlayerIndex = 1;

            }

        }
        else {
            // Seats 0 to 2 are off the lead suit, so seat 3 is treated as the winner.
            GetComponent<GameManeger>().currentPlayerIndex = 2;
        }
        // After the fourth CValue 9 card is collected, the game ends unless the teams split the 9s
        // 2 to 2. The test is for equality, so the count must land on exactly 4.
        if (MendiNUmber == 4) {
            if((TeamAScoreM==2&& TeamBScoreM == 2)){
                // With a 2 to 2 split, play goes on until GameManeger.mRound reads 13, and
                // ShowResult then decides on trick counts.
                if (GetComponent<GameManeger>().mRound == 13) {
                    Winner = true;
                }
            }
            else {
                Winner = true;
            }
        }
        // This path resets the table the same way PassTurn passes the turn, but first the played
        // cards are hidden again.
        if (!Winner) {
            // Leaves the finished trick on screen for two seconds before the table is cleared.
            yield return new WaitForSeconds(2);
            // Same cue as PassTurn: the seat after the stored index is lit.
            if (GetComponent<GameManeger>().currentPlayerIndex == 3) {
                GetComponent<GameManeger>().Glow[0].GetComponent<Image>().color = new Color(0, 0, 0, 174/255f);
            }
            else {
                GetComponent<GameManeger>().Glow[GetComponent<GameManeger>().currentPlayerIndex + 1].GetComponent<Animator>().SetBool("Anime", true);
            }

            // Transparent white hides seats 1 to 3 while keeping their objects active. Seat 0's
            // arena is switched off instead, which matches how NextCall shows the arenas.
            Color col = Color.white;
            col.a = 0;
            Arena[0].SetActive(false);
            Arena[1].GetComponent<Image>().color = col;
            Arena[2].GetComponent<Image>().color = col;
            Arena[3].GetComponent<Image>().color = col;
            // Seat 0 gets no extra wait when it is next, as in PassTurn.
            if (GetComponent<GameManeger>().currentPlayerIndex != 3) {
                yield return new WaitForSeconds(2);
            }
            
            GetComponent<GameManeger>().go();
        }
        else if (Winner) {
            // The game is over, so go() is not called and no more turns are handed out.
            yield return new WaitForSeconds(1);
            // Started by name, so renaming ShowResult would break this call without a compile
            // error.
            StartCoroutine("ShowResult");
        }
    }
    /// <summary>
    /// Builds the end-of-game panel in timed steps: the collected 9s, both trick counts, the
    /// outcome title, the stored total, then the two buttons. A 2 to 2 split is decided by tricks,
    /// and any other split by who took more 9s. Only Team A's wins raise the stored Score, by 100
    /// when Team A holds all four 9s and by 50 otherwise. For example, a 3 to 1 split for Team A
    /// shows You Win and raises Score from 200 to 250.
    /// </summary>
    IEnumerator ShowResult() {
        // Local copies count down as slots fill, so the fields keep their totals for the outcome
        // check below.
        int teamALeft = TeamAScoreM;
        int teamBLeft = TeamBScoreM;
        int teamASlot = 0;
        int teamBSlot = 0;
        // btnL and btnR start hidden so that they only appear after the title and total.
        Result.SetActive(true);
        ResultIDE.SetActive(true);
        QuitIDE.SetActive(false);
        resultTitle.SetActive(false);
        btnL.SetActive(false);
        btnR.SetActive(false);
        // Fills Team A's collected cards first, then Team B's, one per step. This is four steps,
        // one per collected card. For example, with Team A at 3 and Team B at 1, steps 1 to 3 show
        // TeamAMendi[0..2] and step 4 shows TeamBMendi[0].
        for (int i = 0;i<4;i++) {
            yield return new WaitForSeconds(.2f);
            if (teamALeft > 0) {
                TeamA[teamASlot].GetComponent<Image>().sprite = TeamAMendi[teamASlot].CSprite;
                teamASlot++;
                teamALeft--;
            }
            else if (teamBLeft > 0) {
                TeamB[teamBSlot].GetComponent<Image>().sprite = TeamBMendi[teamBSlot].CSprite;
                teamBSlot++;
                teamBLeft--;
            }

        }
        yield return new WaitForSeconds(.2f);
        // These are trick counts from TeamAScoreI and TeamBScoreI, not counts of 9s.
        SCA.GetComponent<Text>().text = TeamAScoreI.ToString();
        yield return new WaitForSeconds(.2f);
        SCB.GetComponent<Text>().text = TeamBScoreI.ToString();
        yield return new WaitForSeconds(.2f);
        resultTitle.SetActive(true);
        // Tied 9s: the team with more tricks wins. Equal trick counts take the You Lost branch,
        // and Score is left unchanged either way.
        if (TeamAScoreM == 2 && TeamBScoreM == 2) {
            if(TeamAScoreI > TeamBScoreI) {
                resultTitle.GetComponent<Text>().text = "You Win";
            }
            else {
                resultTitle.GetComponent<Text>().text = "You Lost";
            }
        }
        else if(TeamAScoreM > TeamBScoreM) {
            // Team A holds all four 9s.
            if (TeamAScoreM == 4) {
                resultTitle.GetComponent<Text>().text = "You Gave A Cot";
                // GetInt returns 0 when Score has never been stored, so the first bonus starts
                // from 0.
                int score = PlayerPrefs.GetInt("Score");
                PlayerPrefs.SetInt("Score", score + 100);
            }
            else {
                resultTitle.GetComponent<Text>().text = "You Win";
                int score = PlayerPrefs.GetInt("Score");
                PlayerPrefs.SetInt("Score", score + 50);
            }
        }
        else if (TeamBScoreM == 4) {
            // Team B holds all four 9s, and a loss leaves Score unchanged.
            resultTitle.GetComponent<Text>().text = "You Got A Cot";
        }
        else {
            // Remaining cases, such as a 1 to 3 split, leave Score unchanged.
            resultTitle.GetComponent<Text>().text = "You Lose";
        }
        yield return new WaitForSeconds(.2f);
        // Read after the possible update above, so the shown total includes this game's bonus.
        ScoreT.GetComponent<Text>().text = PlayerPrefs.GetInt("Score").ToString();
        ScoreM.SetActive(true);
        yield return new WaitForSeconds(.2f);
        // The buttons come last, so neither can be pressed before the outcome and total are shown.
        btnL.SetActive(true);
        yield return new WaitForSeconds(.2f);
        btnR.SetActive(true);
    }
    /// <summary>
    /// Counts down from 5 to 1, one second per number, then reloads the active scene by build
    /// index. PlayerPrefs Score survives the reload.
    /// </summary>
    IEnumerator NextRO() {
        // The first loop step writes 5 again, so this line only sets the text before the panel is
        // shown.
        MSGPanel.GetComponent<Text>().text = "5";
        MSGPanel.SetActive(true);
        for(int i = 5;i>0;i--) {
            MSGPanel.GetComponent<Text>().text = "" + i;
            // OneSec is set true on every step and is never cleared in this method.
            anim.SetBool("OneSec", true);
            yield return new WaitForSeconds(1);
        }
        MSGPanel.SetActive(false);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Moves every CValue 9 card in the finished trick to the team that won the trick. The seats
    /// are checked 0 to 3, so the slot order follows seat order within a trick. Even seats test
    /// TeameA and odd seats test TeameB, and both flags point to the same winner. MendiNUmber gives
    /// the display slot, which is shared by both teams: for example, a team's first card in the
    /// third pickup goes to slot 2, or slot 6 for Team B. TeamAMendi and TeamBMendi are filled
    /// densely by the per-team counters instead.
    /// </summary>
    void MendiCollector() {
        // Seat 0 belongs to Team A, so its 9 goes to Team A when TeameA is set and to Team B
        // otherwise. For example, if Team B wins a trick with 9s in seats 0 and 3 while
        // MendiNUmber is 1, the cards land in display slots 5 and 6, and MendiNUmber ends at 3.
        if (THR[0].CValue == 9) {
            if (TeameA) {
                TeamAMendi[TeamAScoreM].CColor = THR[0].CColor;
                TeamAMendi[TeamAScoreM].CValue = THR[0].CValue;
                TeamAMendi[TeamAScoreM].CSprite = THR[0].CSprite;
                TeamAScoreM++;
                // Team A's display slot is MendiNUmber itself.
                Mendi[MendiNUmber].transform.GetComponent<Image>().color = Color.white;
                Mendi[MendiNUmber].transform.GetComponent<Card>().setVal(THR[0].CSprite, THR[0].CValue, THR[0].CColor);
            }
            else {
                TeamBMendi[TeamBScoreM].CColor = THR[0].CColor;
                TeamBMendi[TeamBScoreM].CValue = THR[0].CValue;
                TeamBMendi[TeamBScoreM].CSprite = THR[0].CSprite;
                TeamBScoreM++;
                // Team B's display row starts 4 slots later.
                Mendi[MendiNUmber + 4].transform.GetComponent<Image>().color = Color.white;
                Mendi[MendiNUmber + 4].transform.GetComponent<Card>().setVal(THR[0].CSprite, THR[0].CValue, THR[0].CColor);
            }
            // Advanced once per 9, whichever team took it.
            MendiNUmber++;
        }
        // Seat 1 belongs to Team B, so the test switches to TeameB.
        if (THR[1].CValue == 9) {
            if (TeameB) {
                TeamBMendi[TeamBScoreM].CColor = THR[1].CColor;
                TeamBMendi[TeamBScoreM].CValue = THR[1].CValue;
                TeamBMendi[TeamBScoreM].CSprite = THR[1].CSprite;
                TeamBScoreM++;
                Mendi[MendiNUmber + 4].transform.GetComponent<Image>().color = Color.white;
                Mendi[MendiNUmber + 4].transform.GetComponent<Card>().setVal(THR[1].CSprite, THR[1].CValue, THR[1].CColor);
            }
            else {
                TeamAMendi[TeamAScoreM].CColor = THR[1].CColor;
                TeamAMendi[TeamAScoreM].CValue = THR[1].CValue;
                TeamAMendi[TeamAScoreM].CSprite = THR[1].CSprite;
                TeamAScoreM++;
                Mendi[MendiNUmber].transform.GetComponent<Image>().color = Color.white;
                Mendi[MendiNUmber].transform.GetComponent<Card>().setVal(THR[1].CSprite, THR[1].CValue, THR[1].CColor);
            }
            MendiNUmber++;
        }
        // Seat 2 is on Team A and is handled the same way as seat 0.
        if (THR[2].CValue == 9) {
            if (TeameA) {
                TeamAMendi[TeamAScoreM].CColor = THR[2].CColor;
                TeamAMendi[TeamAScoreM].CValue = THR[2].CValue;
                TeamAMendi[TeamAScoreM].CSprite = THR[2].CSprite;
                TeamAScoreM++;
                Mendi[MendiNUmber].transform.GetComponent<Image>().color = Color.white;
                Mendi[MendiNUmber].transform.GetComponent<Card>().setVal(THR[2].CSprite, THR[2].CValue, THR[2].CColor);
            }
            else {
                TeamBMendi[TeamBScoreM].CColor = THR[2].CColor;
                TeamBMendi[TeamBScoreM].CValue = THR[2].CValue;
                TeamBMendi[TeamBScoreM].CSprite = THR[2].CSprite;
                TeamBScoreM++;
                Mendi[MendiNUmber + 4].transform.GetComponent<Image>().color = Color.white;
                Mendi[MendiNUmber + 4].transform.GetComponent<Card>().setVal(THR[2].CSprite, THR[2].CValue, THR[2].CColor);
            }
            MendiNUmber++;
        }
        // Seat 3 is on Team B and is handled the same way as seat 1.
        if (THR[3].CValue == 9) {
            if (TeameB) {
                TeamBMendi[TeamBScoreM].CColor = THR[3].CColor;
                TeamBMendi[TeamBScoreM].CValue = THR[3].CValue;
                TeamBMendi[TeamBScoreM].CSprite = THR[3].CSprite;
                TeamBScoreM++;
                Mendi[MendiNUmber + 4].transform.GetComponent<Image>().color = Color.white;
                Mendi[MendiNUmber + 4].transform.GetComponent<Card>().setVal(THR[3].CSprite, THR[3].CValue, THR[3].CColor);
            }
            else {
                TeamAMendi[TeamAScoreM].CColor = THR[3].CColor;
                TeamAMendi[TeamAScoreM].CValue = THR[3].CValue;
                TeamAMendi[TeamAScoreM].CSprite = THR[3].CSprite;
                TeamAScoreM++;
                Mendi[MendiNUmber].transform.GetComponent<Image>().color = Color.white;
                Mendi[MendiNUmber].transform.GetComponent<Card>().setVal(THR[3].CSprite, THR[3].CValue, THR[3].CColor);
            }
            MendiNUmber++;
        }
    }
    /// <summary>
    /// Gives read access to the card a seat played in the current or last trick. seat must be 0 to
    /// 3.
    /// </summary>
    public Card PlayedCard(int seat) {
        // Returns the entry NextCall last stored for that seat. An index outside 0 to 3 throws
        // IndexOutOfRangeException.
        return THR[seat];
    }
}
