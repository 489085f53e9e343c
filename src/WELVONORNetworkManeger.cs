/*
 * Runs a four-seat networked card table. Start shows a wait panel and queries the master server
 * when "IsNetwork" is "ON". NetworkGame then starts a server for three connections or joins the
 * host that PHPMasterServerConnect returns. The server registers with a web master server and
 * reports each player who joins. When three clients have joined, it marks the game started and
 * builds and shuffles the deck. Update shows, on the local player, the synced card for the current
 * seat.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Runtime;
using UnityEngine.UI;
using UnityEngine.Networking;

using UnityEngine.SceneManagement;

public class WELVONORNetworkManeger : NetworkBehaviour {
	void Start(){
		this.IsStarted = false;
		if(PlayerPrefs.GetString ("IsNetwork") == "ON") {
			this.Wait.SetActive (true);
			GetComponent<PHPMasterServerConnect>().GetGame ();
			this.mDebug.GetComponent<Text> ().text = "Done Testing";
		}
	}

	/// <summary>
	/// One card per seat: A to D match currentPlayerIndex 0 to 3 in Update and CmdTurn.
	/// </summary>
	[SyncVar]
	private CardVal A;

	[SyncVar]
	private CardVal B;

	[SyncVar]
	private CardVal C;

	[SyncVar]
	private CardVal D;

	[SyncVar]
	bool IsStarted;

	/// <summary>
	/// Escape opens the quit window before the IsStarted check, so it works even while the game is
	/// waiting for players.
	/// </summary>
	[ClientCallback]
	void Update(){
		if (!NetworkClient.active) {
			return;
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			this.ResultWindow.SetActive (true);
			this.ResultIDE.SetActive (false);
			this.QuitIDE.SetActive (true);
		}
		if (!this.IsStarted) {
			return;
		}
		if (!isLocalPlayer) {
			return;
		}
		if (currentPlayerIndex == 0) {
			this.PlayerCARD [currentPlayerIndex].GetComponent<Card> ().setVal (this.A);
		} else if (currentPlayerIndex == 1) {
			this.PlayerCARD [currentPlayerIndex].GetComponent<Card> ().setVal (this.B);
		} else if (currentPlayerIndex == 2) {
			this.PlayerCARD [currentPlayerIndex].GetComponent<Card> ().setVal (this.C);
		} else if (currentPlayerIndex == 3) {
			this.PlayerCARD [currentPlayerIndex].GetComponent<Card> ().setVal (this.D);
		}

	}

	private List<CardVal> Deck = new List<CardVal>();
	public GameObject[] PlayerCARD;
	public Sprite[] mSprite;

	public GameObject Wait,Info,InfoScreen,ResultWindow,ResultIDE,QuitIDE;

	/// <summary>
	/// As a Command, this runs on the server when the client's local player object calls it.
	/// </summary>
	[Command]
	void CmdTurn(){
		if (currentPlayerIndex == 0) {
			this.PlayerCARD [currentPlayerIndex].GetComponent<Card> ().setVal (this.A);
		} else if (currentPlayerIndex == 1) {
			this.PlayerCARD [currentPlayerIndex].GetComponent<Card> ().setVal (this.B);
		} else if (currentPlayerIndex == 2) {
			this.PlayerCARD [currentPlayerIndex].GetComponent<Card> ().setVal (this.C);
		} else if (currentPlayerIndex == 3) {
			this.PlayerCARD [currentPlayerIndex].GetComponent<Card> ().setVal (this.D);
		}

	}

	/// <summary>
	/// The server raises this by one in OnPlayerConnected for each joining client, and the host
	/// starts at 0.
	/// </summary>
	[SyncVar]
	private int currentPlayerIndex;
	public HostData mHostdata;
	public GameObject mDebug;
	private int mySeat;


	/// <summary>
	/// A null host means there is no game to join, so this instance becomes the server. It allows 3
	/// connections, giving 4 players with the host, and it uses NAT when there is no public
	/// address.
	/// </summary>
	public void NetworkGame()
	{
		mDebug.GetComponent<Text> ().text = "NG Done";
		mHostdata = GetComponent<PHPMasterServerConnect> ().Host ();
		if (mHostdata == null) {
			mDebug.GetComponent<Text> ().text = "S Done";
			Network.InitializeServer (3, Network.player.port, !Network.HavePublicAddress ());
		} else {
			mDebug.GetComponent<Text> ().text = "H Done";
			Network.Connect (mHostdata.guid);
		}
	}

	void OnServerInitialized()
	{
		mDebug.GetComponent<Text> ().text = "Server Done";
		StartCoroutine(register());
		this.currentPlayerIndex = 0;
		mySeat = currentPlayerIndex;
	}

	void OnConnectedToServer()
	{
		mDebug.GetComponent<Text> ().text = "Connected";
		mDebug.GetComponent<Text> ().text = Network.connections.Length.ToString();
		mySeat = Network.connections.Length;
	}


	/// <summary>
	/// Runs on the server for each client that joins. When the third client joins, all four seats
	/// are filled.
	/// </summary>
	void OnPlayerConnected()
	{


		this.currentPlayerIndex = currentPlayerIndex + 1;
		mDebug.GetComponent<Text> ().text = "Connected";
		mDebug.GetComponent<Text> ().text = Network.connections.Length.ToString();
		StartCoroutine(PlayerConnect());

		if (Network.connections.Length == 3) {

			StartCoroutine (StartGame ());
			Wait.SetActive (false);
			this.IsStarted = true;
			int i, j;
			int count = 0;
			// j gives CColor 1 to 4, and i gives CValue 13 down to 1. count walks mSprite from 0
			// to 51 in that same order, so count 13 is j=1, i=13, which is CColor 2 and CValue 13.
			for (j = 0; j < 4; j++) {
				for (i = 13; i > 0; i--) {
					CardVal card;
					card.CSprite = mSprite [count];
					card.CValue = i;
					card.CColor = j + 1;
					Deck.Add (card);
					count++;
				}
			}
			// Fisher–Yates shuffle. Random.Range with ints excludes its maximum, so k runs from 0
			// to n inclusive. For example, n=51 gives k from 0 to 51.
			int n = Deck.Count;
			while (n > 1) {
				n--;
				int k = UnityEngine.Random.Range (0, n + 1);
				Temp = Deck [k];
				Deck [k] = Deck [n];
				Deck [n] = Temp;
			}

		}
	}

	IEnumerator register()
	{
		// Polls once a second and builds the registration query only after externalPort stops
		// reading 65535.
		while (Network.player.externalPort == 65535)
		{
			yield return new WaitForSeconds(1.0f);
		}

		
		string url = "https://www.cardgame-server.example/RegisterHost.php";
		url += "?gameType=" + GetComponent<PHPMasterServerConnect>().gameType;
		url += "&gameName=" + PlayerPrefs.GetString("ID");
		url += "&comment=" + GetComponent<PHPMasterServerConnect>().comment;
		url += "&useNat=" + !Network.HavePublicAddress();
		// Counts the host plus its connections. For example, two clients give 3.
		url += "&connectedPlayers=" + (Network.connections.GetLength(0) + 1);
		url += "&playerLimit=" + Network.maxConnections;
		url += "&internalIp=" + Network.player.ipAddress;
		url += "&internalPort=" + Network.player.port;
		url += "&externalIp=" + Network.player.externalIP;
		url += "&externalPort=" + Network.player.externalPort;
		url += "&guid=" + Network.player.guid;
		// Sends 1 when an incoming password is set and 0 otherwise.
		url += "&passwordProtected=" + (Network.incomingPassword != string.Empty ? 1 : 0);
		url += "&GameStart=N";


		Debug.Log(url);
		
		WWW www = new WWW(url);
		yield return www;
	}

	IEnumerator PlayerConnect()
	{
		
		// Reports the new player count, host included, to the master server.
		string url = "https://www.cardgame-server.example/UpdatePlayerHost.php?gameType=Mendicot" + "&connectedPlayers=" + (Network.connections.GetLength(0) + 1) + "&gameName=" + PlayerPrefs.GetString("ID");
		WWW www = new WWW(url);
		yield return www;


	}
	IEnumerator StartGame()
	{
		
		// Called when the third client joins, to tell the master server that this game has
		// started.
		string url = "https://www.cardgame-server.example/UpdateHost.php?gameType=Mendicot" + "&gameName=" + PlayerPrefs.GetString("ID");
		WWW www = new WWW(url);
		yield return www;
	}

	void OnDisconnectedFromServer() 
	{
		this.Info.GetComponent<Text> ().text = "Server Not Reachable";
		this.InfoScreen.SetActive (true);
	}

	void OnFailedToConnect() { 
		this.Info.GetComponent<Text> ().text = "Server Under Maintenance";
		this.InfoScreen.SetActive (true);
	}

	/// <summary>
	/// Starts the unregister request, then loads scene 1 at once.
	/// </summary>
	public void Quit()
	{
		StartCoroutine (unregister ());
		SceneManager.LoadScene (1);

	}

	IEnumerator unregister(){
		string url = "https://www.cardgame-server.example/UnregisterHost.php?gameType=Mendicot" + "&gameName=" + PlayerPrefs.GetString("ID");

		WWW www = new WWW (url);
		yield return www;
		SceneManager.LoadScene (1);



	}

	/// <summary>
	/// Swap slot used by the shuffle in OnPlayerConnected.
	/// </summary>
	private CardVal Temp;

}
