/*
 * Keeps a server copy of selected PlayerPrefs integers, tied to the device's Android ID and sent
 * to the KB-suffixed server scripts. On a first start Awake registers through InsertKB.php.
 * Register then requests DownloadKB.php, and DownloadFunc restores the returned "key/value/" pairs
 * into PlayerPrefs, marks the first start done and, in a full-version build, may add a one-time
 * bonus and upload again. On later starts Awake only uploads the current progress to UpdateKB.php.
 * FirstTimeStartGame is enabled when registration fails, or when the download fails or the build
 * is not full version.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class AndroidIDKB : MonoBehaviour {

    public Text AndroidText;
    public GameObject DownloadingGO;

    public bool FullVersionBool;
    public string ServerURL;

    private string android_id;

    /// <summary>
    /// Names of the integer keys that get serialized, and the only keys the download is allowed to
    /// set.
    /// </summary>
    public List<string> PlayerPrefStrings = new List<string>();

    public List<GameObject> AllFighters = new List<GameObject>();

    /// <summary>
    /// Built by appending to a field that starts null, so it is reset before the post-bonus
    /// rebuild.
    /// </summary>
    private string PlayerProgress;

    private string successLogin;

    private string PlayerPrefsString;
    private string PlayerPrefsValue;

    private string PlayerDLPart;

    private int counter;

    private string vergleich;

    private string PlayerDLString;

   void Awake () {
        // Fetches Settings.Secure "android_id" through the current activity's ContentResolver over
        // JNI; this needs an Android player.
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>(
            "currentActivity");
        AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>(
            "getContentResolver");
        AndroidJavaClass secure = new AndroidJavaClass(
            "android.provider.Settings$Secure");
        android_id = secure.CallStatic<string>(
            "getString", contentResolver, "android_id");

        // NUR EINMAL ADDEN
        if (PlayerPrefs.GetInt("FirstTimeUpload") == 0) {
            // FirstTimeUpload reads 0 until DownloadFunc succeeds, so a fresh install registers
            // here.
            FirstTime();
        } else {
          DownloadingGO.SetActive(false);
            for (int i = 0; i < PlayerPrefStrings.Count; i++) {
                // Produces pairs such as "Gold/120/Perks/5/", one per listed key, in list order.
                PlayerProgress += PlayerPrefStrings[i] + "/" + PlayerPrefs.GetInt(PlayerPrefStrings[i]) + "/";
            }
            Debug.Log("PlayerProgres: " + PlayerProgress);
            // Upload ---> UPDATETABLE

                WWWForm formD = new WWWForm();
                    formD.AddField("DeviceID", android_id);
                    formD.AddField("GameProgress", PlayerProgress);

                    // The response is waited on but not examined.
                    WWW wD = new WWW(ServerURL + "UpdateKB.php", formD);

                StartCoroutine(Update(wD));

            Debug.Log("UpdateTable");
        }


    }

    public void FirstTime() {
        for (int i = 0; i < PlayerPrefStrings.Count; i++) {
            PlayerProgress += PlayerPrefStrings[i] + "/" + PlayerPrefs.GetInt(PlayerPrefStrings[i]) + "/";
        }
        Debug.Log("PlayerProgres: " + PlayerProgress);
        // Upload ---> UPDATETABLE

            WWWForm form = new WWWForm();
                form.AddField("DeviceID", android_id);
                form.AddField("GameProgress", PlayerProgress);

                WWW w = new WWW(ServerURL + "InsertKB.php", form);

            StartCoroutine(Register(w));
    }

    /// <summary>
    /// Requests the download only when InsertKB.php returns without error, sending only the device
    /// ID.
    /// </summary>
    IEnumerator Register(WWW w) {
        yield return w;
        if (w.error == null) {
            Debug.Log(w.text);
            if (w.isDone) {

                WWWForm form2 = new WWWForm();
                    form2.AddField("DeviceID", android_id);

                    WWW w2 = new WWW(ServerURL + "DownloadKB.php", form2);

                    StartCoroutine(DownloadFunc(w2));

                Debug.Log("Downloading");
            }
        } else {
            // Not registered: the game starts without the backup, and the next start registers again.
            DownloadingGO.SetActive(false);
            gameObject.GetComponent<FirstTimeStartGame>().enabled = true;
        }
    }

    /// <summary>
    /// Only waits for the request; neither outcome changes any state.
    /// </summary>
    IEnumerator Update(WWW w) {
        yield return w;
        if (w.error == null) {

        }
    }


    // DOWNLOAD

    IEnumerator DownloadFunc(WWW w2) {
        yield return w2;
        if (w2.error == null) {
            PlayerDLString = w2.text;
            // The first start is done once the backup is here; until then each start registers again.
            PlayerPrefs.SetInt("FirstTimeUpload", 1);
        }

        // The first slash fixes the key. The second slash sees PlayerDLPart still holding key and
        // value, as in "Gold/120/", and strips the slashes and the key to get "120". Unparsable
        // values turn into 0. When the download failed, PlayerDLString stays null and nothing is
        // parsed.
        for (int i = 0; PlayerDLString != null && i < PlayerDLString.Length; i++) {
            PlayerDLPart += PlayerDLString[i];
            if (PlayerDLString[i] == '/') {
                counter ++;
                if (counter == 1) {
                    PlayerPrefsString = PlayerDLPart;
                    PlayerPrefsString = PlayerPrefsString.Replace("/", string.Empty);
                }
                if (counter == 2) {
                    PlayerPrefsValue = PlayerDLPart;
                    PlayerPrefsValue = PlayerPrefsValue.Replace("/", string.Empty);
                    PlayerPrefsValue = PlayerPrefsValue.Replace(PlayerPrefsString, string.Empty);
                    int ValueInt;
                    int.TryParse(PlayerPrefsValue, out ValueInt);
                    Debug.Log(PlayerPrefsString + " " + ValueInt);
                    // Downloaded keys outside PlayerPrefStrings are logged but ignored.
                    if (PlayerPrefStrings.Contains(PlayerPrefsString)) {
                        PlayerPrefs.SetInt(PlayerPrefsString, ValueInt);
                    }
                    counter = 0;
                    PlayerDLPart = string.Empty;
                }
            }

        }

        if (w2.isDone) {
            DownloadingGO.SetActive(false);
            // With a successful download in a full-version build, and the ProVersionBool key at 0,
            // this adds 100 Gold, 10 BoostPool and 5 Perks, then uploads the new totals.
            if (FullVersionBool && w2.error == null) {
                int ProVersionInt = PlayerPrefs.GetInt("ProVersionBool");
                if (ProVersionInt == 0) {
                    int getGold = PlayerPrefs.GetInt("Gold");
                    getGold += 100;
                    PlayerPrefs.SetInt("Gold", getGold);
                    int ProVersionBoostPool = PlayerPrefs.GetInt("BoostPool");
                    ProVersionBoostPool += 10;
                    PlayerPrefs.SetInt("BoostPool", ProVersionBoostPool);
                    int ProVersionPerks = PlayerPrefs.GetInt("Perks");
                    ProVersionPerks += 5;
                    PlayerPrefs.SetInt("Perks", ProVersionPerks);
                    // Upload !!!!!!!

                    PlayerProgress = string.Empty;
                    // PlayerProgress is emptied first, so the earlier registration string is not
                    // sent twice.
                    for (int i = 0; i < PlayerPrefStrings.Count; i++) {
                        PlayerProgress += PlayerPrefStrings[i] + "/" + PlayerPrefs.GetInt(PlayerPrefStrings[i]) + "/";
                    }

                    Debug.Log("PlayerProgres: " + PlayerProgress);

                    WWWForm form1 = new WWWForm();
                        form1.AddField("DeviceID", android_id);
                        form1.AddField("GameProgress", PlayerProgress);

                        WWW w1 = new WWW(ServerURL + "UpdateKB.php", form1);

                    StartCoroutine(Update(w1));

                    Debug.Log("UpdateTable");

                }
            }
            else {
                // Runs when the download failed or the build is not full version. A full-version
                // success leaves FirstTimeStartGame untouched here.
                gameObject.GetComponent<FirstTimeStartGame>().enabled = true;
            }

        }
    }

}
