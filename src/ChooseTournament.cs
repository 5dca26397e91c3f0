/*
 * Selects one of four tournament tiers by enabling that tier's Tournament component and hiding
 * this chooser. Start increments four public counters by the number of available characters plus
 * one. If TournamentStage shows a tournament in progress, Start then re-enters the tier saved in
 * TournamentChoose. Each tier method stores its index, 0 to 3, so a later visit resumes the same
 * tier.
 */
using UnityEngine;
using System.Collections;

public class ChooseTournament : MonoBehaviour 
{

	public GameObject NotStrongEnoughGO, EasyGO, MediumGO, HardGO, LegendaryGO, StorePlayersGO;
	public int EasyPlayer, MidPlayer, HardPlayer, LegendaryPlayer;

	// Use this for initialization
	void Start () 
	{
	
		// Each counter rises by one per available character, then one more; for example, with 3
		// characters and starting values of 0, each ends at 4.
		for (int i=0; i<StorePlayersGO.GetComponent<StorePlayers>().AvaibleCharacters.Count; i++) 
		{
			float CurrentFighter = StorePlayersGO.GetComponent<StorePlayers>().AvaibleCharacters[i].GetComponent<CareerFighter>().Health + StorePlayersGO.GetComponent<StorePlayers>().AvaibleCharacters[i].GetComponent<CareerFighter>().Power + StorePlayersGO.GetComponent<StorePlayers>().AvaibleCharacters[i].GetComponent<CareerFighter>().Stamina + StorePlayersGO.GetComponent<StorePlayers>().AvaibleCharacters[i].GetComponent<CareerFighter>().Speed + StorePlayersGO.GetComponent<StorePlayers>().AvaibleCharacters[i].GetComponent<CareerFighter>().Defense;
			
			EasyPlayer += 1;
			MidPlayer += 1;
			HardPlayer += 1;
			LegendaryPlayer += 1;

		}

		EasyPlayer += 1;
		MidPlayer += 1;
		HardPlayer += 1;
		LegendaryPlayer += 1;

		// TournamentStage 0 leaves the choice to the player, and a saved TournamentChoose outside
		// 0 to 3 selects nothing.
		if (PlayerPrefs.GetInt("TournamentStage") != 0) {

			if (PlayerPrefs.GetInt("TournamentChoose") == 0)
			{
				EasyTournament();
			}
			
			if (PlayerPrefs.GetInt("TournamentChoose") == 1)
			{
				MediumTournament();
			}
			
			if (PlayerPrefs.GetInt("TournamentChoose") == 2)
			{
				HardTournament();
			}
			
			if (PlayerPrefs.GetInt("TournamentChoose") == 3)
			{
				LegendaryTournament();
			}

		}
	}
	
	/// <summary>
	/// Easy and hard only hide the warning panel and start no timer.
	/// </summary>
	public	void	EasyTournament()
	{
		NotStrongEnoughGO.SetActive(false);

		PlayerPrefs.SetInt("TournamentChoose", 0);

		EasyGO.GetComponent<Tournament>().enabled = true;
		
		// Deactivating this object after enabling the tier hides the chooser.
		gameObject.SetActive(false);
	}
	
	public	void	MediumTournament()
	{
		NotStrongEnoughGO.SetActive(false);
		
		// Medium and legendary show the warning panel for 8 seconds; the tier's Tournament runs it,
		// as this object is deactivated below.
		MediumGO.GetComponent<Tournament>().StartCoroutine(ShowStoreBord());
	
		MediumGO.GetComponent<Tournament>().enabled = true;

		PlayerPrefs.SetInt("TournamentChoose", 1);

		gameObject.SetActive(false);
	}
	
	public	void	HardTournament()
	{
		NotStrongEnoughGO.SetActive(false);
	
		HardGO.GetComponent<Tournament>().enabled = true;

		PlayerPrefs.SetInt("TournamentChoose", 2);

		gameObject.SetActive(false);
	}
	
	public	void	LegendaryTournament()
	{
		NotStrongEnoughGO.SetActive(false);

		LegendaryGO.GetComponent<Tournament>().StartCoroutine(ShowStoreBord());

		LegendaryGO.GetComponent<Tournament>().enabled = true;

		PlayerPrefs.SetInt("TournamentChoose", 3);

		gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the warning panel, then hides it after 8 seconds.
	/// </summary>
	IEnumerator ShowStoreBord()
	{
		NotStrongEnoughGO.SetActive(true);

		yield return new WaitForSeconds(8);

		NotStrongEnoughGO.SetActive(false);
	}

}
