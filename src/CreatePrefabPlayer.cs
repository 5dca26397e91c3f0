/*
 * Dresses a character model from values saved in PlayerPrefs. CreatePlayerFunc picks the source by
 * code: 101 reads "Player1…" keys onto player one, 100 reads "Enemy…" keys onto player two, and 99
 * reads the player's own customization keys onto player one. Each case applies clothing, tattoo,
 * normal map, skin, hair, beard and three body blend shapes, and does nothing if Player1Bool names
 * the other side. Hair and beard colors pass through shared fields: set ColorSwitchString, call
 * ColorSwitchFunc, then read HairColorSetup, so these steps must run in that order. With
 * YourPlayerOnStart set, Start builds the player's own character.
 */
using UnityEngine;

public class CreatePrefabPlayer : MonoBehaviour
{
    /// <summary>
    /// Index 3 is the normal map used for any body whose fat value is 50 or more.
    /// </summary>
    public Texture[] NormalTextures;

    public string[] PlayerNamesList;
    public float[] PowerF;

    /// <summary>
    /// Hair and beard arrays are indexed directly by the saved style number. Index 0 means none,
    /// and entries may be null because the hide loops skip nulls.
    /// </summary>
    public GameObject[] Player1Hair;
    public GameObject[] Player2Hair;
    public GameObject[] Player1Beard;
    public GameObject[] Player2Beard;

    public GameObject PLayer1Mesh;
    public GameObject PLayer2Mesh;

    public GameObject Player1, Player2;

    private int Player1Selected, Player2Selected;

    /// <summary>
    /// When set, case 99 still hides all hair and beard but does not show the chosen ones or apply
    /// the body shape.
    /// </summary>
    public bool TrainingBool;

    public bool YourPlayerOnStart;

    private int ColorSwitchInt;
    /// <summary>
    /// Input to ColorSwitchFunc, as a digit string "1" to "10" or a color name.
    /// </summary>
    private string ColorSwitchString;
    /// <summary>
    /// Output of ColorSwitchFunc, read right after each call to tint hair or beard material 0.
    /// </summary>
    private Color HairColorSetup;

    void Start()
    {
        if (YourPlayerOnStart)
        {
            // Builds the player's own character on player one; the name argument is empty here.
            CreatePlayerFunc(99, true, "");
        }
     }



