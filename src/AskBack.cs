/*
 * Shows the question panel while pausing game time, and hides it again while restoring normal
 * time.
 */
using UnityEngine;

public class AskBack : MonoBehaviour {
    public GameObject QuestionBorder;

    public void QuestionBorderFunction()
    {
        QuestionBorder.SetActive(true);
        Time.timeScale = 0;
    }
    public void HideQuestionBorderFunc()
    {
        QuestionBorder.SetActive(false);
        Time.timeScale = 1;
    }
}
