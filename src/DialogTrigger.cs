/*
 * Waits one second, then shows the panel and passes its dialog to the first DialogManager found.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogTrigger : MonoBehaviour {


    public GameObject panel;
    public DialogProperties dialog;
    Animator anim;
    BoxCollider box;
    void Start()
    {
        StartCoroutine(WaitDialog());
    }
    IEnumerator WaitDialog()
    {
        // The delay gives other scripts' Start, such as the mission setup that rewrites
        // sentances[0], time to change the text before it is shown.
        yield return new WaitForSeconds(1.0F);
        panel.SetActive(true);
        FindObjectOfType<DialogManager>().StartConversation(dialog);
        StopCoroutine(WaitDialog());
    }
}
