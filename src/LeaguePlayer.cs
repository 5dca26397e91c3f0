/*
 * Lets the player choose the fighter they enter a league with, cycling through AvaibleCharacters
 * and, once unlocked, their own created character, which sits at index Count and is saved as 1000.
 * The choice is kept in PlayerPrefs under LeaguePlayer, PLAYOFFSPLAYER and LeaguePlayerName. Start
 * reads these back: before a league starts it makes a default pick, and afterwards it restores the
 * saved fighter and shows the league view. Picking a listed fighter goes through
 * StoreCharactersFunc, which copies the Player1 prefs onto the league's YourFighter and builds its
 * model. Picking the own character goes through MyCharacterFunc, which reads the own character's
 * prefs instead.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LeaguePlayer : MonoBehaviour
{

    /// <summary>
    /// Index of the selected fighter in AvaibleCharacters; the value Count stands for the own
    /// character.
    /// </summary>
    public int SwipeInt;
    /// <summary>
    /// Either 1 or 0, subtracted from Count to give the highest reachable index. With five fighters
    /// that index is 4 while locked and 5, the own character, once unlocked.
    /// </summary>
    public int NoMyCharacterInt;
    public List<GameObject> AvaibleCharacters = new List<GameObject>();
    public GameObject PlayerBorder;
    public GameObject Player1GO;
    public Text Player1NameTxt;
    public Text Player1TotalStrengthText;
    public Text Player1CountryTxt;
    public Text Player1AgeTxt;

    void Start()
    {
        NoMyCharacterInt = 1;
        // Being champion or at career stage 79 or higher unlocks the own character.
        if (PlayerPrefs.GetInt("Champion") == 1 || PlayerPrefs.GetInt("CareerStage") >= 79)
        {
            NoMyCharacterInt = 0;
        }

        if (PlayerPrefs.GetInt("LeageStarted") == 0)
        {
            // With an empty list and the own character unlocked, the selection becomes the own
            // character. The not-started branch below then lands on it too, since with Count 0
            // both swipes wrap to index 0, which equals Count.
            if (PlayerPrefs.GetInt("Champion") == 1 && AvaibleCharacters.Count == 0 || PlayerPrefs.GetInt("CareerStage") >= 79 && AvaibleCharacters.Count == 0)
            {
                PlayerPrefs.SetInt("LeaguePlayer",1000);
                SwipeInt = AvaibleCharacters.Count;
            }
        }


        if (PlayerPrefs.GetInt("LeageStarted") == 1)
        {
            // A saved 1000 means the own character was chosen, so it is rebuilt from its own prefs
            // rather than looked up in the list.
            if (PlayerPrefs.GetInt("LeaguePlayer") == 1000)
            {
                MyCharacterFunc();
            }
            else
            {
                // Fighters are matched by surname and name joined without a separator. If several
                // match, the last one wins; if none match, SwipeInt keeps its current value.
                for (int i = 0; i < AvaibleCharacters.Count; i++)
                {
                    if (AvaibleCharacters[i].GetComponent<CareerFighter>().Surname + AvaibleCharacters[i].GetComponent<CareerFighter>().Name ==
                        PlayerPrefs.GetString("LeaguePlayerName"))
                    {
                        SwipeInt = i;
                    }
                }
                AvaibleCharacters[SwipeInt].GetComponent<CareerFighter>().StartCareerFight(true, false);
                StoreCharactersFunc();
            }
            
            
            
        }
        if (PlayerPrefs.GetInt("LeageStarted") == 0)
        {
            Debug.Log("DAAAANGERRRRRRRRRRRRRRRRRRRRRRRRRRRRRRR!!!!");
            // Starting from Count, SwipeLeft then SwipeRight make a default pick. With five
            // fighters and the own character locked, the index goes to 4 and then wraps to 0,
            // choosing the first fighter. Once unlocked, it goes to 4 and then 5, choosing the own
            // character. Each swipe saves its pick, so the second one is what stays in
            // PlayerPrefs.
            SwipeInt = AvaibleCharacters.Count;
            SwipeLeft();
            SwipeRight();
        }
        if (PlayerPrefs.GetInt("LeageStarted") == 1)
        {
            // Runs only after the fighter has been restored above, then shows the league view and
            // starts LeagueScript.
            LeagueStarted();
            GetComponent<LeagueScript>().StartLeagueScript();
        }
    }

    public void LeagueStarted()
    {
        // Puts the border at its anchor origin and the fighter model at a fixed world position for
        // the league view.
        PlayerBorder.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

        Player1GO.transform.position = new Vector3(5, -3.39f, -0.5f);
        GetComponent<ShowGameObject>().Show();
    }

    /// <summary>
    /// Marks the league as started, sets it up, then reloads the scene so Start takes the started
    /// branch.
    /// </summary>
    public void LeagueStartedFirstTime()
    {
        PlayerPrefs.SetInt("ENDofLeague",1);
        PlayerBorder.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

        Player1GO.transform.position = new Vector3(5, -3.39f, -0.5f);
        // LeageStarted is the key Start checks, spelled this way in every read here, so any new
        // read or write must use the same spelling.
        PlayerPrefs.SetInt("LeageStarted", 1);
        PlayerPrefs.SetInt("LeagueGameStarted", 1);
        GetComponent<LeagueScript>().GetCalcuations();
        GetComponent<LeagueScript>().StartNewLeague();
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void SwipeLeft()
    {

        // Stepping below 0 wraps to the highest reachable index: Count when the own character is
        // unlocked, and Count minus 1 otherwise.
        SwipeInt --;
        if (SwipeInt < 0)
        {
            SwipeInt = AvaibleCharacters.Count - NoMyCharacterInt;
        }
        // Only index Count is the own character, saved as 1000 under both keys. Any other index
        // selects a listed fighter and saves its index and its joined surname and name.
        if (SwipeInt != AvaibleCharacters.Count)
        {
            // StoreCharactersFunc runs right after StartCareerFight and shows whatever Player1
            // prefs are stored at that moment.
            AvaibleCharacters[SwipeInt].GetComponent<CareerFighter>().StartCareerFight(true, false);
            StoreCharactersFunc();
            PlayerPrefs.SetInt("LeaguePlayer", SwipeInt);
            PlayerPrefs.SetString("LeaguePlayerName",
                AvaibleCharacters[SwipeInt].GetComponent<CareerFighter>().Surname +
                AvaibleCharacters[SwipeInt].GetComponent<CareerFighter>().Name);
            PlayerPrefs.SetInt("PLAYOFFSPLAYER", SwipeInt);
        }
        else
        {
            PlayerPrefs.SetInt("PLAYOFFSPLAYER", 1000);
            PlayerPrefs.SetInt("LeaguePlayer", 1000);
            MyCharacterFunc();
        }
    }

    public void SwipeRight()
    {

        SwipeInt++;
        // Going past the highest reachable index wraps to 0, so while the own character is locked,
        // index Count is never reached.
        if (SwipeInt > AvaibleCharacters.Count - NoMyCharacterInt)
        {
            SwipeInt = 0;
        }
        if (SwipeInt != AvaibleCharacters.Count)
        {
            AvaibleCharacters[SwipeInt].GetComponent<CareerFighter>().StartCareerFight(true, false);
            StoreCharactersFunc();
            PlayerPrefs.SetInt("LeaguePlayer", SwipeInt);
            PlayerPrefs.SetString("LeaguePlayerName",
    AvaibleCharacters[SwipeInt].GetComponent<CareerFighter>().Surname +
    AvaibleCharacters[SwipeInt].GetComponent<CareerFighter>().Name);
            PlayerPrefs.SetInt("PLAYOFFSPLAYER", SwipeInt);
        }
        else
        {
            PlayerPrefs.SetInt("LeaguePlayer", 1000);
            PlayerPrefs.SetInt("PLAYOFFSPLAYER", 1000);
            MyCharacterFunc();
        }
    }
    public void StoreCharactersFunc()
    {
        float Health = PlayerPrefs.GetFloat("Player1Health");
        float Power = PlayerPrefs.GetFloat("Player1Power");
        float Defense = PlayerPrefs.GetFloat("Player1Defense");
        float Stamina = PlayerPrefs.GetFloat("Player1Stamina");
        float Speed = PlayerPrefs.GetFloat("Player1Speed");
        // The boost is read per fighter under the Player1 surname followed by PermanentBoost, and
        // raises each stat by that percentage using float arithmetic.
        int PermanentBoost = PlayerPrefs.GetInt(PlayerPrefs.GetString("Player1Surname") + "PermanentBoost");
        Health = Health*(100 + PermanentBoost)/100;
        Power = Power * (100 + PermanentBoost) / 100;
        Defense = Defense * (100 + PermanentBoost) / 100;
        Stamina = Stamina * (100 + PermanentBoost) / 100;
        Speed = Speed * (100 + PermanentBoost) / 100;

        // Only this displayed total includes the boost, while YourFighter below receives the raw
        // stats. For stats summing 250 with a boost of 20, each stat is multiplied by 1.2 and the
        // text shows 300, rounded to a whole number.
        Player1TotalStrengthText.text = (Health + Power + Defense + Stamina + Speed).ToString("0.");

        Player1CountryTxt.text = PlayerPrefs.GetString("Player1CountryName");
        Player1NameTxt.text = PlayerPrefs.GetString("Player1Name") + " " +
                              PlayerPrefs.GetString("Player1Surname");
        Player1AgeTxt.text = "Age: " +
                              PlayerPrefs.GetString("Player1Age");
        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().Health =
            PlayerPrefs.GetFloat("Player1Health");
        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().Power =
            PlayerPrefs.GetFloat("Player1Power");
        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().Defense =
            PlayerPrefs.GetFloat("Player1Defense");
        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().Stamina =
            PlayerPrefs.GetFloat("Player1Stamina");
        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().Speed =
            PlayerPrefs.GetFloat("Player1Speed");

        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().CountryName =
            PlayerPrefs.GetString("Player1CountryName");
        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().Age =
            PlayerPrefs.GetString("Player1Age");
        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().ClothName =
            PlayerPrefs.GetString("Player1Cloth");

        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().SkinName =
    PlayerPrefs.GetString("Player1Skin");

        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().Height =
            PlayerPrefs.GetFloat("Player1Height");

        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().Fat =
            PlayerPrefs.GetFloat("Player1Fat");

        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().Muscle =
            PlayerPrefs.GetFloat("Player1Muscle");

        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().Slim =
            PlayerPrefs.GetFloat("Player1Slim");

        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().HairInt =
            PlayerPrefs.GetInt("Player1Hair");

        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().HairColorString =
    PlayerPrefs.GetString("Player1HairColor");

      GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().BeardInt =
    PlayerPrefs.GetInt("Player1Beard");

        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().MeshInt =
    PlayerPrefs.GetInt("Player1MeshInt");

        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().LongShortF =
    PlayerPrefs.GetFloat("Player1ShortLength");

        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().DefinitionInt =
       PlayerPrefs.GetInt("Player1Definition");


        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().Name =
    PlayerPrefs.GetString("Player1Name");

        GetComponent<LeagueScript>().YourFighter.GetComponent<CareerFighter>().Surname =
    PlayerPrefs.GetString("Player1Surname");


    // Stored as surname then name with no separator, matching the lookup in Start.
    PlayerPrefs.SetString("LeaguePlayerName", PlayerPrefs.GetString("Player1Surname") + PlayerPrefs.GetString("Player1Name")); 
        // Passes 101 here, where MyCharacterFunc passes 99.
        GetComponent<CreatePrefabPlayer>().CreatePlayerFunc(101, true, PlayerPrefs.GetString("Player1Name"));
    }
    public void MyCharacterFunc()
    {


        // The own character's keys mostly drop the Player1 prefix and differ in places such as
        // PlayerSurName, PlayerBeardColor, ShortLength and Normals, so they cannot simply be
        // swapped for the Player1 keys.
        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().Health =
            PlayerPrefs.GetFloat ("PlayerHealth");
        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().Power =
            PlayerPrefs.GetFloat ("PlayerPower");
        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().Defense =
            PlayerPrefs.GetFloat ("PlayerDefense");
        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().Stamina =
            PlayerPrefs.GetFloat ("PlayerStamina");
        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().Speed =
            PlayerPrefs.GetFloat ("PlayerSpeed");

        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().CountryName =
            PlayerPrefs.GetString ("CountryName");
        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().Age =
            PlayerPrefs.GetString ("PlayerAge");
        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().ClothName =
            PlayerPrefs.GetString ("PlayerCloth");

        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().SkinName =
            PlayerPrefs.GetString ("PlayerSkin");

        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().Height =
            PlayerPrefs.GetFloat ("PlayerHeight");

        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().Fat =
            PlayerPrefs.GetFloat ("PlayerFat");

        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().Muscle =
            PlayerPrefs.GetFloat ("PlayerMuscle");

        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().Slim =
            PlayerPrefs.GetFloat ("PlayerSlim");

        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().HairInt =
            PlayerPrefs.GetInt ("PlayerHair");

        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().HairColorString =
            PlayerPrefs.GetString ("PlayerHairColor");

        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().BeardInt =
            PlayerPrefs.GetInt ("PlayerBeardColor");

        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().MeshInt =
            PlayerPrefs.GetInt ("PlayerMeshInt");

        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().LongShortF =
            PlayerPrefs.GetFloat ("ShortLength");

        // PlayerPrefs.GetInt returns 0 for a missing key, so a missing or zero definition becomes
        // 1.
        int DefinitionInt = PlayerPrefs.GetInt("Normals");
        if (DefinitionInt == 0)
        {
            DefinitionInt = 1;
        }
        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().DefinitionInt =
           DefinitionInt;


        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().Name =
            PlayerPrefs.GetString ("PlayerName");

        GetComponent<LeagueScript> ().YourFighter.GetComponent<CareerFighter> ().Surname =
            PlayerPrefs.GetString ("PlayerSurName");

        PlayerPrefs.SetString ("LeaguePlayerName",
            PlayerPrefs.GetString ("PlayerSurName") + PlayerPrefs.GetString ("PlayerName")); 

        float Health = PlayerPrefs.GetFloat("PlayerHealth");
        float Power = PlayerPrefs.GetFloat("PlayerPower");
        float Defense = PlayerPrefs.GetFloat("PlayerDefense");
        float Stamina = PlayerPrefs.GetFloat("PlayerStamina");
        float Speed = PlayerPrefs.GetFloat("PlayerSpeed");
        Player1CountryTxt.text = PlayerPrefs.GetString("CountryName");
        Player1NameTxt.text = PlayerPrefs.GetString("PlayerName") + " " +
                              PlayerPrefs.GetString("PlayerSurName");
        Player1AgeTxt.text = "Age: " +
                              PlayerPrefs.GetString("PlayerAge");
        // Unlike StoreCharactersFunc, this total applies no permanent boost.
        Player1TotalStrengthText.text = (Health + Power + Defense + Stamina + Speed).ToString("0.");
        GetComponent<CreatePrefabPlayer>().CreatePlayerFunc(99, true, PlayerPrefs.GetString("PlayerName"));

    }

}
