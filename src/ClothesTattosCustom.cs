/*
 * Lets the player cycle tattoo and clothing textures on a character mesh and saves each choice in
 * PlayerPrefs. Start applies the saved tattoo to material slot 1 and the saved cloth to slot 0. It
 * then builds ClothList from the AvaibleCloth names whose PlayerPrefs flag is 1. The swap methods
 * step through tattoos 0 to 5 or through ClothList, wrapping at both ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClothesTattosCustom : MonoBehaviour 
{

	public GameObject PlayerMesh;
	private int TattosCounter, ClothCounter;
	public List<string> AvaibleCloth = new List<string>();
	public List<string> ClothList = new List<string>();

	// Use this for initialization
	void Start () 
	{
		TattosCounter = PlayerPrefs.GetInt("Tattoos");
		Texture tattoTex = Resources.Load("Tattoos/Tattoo" + TattosCounter) as Texture;
		PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture ("_Overlay2", tattoTex);

		// Cloth

		if (PlayerPrefs.GetString("Cloth") == string.Empty) {
			// An unset cloth defaults to Cloth1 before its texture is loaded.
			PlayerPrefs.SetString("Cloth","Cloth1");
		}

		Texture clothTex = Resources.Load("Cloth/" + PlayerPrefs.GetString("Cloth")) as Texture;
		PlayerMesh.GetComponent<Renderer>().materials[0].SetTexture ("_MainTex", clothTex);

		// ClothList keeps the AvaibleCloth order; names stored with any value other than 1 are
		// skipped.
		for (int i=0; i<AvaibleCloth.Count; i++) 
		{
			if (PlayerPrefs.GetInt(AvaibleCloth[i]) == 1) 
			{
				ClothList.Add(AvaibleCloth[i]);
			}
		}






	}

	public	void	TattosSwapLeft()
	{
		TattosCounter -= 1;
		
		if (TattosCounter < 0) 
		{
			// Wraps from 0 to 5, cycling through six tattoos numbered 0 to 5.
			TattosCounter = 5;
		}

		PlayerPrefs.SetInt("Tattoos", TattosCounter);
		
		Texture tattoTex = Resources.Load("Tattoos/Tattoo" + TattosCounter) as Texture;	
		PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture ("_Overlay2", tattoTex);
	}
	
	public	void	TattosSwapRight()
	{
		TattosCounter += 1;
		
		if (TattosCounter > 5) 
		{
			TattosCounter = 0;
		}

		PlayerPrefs.SetInt("Tattoos", TattosCounter);
		
		Texture tattoTex = Resources.Load("Tattoos/Tattoo" + TattosCounter) as Texture;	
		PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture ("_Overlay2", tattoTex);
	}

	public	void	ClothSwapLeft()
	{
		// ClothCounter starts at 0 regardless of the saved cloth, so the first right swap selects
		// ClothList[1]. ClothList needs at least one entry for the index to be valid.
		ClothCounter -= 1;
		
		if (ClothCounter < 0) 
		{
			ClothCounter = ClothList.Count-1;
		}

		PlayerPrefs.SetString("Cloth", ClothList[ClothCounter]);

		Debug.Log(ClothCounter);
		
		Texture clothTex = Resources.Load("Cloth/" + PlayerPrefs.GetString("Cloth")) as Texture;	
		PlayerMesh.GetComponent<Renderer>().materials[0].SetTexture ("_MainTex", clothTex);
	}
	
	public	void	ClothSwapRight()
	{
		ClothCounter += 1;
		
		if (ClothCounter > ClothList.Count-1) 
		{
			ClothCounter = 0;
		}
		
		PlayerPrefs.SetString("Cloth", ClothList[ClothCounter]);

		Debug.Log(ClothCounter);
		
		Texture clothTex = Resources.Load("Cloth/" + PlayerPrefs.GetString("Cloth")) as Texture;	
		PlayerMesh.GetComponent<Renderer>().materials[0].SetTexture ("_MainTex", clothTex);
	}

}
