/*
 * Each frame, takes the segment at index GameManager.curWord from debateTopic, split on ':' and
 * tab, into newWords. The trailing ':' leaves an empty last segment, which GameManager treats as
 * the end of the round.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TextManager : MonoBehaviour
{
    public static string passedSentence;
    public static string newWords;

    public static void Main()
    {
        string[] items = GameManager.debateTopic.Split(new[] { ':', '\t'});
        foreach (string item in items)
        {
            if (item.Trim() != string.Empty)
            {
                newWords = items[GameManager.curWord];
            }
        }
    }

    // Use this for initialization
    void Start ()
    {
        Main();
    }
	
	// Update is called once per frame
	void Update ()
    {
        Main();
    }
}
