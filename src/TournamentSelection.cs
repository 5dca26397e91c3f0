/*
 * Drives a two-sided character picker. Each side keeps an index into PlayerPrefabs, and the four
 * swap methods step that index with wraparound. They also show a lock overlay for IDs 10 to 13
 * when the saved PlayerPoints are below that ID's threshold, fill the side's text fields from
 * parallel arrays, replace the on-screen model and store the index in PlayerPrefs. Start computes
 * a screen-ratio divisor once and scales both starting models and their anchor points by it. The
 * swap methods reuse that divisor, so Start must run before any swap.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class TournamentSelection : MonoBehaviour
{
	/// <summary>
	/// PlayerPrefabs length sets the range of character IDs: the swaps wrap within 0 to Length-1,
	/// and every string array below is read at that same ID, so each needs at least as many entries
	/// as PlayerPrefabs.
	/// </summary>
	public GameObject[] PlayerPrefabs;
	public string[] PlayerNames;
	public string[] PlayerCountrys;
	public string[] PlayerAge;

	/// <summary>
	/// Stat strings are kept per side, so Player1Life and Player2Life can hold different values for
	/// the same ID, while names, countries, ages and total strength are shared by both sides.
	/// </summary>
	public string[] Player1Life;
	public string[] Player2Life;

	public string[] Player1Power;
	public string[] Player2Power;

	public string[] Player1Defense;
	public string[] Player2Defense;

	public string[] Player1Stamina;
	public string[] Player2Stamina;

	public string[] Player1Speed;
	public string[] Player2Speed;
	public string[] TotalStrengthPlayer;

	/// <summary>
	/// Text targets rewritten by each swap: the side-1 set is fed from the Player1 arrays at
	/// StartPlayer1ID and the side-2 set from the Player2 arrays at StartPlayer2ID.
	/// </summary>
	public Text TotalStrengthPlayer1TxT;

	public Text TotalStrengthPlayer2TxT;

	public Text ViewPlayer1Life;

	public Text ViewPlayer2Life;

	public Text ViewPlayer1Power;

	public Text ViewPlayer2Power;

	public Text ViewPlayer1Defense;

	public Text ViewPlayer2Defense;

	public Text ViewPlayer1Stamina;

	public Text ViewPlayer2Stamina;

	public Text Player1CountryTxt;

	public Text Player2CountryTxt;

	public Text Player1NameTxt;

	public Text Player2NameTxt;

	public Text Player1AgeTxt;

	public Text Player2AgeTxt;

	public Text ViewPlayer1SpeedTxt;

	public Text ViewPlayer2SpeedTxt;

	public int PlayerSelectionPlayer1;

	public int PlayerSelectionPlayer2;

	/// <summary>
	/// The character instances now on screen; each swap destroys one of them and stores the new
	/// instance here.
	/// </summary>
	public GameObject CurrentPlayer1GO;
	public GameObject CurrentPlayer2GO;

	/// <summary>
	/// Anchor objects whose positions Start divides once by realx; every later spawn copies the
	/// already scaled position.
	/// </summary>
	public GameObject Player1Pos;
	public GameObject Player2Pos;

	/// <summary>
	/// Current index into PlayerPrefabs for each side, changed by the swap methods and written to
	/// the PlayerPrefs keys Player1 and Player2 after every swap.
	/// </summary>
	public int StartPlayer1ID;
	public int StartPlayer2ID;

	public AnimationClip Player1AnimationIdle;
	public AnimationClip Player2AnimationIdle;

	/// <summary>
	/// Lock overlays: the symbol and one price badge are shown together when the chosen ID is
	/// locked, and all five objects of a side are hidden at the start of each of its swaps.
	/// </summary>
	public GameObject UnlockSymbolPlayer1;
	public GameObject UnlockSymbolPlayer2;

	public GameObject Unlock10KPlayer1;
	public GameObject Unlock20KPlayer1;
	public GameObject Unlock30KPlayer1;
	public GameObject Unlock50KPlayer1;

	public GameObject Unlock10KPlayer2;
	public GameObject Unlock20KPlayer2;
	public GameObject Unlock30KPlayer2;
	public GameObject Unlock50KPlayer2;

	/// <summary>
	/// Divisor computed in Start and reused by every swap, so swapped-in models get the same
	/// scaling as the first two.
	/// </summary>
	private float realx;
	// Use this for initialization
	void Start ()
	{
		float width = 1.0f;

		// Camera aspect ratio, e.g. a 1920 by 1080 view gives 1.778.
		width = (float)Camera.main.pixelWidth /(float)Camera.main.pixelHeight;
		Debug.Log (width);
		// This devides the ScreenPixels with the set ReferenceResolution. Original Screen is 960 wide X 540 Height. This scales it up.
		realx = 1.0f / 0.5625f;

		Debug.Log (realx);

		// Turns the ratio into a divisor: at 16:9, realx = 1 + (1.778 - 1.778) = 1; at 4:3, realx
		// = 1 + (1.778 - 1.333) ≈ 1.444, so narrower screens shrink the models and pull the
		// anchors toward the origin, while wider screens give realx below 1 and enlarge them.
		realx = 1f + (realx - width);
		// This we're going to rescale our Player World Position Objects, otherwise it will not work with Different Ratio's
		CurrentPlayer1GO.transform.localScale = CurrentPlayer1GO.transform.localScale/realx*1.25f;
		CurrentPlayer2GO.transform.localScale = CurrentPlayer2GO.transform.localScale/realx*1.25f;
		//We need to scale down our Position Points aswell otherwise it will not work
		// x y z
		Player1Pos.transform.position = new Vector3 (Player1Pos.transform.position.x/realx,Player1Pos.transform.position.y/realx,Player1Pos.transform.position.z);
		Player2Pos.transform.position = new Vector3 (Player2Pos.transform.position.x/realx,Player2Pos.transform.position.y/realx,Player2Pos.transform.position.z);
		// Set our Characters on the same scaled down Spot
		CurrentPlayer1GO.transform.position = Player1Pos.transform.position;
		CurrentPlayer2GO.transform.position = Player2Pos.transform.position;

	

		// Seeds the saved selections with IDs 0 and 1 every time this scene starts, and the two
		// totals below show entries 0 and 1 to match.
		PlayerPrefs.SetInt ("Player1",0);
		Debug.Log (PlayerPrefs.GetInt("Player1"));
		PlayerPrefs.SetInt ("Player2",1);
		Debug.Log (PlayerPrefs.GetInt("Player2"));
		TotalStrengthPlayer1TxT.text = TotalStrengthPlayer[0];
		TotalStrengthPlayer2TxT.text = TotalStrengthPlayer[1];
	}

	/// <summary>
	/// Steps side 1 one character back, refreshes its lock overlay, texts and model, and saves the
	/// new ID.
	/// </summary>
	public void Player1SwapLeft()
	{
		// Everything is hidden first, so afterwards only the overlay matching the new ID, if any,
		// is visible.
		UnlockSymbolPlayer1.SetActive (false);
		Unlock10KPlayer1.SetActive (false);
		Unlock20KPlayer1.SetActive (false);
		Unlock30KPlayer1.SetActive (false);
		Unlock50KPlayer1.SetActive (false);

		StartPlayer1ID--;

		// Wraparound, e.g. with 14 prefabs, going left from 0 lands on 13.
		if (StartPlayer1ID<0)
		{
			StartPlayer1ID = PlayerPrefabs.Length-1;
		}

		// IDs 10 to 13 need 10000, 20000, 30000 and 50000 PlayerPoints; GetFloat returns 0 for a
		// missing key, so with nothing saved all four show as locked. A locked character is still
		// displayed and saved; only the overlay differs.
		if (StartPlayer1ID == 10) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 10000) {
				UnlockSymbolPlayer1.SetActive (true);
				Unlock10KPlayer1.SetActive (true);
			}
		}
		if (StartPlayer1ID == 11) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 20000) {
				UnlockSymbolPlayer1.SetActive (true);
				Unlock20KPlayer1.SetActive (true);
			}
		}
		if (StartPlayer1ID == 12) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 30000) {
				UnlockSymbolPlayer1.SetActive (true);
				Unlock30KPlayer1.SetActive (true);
			}
		}
		if (StartPlayer1ID == 13) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 50000) {
				UnlockSymbolPlayer1.SetActive (true);
				Unlock50KPlayer1.SetActive (true);
			}
		}
		// Every array here is indexed by the same ID, so an array shorter than PlayerPrefabs
		// throws IndexOutOfRangeException when the swap reaches that ID.
		TotalStrengthPlayer1TxT.text = TotalStrengthPlayer[StartPlayer1ID];
		ViewPlayer1Life.text = Player1Life [StartPlayer1ID];
		ViewPlayer1Power.text = Player1Power [StartPlayer1ID];
		ViewPlayer1Defense.text = Player1Defense [StartPlayer1ID];
		ViewPlayer1Stamina.text = Player1Stamina [StartPlayer1ID];
		ViewPlayer1SpeedTxt.text = Player1Speed [StartPlayer1ID];
		Player1CountryTxt.text = PlayerCountrys[StartPlayer1ID];
		Player1NameTxt.text = PlayerNames[StartPlayer1ID];
		Player1AgeTxt.text = "Age: "+PlayerAge [StartPlayer1ID];

		// Destroy removes the old object after the current update, while the field is pointed at
		// the new instance at once; the new instance then gets the same realx scaling and scaled
		// anchor position as in Start.
		Destroy (CurrentPlayer1GO.gameObject);
		CurrentPlayer1GO = Instantiate(PlayerPrefabs[StartPlayer1ID].gameObject) as GameObject;
		CurrentPlayer1GO.transform.localScale = CurrentPlayer1GO.transform.localScale/realx*1.25f;
		CurrentPlayer1GO.transform.position = Player1Pos.transform.position;
		// The prefab must carry an Animator; its controller is replaced by the Player1Selection
		// resource, while the side-2 methods load Player2Selection.
		CurrentPlayer1GO.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("Player1Selection") as RuntimeAnimatorController;
		// The ID is saved whether or not it is locked.
		PlayerPrefs.SetInt ("Player1",StartPlayer1ID);

		Debug.Log ("StartPlayer1ID"+StartPlayer1ID);


	}
	/// <summary>
	/// Forward counterpart of Player1SwapLeft: past the last prefab it wraps to 0; the rest of the
	/// flow is the same.
	/// </summary>
	public void Player1SwapRight()
	{	
		UnlockSymbolPlayer1.SetActive (false);
		Unlock10KPlayer1.SetActive (false);
		Unlock20KPlayer1.SetActive (false);
		Unlock30KPlayer1.SetActive (false);
		Unlock50KPlayer1.SetActive (false);

		StartPlayer1ID++;

		if (StartPlayer1ID>PlayerPrefabs.Length-1 )
		{
			StartPlayer1ID = 0;
		}

		if (StartPlayer1ID == 10) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 10000) {
				UnlockSymbolPlayer1.SetActive (true);
				Unlock10KPlayer1.SetActive (true);
			}
		}
		if (StartPlayer1ID == 11) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 20000) {
				UnlockSymbolPlayer1.SetActive (true);
				Unlock20KPlayer1.SetActive (true);
			}
		}
		if (StartPlayer1ID == 12) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 30000) {
				UnlockSymbolPlayer1.SetActive (true);
				Unlock30KPlayer1.SetActive (true);
			}
		}
		if (StartPlayer1ID == 13) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 50000) {
				UnlockSymbolPlayer1.SetActive (true);
				Unlock50KPlayer1.SetActive (true);
			}
		}
		TotalStrengthPlayer1TxT.text = TotalStrengthPlayer[StartPlayer1ID];
		ViewPlayer1Life.text = Player1Life [StartPlayer1ID];
		ViewPlayer1Power.text = Player1Power [StartPlayer1ID];
		ViewPlayer1Defense.text = Player1Defense [StartPlayer1ID];
		ViewPlayer1Stamina.text = Player1Stamina [StartPlayer1ID];
		ViewPlayer1SpeedTxt.text = Player1Speed [StartPlayer1ID];
		Player1CountryTxt.text = PlayerCountrys[StartPlayer1ID];
		Player1NameTxt.text = PlayerNames[StartPlayer1ID];
		Player1AgeTxt.text = "Age: "+PlayerAge [StartPlayer1ID];


		Destroy (CurrentPlayer1GO.gameObject);
		CurrentPlayer1GO = Instantiate(PlayerPrefabs[StartPlayer1ID].gameObject) as GameObject;
		CurrentPlayer1GO.transform.localScale = CurrentPlayer1GO.transform.localScale/realx*1.25f;
		CurrentPlayer1GO.transform.position = Player1Pos.transform.position;
		CurrentPlayer1GO.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("Player1Selection") as RuntimeAnimatorController;
		PlayerPrefs.SetInt ("Player1",StartPlayer1ID);

		Debug.Log ("StartPlayer1ID"+StartPlayer1ID);
	}
	/// <summary>
	/// Same flow for side 2, drawing stats and overlays from the Player2 fields, the shared name,
	/// country, age and total-strength arrays, and the Player2Pos anchor.
	/// </summary>
	public void Player2SwapLeft()
	{	
		UnlockSymbolPlayer2.SetActive (false);
		Unlock10KPlayer2.SetActive (false);
		Unlock20KPlayer2.SetActive (false);
		Unlock30KPlayer2.SetActive (false);
		Unlock50KPlayer2.SetActive (false);
		StartPlayer2ID--;

		if (StartPlayer2ID<0)
		{
			StartPlayer2ID = PlayerPrefabs.Length-1;
		}

		if (StartPlayer2ID == 10) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 10000) {
				UnlockSymbolPlayer2.SetActive (true);
				Unlock10KPlayer2.SetActive (true);
			}
		}
		if (StartPlayer2ID == 11) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 20000) {
				UnlockSymbolPlayer2.SetActive (true);
				Unlock20KPlayer2.SetActive (true);
			}
		}
		if (StartPlayer2ID == 12) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 30000) {
				UnlockSymbolPlayer2.SetActive (true);
				Unlock30KPlayer2.SetActive (true);
			}
		}
		if (StartPlayer2ID == 13) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 50000) {
				UnlockSymbolPlayer2.SetActive (true);
				Unlock50KPlayer2.SetActive (true);
			}
		}
		TotalStrengthPlayer2TxT.text = TotalStrengthPlayer[StartPlayer2ID];
		ViewPlayer2Life.text = Player2Life [StartPlayer2ID];
		ViewPlayer2Power.text = Player2Power [StartPlayer2ID];
		ViewPlayer2Defense.text = Player2Defense [StartPlayer2ID];
		ViewPlayer2Stamina.text = Player2Stamina [StartPlayer2ID];
		ViewPlayer2SpeedTxt.text = Player2Speed [StartPlayer2ID];

		Player2CountryTxt.text = PlayerCountrys[StartPlayer2ID];
		Player2NameTxt.text = PlayerNames[StartPlayer2ID];
		Player2AgeTxt.text = "Age: "+PlayerAge [StartPlayer2ID];



		Destroy (CurrentPlayer2GO.gameObject);
		CurrentPlayer2GO = Instantiate(PlayerPrefabs[StartPlayer2ID].gameObject) as GameObject;
		CurrentPlayer2GO.transform.localScale = CurrentPlayer2GO.transform.localScale/realx*1.25f;
		CurrentPlayer2GO.transform.position = Player2Pos.transform.position;
		CurrentPlayer2GO.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("Player2Selection") as RuntimeAnimatorController;
		PlayerPrefs.SetInt ("Player2",StartPlayer2ID);

		Debug.Log ("StartPlayer2ID" + StartPlayer2ID);


	}
	/// <summary>
	/// Side-2 forward step that wraps past the last prefab to 0, otherwise following
	/// Player2SwapLeft.
	/// </summary>
	public void Player2SwapRight()
	{	
		UnlockSymbolPlayer2.SetActive (false);
		Unlock10KPlayer2.SetActive (false);
		Unlock20KPlayer2.SetActive (false);
		Unlock30KPlayer2.SetActive (false);
		Unlock50KPlayer2.SetActive (false);
		StartPlayer2ID++;

		if (StartPlayer2ID>PlayerPrefabs.Length-1 )
		{
			StartPlayer2ID = 0;
		}

		if (StartPlayer2ID == 10) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 10000) {
				UnlockSymbolPlayer2.SetActive (true);
				Unlock10KPlayer2.SetActive (true);
			}
		}
		if (StartPlayer2ID == 11) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 20000) {
				UnlockSymbolPlayer2.SetActive (true);
				Unlock20KPlayer2.SetActive (true);
			}
		}
		if (StartPlayer2ID == 12) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 30000) {
				UnlockSymbolPlayer2.SetActive (true);
				Unlock30KPlayer2.SetActive (true);
			}
		}
		if (StartPlayer2ID == 13) {
			float PlayerPoints = PlayerPrefs.GetFloat ("PlayerPoints");
			if (PlayerPoints < 50000) {
				UnlockSymbolPlayer2.SetActive (true);
				Unlock50KPlayer2.SetActive (true);
			}
		}

		TotalStrengthPlayer2TxT.text = TotalStrengthPlayer[StartPlayer2ID];
		ViewPlayer2Life.text = Player2Life [StartPlayer2ID];
		ViewPlayer2Power.text = Player2Power [StartPlayer2ID];
		ViewPlayer2Defense.text = Player2Defense [StartPlayer2ID];
		ViewPlayer2Stamina.text = Player2Stamina [StartPlayer2ID];
		ViewPlayer2SpeedTxt.text = Player2Speed [StartPlayer2ID];
		Player2CountryTxt.text = PlayerCountrys[StartPlayer2ID];
		Player2NameTxt.text = PlayerNames[StartPlayer2ID];
		Player2AgeTxt.text = "Age: "+PlayerAge [StartPlayer2ID];


		Destroy (CurrentPlayer2GO.gameObject);
		CurrentPlayer2GO = Instantiate(PlayerPrefabs[StartPlayer2ID].gameObject) as GameObject;
		CurrentPlayer2GO.transform.localScale = CurrentPlayer2GO.transform.localScale/realx*1.25f;
		CurrentPlayer2GO.transform.position = Player2Pos.transform.position;
		CurrentPlayer2GO.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("Player2Selection") as RuntimeAnimatorController;

		Debug.Log ("StartPlayer2ID"+StartPlayer2ID);
		PlayerPrefs.SetInt ("Player2",StartPlayer2ID);
	}
}