    public void CreatePlayerFunc(int CreatePlayerInt, bool Player1Bool, string PlayerName)
    {
        // Every case assumes mesh material 0 is clothing and material 1 is the body (tattoo
        // overlay, normal map, skin).
        switch (CreatePlayerInt)
        {
            // Off Line
            case 101:
                 if (Player1Bool)
            {
                string ClothNameP1 = PlayerPrefs.GetString("Player1Cloth");
                // Resources.Load returns null when no asset matches, so an unknown saved name
                // leaves the slot without a texture.
                Texture LoadPlayer1Cloths = Resources.Load("Cloth/" + ClothNameP1) as Texture;
                PLayer1Mesh.GetComponent<Renderer>().materials[0].SetTexture("_MainTex", LoadPlayer1Cloths);
                
                // A lean body uses a saved definition normal map, with 0 treated as 1; a heavy one
                // uses NormalTextures[3]. Example: fat 30 and definition 0 load BodyNormal1, while
                // fat 60 uses NormalTextures[3].
                if (PlayerPrefs.GetFloat("Player1Fat") < 50)
                {
                    int DefinitionInt = PlayerPrefs.GetInt("Player1Definition");
                    if (DefinitionInt == 0)
                    {
                        DefinitionInt = 1;
                    }
                    Texture LoadBodyNormal = Resources.Load("Normals/BodyNormal" + DefinitionInt) as Texture;
                    PLayer1Mesh.GetComponent<Renderer>().materials[1].SetTexture("_NormalMap", LoadBodyNormal);
                }
                else
                {
                    PLayer1Mesh.GetComponent<Renderer>().materials[1].SetTexture("_NormalMap", NormalTextures[3]);
                }

                // The offline player-one build always uses Tattoo0 rather than a saved tattoo.
                Texture LoadTattooP1 = Resources.Load("Tattoos/Tattoo0") as Texture;
                PLayer1Mesh.GetComponent<Renderer>().materials[1].SetTexture("_Overlay2", LoadTattooP1);
                PLayer1Mesh.GetComponent<Renderer>().materials[1].SetTexture("_DiffuseBase", Resources.Load("Skins/" + PlayerPrefs.GetString("Player1Skin")) as Texture);

                // The saved color here is a string, so either a name such as "red" or a digit
                // string matches in ColorSwitchFunc.
                ColorSwitchString = PlayerPrefs.GetString("Player1HairColor");
                ColorSwitchFunc();

                // Everything is hidden first so only the selected hair and beard end up visible.
                for (int i = 0; i < Player1Hair.Length; i++)
                {
                    if (Player1Hair[i] != null)
                    {
                        Player1Hair[i].SetActive(false);
                    }
                }
                for (int i = 0; i < Player1Beard.Length; i++)
                {
                    if (Player1Beard[i] != null)
                    {
                        Player1Beard[i].SetActive(false);
                    }
                }

                // A nonzero saved style must be a valid, non-null index into Player1Hair, or the
                // lookup throws.
                if (PlayerPrefs.GetInt("Player1Hair") != 0)
                    {
                        Player1Hair[PlayerPrefs.GetInt("Player1Hair")].SetActive(true);
                        Debug.Log("HAIR ENEMY: " + PlayerPrefs.GetInt("PlayerHair"));
                        Player1Hair[PlayerPrefs.GetInt("Player1Hair")].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
                    }
                
                
                
                // Blend shape 5 is fat, 6 muscle and 7 slim, the same indices CustomBodyMorph and
                // PlayerBody use.
                PLayer1Mesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(5, PlayerPrefs.GetFloat("Player1Fat"));
                PLayer1Mesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(6, PlayerPrefs.GetFloat("Player1Muscle"));
                PLayer1Mesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(7, PlayerPrefs.GetFloat("Player1Slim"));

                // The hair has already been tinted by this point, so reusing HairColorSetup for
                // the beard color does not change it.
                if (PlayerPrefs.GetInt("Player1Beard") != 0)
                    {
                        Player1Beard[PlayerPrefs.GetInt("Player1Beard")].SetActive(true);

                        ColorSwitchString = PlayerPrefs.GetString("Player1BeardColor");
                        ColorSwitchFunc();
                        Player1Beard[PlayerPrefs.GetInt("Player1Beard")].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
                    }
            }
            break;

                
            // NPC
            case 100:
                 // Code 100 only builds the opponent, so it runs only when Player1Bool is false.
                 if (!Player1Bool)
            {
                Texture LoadTattooP2 = Resources.Load("Tattoos/Tattoo0") as Texture;
                PLayer2Mesh.GetComponent<Renderer>().materials[1].SetTexture("_Overlay2", LoadTattooP2);
           
                string ClothNameP2 = PlayerPrefs.GetString("EnemyCloth");
                Texture LoadPlayer2Cloths = Resources.Load("Cloth/" + ClothNameP2) as Texture;
                PLayer2Mesh.GetComponent<Renderer>().materials[0].SetTexture("_MainTex", LoadPlayer2Cloths);

                if (PlayerPrefs.GetFloat("EnemyFat") < 50)
                {
                    int DefinitionInt = PlayerPrefs.GetInt("EnemyDefinition");
                    if (DefinitionInt == 0)
                    {
                        DefinitionInt = 1;
                    }
                    Texture LoadBodyNormal = Resources.Load("Normals/BodyNormal" + DefinitionInt) as Texture;
                    PLayer2Mesh.GetComponent<Renderer>().materials[1].SetTexture("_NormalMap", LoadBodyNormal);
                }
                else
                {
                    PLayer2Mesh.GetComponent<Renderer>().materials[1].SetTexture("_NormalMap", NormalTextures[3]);
                }

                PLayer2Mesh.GetComponent<Renderer>().materials[1].SetTexture("_DiffuseBase", Resources.Load("Skins/" + PlayerPrefs.GetString("EnemySkin")) as Texture);

                // The color is computed here and applied to the hair further down, after the hide
                // loops.
                ColorSwitchString = PlayerPrefs.GetString("EnemyHairColor");
                ColorSwitchFunc();

                for (int i = 0; i < Player2Hair.Length; i++)
                {
                    if (Player2Hair[i] != null)
                    {
                        Player2Hair[i].SetActive(false);
                    }
                }

                for (int i = 0; i < Player2Beard.Length; i++)
                {
                    if (Player2Beard[i] != null)
                    {
                        Player2Beard[i].SetActive(false);
                    }
                }




                
                // As with player one, 0 means no hair, and any other value must index a non-null
                // entry of Player2Hair.
                if (PlayerPrefs.GetInt("EnemyHair") != 0)
                    {
                        Player2Hair[PlayerPrefs.GetInt("EnemyHair")].SetActive(true);
                        Debug.Log("HAIR ENEMY: " + PlayerPrefs.GetInt("EnemyHair"));
                        Player2Hair[PlayerPrefs.GetInt("EnemyHair")].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
                    }
                

                PLayer2Mesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(5, PlayerPrefs.GetFloat("EnemyFat"));
                PLayer2Mesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(6, PlayerPrefs.GetFloat("EnemyMuscle"));
                PLayer2Mesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(7, PlayerPrefs.GetFloat("EnemySlim"));

                if (PlayerPrefs.GetInt("EnemyBeard") != 0)
                    {
                        Player2Beard[PlayerPrefs.GetInt("EnemyBeard")].SetActive(true);

                        ColorSwitchString = PlayerPrefs.GetString("EnemyBeardColor");
                        ColorSwitchFunc();
                        Player2Beard[PlayerPrefs.GetInt("EnemyBeard")].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
                    }
            }
            break;

            //  Your Player
            case 99:
                     // Code 99 reads the player's own keys (Tattoos, Cloth, BodyFat, Normals,
                     // Skins, HairStyle and so on) rather than the "Player1…" keys.
                     if (Player1Bool)
            {

                    // A missing Tattoos key reads as 0, so Tattoo0 loads.
                    int TattooInt = PlayerPrefs.GetInt("Tattoos");
                    Texture LoadTattooP1 = Resources.Load("Tattoos/Tattoo" + TattooInt) as Texture;
                PLayer1Mesh.GetComponent<Renderer>().materials[1].SetTexture("_Overlay2", LoadTattooP1);

                    // When no clothing has been saved, Cloth1 is written back to the key, so later
                    // reads see the same choice.
                    if (PlayerPrefs.GetString("Cloth") == "")
                    {
                        PlayerPrefs.SetString("Cloth", "Cloth1");
                    }
                    string ClothName = PlayerPrefs.GetString("Cloth");
                    Texture LoadCloths = Resources.Load("Cloth/" + ClothName) as Texture;
                PLayer1Mesh.GetComponent<Renderer>().materials[0].SetTexture("_MainTex", LoadCloths);
                                
                    // Same lean/heavy split as the other cases, driven by BodyFat and Normals.
                    if (PlayerPrefs.GetFloat("BodyFat") < 50)
                    {
                        int NormalsInt = PlayerPrefs.GetInt("Normals");
                        if (NormalsInt == 0)
                        {
                            NormalsInt = 1;
                        }
                        Texture LoadBodyNormal = Resources.Load("Normals/BodyNormal" + NormalsInt) as Texture;
                        PLayer1Mesh.GetComponent<Renderer>().materials[1].SetTexture("_NormalMap", LoadBodyNormal);
                    }
                    else
                    {
                        PLayer1Mesh.GetComponent<Renderer>().materials[1].SetTexture("_NormalMap", NormalTextures[3]);
                    }

                    // The skin asset name is built from an integer ("Skin" plus the number),
                    // unlike the saved skin names the other cases use.
                    PLayer1Mesh.GetComponent<Renderer>().materials[1].SetTexture("_DiffuseBase", Resources.Load("Skins/Skin" + PlayerPrefs.GetInt("Skins")) as Texture);
                
                
                
                
                
                
                
                for (int i = 0; i < Player1Hair.Length; i++)
                {
                    if (Player1Hair[i] != null)
                    {
                        Player1Hair[i].SetActive(false);
                    }
                }
                for (int i = 0; i < Player1Beard.Length; i++)
                {
                    if (Player1Beard[i] != null)
                    {
                        Player1Beard[i].SetActive(false);
                    }
                }
                
                    if (!TrainingBool)
                    {
                        if (PlayerPrefs.GetInt("HairStyle") != 0)
                        {
                            Player1Hair[PlayerPrefs.GetInt("HairStyle")].SetActive(true);

                            // HairColor is saved as an int and converted to text so it hits the
                            // digit cases. A value of 0 falls through to the default and leaves
                            // the last color in place.
                            ColorSwitchString = PlayerPrefs.GetInt("HairColor").ToString();
                            ColorSwitchFunc();

                            Player1Hair[PlayerPrefs.GetInt("HairStyle")].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
                        }



                        Debug.Log("MY HAIR: " + PlayerPrefs.GetInt("HairColor"));

                        PLayer1Mesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(5, PlayerPrefs.GetFloat("BodyFat"));
                        PLayer1Mesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(6, PlayerPrefs.GetFloat("BodyMuscle"));
                        PLayer1Mesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(7, PlayerPrefs.GetFloat("BodySlim"));
                    
                        if (PlayerPrefs.GetInt("BeardStyle") != 0)
                        {
                            Player1Beard[PlayerPrefs.GetInt("BeardStyle")].SetActive(true);

                            // The beard color comes from its own key and overwrites
                            // HairColorSetup, after the hair has been tinted.
                            ColorSwitchString = PlayerPrefs.GetInt("BeardColor").ToString();
                            ColorSwitchFunc();
                            Player1Beard[PlayerPrefs.GetInt("BeardStyle")].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
                        }
                    }
            }
            break;
            // Any other code only prints a message and changes nothing.
            default:
            MonoBehaviour.print("Incorrect Int!");
            break;
        }
        
    }

