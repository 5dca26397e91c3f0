using System.Collections.Generic;
using UnityEngine;

public class StandUpChallange : MonoBehaviour {
    public List<GameObject> EasyFighters;
    public List<GameObject> MediumFighters;
    public List<GameObject> HardFighters;
    public List<GameObject> LegendaryFighters;
}
