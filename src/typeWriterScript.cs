/*
 * Reveals the main menu. One second after Start, the play and exit buttons and the menu text are
 * activated, and the title is typed out one letter every 0.08 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class typeWriterScript : MonoBehaviour
{
    public GameObject menuText;
    public GameObject playButton;
    public GameObject exitButton;
    private string[] titleText = {
       "lost in myself"
    };

    int currentlyDisplayingText = 0;

    //Animates game menu
    void Start()
    {
       StartCoroutine(displayButtons());
    }

    void Update()
    {
      
    }

    //After 1 second display all buttons and item on screen
    public IEnumerator displayButtons()
    {
        yield return new WaitForSeconds(1f);
        playButton.gameObject.SetActive(true);
        exitButton.gameObject.SetActive(true);
        menuText.gameObject.SetActive(true);
        StartCoroutine(AnimateText());
    }

    //Animate the text
    IEnumerator AnimateText(){
        // The bound includes Length, so the last Substring is the whole title. "lost in myself"
        // has 14 letters, which gives 15 steps over about 1.2 seconds.
        for(int i = 0; i < titleText[currentlyDisplayingText].Length + 1; i++){
            menuText.GetComponent<Text>().text = titleText[currentlyDisplayingText].Substring(0, i);
            yield return new WaitForSeconds(0.08f);
        }
    }

    
}