    /// <summary>
    /// Applies the three body blend shapes to the chosen side. The parameters come as muscle, fat,
    /// slim but go to shapes 6, 5 and 7 respectively.
    /// </summary>
    private void PlayerBody(bool Player1Bool, float muscle, float fat, float slim)
    {
        if (Player1Bool)
        {
               
            PLayer1Mesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(5, fat);
            PLayer1Mesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(6, muscle);
            PLayer1Mesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(7, slim);
        }
        else
        {
            PLayer2Mesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(5, fat);
            PLayer2Mesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(6, muscle);
            PLayer2Mesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(7, slim);
        }
}

    /// <summary>
    /// Maps ColorSwitchString to HairColorSetup, with digits "1" to "10" and the matching names
    /// giving the same colors. An unknown string only prints a message and leaves the previous
    /// color unchanged.
    /// </summary>
    public void ColorSwitchFunc()
    {

        switch (ColorSwitchString)
        {
            case "10":
                Debug.Log("Green");
                HairColorSetup = Color.green;
                break;

            case "9":
                Debug.Log("Blue");
                HairColorSetup = Color.blue;
                break;

            case "8":
                Debug.Log("VIOLETTE");
                // Violet is given directly as 0–1 channel values; most other cases divide 0–255
                // values by 255.
                HairColorSetup = new Color(0.658f, 0f, 0.75f, 1f);
                break;

            case "7":
                Debug.Log("Gray");
                HairColorSetup = new Color(182f / 255f, 182f / 255f, 182f / 255f, 1f);
                break;

            case "6":
                Debug.Log("Orange");
                HairColorSetup = new Color(1f, 120f / 255f, 69f / 255f, 1f);
                break;

            case "5":
                Debug.Log("Red");
                HairColorSetup = new Color(199f / 255f, 0f / 255f, 0f / 255f, 1f);
                break;

            case "4":
                Debug.Log("Black");
                HairColorSetup = Color.black;
                break;

            case "3":
                Debug.Log("Brown");
                // The three-argument Color constructor sets alpha to 1, matching the name case
                // below that passes 1 explicitly.
                HairColorSetup = new Color(49f / 255f, 37f / 255f, 28f / 255f);
                break;

            case "2":
                Debug.Log("Blonde medium");
                HairColorSetup = new Color(171f / 255f, 144f / 255f, 95f / 255f);
                break;

            case "1":
                Debug.Log("Blonde light");
                HairColorSetup = new Color(255f / 255f, 233f / 255f, 169f / 255f, 1f);
                break;

            // The named cases repeat the digit cases for color keys saved as text.
            case "green":
                Debug.Log("Green");
                HairColorSetup = Color.green;
                break;

            case "blue":
                Debug.Log("Blue");
                HairColorSetup = Color.blue;
                break;

            case "violette":
                Debug.Log("VIOLETTE");
                HairColorSetup = new Color(0.658f, 0f, 0.75f, 1f);
                break;

            case "gray":
                Debug.Log("Gray");
                HairColorSetup = new Color(182f / 255f, 182f / 255f, 182f / 255f, 1f);
                break;

            case "orange":
                Debug.Log("Orange");
                HairColorSetup = new Color(1f, 120f / 255f, 69f / 255f, 1f);
                break;

            case "red":
                Debug.Log("Red");
                HairColorSetup = new Color(199f / 255f, 0f / 255f, 0f / 255f, 1f);
                break;

            case "black":
                Debug.Log("Black");
                HairColorSetup = Color.black;
                break;

            case "brown":
                Debug.Log("Brown");
                HairColorSetup = new Color(49f / 255f, 37f / 255f, 28f / 255f, 1f);
                break;

            case "blondmedium":
                Debug.Log("Blonde medium");
                HairColorSetup = new Color(171f / 255f, 144f / 255f, 95f / 255f, 1f);
                break;

            case "blondlight":
                Debug.Log("Blonde light");
                HairColorSetup = new Color(255f / 255f, 233f / 255f, 169f / 255f, 1f);
                break;

            default:
                MonoBehaviour.print("Incorrect RandomHit Int!");
                break;
        }


    }
}
