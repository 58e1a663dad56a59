using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ContinueClick : MonoBehaviour
{
    public GameObject warningText;
    public GameObject continueText;
    public Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Called from a UI button's click event. It fades out, then loads build index 2 after 1
    /// second.
    /// </summary>
    public void continueGame()
    {
        StartCoroutine(sceneChange());
    }

    public IEnumerator sceneChange()
    {
        //Hides text on click
        warningText.SetActive(false);
        continueText.SetActive(false);
        anim.SetBool("Fade", true);
        yield return new WaitForSeconds(1f);
        // The load waits for the 1-second fade so the animation can finish first.
        SceneManager.LoadScene(2);
    }
}
