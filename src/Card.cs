using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one card: keeps its sprite, value and colour and puts the sprite on the object's Image.
/// </summary>
public class Card : MonoBehaviour
{
    public Sprite CSprite;
    public int CValue;
    public int CColor;

    public void setVal(Sprite sprite, int value, int color)
    {
        CSprite = sprite;
        CValue = value;
        CColor = color;
        GetComponent<Image>().sprite = sprite;
    }

    public void setVal(CardVal card)
    {
        setVal(card.CSprite, card.CValue, card.CColor);
    }
}
