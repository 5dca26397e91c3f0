using UnityEngine;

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

    public void StartCareerFight(bool asPlayer1, bool asEnemy) { }
}
