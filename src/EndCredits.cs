using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndCredits : MonoBehaviour
{
    public Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        //When the game is complete scene fades and client is directed back to the main menu
        StartCoroutine(sceneChange());
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

     public IEnumerator sceneChange()
    {
        // Holds the credits on screen for 5 seconds, then fades for 1 second before loading build
        // index 0, the main menu.
        yield return new WaitForSeconds(5f);
        anim.SetBool("Fade", true);
        yield return new WaitForSeconds(1f);
        //Main menu
        SceneManager.LoadScene(0);
    }
}
