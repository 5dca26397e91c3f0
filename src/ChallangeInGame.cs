/*
 * Runs a challenge ladder of successive fights against one opponent slot, active only when
 * LastScene is 50. Start switches the arena to challenge mode and picks the hardcore or stand-up
 * challenge object whose fighter lists feed the ladder. After a bout, ChallangerWinner starts the
 * next match and then calls NextFight. NextFight advances the stage, sets up the next opponent
 * from the tier for that stage, rebuilds its stats, and resets health, timer and input.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallangeInGame : MonoBehaviour 
{

	public Material RingMaterial;
	/// <summary>
	/// Stage counter, advanced by one at the start of each NextFight; the stage text shows it plus
	/// one.
	/// </summary>
	public int ChallangeStageInt;
	public GameObject Player1GO, Player2GO, RoundTimerGO, RoundsGO, ChallangeBorderGO;
	public Text StageText;
	public GameObject OldBorderGO;
	public GameObject HardCoreChallangeGO, StandUpChallangeGO;

	private GameObject ChallangeGO;

	void Start() 
	{
		// Challenge mode hides the round timer and round display and swaps the arena border.
		// Outside scene 50 this component disables itself.
		if (PlayerPrefs.GetInt("LastScene") == 50) 
		{
			GetComponent<RoundTimer>().enabled = false;
			RoundTimerGO.SetActive(false);
			RoundsGO.SetActive(false);
			ChallangeBorderGO.SetActive(true);
			OldBorderGO.SetActive(false);
			StageText.text = "1";

			// HardCore 1 picks the hardcore challenge object; any other value falls back to
			// stand-up.
			if (PlayerPrefs.GetInt("HardCore") == 1) {
				ChallangeGO = HardCoreChallangeGO;
			} else {
				ChallangeGO = StandUpChallangeGO;
			}

		} else {

			GetComponent<ChallangeInGame>().enabled = false;
		}

	}

	public void NextFight() 
	{
		Debug.Log("Next Fight: " + ChallangeStageInt);
		ChallangeStageInt += 1;
		// The saved value for this stage is used as an index into the tier's current list, so it
		// must be below that list's Count at the time of the call.
		int currentFighterInt = PlayerPrefs.GetInt("StandUpChallangeStage" + ChallangeStageInt);

		// Health is disabled while the opponent is swapped and reset, and re-enabled at the end.
		Player2GO.GetComponent<HealthScript>().enabled = false;
		Player2GO.GetComponent<HealthScript>().SendKoOnce = false;
		Player2GO.GetComponent<HealthScript>().StartLife = 6500;

		// Easy
		
		if (ChallangeStageInt < 2) 
		{

			// Tiers by stage after the increment: below 2 is easy, 2 to 4 medium, 5 to 7 hard, and
			// 8 and 9 legendary. At 10 or more no tier matches, and only the resets below run.
			ChallangeGO.GetComponent<StandUpChallange>().EasyFighters[currentFighterInt].GetComponent<CareerFighter>().StartCareerFight(false, true);
			GeneratePlayers();

			// The fighter is removed after its fight is set up, so it cannot be drawn again; later
			// entries shift down one index.
			ChallangeGO.GetComponent<StandUpChallange>().EasyFighters.RemoveAt(currentFighterInt);

		}
		// Medium

		if (ChallangeStageInt > 1 && ChallangeStageInt < 5) 
		{
			
			ChallangeGO.GetComponent<StandUpChallange>().MediumFighters[currentFighterInt].GetComponent<CareerFighter>().StartCareerFight(false, true);
			GeneratePlayers();

			ChallangeGO.GetComponent<StandUpChallange>().MediumFighters.RemoveAt(currentFighterInt);
			
		}

		// Hard

		if (ChallangeStageInt > 4 && ChallangeStageInt < 8) 
		{
			
			ChallangeGO.GetComponent<StandUpChallange>().HardFighters[currentFighterInt].GetComponent<CareerFighter>().StartCareerFight(false, true);
			GeneratePlayers();
			
			ChallangeGO.GetComponent<StandUpChallange>().HardFighters.RemoveAt(currentFighterInt);
			
		}

		// Legendary

		if (ChallangeStageInt > 7 && ChallangeStageInt < 10) 
		{
			
			ChallangeGO.GetComponent<StandUpChallange>().LegendaryFighters[currentFighterInt].GetComponent<CareerFighter>().StartCareerFight(false, true);
			GeneratePlayers();
			
			ChallangeGO.GetComponent<StandUpChallange>().LegendaryFighters.RemoveAt(currentFighterInt);
			
		}

		Player2GO.GetComponent<HealthScript>().KoLife = 0;
		Player2GO.GetComponent<HealthScript>().StartKOBarLife = 0;
		Player2GO.GetComponent<HealthScript>().CutTotalF = 0;
		// StartLife is set again around Restart, so it is 6500 both before the reset and after it.
		Player2GO.GetComponent<HealthScript>().StartLife = 6500;


		Player2GO.GetComponent<HealthScript>().StartEnergy = 100;

		Player2GO.GetComponent<HealthScript>().Restart();

		Player2GO.GetComponent<HealthScript>().SendKoOnce = false;
		Player2GO.GetComponent<HealthScript>().StartLife = 6500;

		Player2GO.GetComponent<HealthScript>().enabled = true;
		
		Player1GO.GetComponent<HealthScript>().KOBarAll.SetActive(false);
		Player2GO.GetComponent<HealthScript>().KOBarAll.SetActive(false);

		// The timer restarts at round 1 showing 3:00, and both inputs are left disabled.
		GetComponent<RoundTimer>().ResetTimer();

		GetComponent<RoundTimer>().RoundsInt = 1;
		GetComponent<RoundTimer>().RoundTimerText.text = "3:00";

		Player2GO.GetComponent<InputScript>().NextAttackBool = false;

		Player1GO.GetComponent<InputScript>().enabled = false;
		Player2GO.GetComponent<InputScript>().enabled = false;

		// For example, after advancing to stage 2 the text shows 3.
		StageText.text = (ChallangeStageInt+1).ToString();
	}
		
	public void ChallangerWinner(bool Player1KO) 
	{

		
		// Player1KO true means player 1 was knocked out, so player 2 wins.
		if (Player1KO == true) {
			Debug.Log("Player2 Wins");
		} else {
			Debug.Log("Player1 Wins");
		}
		Debug.Log("Challange Win");

		gameObject.GetComponent<StartScript>().DisableAnimations();

		gameObject.GetComponent<ReplayScript>().FirsCamStart(Player1KO);

		// The match is started before NextFight swaps in the next opponent and resets health.
		StartNextMatch();

		NextFight();

	}

	public void StartNextMatch() 
	{
		Debug.Log("STAAAART NEXT FIGHT!");
		gameObject.GetComponent<StartFightScript>().StartFight();
	}


	/// <summary>
	/// Rebuilds the opponent's stats with PowerFunc(100, false) and then recalculates its damage,
	/// in that order.
	/// </summary>
	public void GeneratePlayers() 
	{

		gameObject.GetComponent<PlayerSelected>().PowerFunc(100, false);
		
		Player2GO.GetComponent<InputScript>().RecalcDamage();

	}


	
}
