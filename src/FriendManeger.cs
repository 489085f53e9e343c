/*
 * Shows one friend entry: Start puts Name into the first child Text, and getDP downloads the image
 * at a URL and sets a sprite made from it on the first child Image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class FriendManeger : MonoBehaviour
{
    public GameObject Pic;
    public string Name;
    public string ID;
    public string PropicURL;
	// Use this for initialization
	void Start ()
    {
        FillInfo();
	}
    void FillInfo()
    {
        GetComponentInChildren<Text>().text = Name;
    }
    public void getDP(string url)
    {
        StartCoroutine(fetchProfilePic(url));
    }
    IEnumerator fetchProfilePic(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        // The rect takes a fixed 50 by 50 pixel area from the texture's lower-left corner, so a
        // larger picture is cropped, not scaled.
        Sprite ProPic = Sprite.Create(www.texture, new Rect(0, 0, 50, 50), Vector2.zero);
        GetComponentInChildren<Image>().sprite = ProPic;
        www.Dispose();
    }
}
