/*
 * Fills the fight-selection screen with two fighters' stats, names, countries and ages, and spawns
 * their models. Start first rescales and repositions both fighter slots to suit the screen's
 * aspect ratio. It then reads LeaguePlayer and LastScene from PlayerPrefs to set a side flag
 * before calling PlayerCreation. PlayerCreation handles each flagged side in turn: it fills the
 * text fields from PlayerPrefs, asks the CreatePrefabPlayer component on the same object to build
 * the model, and clears the flag so a later call does not repeat that side.
 */
using UnityEngine;
using UnityEngine.UI;

public class CareerSelection : MonoBehaviour {

	public Text TotalStrengthPlayer1TxT, TotalStrengthPlayer2TxT, ViewPlayer1Life, ViewPlayer2Life, ViewPlayer1Power, ViewPlayer2Power, ViewPlayer1Defense, ViewPlayer2Defense, ViewPlayer1Stamina, ViewPlayer2Stamina,
	Player1CountryTxt, Player2CountryTxt, Player1NameTxt, Player2NameTxt, Player1AgeTxt, Player2AgeTxt, ViewPlayer1SpeedTxt, ViewPlayer2SpeedTxt;
	/// <summary>
	/// Correction factor taken from the aspect ratio: 1 on a 16:9 screen, larger on narrower
	/// screens and smaller on wider ones.
	/// </summary>
	private float realx;
	public GameObject CurrentPlayer1GO, CurrentPlayer2GO, Player1Pos, Player2Pos;
	public bool YourPlayerBool, Player1Bool, Player2Bool;
	private float HealthPlayer1, PowerPlayer1, DefensePlayer1, StaminaPlayer1, SpeedPlayer1;

	// Use this for initialization
	void Start () {
		float screenAspect = (float)Camera.main.pixelWidth / (float)Camera.main.pixelHeight;
		realx = 1920f / 1080f;
		// Example: on a 4:3 screen (1.333), realx = 1 + 1.778 - 1.333 ≈ 1.444, so fighters shrink
		// to 1.25/1.444 ≈ 0.87 of their scale and slot positions move about 31% toward the origin.
		// On 16:9, realx is 1 and fighters just grow by 1.25.
		realx = 1 + realx - screenAspect;

		CurrentPlayer1GO.transform.localScale = CurrentPlayer1GO.transform.localScale/realx*1.25f;
		CurrentPlayer2GO.transform.localScale = CurrentPlayer2GO.transform.localScale/realx*1.25f;

		// Slot x and y are divided by realx while z is kept, so the slot stays at the same depth.
		// This runs once; running it again would compound the shift.
		Player1Pos.transform.position = new Vector3(Player1Pos.transform.position.x/realx, Player1Pos.transform.position.y/realx, Player1Pos.transform.position.z);
		Player2Pos.transform.position = new Vector3(Player2Pos.transform.position.x/realx, Player2Pos.transform.position.y/realx, Player2Pos.transform.position.z);

		// The fighters are placed only after the slots are moved, so they land on the corrected
		// positions.
		CurrentPlayer1GO.transform.position = Player1Pos.transform.position;
		CurrentPlayer2GO.transform.position = Player2Pos.transform.position;

		// Detect which is Single Player
		// YourPlayer = 1000

		if (PlayerPrefs.GetInt("LeaguePlayer") == 1000 && PlayerPrefs.GetInt("LastScene") == 15) 
		{
			YourPlayerBool = true;

		}

		// Scenes 15 and 16 are handled alike. LeaguePlayer 1000 shows the player's own fighter
		// through YourPlayerBool, and any other value shows the stored Player1 fighter. Other
		// LastScene values leave both of these flags as they were.
		if (PlayerPrefs.GetInt("LeaguePlayer") != 1000 && PlayerPrefs.GetInt("LastScene") == 15) 
		{
			Player1Bool = true;
		}

		if (PlayerPrefs.GetInt("LeaguePlayer") == 1000 && PlayerPrefs.GetInt("LastScene") == 16) 
		{
			YourPlayerBool = true;
			
		}
		
		if (PlayerPrefs.GetInt("LeaguePlayer") != 1000 && PlayerPrefs.GetInt("LastScene") == 16) 
		{
			Player1Bool = true;
		}

		// Called only after the flags are set, since PlayerCreation reads them.
		PlayerCreation();

	}

