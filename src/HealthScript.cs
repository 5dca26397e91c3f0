using UnityEngine;

public class HealthScript : MonoBehaviour {
    public float life;
    public float StartLife;
    public float energy;
    public float StartEnergy;
    public float MaxEnergyPool;
    public GameObject KOBarAll;
    public float KoLife;
    public float StartKOBarLife;
    public float CutTotalF;
    public bool PracticeBool;
    public bool SendKoOnce;

    public void GetLife(float amount, int reaction) { }
    public void GetEnergy(float amount) { }
    public void StromatchHit(float amount) { }
    public void StartKoBar(GameObject player) { }
    public void StartBackToFight() { }
    public void Restart() { }
}
