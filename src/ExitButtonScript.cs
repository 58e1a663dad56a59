using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExitButtonScript : MonoBehaviour
{
    public Animator anim;
    public GameObject panel;
    public GameObject titleText;
    public GameObject playButton;
    public GameObject exitButton;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Exits game when clicked
    public void quitGame()
    {
        StartCoroutine(exitGame());
    }

    /// <summary>
    /// Fades out and hides the title and buttons before quitting. Application.Quit does nothing in
    /// the editor.
    /// </summary>
    public IEnumerator exitGame()
    {
        anim.SetBool("Fade", true);
        titleText.GetComponent<Text>().gameObject.SetActive(false);
        // These objects need a Text component for the chained call to reach gameObject.
        playButton.GetComponent<Text>().gameObject.SetActive(false);
        exitButton.GetComponent<Text>().gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);
        Application.Quit();
    }

    
}
