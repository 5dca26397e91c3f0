/*
 * Counts calls: TrackData adds one to the PlayerPrefs int named by ClickedONString, starting from
 * 0 when the key is absent.
 */
using UnityEngine;

public class TrackPlayerScene : MonoBehaviour
{
	public string ClickedONString;
	public void TrackData ()
	{
		int ClickedON = PlayerPrefs.GetInt (ClickedONString); 
		ClickedON++;
		PlayerPrefs.SetInt (ClickedONString, ClickedON);
	}
}
