using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the spendable point count and shows it on this object's Text, which must exist; also
/// drives the tooltip panel and icon highlight.
/// </summary>
public class skillpoints : MonoBehaviour {
    public int Skillpoints;
    public GameObject tooltip;
    public GameObject tooltiptext;
    public GameObject tooltipupline;
    //to store the icon that is clicked
    public GameObject NewIconClicked;
 
    //to store the icon that was previously clicked
    public GameObject OldIconClicked;
 
    //to store the previous color
    private Color OldColor;

    // Use this for initialization
    void Start () {

    }

    void Update () {

    }

    //this method is called when the player clicks icon
    public void IconClicked (GameObject GoClicked)
    {    
        //to check if an icon is already clicked and stored
        if (NewIconClicked)
        {
            // The previous icon gets its saved colour back before the new one is stored, so only
            // one icon stays green at a time.
            OldIconClicked = NewIconClicked;
         
            //to set the color of old icon clicked back to its previous color
            OldIconClicked.GetComponent<Image>().color = OldColor;
        }  
 
        NewIconClicked = GoClicked;
         
        // The colour is saved before painting green; swapping these two lines would save green and
        // never restore the real colour.
        OldColor = GoClicked.GetComponent<Image>().color;
         
        GoClicked.GetComponent<Image>().color = Color.green;

    }

    public void skillbuttonclicked(string tooltiptextbutton){
        tooltip.GetComponent<Image> ().enabled = true;
        tooltiptext.GetComponent<Text> ().enabled = true;
        tooltiptext.GetComponent<Text> ().text = tooltiptextbutton;
        // The count label is refreshed here too, so it shows the current value even before any
        // point is spent.
        this.gameObject.GetComponent<Text> ().text = "Skillpoints: " + Skillpoints.ToString();
    }

    public void skillbuttonclicked2(string tooltiplinetext){
        tooltipupline.GetComponent<Text> ().enabled = true;
        tooltipupline.GetComponent<Text> ().text = tooltiplinetext;
    }

    public void RefreshSkillpoints(int buttoncounter){
        // No lower bound: a count larger than Skillpoints drives the total negative.
        Skillpoints -= buttoncounter;
        this.gameObject.GetComponent<Text> ().text = "Skillpoints: " + Skillpoints.ToString();
    }

}
