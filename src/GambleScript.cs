using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The prize wheel: a spin picks one of the six prizes at random and sets its flag on
/// SpinningGamble, whose animation events stop the wheel on it and call the Won method here.
/// </summary>
public class GambleScript : MonoBehaviour
{

	public GameObject SpinningGO;
	public GameObject StorePlayersGO;
	public List<string> AvaibleCloth = new List<string>();

	public void SpinBtnPressed ()
	{

		SpinningGamble Spinning = SpinningGO.GetComponent<SpinningGamble> ();
		Spinning.ResetSpinning ();
		Spinning.StartSpinning ();

		int Prize = Random.Range (0, 6);

		if (Prize == 0) {
			Spinning.WinFighterBool = true;
		} else if (Prize == 1) {
			Spinning.WinClothBool = true;
		} else if (Prize == 2) {
			Spinning.WinHealthBool = true;
		} else if (Prize == 3) {
			Spinning.WinPerksBool = true;
		} else if (Prize == 4) {
			Spinning.WinBoostBool = true;
		} else {
			Spinning.WinTrainingPointsBool = true;
		}

	}

	public void WonFighter ()
	{

		// A fighter is owned when its "<name>Store" key is 1; StorePlayers then lists it again.
		StorePlayers Store = StorePlayersGO.GetComponent<StorePlayers> ();
		int i = Random.Range (0, Store.StoreCharacters.Count);
		PlayerPrefs.SetInt (Store.StoreCharacters [i] + "Store", 1);
		Store.CalcAgain ();

		SpinningGamble Spinning = SpinningGO.GetComponent<SpinningGamble> ();
		Spinning.Fighter1Image.sprite = Store.StorePlayerImages [i];
		Spinning.Fighter2Image.sprite = Store.StorePlayerImages [i];

	}

	public void WonCloth ()
	{

		// A cloth is owned when its own key is 1, as ClothesTattosCustom reads it.
		string Cloth = AvaibleCloth [Random.Range (0, AvaibleCloth.Count)];
		PlayerPrefs.SetInt (Cloth, 1);

		SpinningGamble Spinning = SpinningGO.GetComponent<SpinningGamble> ();
		Texture T = Resources.Load ("Cloth/" + Cloth) as Texture;

		Spinning.ClothMesh1.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);
		Spinning.ClothMesh2.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);
		Spinning.ClothMesh3.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);
		Spinning.ClothMesh4.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);
		Spinning.ClothMesh5.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);
		Spinning.ClothMesh6.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);
		Spinning.ClothMesh7.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);
		Spinning.ClothMesh8.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);

	}

	public void WonHealthBoost ()
	{

		// The health pack is one more power-up for the corner break.
		int PowerUps = PlayerPrefs.GetInt ("PowerUps");
		PowerUps += 1;
		PlayerPrefs.SetInt ("PowerUps", PowerUps);

	}

	public void WonPerks ()
	{

		// A perk of 2 adds its damage in the next fight, which sets it back to 1.
		string[] Perks = { "HookPerk", "JabPerk", "UppercutPerk" };
		PlayerPrefs.SetFloat (Perks [Random.Range (0, Perks.Length)], 2);

	}

	public void WonBoost ()
	{

		// The permanent boost of the player's fighter is a percentage on all his stats.
		string Key = PlayerPrefs.GetString ("Player1Surname") + "PermanentBoost";
		int Boost = PlayerPrefs.GetInt (Key);
		Boost += 5;
		PlayerPrefs.SetInt (Key, Boost);

	}

	public void WonTraining ()
	{

		int Training = PlayerPrefs.GetInt ("Training");
		Training += 5;
		PlayerPrefs.SetInt ("Training", Training);

	}
}
