/*
 * Drives a prize wheel. StartSpinning sets the wheel animator's speed to 5, and Update slows it by
 * one per second until it is 0.85 or below. The Win…Bool flags choose which prize a stop can
 * award. Each prize method stops the object's animator and reports its prize to GambleScript only
 * when its flag is set and AnimC has slowed below 0.85. ResetSpinning stops the wheel, clears
 * every flag and resets the fighter sprites and cloth textures.
 */
using UnityEngine;

public class SpinningGamble : MonoBehaviour
{

	public bool WinFighterBool;
	public bool WinClothBool;
	public bool WinHealthBool;
	public bool WinPerksBool;
	public bool WinBoostBool;
	public bool WinTrainingPointsBool;
	public GameObject GambleGO;
	public GameObject SpinningArrow;
	public Animator AnimC;
	public GameObject ClothMesh1;
	public GameObject ClothMesh2;
	public GameObject ClothMesh3;
	public GameObject ClothMesh4;
	public GameObject ClothMesh5;
	public GameObject ClothMesh6;
	public GameObject ClothMesh7;
	public GameObject ClothMesh8;
	public Sprite FighterReset;
	public SpriteRenderer Fighter1Image;
	public SpriteRenderer Fighter2Image;


	void Start ()
	{

		// Starting from 5, the wheel takes about 4.15 seconds at normal time scale to slow to
		// 0.85.
		AnimC.speed = 5;

	}

	public void ResetSpinning ()
	{

		AnimC.speed = 0f;
		WinFighterBool = false;
		WinClothBool = false;
		WinHealthBool = false;
		WinPerksBool = false;
		WinBoostBool = false;
		WinTrainingPointsBool = false;
		SpinningArrow.SetActive (false);
		Fighter1Image.sprite = FighterReset;
		Fighter2Image.sprite = FighterReset;
		// One white texture, loaded from Resources under Cloth/WHITE, goes on the first material
		// of all eight cloth meshes.
		Texture T = Resources.Load ("Cloth/WHITE") as Texture;

		ClothMesh1.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);
		ClothMesh2.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);
		ClothMesh3.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);
		ClothMesh4.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);
		ClothMesh5.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);
		ClothMesh6.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);
		ClothMesh7.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);
		ClothMesh8.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", T);
	}

	public void StartSpinning ()
	{

		AnimC.speed = 5;
		gameObject.SetActive (true);
		SpinningArrow.SetActive (true);
	}


	public void Figher ()
	{
	
		// Example: at speed 2 nothing happens, even with the flag set. Once speed is below 0.85,
		// the fighter prize is awarded.
		if (WinFighterBool == true && AnimC.speed < 0.85f) {

			gameObject.GetComponent<Animator> ().speed = 0;
			GambleGO.GetComponent<GambleScript> ().WonFighter ();

		}


	}

	public void Cloth ()
	{

		if (WinClothBool == true && AnimC.speed < 0.85f) {

			gameObject.GetComponent<Animator> ().speed = 0;
			GambleGO.GetComponent<GambleScript> ().WonCloth ();

		}


	}

	public void HealthPack ()
	{

		if (WinHealthBool == true && AnimC.speed < 0.85f) {

			gameObject.GetComponent<Animator> ().speed = 0;
			GambleGO.GetComponent<GambleScript> ().WonHealthBoost ();

		}


	}

	public void Perks ()
	{

		if (WinPerksBool == true && AnimC.speed < 0.85f) {

			gameObject.GetComponent<Animator> ().speed = 0;
			GambleGO.GetComponent<GambleScript> ().WonPerks ();

		}


	}

	public void Boosts ()
	{

		if (WinBoostBool == true && AnimC.speed < 0.85f) {

			gameObject.GetComponent<Animator> ().speed = 0;
			GambleGO.GetComponent<GambleScript> ().WonBoost ();

		}

	}

	public void TrainingPoints ()
	{

		if (WinTrainingPointsBool == true && AnimC.speed < 0.85f) {

			gameObject.GetComponent<Animator> ().speed = 0;
			GambleGO.GetComponent<GambleScript> ().WonTraining ();

		}


	}

	void Update ()
	{

		// Decay stops at 0.85 or below, so the wheel keeps turning slowly instead of reaching 0 by
		// itself.
		if (AnimC.speed > 0.85f) {
		
			AnimC.speed = AnimC.speed - Time.deltaTime;
			Debug.Log (AnimC.speed);
			
		}
	}
}
