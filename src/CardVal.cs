using UnityEngine;

/// <summary>
/// One card of the deck: its sprite, its value (13 down to 1) and its colour (1 Hart, 2 Dimond,
/// 3 Clube, 4 Spade).
/// </summary>
public struct CardVal
{
    public Sprite CSprite;
    public int CValue;
    public int CColor;
}
