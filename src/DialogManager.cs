/*
 * Shows a dialog's title and first sentence, and closes the dialog panel through its animator
 * every 4.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogManager : MonoBehaviour {

    public Queue<string> sentances;
    public Text TitleText;
    public Text DiscripText;
    float time;
    bool isPlay;
	void Awake () 
    {
        sentances = new Queue<string>();
        time = 0.0f;
        isPlay = false;
	}
    public void StartConversation(DialogProperties dialog)
    {
        TitleText.text = dialog.Name;

        sentances.Clear();
        foreach(string sentance in dialog.sentances)
        {
            sentances.Enqueue(sentance);
        }

        // Dequeue throws if the dialog has no sentences.
        DiscripText.text = sentances.Dequeue();
    }
    void Update()
    {
        // The timer runs from Awake, whether a conversation has started or not.
        time += Time.deltaTime;
        if(time > 4.5f && !isPlay)
        {
            isPlay = true;
            GameObject dialogPanel = GameObject.FindGameObjectWithTag("DialogPanel");
            dialogPanel.GetComponent<Animator>().SetBool("DOpen",false);
            dialogPanel.GetComponent<Animator>().SetBool("DClose",true);
            time = 0.0f;
            // isPlay is cleared right away, so the close repeats on every 4.5 second cycle.
            isPlay = false;
        }
    }
}
