/*
 * Drives the body blend shapes from slider values. Start applies the saved BodyFat, BodyMuscle and
 * BodySlim. Each slider handler multiplies its value by 100, sets that blend shape and saves it
 * under the same key, so CreatePrefabPlayer's own-player build shows the same body. FatSlider also
 * swaps the body normal map as fat crosses 50.
 */
using UnityEngine;

public class CustomBodyMorph : MonoBehaviour
{
    public GameObject PlayerMesh;

    void Start()
    {
        PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(5, PlayerPrefs.GetFloat("BodyFat"));
        PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(6, PlayerPrefs.GetFloat("BodyMuscle"));
        PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(7, PlayerPrefs.GetFloat("BodySlim"));
    }

    public void FatSlider(float FatFloat)
    {
        PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(5, FatFloat*100f);
        PlayerPrefs.SetFloat("BodyFat", FatFloat * 100f);

        // Example: a slider value of 0.6 gives 60, which loads BodyNormal4; 0.5 gives exactly 50
        // and keeps the saved definition map.
        if (FatFloat * 100f > 50f)
        {
            Texture LoadBodyNormal = Resources.Load("Normals/BodyNormal" + 4) as Texture;
            PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture("_NormalMap", LoadBodyNormal);
        }
        else
        {
            // A missing or zero Normals key falls back to BodyNormal1, as in CreatePrefabPlayer.
            int NormalsInt = PlayerPrefs.GetInt("Normals");
            if (NormalsInt == 0)
            {
                NormalsInt = 1;
            }
            Texture LoadBodyNormal = Resources.Load("Normals/BodyNormal" + NormalsInt) as Texture;
            PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture("_NormalMap", LoadBodyNormal);
        }
        
    }
    public void MuscleSlider(float MuscleFloat)
    {
        // Shape 6 is muscle; the stored value matches the weight just applied.
        PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(6, MuscleFloat*100f);
        PlayerPrefs.SetFloat("BodyMuscle", MuscleFloat * 100f);
    }
    public void SlimSlider(float SlimFloat)
    {
        // Shape 7 is slim, saved under BodySlim for the next Start.
        PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(7, SlimFloat*100f);
        PlayerPrefs.SetFloat("BodySlim", SlimFloat * 100f);
    }

}
