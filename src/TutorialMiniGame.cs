/*
 * A tap-to-fill tutorial bar: ButtonPushEnergy raises it, Update shrinks it every Interval, and
 * passing MaxSizeF resets it, calls TutorialStep18 and hides the mini game.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialMiniGame : MonoBehaviour {

	public float IntervallGet;
	public float Interval;
	public Image ProgressBarImg;
	public float MaxSizeF;
	public float SizeMultiplicator;
	private float timer = 0;
	public float HardTime;
	public float CurrentSize;
	public GameObject Player1;
	public float KoCounter;
	public GameObject GameLogicGO;

	public void ButtonPushEnergy()
	{
		CurrentSize++;
		Debug.Log ("Press");
		RectTransform rect = ProgressBarImg.GetComponent( typeof( RectTransform) ) as RectTransform;
		rect.sizeDelta = new Vector2 (rect.sizeDelta.x, CurrentSize * SizeMultiplicator);
		// With IntervallGet presses the bar reaches exactly MaxSizeF, which is not above it; e.g.
		// MaxSizeF 200 and IntervallGet 10 give 20 per press, so the 11th press (220) finishes.
		if(rect.sizeDelta.y > MaxSizeF)
		{
			rect.sizeDelta = new Vector2 (rect.sizeDelta.x, 0.0f);
			GameLogicGO.GetComponent<TutorialScript>().TutorialStep18();
			gameObject.SetActive(false);
		}
	}
	void Start () {
		RectTransform rect = ProgressBarImg.GetComponent( typeof( RectTransform) ) as RectTransform;
		// The bar's height in the scene becomes the finish threshold; Start then zeroes the bar
		// and hides the mini game until it is activated again.
		MaxSizeF = rect.sizeDelta.y;
		SizeMultiplicator = MaxSizeF / IntervallGet;
		CurrentSize = 0;
		rect.sizeDelta = new Vector2 (rect.sizeDelta.x, 0.0f);
		gameObject.SetActive(false);

	}

	// Update is called once per frame
	void Update () {
		// every interval take some Size off
		timer += Time.deltaTime;
		
		RectTransform rect = ProgressBarImg.GetComponent( typeof( RectTransform) ) as RectTransform;
		rect.sizeDelta = Vector2.Lerp (rect.sizeDelta, new Vector2 (rect.sizeDelta.x, CurrentSize * SizeMultiplicator), 1.0f);
		if (timer > Interval) {
			// Decay is proportional: with HardTime 1, KoCounter 0 and IntervallGet 10, the size
			// drops by 10% each interval.
			CurrentSize = CurrentSize - (HardTime + KoCounter/2) * (CurrentSize/IntervallGet);
			if(CurrentSize < 0)
			{
				CurrentSize = 0;
			}
			timer = 0;
			if(rect.sizeDelta.y > MaxSizeF)
			{
				rect.sizeDelta = new Vector2 (rect.sizeDelta.x, 0.0f);
				GameLogicGO.GetComponent<TutorialScript>().TutorialStep18();
				gameObject.SetActive(false);
			}
		}
	
	}
}
