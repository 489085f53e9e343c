using UnityEngine;

/// <summary>
/// The user's seat (0). The hand is shown on 13 card buttons; a click plays that card on the
/// user's turn, following the led colour whenever the hand still holds it.
/// </summary>
public class UserPlayer : Player
{
    public GameObject[] HandCards;

    private bool myTurn;
    private int mRound, mTrough, mColor;
    private bool[] played = new bool[13];

    /// <summary>
    /// Orders the hand by colour, then by value from 13 down, and shows it.
    /// </summary>
    public void SortHand()
    {
        System.Array.Sort(myHand, (a, b) => a.CColor != b.CColor ? a.CColor - b.CColor : b.CValue - a.CValue);
        for (int i = 0; i < myHand.Length; i++)
        {
            HandCards[i].GetComponent<Card>().setVal(myHand[i]);
        }
    }

    public override void TurnUpdate(int gRound, int gTrough, int gColor)
    {
        mRound = gRound;
        mTrough = gTrough;
        mColor = gColor;
        myTurn = true;
    }

    /// <summary>
    /// Hand card i was clicked. Anything but a legal play on the user's turn does nothing.
    /// </summary>
    public void PlayCard(int i)
    {
        if (!myTurn || played[i])
        {
            return;
        }
        if (mTrough > 1 && myHand[i].CColor != mColor && HoldsColor(mColor))
        {
            return;
        }
        myTurn = false;
        played[i] = true;
        GetComponent<Card>().setVal(myHand[i]);
        HandCards[i].SetActive(false);
        GameManeger.instance.Glow[GameManeger.instance.currentPlayerIndex].GetComponent<Animator>().SetBool("Anime", false);
        GameManeger.instance.nextTurn();
        base.TurnUpdate(mRound, mTrough, mColor);
    }

    bool HoldsColor(int color)
    {
        for (int i = 0; i < myHand.Length; i++)
        {
            if (!played[i] && myHand[i].CColor == color)
            {
                return true;
            }
        }
        return false;
    }
}
