/*
 * Sets up the fight scene once at start by reading the stored "LastScene" value from PlayerPrefs.
 * Depending on that value, it activates one arena object, destroys the other arena objects, picks
 * the sound object and swaps the texture on RingMaterial. Ring textures are loaded from Resources
 * paths under "Ring/", chosen either at random or from stored stage values. The scene checks are
 * separate if statements, so the sound handling in the first if/else runs before the later arena
 * branches and adds to them.
 */
using UnityEngine;

public class ArenaScript : MonoBehaviour {
    public GameObject GYMArenaGO;
    public GameObject SmallArenaGO;
    public GameObject MediumArenaGO;
    public GameObject BigArenaGO;
    public GameObject ChallangeRingGO;
    public Material RingMaterial;
    public Material BloodRingMaterial;
    public GameObject GymSoundGO;
    public GameObject NormalSoundGO;
    public GameObject CoachP1;
    public GameObject CoachP2;

    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, and no branch below handles 0, so in
        // that case only the sound setup in the else branch happens before the component disables
        // itself.
        int lastScene = PlayerPrefs.GetInt("LastScene");
        if (lastScene == 10)
        {
            // Arena values 0 to 3 each keep one arena. Any other value keeps every arena object
            // and leaves both sound objects untouched, but ChallangeRingGO is still destroyed
            // below.
            int arena = PlayerPrefs.GetInt("Arena");
            Debug.Log("Arena INt : " + arena.ToString());
            if (arena == 0)
            {
                // The gym arena uses the gym sound, while arenas 1 to 3 below use the normal sound
                // instead.
                GYMArenaGO.SetActive(true);
                Destroy(SmallArenaGO);
                Destroy(BigArenaGO);
                Destroy(MediumArenaGO);
                GymSoundGO.SetActive(true);
                Destroy(NormalSoundGO);
                // Random.Range with int bounds excludes the upper bound, so this yields 0 or 1,
                // picking Ring1 or Ring2 with equal chance.
                int gymRoll = Random.Range(0, 2);
                if (gymRoll == 0)
                {
                    RingMaterial.mainTexture = Resources.Load("Ring/Ring1") as Texture;
                }
                if (gymRoll == 1)
                {
                    RingMaterial.mainTexture = Resources.Load("Ring/Ring2") as Texture;
                }
            }
            if (arena == 1)
            {
                SmallArenaGO.SetActive(true);
                Destroy(GYMArenaGO);
                Destroy(BigArenaGO);
                Destroy(MediumArenaGO);
                NormalSoundGO.SetActive(true);
                Destroy(GymSoundGO);
                int smallRoll = Random.Range(0, 2);
                if (smallRoll == 0)
                {
                    RingMaterial.mainTexture = Resources.Load("Ring/Ring1") as Texture;
                }
                if (smallRoll == 1)
                {
                    RingMaterial.mainTexture = Resources.Load("Ring/Ring2") as Texture;
                }
            }
            if (arena == 2)
            {
                MediumArenaGO.SetActive(true);
                Destroy(GYMArenaGO);
                Destroy(SmallArenaGO);
                Destroy(BigArenaGO);
                NormalSoundGO.SetActive(true);
                Destroy(GymSoundGO);
                // Range(0, 3) yields 0, 1 or 2, so the medium arena can also get Ring3.
                int mediumRoll = Random.Range(0, 3);
                if (mediumRoll == 0)
                {
                    RingMaterial.mainTexture = Resources.Load("Ring/Ring1") as Texture;
                }
                if (mediumRoll == 1)
                {
                    RingMaterial.mainTexture = Resources.Load("Ring/Ring2") as Texture;
                }
                if (mediumRoll == 2)
                {
                    RingMaterial.mainTexture = Resources.Load("Ring/Ring3") as Texture;
                }
            }
            if (arena == 3)
            {
                BigArenaGO.SetActive(true);
                Destroy(GYMArenaGO);
                Destroy(SmallArenaGO);
                Destroy(MediumArenaGO);
                NormalSoundGO.SetActive(true);
                Destroy(GymSoundGO);
                // This yields 0, 1 or 2, which map to Ring2, Ring3 or Ring4, so the big arena gets
                // no Ring1 here.
                int bigRoll = Random.Range(0, 3);
                if (bigRoll == 0)
                {
                    RingMaterial.mainTexture = Resources.Load("Ring/Ring2") as Texture;
                }
                if (bigRoll == 1)
                {
                    RingMaterial.mainTexture = Resources.Load("Ring/Ring3") as Texture;
                }
                if (bigRoll == 2)
                {
                    RingMaterial.mainTexture = Resources.Load("Ring/Ring4") as Texture;
                }
                if (bigRoll == 3)
                {
                    RingMaterial.mainTexture = Resources.Load("Ring/Ring4") as Texture;
                }
            }
            Destroy(ChallangeRingGO);
        }
        else
        {
            // Runs for every scene value other than 10, including 1, 2, 15, 16 and 50 below, so
            // those scenes get the normal sound. The null check skips activation if NormalSoundGO
            // is unassigned or already destroyed.
            if (NormalSoundGO)
            {
                NormalSoundGO.SetActive(true);
            }
            Destroy(GymSoundGO);
        }
        // Scene 1 shows the big arena with a random Ring1, Ring2 or Ring3 texture.
        if (lastScene == 1)
        {
            BigArenaGO.SetActive(true);
            Destroy(GYMArenaGO);
            Destroy(SmallArenaGO);
            Destroy(MediumArenaGO);
            Destroy(ChallangeRingGO);
            int ringRoll = Random.Range(0, 3);
            if (ringRoll == 0)
            {
                RingMaterial.mainTexture = Resources.Load("Ring/Ring1") as Texture;
            }
            if (ringRoll == 1)
            {
                RingMaterial.mainTexture = Resources.Load("Ring/Ring2") as Texture;
            }
            if (ringRoll == 2)
            {
                RingMaterial.mainTexture = Resources.Load("Ring/Ring3") as Texture;
            }
        }
        if (lastScene == 2)
        {
            int tournamentStage = PlayerPrefs.GetInt("TournamentStage");
            Debug.Log("TOURNAMENT STAGE: " + tournamentStage.ToString());
            // A stage of 0 or below, which includes a missing key, gives the small arena with
            // Ring1. Stage 1 gives the medium arena with Ring2, and 2 or above gives the big arena
            // with Ring3.
            if (tournamentStage <= 0)
            {
                SmallArenaGO.SetActive(true);
                Destroy(GYMArenaGO);
                Destroy(BigArenaGO);
                Destroy(MediumArenaGO);
                RingMaterial.mainTexture = Resources.Load("Ring/Ring1") as Texture;
            }
            if (tournamentStage == 1)
            {
                MediumArenaGO.SetActive(true);
                Destroy(GYMArenaGO);
                Destroy(BigArenaGO);
                Destroy(SmallArenaGO);
                RingMaterial.mainTexture = Resources.Load("Ring/Ring2") as Texture;
            }
            if (tournamentStage >= 2)
            {
                Destroy(SmallArenaGO);
                BigArenaGO.SetActive(true);
                Destroy(GYMArenaGO);
                Destroy(MediumArenaGO);
                RingMaterial.mainTexture = Resources.Load("Ring/Ring3") as Texture;
            }
            Destroy(ChallangeRingGO);
        }
        if (lastScene == 15)
        {
            BigArenaGO.SetActive(true);
            Destroy(SmallArenaGO);
            Destroy(MediumArenaGO);
            Destroy(GYMArenaGO);
            Destroy(ChallangeRingGO);
            // The roll is 1 to 2999, and dividing by 1000 and truncating gives ringIndex 0, 1 or
            // 2. For example, roll 1500 gives 1.5 and index 1, which sets Ring1 and then Ring2,
            // leaving Ring2. Index 0 gives Ring1 and index 2 gives Ring3.
            int roll = Random.Range(1, 3000);
            float ringValue = roll / 1000f;
            int ringIndex = (int)ringValue;
            if (ringIndex <= 1)
            {
                RingMaterial.mainTexture = Resources.Load("Ring/Ring1") as Texture;
            }
            if (ringIndex == 1)
            {
                RingMaterial.mainTexture = Resources.Load("Ring/Ring2") as Texture;
            }
            if (ringIndex >= 2)
            {
                RingMaterial.mainTexture = Resources.Load("Ring/Ring3") as Texture;
            }
        }
        if (lastScene == 16)
        {
            BigArenaGO.SetActive(true);
            Destroy(SmallArenaGO);
            Destroy(MediumArenaGO);
            Destroy(GYMArenaGO);
            Destroy(ChallangeRingGO);
            // The stored stage is read again for each check. Stages 2 and 3 both give Ring3, and
            // any other value leaves the material's current texture unchanged.
            if (PlayerPrefs.GetInt("PlayOFFStage") == 0)
            {
                RingMaterial.mainTexture = Resources.Load("Ring/Ring1") as Texture;
            }
            if (PlayerPrefs.GetInt("PlayOFFStage") == 1)
            {
                RingMaterial.mainTexture = Resources.Load("Ring/Ring2") as Texture;
            }
            if (PlayerPrefs.GetInt("PlayOFFStage") == 2)
            {
                RingMaterial.mainTexture = Resources.Load("Ring/Ring3") as Texture;
            }
            if (PlayerPrefs.GetInt("PlayOFFStage") == 3)
            {
                RingMaterial.mainTexture = Resources.Load("Ring/Ring3") as Texture;
            }
        }
        // Scene 50 shows the gym arena with Ring0, and ChallangeRingGO is not destroyed in this
        // branch.
        if (lastScene == 50)
        {
            Debug.Log("SHOW GYM ARENA");
            GYMArenaGO.SetActive(true);
            Destroy(SmallArenaGO);
            Destroy(MediumArenaGO);
            Destroy(BigArenaGO);
            RingMaterial.mainTexture = Resources.Load("Ring/Ring0") as Texture;
        }
        // Turns this component off once the arena, sound and ring have been set up.
        GetComponent<ArenaScript>().enabled = false;
    }
}
