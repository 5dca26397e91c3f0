using UnityEngine;

/// <summary>
/// Sets up the selected opponent for the fight. The code is CreatePrefabPlayer's: 100 with
/// Player1Bool false is the opponent from the Enemy keys, which is dressed on Player2 and gets its
/// stats on Player2's fight components. Stats count as percentages, 100 the strongest.
/// </summary>
public class PlayerSelected : MonoBehaviour {

	public GameObject Player2;

	/// <summary>
	/// InputScript's damage list follows DamagePercentage only after its RecalcDamage, which the
	/// caller runs next.
	/// </summary>
	public void PowerFunc(int PlayerInt, bool Player1Bool)
	{
		switch (PlayerInt)
		{
			// NPC
			case 100:
				if (!Player1Bool)
			{
				gameObject.GetComponent<CreatePrefabPlayer>().CreatePlayerFunc(100, false, PlayerPrefs.GetString("EnemyName"));

				float Health = PlayerPrefs.GetFloat("EnemyHealth");
				float Power = PlayerPrefs.GetFloat("EnemyPower");
				float Defense = PlayerPrefs.GetFloat("EnemyDefense");
				float Stamina = PlayerPrefs.GetFloat("EnemyStamina");
				float Speed = PlayerPrefs.GetFloat("EnemySpeed");

				// Health 100 gives 6500 life, taken up when HealthScript restarts.
				Player2.GetComponent<HealthScript>().StartLife = Health * 65;
				// A fight starts with 100 energy; stamina raises the pool it can grow to.
				Player2.GetComponent<HealthScript>().MaxEnergyPool = 100 + Stamina;

				// The AI's moods scale DamagePercentage and PunchInterval from the Start values.
				Player2.GetComponent<InputScript>().DamagePercentage = Power;
				Player2.GetComponent<AI>().StartDamagePercentage = Power;

				Player2.GetComponent<InputScript>().DefenseF = Defense;

				// Speed 100 dodges 60% of the rolls and punches every 2 s instead of 4 s.
				Player2.GetComponent<InputScript>().DodgeChance = Speed;
				Player2.GetComponent<AI>().StartPunchInterval = 4 - Speed / 50;
				Player2.GetComponent<AI>().PunchInterval = 4 - Speed / 50;
			}
			break;

			default:
			MonoBehaviour.print("Incorrect Int!");
			break;
		}
	}
}
