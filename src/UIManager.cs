/*
 * Every frame, shows GameManager.targetWord, the sentence to type, in playerText; it is empty once
 * the round ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    string passedSentence;
    [SerializeField]
    private Text playerText;

    Text newText;

    int curSentences;

    void ReadSentence()
    {
        passedSentence = GameManager.targetWord;
    }

    // Update is called once per frame
    void Update ()
    {
        ReadSentence();
        playerText.text = passedSentence;
    }
}
