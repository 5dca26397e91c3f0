/*
 * Uploads sixteen usage counters kept in PlayerPrefs to a server once, when the object wakes, and
 * zeroes them after a reply without error. Awake reads and logs every counter, packs them into a
 * form and starts a coroutine with the pending request. The coroutine waits for the request to
 * finish and clears the saved values only when no error came back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpdateTracking : MonoBehaviour {

    public string ServerURL;

    void Awake()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never set, so counters that were never
        // recorded are sent as 0.
        int StartCareer = PlayerPrefs.GetInt("StartCareer");
        int StartQuickFight = PlayerPrefs.GetInt("StartQuickFight");
        int StartTournament = PlayerPrefs.GetInt("StartTournament");
        int WatchAndEarn = PlayerPrefs.GetInt("WatchAndEarn");
        int QickFight = PlayerPrefs.GetInt("QuickFight");
        int Tournament = PlayerPrefs.GetInt("Tournament");
        int Career = PlayerPrefs.GetInt("Career");
        int Customization = PlayerPrefs.GetInt("Customization");
        int Tutorial = PlayerPrefs.GetInt("Tutorial");
        int Options = PlayerPrefs.GetInt("Options");
        int Store = PlayerPrefs.GetInt("Store");
        int Train = PlayerPrefs.GetInt("Train");
        int Club = PlayerPrefs.GetInt("Club");
        int BuyNow = PlayerPrefs.GetInt("BuyNow");
        int GYM = PlayerPrefs.GetInt("GYM");
        int Skilltree = PlayerPrefs.GetInt("Skilltree");

        Debug.Log(StartCareer);
        Debug.Log(StartQuickFight);
        Debug.Log(StartTournament);
        Debug.Log(WatchAndEarn);
        Debug.Log(QickFight);
        Debug.Log(Tournament);
        Debug.Log(Career);
        Debug.Log(Customization);
        Debug.Log(Tutorial);
        Debug.Log(Options);
        Debug.Log(Store);
        Debug.Log(Train);
        Debug.Log(Club);
        Debug.Log(BuyNow);
        Debug.Log(GYM);
        Debug.Log(Skilltree);


        WWWForm form = new WWWForm();
        form.AddField("StartCareer", StartCareer);
        form.AddField("StartQuickFight", StartQuickFight);
        form.AddField("StartTournament", StartTournament);
        form.AddField("WatchAndEarn", WatchAndEarn);
        // The value read from the QuickFight preference is sent under the field name QickFight.
        form.AddField("QickFight", QickFight);
        form.AddField("Tournament", Tournament);
        form.AddField("Career", Career);
        form.AddField("Customization", Customization);
        form.AddField("Tutorial", Tutorial);
        form.AddField("Options", Options);
        form.AddField("Store", Store);
        form.AddField("Train", Train);
        form.AddField("Club", Club);
        form.AddField("BuyNow", BuyNow);
        form.AddField("GYM", GYM);
        form.AddField("Skilltree", Skilltree);

        // The script name is appended directly to ServerURL, so any path separator has to be part
        // of ServerURL itself.
        WWW w = new WWW(ServerURL + "Bigupload.php", form); ;
        StartCoroutine(Update(w));
    }

  IEnumerator Update(WWW w)
    {
        // Suspends the coroutine until the request completes, whether it succeeds or not.
        yield return w;

        // On error nothing is cleared, so the same counts stay saved and are sent again the next
        // time Awake runs.
        if (w.error == null)
        {
            Debug.Log(w.text);

            if (w.isDone)
            {
                // Zeroing happens after the reply, so any value written to these keys while the
                // request was pending is overwritten with 0 too.
                PlayerPrefs.SetInt("StartCareer", 0);
                PlayerPrefs.SetInt("StartQuickFight",0);
                PlayerPrefs.SetInt("StartTournament",0);
                PlayerPrefs.SetInt("WatchAndEarn",0);
                PlayerPrefs.SetInt("QuickFight",0);
                PlayerPrefs.SetInt("Tournament",0);
                PlayerPrefs.SetInt("Career",0);
                PlayerPrefs.SetInt("Customization",0);
                PlayerPrefs.SetInt("Tutorial",0);
                PlayerPrefs.SetInt("Options",0);
                PlayerPrefs.SetInt("Store",0);
                PlayerPrefs.SetInt("Train",0);
                PlayerPrefs.SetInt("Club",0);
                PlayerPrefs.SetInt("BuyNow",0);
                PlayerPrefs.SetInt("GYM",0);
                PlayerPrefs.SetInt("Skilltree",0);

                Debug.Log("Clear Table");
            }        
        }

    }






}