	/// <summary>
	/// The own-fighter block and the Player1 block both write to the left-side fields, so when both
	/// flags are set the Player1 block runs second and its values remain.
	/// </summary>
	public void PlayerCreation() 
	{
		// Create Your Player

		if (YourPlayerBool == true) 
		{
			
			// Format "0." shows each stat rounded to a whole number.
			ViewPlayer1Life.text = PlayerPrefs.GetFloat("PlayerHealth").ToString("0.");
			ViewPlayer1Power.text = PlayerPrefs.GetFloat("PlayerPower").ToString("0.");
			ViewPlayer1Defense.text = PlayerPrefs.GetFloat("PlayerDefense").ToString("0.");
			ViewPlayer1Stamina.text = PlayerPrefs.GetFloat("PlayerStamina").ToString("0.");
			ViewPlayer1SpeedTxt.text = PlayerPrefs.GetFloat("PlayerSpeed").ToString("0.");

			// The total is the sum of the five raw stats; for example, 80+70+60+50+40 shows 300.
			float Total = PlayerPrefs.GetFloat("PlayerHealth")+PlayerPrefs.GetFloat("PlayerPower")+PlayerPrefs.GetFloat("PlayerDefense")+PlayerPrefs.GetFloat("PlayerStamina")+PlayerPrefs.GetFloat("PlayerSpeed");
			TotalStrengthPlayer1TxT.text = Total.ToString("0.");
				
			Player1CountryTxt.text = PlayerPrefs.GetString("CountryName");
			Player1NameTxt.text    = PlayerPrefs.GetString("PlayerName") + " " + PlayerPrefs.GetString("PlayerSurName");
			Player1AgeTxt.text     = "Age: " + PlayerPrefs.GetString("PlayerAge");

			// The own fighter passes 99 and true to CreatePlayerFunc. Clearing the flag afterwards
			// keeps a repeat call from rebuilding it.
			gameObject.GetComponent<CreatePrefabPlayer>().CreatePlayerFunc(99, true,PlayerPrefs.GetString("PlayerName")); 
			YourPlayerBool = false;
			
		}

		// Create Single Player

		if (Player1Bool == true) 
		{

			// The boost is a whole-number percentage stored under the fighter's surname followed
			// by PermanentBoost. A missing key reads as 0 and takes the else branch.
			int PermanentBoost = PlayerPrefs.GetInt(PlayerPrefs.GetString("Player1Surname") + "PermanentBoost");



			if (PermanentBoost != 0)
			{
				HealthPlayer1 = PlayerPrefs.GetFloat("Player1Health");
				PowerPlayer1  = PlayerPrefs.GetFloat("Player1Power");
				DefensePlayer1 = PlayerPrefs.GetFloat("Player1Defense");
				StaminaPlayer1  = PlayerPrefs.GetFloat("Player1Stamina");
				SpeedPlayer1  = PlayerPrefs.GetFloat("Player1Speed");

				// Each stat becomes stat × (100 + boost) / 100 in float arithmetic; for example,
				// 80 with a boost of 10 gives 88. A negative boost lowers the stats.
				HealthPlayer1 = HealthPlayer1 * (100+PermanentBoost)/100;
				PowerPlayer1 = PowerPlayer1 * (100+PermanentBoost)/100;
				DefensePlayer1 = DefensePlayer1 * (100+PermanentBoost)/100;
				StaminaPlayer1 = StaminaPlayer1 * (100+PermanentBoost)/100;
				SpeedPlayer1 = SpeedPlayer1 * (100+PermanentBoost)/100;
			}
			else
			{
				// Without a boost the raw stored stats are shown, which matches the boosted
				// formula at 0.
				HealthPlayer1 = PlayerPrefs.GetFloat("Player1Health");
				PowerPlayer1    = PlayerPrefs.GetFloat("Player1Power");
				DefensePlayer1  = PlayerPrefs.GetFloat("Player1Defense");
				StaminaPlayer1  = PlayerPrefs.GetFloat("Player1Stamina");
				SpeedPlayer1    = PlayerPrefs.GetFloat("Player1Speed");
			}


			
			ViewPlayer1Life.text = (HealthPlayer1).ToString("0.");
			ViewPlayer1Power.text = (PowerPlayer1).ToString("0.");
			ViewPlayer1Defense.text = (DefensePlayer1).ToString("0.");
			ViewPlayer1Stamina.text = (StaminaPlayer1).ToString("0.");
			ViewPlayer1SpeedTxt.text = (SpeedPlayer1).ToString("0.");

			// The total sums the boosted stats, so it agrees with the five values shown.
			float Total = HealthPlayer1+PowerPlayer1+DefensePlayer1+StaminaPlayer1+SpeedPlayer1;
			TotalStrengthPlayer1TxT.text = Total.ToString("0.");
				
			Player1CountryTxt.text = PlayerPrefs.GetString("Player1CountryName");
			Player1NameTxt.text    = PlayerPrefs.GetString("Player1Name") + " " + PlayerPrefs.GetString("Player1Surname");
			Player1AgeTxt.text     = "Age: " + PlayerPrefs.GetString("Player1Age");

			// Passes 101 and true, the same side flag as the own fighter.
			gameObject.GetComponent<CreatePrefabPlayer>().CreatePlayerFunc(101, true, PlayerPrefs.GetString("Player1Name")); 
			Player1Bool = false;


		}

		// Create CPU

		if (Player2Bool == true) 
		{
			
			// The opponent reads the Enemy keys with no boost step and writes only the right-side
			// fields.
			float TotalStrength = PlayerPrefs.GetFloat("EnemyHealth")+PlayerPrefs.GetFloat("EnemyPower")+PlayerPrefs.GetFloat("EnemyDefense")+PlayerPrefs.GetFloat("EnemyStamina")+PlayerPrefs.GetFloat("EnemySpeed");
			TotalStrengthPlayer2TxT.text = TotalStrength.ToString("0.");
			
			ViewPlayer2Life.text    = PlayerPrefs.GetFloat("EnemyHealth").ToString("0.");
			ViewPlayer2Power.text   = PlayerPrefs.GetFloat("EnemyPower").ToString("0.");
			ViewPlayer2Defense.text = PlayerPrefs.GetFloat("EnemyDefense").ToString("0.");
			ViewPlayer2Stamina.text = PlayerPrefs.GetFloat("EnemyStamina").ToString("0.");
			ViewPlayer2SpeedTxt.text = PlayerPrefs.GetFloat("EnemySpeed").ToString("0.");
			
			Player2CountryTxt.text = PlayerPrefs.GetString("EnemyCountryName");
			Player2NameTxt.text    = PlayerPrefs.GetString("EnemyName") + " " + PlayerPrefs.GetString("EnemySurname");
			Player2AgeTxt.text     = "Age: " + PlayerPrefs.GetString("EnemyAge");
			
			// This is the only CreatePlayerFunc call that passes false, together with 100.
			gameObject.GetComponent<CreatePrefabPlayer>().CreatePlayerFunc(100, false, PlayerPrefs.GetString("EnemyName")); 
			Player2Bool = false;
			
		}
	}

}
