/*
 * Handles Facebook login, the player's name and picture, the score and the friend lists shown in
 * the menu. Start checks connectivity, initializes the SDK and restores the cached name from
 * PlayerPrefs and the picture from playerInfo.dat. After a login, three Graph requests fill in the
 * name, ID and picture, and fetchProfilePic writes the downloaded picture back to playerInfo.dat
 * for the next Start. getFriend asks for the friend total and the invitable friends. PopulateList
 * builds the rows and stores Flist, which MendiInvite later reads to send app requests in batches,
 * so MendiInvite depends on PopulateList having run first.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Facebook.MiniJSON;

public class FBHolder : MonoBehaviour {
	
	public GameObject TimeDebug,UserName,UserDP,mFacebook,Parent,Pic,InviteMiniTitle,BAR,IParent,FriendFAB,IFriendFAB;
	
	private GameObject Friend;
	/// <summary>
	/// Reused for every score POST; the "Score" key is overwritten on each call.
	/// </summary>
	private IDictionary<string,string> mdictionary = new Dictionary<string,string>();
	private Texture2D profilePic;
	/// <summary>
	/// The last invitable-friend list, set by PopulateList and read by MendiInvite.
	/// </summary>
	private List<object> Flist;
	
	/// <summary>
	/// Total comes from the friends summary in Totalcount, and count is the number of rows built by
	/// PopulateList.
	/// </summary>
	private int Total,count;

	IEnumerable<string> parms = new string[] {"public_profile","email", "user_friends", "read_custom_friendlists"};

	private string mName = string.Empty;

	private string UNIQID = string.Empty;

	private byte[] imgData;
	public GameObject Score,mPic;

	public GameObject INFO,infoTitle;

	/// <summary>
	/// Refreshed by TestConnection before FBLogin reads it.
	/// </summary>
	private bool IsNet = true;

	private Sprite mSprite;

	void Start()
	{
		TestConnection ();
		
		if (!FB.IsInitialized) {
			// Initialize the Facebook SDK
			FB.Init(SetInit, onHideUnity, null);
			
		}
		
		// AuthCallBack sets "IsLogin" and SetUserName sets "UName", so a later session can show
		// the name before any Graph call returns.
		if (PlayerPrefs.GetString ("IsLogin") == "true") {
			
			UserName.GetComponent<Text> ().text = PlayerPrefs.GetString ("UName");
			
			
			
			
			if (System.IO.File.Exists(Application.persistentDataPath + "/playerInfo.dat")){
				
				imgData = File.ReadAllBytes(Application.persistentDataPath + "/playerInfo.dat");
				
				
				// The 2x2 size is only a starting size, because LoadImage resizes the texture to
				// match the stored image.
				profilePic = new Texture2D(2, 2);
				
				profilePic.LoadImage(imgData);
				// The sprite rectangle is fixed at 50x50 to match the requested picture size. If
				// playerInfo.dat is missing, no picture is set.
				this.UserDP.transform.GetComponent<Image>().sprite = Sprite.Create(profilePic, new Rect(0, 0, 50, 50), new Vector2());
				this.Pic.transform.GetComponent<Image>().sprite = Sprite.Create(profilePic, new Rect(0, 0, 50, 50), new Vector2());
			}
		}
	}
	private void SetInit()
	{
	}
	
	/// <summary>
	/// Called by the SDK when it hides or shows Unity. A timeScale of 0 stops time-scaled updates
	/// while the game is hidden.
	/// </summary>
	private void onHideUnity(bool isGameShown)
	{
		if (!isGameShown)
		{
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}

	public void FBLogin()
	{
		TestConnection ();
		if (IsNet) {
			FB.LogInWithReadPermissions (parms, AuthCallBack);
		}
	}

	/// <summary>
	/// Every successful login callback adds 500 to the stored score. For example, 1200 becomes
	/// 1700, which is saved locally, posted to Facebook and shown on the menu label.
	/// </summary>
	private void AuthCallBack(ILoginResult result)
	{
		
		if (FB.IsLoggedIn)
		{
			// Each request has its own callback, and each callback writes its own PlayerPrefs key,
			// so they don't depend on one another.
			FB.API("/me/?fields=first_name", HttpMethod.GET, SetUserName);
			FB.API("/me/?fields=id", HttpMethod.GET, SetUserID);
			
			// redirect=false makes the Graph API return JSON with data.url rather than the image,
			// and SetProfilePic reads that URL.
			FB.API("/me/picture?height=50&width=50&type=large&redirect=false", HttpMethod.GET, SetProfilePic);
			
			PlayerPrefs.SetString("IsLogin", "true");
			int i = PlayerPrefs.GetInt("Score");
			i += 500;
			PlayerPrefs.SetInt("Score",i);
			
			SaveScore (i);
			this.GetComponent<MainMenu> ().ScoreLable.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Score").ToString ();
			this.mFacebook.SetActive(false);
		} 
		else
		{
			Debug.Log("User Does Not Exits..!!");
		}
	}
	
	private void SetUserName(IGraphResult result) 
	{
		
		UserName.GetComponent<Text>().text = result.ResultDictionary["first_name"].ToString();
		mName = result.ResultDictionary["first_name"].ToString();
		PlayerPrefs.SetString("UName", mName);
	}

	private void SetUserID(IGraphResult result) 
	{
		
		UNIQID = result.ResultDictionary["id"].ToString();
		PlayerPrefs.SetString("ID", UNIQID);
	}

	private void SetProfilePic(IGraphResult result)
	{
		// A request that errors or is cancelled leaves the current picture as it is.
		if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
		{
			IDictionary data = result.ResultDictionary["data"] as IDictionary;
			var url = data["url"] as string;
			StartCoroutine(fetchProfilePic(url));
		}
	}
	
	//Score function
	
	public void SaveScore(int score)
	{
		mdictionary["Score"] = score.ToString ();
		FB.API ("/me/scores", HttpMethod.POST, ScoreFB, mdictionary);
	}
	
	private void ScoreFB(IGraphResult result) 
	{
	}
	
	public void getScore(){
		
		FB.API("/me/scores", HttpMethod.GET, SaveSC);
	}
	
	private void SaveSC(IGraphResult result) 
	{
		int i = int.Parse (result.ResultDictionary ["scores"].ToString ());
		PlayerPrefs.SetInt ("Score", i);
	}

	/// <summary>
	/// The list is built later, when the FriendList callback runs.
	/// </summary>
	public void InviteAll()
	{
		this.getFriend ();
	}

	private void AppRequestCallback(IAppRequestResult IResult)
	{
		
	}

	/// <summary>
	/// Clears the shown rows, collects every ID in Flist and sends app requests as k steps through
	/// them. A request goes out when k%50 is 0 or when k is the last index. For example, 120
	/// friends give requests at k=0 (1 ID), k=50 (50 IDs), k=100 (50 IDs) and k=119 (19 IDs).
	/// </summary>
	public void MendiInvite()
	{
		int i = 0;
		if (IParent.transform.childCount > 0) {
			
			// FindGameObjectsWithTag finds active objects only, and it finds tagged rows under any
			// parent, not just under IParent.
			foreach (GameObject go in GameObject.FindGameObjectsWithTag ("Friend LIST")) {
				Destroy (go);
			}
		}
		List<string> friendIDs = new List<string> ();
		foreach(object SingleEntry in Flist)
		{
			Dictionary <string,object> entryDic = (Dictionary<string,object>)SingleEntry;
			friendIDs.Add(GraphUtil.getIdFromEntry(entryDic));
			
			i++;
		}
		
		int k =0;
		List<string> batch = new List<string>();
		while(k < i)
		{
			batch.Add(friendIDs[k]);
			if(k%50 == 0)
			{
				// AppRequest is handed the batch list itself, not a copy, so clearing it also empties
				// what AppRequest was given.
				FB.AppRequest("An Old Indian Card Game is Back...!!!", batch, null, null, null, string.Empty, "Come join me" , AppRequestCallback);
				batch.Clear();
			}
			else if(k == i - 1)
			{
				FB.AppRequest("An Old Indian Card Game is Back...!!!",batch,null,null,null,string.Empty,"Come join me",AppRequestCallback);
				
				batch.Clear();
			}
			
			
			k++;
		}
		
		this.GetComponent<MainMenu> ().close ();
	}

	public void getFriend()
	{
		if (Parent.transform.childCount > 0) {
			
			foreach (GameObject go in GameObject.FindGameObjectsWithTag ("Friend LIST")) {
				Destroy (go);
			}
		}
		FB.API("me/friends", HttpMethod.GET, Totalcount);
		// The Graph API returns JSON picture URLs here, and FriendList reads only the "data" of
		// this single response, which is capped at 500 entries.
		FB.API("me/invitable_friends?fields=id,name,picture.width(10).height(10).redirect(false)&limit=500", HttpMethod.GET, FriendList);
		
		
	}
	
	/// <summary>
	/// If the response has no "summary", Total keeps its earlier value, and PopulateList uses
	/// whatever Total holds when it runs.
	/// </summary>
	void Totalcount(IGraphResult result)
	{
		object obj;
		if(result.ResultDictionary.TryGetValue("summary", out obj))
		{
			Total = GraphUtil.getTotalCount(obj);
			PlayerPrefs.SetInt("TFriends",Total);
		}
	}
	
	void FriendList(IGraphResult result)
	{
		object obj;
		if(result.ResultDictionary.TryGetValue("data",out obj))
		{
			PopulateList((List<object>)obj);
		}
	}

	/// <summary>
	/// Builds the invite rows from me/friends. Each row's button sends an invite to that friend.
	/// </summary>
	public void Host()
	{
		FB.API("me/friends?id,name,picture.width(10).height(10).redirect(false)", HttpMethod.GET, PopulateInvite);
	}

	void PopulateInvite(IGraphResult result)
	{
		object obj;
		if(result.ResultDictionary.TryGetValue("data",out obj))
		{
			PopulateInviteList((List<object>)obj);
		}
	}

	/// <summary>
	/// Reachability shows only whether a network route exists, not whether Facebook answers.
	/// </summary>
	void TestConnection()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			this.IsNet = false;
		}
		else
		{
			this.IsNet = true;
		}
	}

	IEnumerator fetchProfilePic(string url) 
	{
		WWW www = new WWW(url);
		
		yield return www;
		// A failed download keeps the picture and playerInfo.dat as they are.
		if (!string.IsNullOrEmpty(www.error)) yield break;
		// The picture is shown on both images, then encoded as PNG and written to playerInfo.dat,
		// which Start reads on the next launch.
		profilePic = www.texture;
		Sprite ProPic = Sprite.Create(www.texture,new Rect(0,0,50,50),new Vector2 ());
		this.UserDP.transform.GetComponent<Image> ().sprite = ProPic;
		this.Pic.transform.GetComponent<Image> ().sprite = ProPic;
		imgData = profilePic.EncodeToPNG();
		File.WriteAllBytes(Application.persistentDataPath + "/playerInfo.dat", imgData);
		www.Dispose();
	}
	
	private void PopulateList(List<object> mListObj){
		
		if (Parent.transform.childCount > 0) {
			
			foreach (GameObject go in GameObject.FindGameObjectsWithTag ("Friend LIST")) {
				Destroy (go);
			}
			
		}
		
		// Counts the friends listed this time; the count is stored as "Invited".
		count = 0;
		
		Flist = mListObj;
		
		foreach(object SingleEntry in mListObj)
		{
			count ++;
			Dictionary <string,object> entryDic = (Dictionary<string,object>)SingleEntry;
			
			string Name = GraphUtil.getNameFromEntry(entryDic);
			string UNIQ = GraphUtil.getIdFromEntry(entryDic);
			string PIC = GraphUtil.DeserializePictureURL(SingleEntry);
			
			
			
			// Friend is overwritten on each pass, so afterwards it holds only the last row
			// created.
			Friend = Instantiate(FriendFAB);
			Friend.GetComponent<FriendManeger>().Name = Name;
			Friend.GetComponent<FriendManeger>().ID = UNIQ;
			Friend.GetComponent<FriendManeger>().getDP(PIC);
			Friend.transform.SetParent(Parent.transform);
			Friend.transform.localScale = Vector3.one;
		}
		
		PlayerPrefs.SetInt ("Invited", count);
		if (Total > 0) {
			// Shows the whole percentage. For example, count 30 and Total 120 give 3000 / 120, which
			// is 25.
			this.InviteMiniTitle.GetComponent<Text> ().text = count + " out of " + Total + "And" + (100 * count) / Total;
			// fillAmount expects a value from 0 to 1. For example, 30 out of 120 gives 0.25.
			BAR.GetComponent<Image>().fillAmount = (float)count / Total;
		}

	}

	/// <summary>
	/// Also clears tagged rows under any parent before building new rows under IParent.
	/// </summary>
	private void PopulateInviteList(List<object> mListObj){
		
		if (IParent.transform.childCount > 0) {
			
			foreach (GameObject go in GameObject.FindGameObjectsWithTag ("Friend LIST")) {
				Destroy (go);
			}
			
		}

		foreach(object SingleEntry in mListObj)
		{
			
			Dictionary <string,object> entryDic = (Dictionary<string,object>)SingleEntry;
			
			string Name = GraphUtil.getNameFromEntry(entryDic);
			string UNIQ = GraphUtil.getIdFromEntry(entryDic);
			string PIC = GraphUtil.DeserializePictureURL(SingleEntry);
			
			
			
			Friend = Instantiate(IFriendFAB);
			// UNIQ is declared inside the loop, so each lambda captures its own friend's ID, not
			// the last one.
			Friend.GetComponentInChildren<Button>().onClick.AddListener(() => GetComponent<MainMenu>().sendInvite(UNIQ));
			Friend.GetComponentInChildren<Toggle>().onValueChanged.AddListener(isOn => GetComponent<MainMenu>().REQCheck());
			Friend.GetComponent<FriendManeger>().Name = Name;
			Friend.GetComponent<FriendManeger>().ID = UNIQ;
			Friend.GetComponent<FriendManeger>().getDP(PIC);
			Friend.transform.SetParent(IParent.transform);
			Friend.transform.localScale = Vector3.one;
		}
		
	}
	
	private void Fatch(object mObj)
	{
		
	}
	
	
	private void ButtonClicked()
	{
		// Copies the text of the Text component on this same GameObject into TimeDebug.
		TimeDebug.GetComponent<Text>().text = GetComponent<Text>().text;
	}
	
	public IEnumerator PrefTime()
	{
		
		string url2 = "https://www.cardgame-server.example/Time.php";
		WWW www2 = new WWW(url2);
		yield return www2;
	}
	public void join()
	{
		
	}
	
}
