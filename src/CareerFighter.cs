using UnityEngine;

/// <summary>
/// One fighter of a roster, with its data as the scene holds it. StartCareerFight writes the data into
/// the saved keys the screens and the fight read: the Player1 set for the player's side, the Enemy
/// set for the opponent. The beard takes the hair colour.
/// </summary>
public class CareerFighter : MonoBehaviour {
    public string Name;
    public string Surname;
    public string CountryName;
    public string Age;
    public float Health;
    public float Power;
    public float Defense;
    public float Stamina;
    public float Speed;
    public string ClothName;
    public string SkinName;
    public float Height;
    public float Fat;
    public float Muscle;
    public float Slim;
    public int HairInt;
    public string HairColorString;
    public int BeardInt;
    public int MeshInt;
    public float LongShortF;
    public int DefinitionInt;

    public void StartCareerFight(bool asPlayer1, bool asEnemy)
    {
        if (asPlayer1)
        {
            SaveAs("Player1");
        }
        if (asEnemy)
        {
            SaveAs("Enemy");
        }
    }

    void SaveAs(string side)
    {
        PlayerPrefs.SetString(side + "Name", Name);
        PlayerPrefs.SetString(side + "Surname", Surname);
        PlayerPrefs.SetString(side + "CountryName", CountryName);
        PlayerPrefs.SetString(side + "Age", Age);
        PlayerPrefs.SetFloat(side + "Health", Health);
        PlayerPrefs.SetFloat(side + "Power", Power);
        PlayerPrefs.SetFloat(side + "Defense", Defense);
        PlayerPrefs.SetFloat(side + "Stamina", Stamina);
        PlayerPrefs.SetFloat(side + "Speed", Speed);
        PlayerPrefs.SetString(side + "Cloth", ClothName);
        PlayerPrefs.SetString(side + "Skin", SkinName);
        PlayerPrefs.SetFloat(side + "Height", Height);
        PlayerPrefs.SetFloat(side + "Fat", Fat);
        PlayerPrefs.SetFloat(side + "Muscle", Muscle);
        PlayerPrefs.SetFloat(side + "Slim", Slim);
        PlayerPrefs.SetInt(side + "Hair", HairInt);
        PlayerPrefs.SetString(side + "HairColor", HairColorString);
        PlayerPrefs.SetInt(side + "Beard", BeardInt);
        PlayerPrefs.SetString(side + "BeardColor", HairColorString);
        PlayerPrefs.SetInt(side + "MeshInt", MeshInt);
        PlayerPrefs.SetFloat(side + "ShortLength", LongShortF);
        PlayerPrefs.SetInt(side + "Definition", DefinitionInt);
    }
}
