/*
 * Shows or hides the three combo buttons and the combo bar together, always as one group.
 */
using UnityEngine;

public class ComboBarsScript : MonoBehaviour 
{
	public GameObject ComboBtn1, ComboBtn2, ComboBtn3, ComboBarGO;

	void Start() 
	{

	}

	public	void	ShowComboBtns()
	{
		ComboBtn1.SetActive(true);
		ComboBtn2.SetActive(true);
		ComboBtn3.SetActive(true);
		ComboBarGO.SetActive(true);
	}

	public	void	HideComboBtns()
	{
		ComboBtn1.SetActive(false);
		ComboBtn2.SetActive(false);
		ComboBtn3.SetActive(false);
		ComboBarGO.SetActive(false);
	}

}
