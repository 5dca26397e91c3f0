using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One ladder of the challenge (the normal one, or the HardCore one with HardCoreBool set): its four
/// tiers of fighters, and the saved "StandUpChallangeStage"+N index of the opponent for each stage.
/// Stage 1 takes from EasyFighters, 2-4 from MediumFighters, 5-7 from HardFighters and 8-9 from
/// LegendaryFighters; ChallangeInGame removes each fighter after use, so the index of a stage is
/// drawn from the fighters of its tier still left by then.
/// </summary>
public class StandUpChallange : MonoBehaviour {
	public List<GameObject> EasyFighters;
	public List<GameObject> MediumFighters;
	public List<GameObject> HardFighters;
	public List<GameObject> LegendaryFighters;

	public bool HardCoreBool;

	/// <summary>
	/// Only the ladder in play (LastScene 50, HardCore matching this one) saves its indexes, since
	/// both ladders write the same keys.
	/// </summary>
	void Start()
	{
		if (PlayerPrefs.GetInt("LastScene") == 50 && (PlayerPrefs.GetInt("HardCore") == 1) == HardCoreBool)
		{
			SaveStages(1, 1, EasyFighters.Count);
			SaveStages(2, 4, MediumFighters.Count);
			SaveStages(5, 7, HardFighters.Count);
			SaveStages(8, 9, LegendaryFighters.Count);
		}
	}

	/// <summary>
	/// Each earlier stage of the tier has removed one fighter: with 5 fighters, stage 2 draws from
	/// 0-4, stage 3 from 0-3 and stage 4 from 0-2.
	/// </summary>
	void SaveStages(int FirstStage, int LastStage, int FightersCount)
	{
		for (int i = FirstStage; i <= LastStage; i++)
		{
			PlayerPrefs.SetInt("StandUpChallangeStage" + i, Random.Range(0, FightersCount - (i - FirstStage)));
		}
	}
}
