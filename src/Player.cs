using UnityEngine;

/// <summary>
/// Base of the four seats: keeps the hand that GameManeger deals and is asked for a card on each
/// turn.
/// </summary>
public class Player : MonoBehaviour
{
    protected CardVal[] myHand;

    public void Init(CardVal[] hand)
    {
        myHand = hand;
    }

    /// <summary>
    /// gRound is the trick (1 to 13), gTrough the position in the trick (1 leads) and gColor the
    /// led colour. Subclasses play their card, hand the turn on and end here.
    /// </summary>
    public virtual void TurnUpdate(int gRound, int gTrough, int gColor)
    {
    }
}
