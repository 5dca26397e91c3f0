using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Free practice in the tutorial scene: the clock counts up from 0:00 in RoundTimerText while
/// enabled, and the Attack and Block buttons switch the practice opponent's attacking (its AI and
/// punches) and blocking (the block chance player 1's punches roll against) on and off.
/// AttackBool and BlockBool hold the scene's starting state; each button press flips it.
/// </summary>
public class RoundPracitceTimer : MonoBehaviour {

	public Text RoundTimerText;
	public int TimeInt;
	private float timer;

	public GameObject Player1GO;
	public GameObject Player2GO;
	public bool AttackBool;
	public bool BlockBool;
	public Text AttackBtnText;
	public Text BlockBtnText;

	void Update () {
		timer += Time.deltaTime;
		if (timer >= 60f)
		{
			TimeInt++;
			timer -= 60f;
		}
		RoundTimerText.text = TimeInt.ToString() + ":" + ((int)timer).ToString("00");
	}

	public void AttackBtnFunc()
	{
		AttackBool = !AttackBool;
		Player2GO.GetComponent<AI>().enabled = AttackBool;
		Player2GO.GetComponent<InputScript>().enabled = AttackBool;
		if (AttackBool)
		{
			AttackBtnText.text = "Attack ON";
		}
		else
		{
			AttackBtnText.text = "Attack OFF";
		}
	}

	public void BlockBtnFunc()
	{
		BlockBool = !BlockBool;
		if (BlockBool)
		{
			Player1GO.GetComponent<InputScript>().AutoBlockingON();
			BlockBtnText.text = "Block ON";
		}
		else
		{
			Player1GO.GetComponent<InputScript>().AutoBlockingOff();
			BlockBtnText.text = "Block OFF";
		}
	}
}
