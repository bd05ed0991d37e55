using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class UITextTypeWriter : MonoBehaviour
{
    private Text txt;
    private string story;

    private void Awake()
    {
        txt = GetComponent<Text>();
        // Captures the text set in the editor, then clears it so typing starts from empty.
        story = txt.text;
        txt.text = string.Empty;

        StartCoroutine("PlayText");
    }

	IEnumerator PlayText()
    {
        foreach(char c in story)
        {
			txt.text += c;
            // One character per 0.1 s, so 20 characters take about 2 seconds.
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void ChangeNames()
    {
        // A new run starts from empty, and a run still typing is stopped first.
        StopCoroutine("PlayText");
        txt.text = string.Empty;
        StartCoroutine("PlayText");
    }
}
