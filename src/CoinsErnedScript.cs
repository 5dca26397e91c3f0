/*
 * Shows the saved experience points as a whole number in this object's Text, both at Start and
 * whenever calcCurrentPoints is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsErnedScript : MonoBehaviour 
{

	void Start() 
	{
		float ResultPoints = PlayerPrefs.GetFloat("PlayerPoints");
		// The cast drops the fraction; for example, 1234.9 shows 1234.
		int ShowResult = (int)ResultPoints;

		gameObject.GetComponent<Text>().text = ShowResult.ToString();
	}

	public	void	calcCurrentPoints()
	{
		float ResultPoints = PlayerPrefs.GetFloat("PlayerPoints");
		int ShowResult = (int)ResultPoints;
		
		gameObject.GetComponent<Text>().text = ShowResult.ToString();
	}
}
