using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TextClick : MonoBehaviour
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

    //When player clicks on the print the scene will fade and it will load into the story scene
    public void onPlayClick(){
        StartCoroutine(sceneChange());
    }

    /// <summary>
    /// Fades out and hides the title and play button, then loads build index 1 after the 1-second
    /// fade. exitButton is left as it is.
    /// </summary>
    public IEnumerator sceneChange()
    {
        anim.SetBool("Fade", true);
        titleText.GetComponent<Text>().gameObject.SetActive(false);
        // playButton needs a Text component for the chained call to reach gameObject.
        playButton.GetComponent<Text>().gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(1);
    }
}
