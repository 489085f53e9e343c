/*
 * Gives a UI button press feedback by shrinking it to 90% scale while pressed and restoring it on
 * release or click; each handler acts only while the Button on the same object is interactable.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventAnimation : MonoBehaviour, IPointerDownHandler, IPointerClickHandler, IPointerUpHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        if(GetComponent<UnityEngine.UI.Button>().interactable)
        {
            // Sets an absolute scale, so a button authored at any other scale snaps to 0.9 here
            // and to 1 on release.
            transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (GetComponent<UnityEngine.UI.Button>().interactable)
        {
            transform.localScale = Vector3.one;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (GetComponent<UnityEngine.UI.Button>().interactable)
        {
            transform.localScale = Vector3.one;
        }
    }
}
