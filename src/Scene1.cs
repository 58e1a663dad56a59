using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the first story scene. It plays the Ink story line by line and maps each line's first tag
/// to an animation or a scene load.
/// </summary>
public class Scene1 : MonoBehaviour
{

    public GameObject storyDialogue;
    public GameObject choiceA;
    public GameObject choiceB;
    public GameObject choiceAText;
    public GameObject choiceBText;
    public Animator anim;
    public Sprite backgroundImage;
    public Animator imageAnim;
    public Animator youtubeAnim;
    public GameObject imageLockScreen;
    public GameObject imageYoutube;
    public GameObject panel;

    private bool typer;

    public TextAsset storyInkJSON;
    private Ink.Runtime.Story storyScene;

    //Normal story delay time
    public float delay = 0.1f;
    public string fullText;
    private string currentText = "";

    //Text animation delay time
    private float timer = 0.07f;

    //Tag index includes animations that are designed to be 
    //timed with story dialogue
    private int tagIndex;

    //Choice index is used when client 
    //makes a choice and enables keyboard input
    private int choiceIndex;

    bool keyboardInputEnable = true;

    // Start is called before the first frame update
    void Start()
    {
        // The story is built from the compiled JSON asset, so it starts from the top each time the
        // scene loads.
        storyScene = new Ink.Runtime.Story(storyInkJSON.text);
        StartCoroutine("sceneChange");
    }

    void refreshUI()
    {
        choiceA.GetComponent<Button>().onClick.RemoveAllListeners();
        choiceB.GetComponent<Button>().onClick.RemoveAllListeners();
        choiceA.GetComponent<Button>().gameObject.SetActive(false);
        choiceB.GetComponent<Button>().gameObject.SetActive(false);
        // Both coroutines were started by name, which is what lets them be stopped by name here.
        StopCoroutine("sceneChange");
        StopCoroutine("AnimateText");

        fullText = loadStoryChunk();

        List<string> tags = storyScene.currentTags;

        //Checks for tags
        if (tags.Count > 0)
        {
            // Only tags[0] is checked, so a line with several tags triggers just the first one.
            if (tags[0] == "changeScene")
            {
                StartCoroutine(changeScene());
            }
            if(tags[0] == "displayPhoneLockScreen")
            {
                StartCoroutine(displayPhoneLockScreen());
            }
            if(tags[0] == "hidePhoneLockScreen")
            {
                StartCoroutine(hidePhoneLockScreen());
            }
            // Both coroutines run together: the lock screen fades out while the video screen comes
            // up.
            if(tags[0] == "watchVideos")
            {
                StartCoroutine(hidePhoneLockScreen());
                StartCoroutine(watchVideos());
            }
            if(tags[0] == "putPhoneDown")
            {
                StartCoroutine(putPhoneDown());
            }
            if(tags[0] == "closeEyes")
            {
                StartCoroutine(closeEyes());
            }
            if(tags[0] == "openEyes")
            {
                StartCoroutine(openEyes());
            }
            if(tags[0] == "goodEnd")
            {
                StartCoroutine(goodEnd());
            }
            if(tags[0] == "badEnd")
            {
                StartCoroutine(badEnd());
            }
        }

        // AnimateText is started by name so the next refreshUI can stop it. It starts after the
        // tag handlers, so typing runs alongside the tag animation.
        StartCoroutine("AnimateText", fullText);

        //If there are choices show the choice buttons
        if (storyScene.currentChoices.Count > 0)
        {
            // Clicks stop advancing the story until a choice button is pressed.
            keyboardInputEnable = false;
            foreach (Ink.Runtime.Choice choice in storyScene.currentChoices)
            {
                // Index 0 goes to button A and every other index goes to button B, so the layout
                // holds two choices.
                if (choice.index == 0)
                {
                    choiceA.GetComponent<Button>().gameObject.SetActive(true);
                    choiceAText.GetComponent<Text>().text = choice.text;
                    // In C# 5 and later the foreach variable is fresh for each iteration, so every
                    // listener captures its own choice.
                    choiceA.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        chooseStoryChoice(choice);
                    });
                }
                else
                {
                    choiceB.GetComponent<Button>().gameObject.SetActive(true);
                    choiceBText.GetComponent<Text>().text = choice.text;
                    choiceB.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        chooseStoryChoice(choice);
                    });
                }
            }
        }
        
    }

    //Animates the phone lock screen to come back up
    public IEnumerator displayPhoneLockScreen()
    {
        imageAnim.SetBool("Fade", false);
        imageLockScreen.SetActive(true);
        yield return new WaitForSeconds(1f);
    }

    //Animates the phone lock screen to come back down to the floor
    public IEnumerator hidePhoneLockScreen()
    {
        // The object is deactivated only after the 1-second fade, so the animation stays visible.
        imageAnim.SetBool("Fade", true);
        yield return new WaitForSeconds(1f);
        imageLockScreen.SetActive(false);
    }

    //Animates the phone screen sliding up while stopping and exiting hidePhoneLockScrreen coroutine
    public IEnumerator watchVideos()
    {
        StopCoroutine(hidePhoneLockScreen());
        youtubeAnim.SetBool("Fade", false);
        imageYoutube.SetActive(true);
        yield return new WaitForSeconds(1f);
    }

    //Animates the phone screen sliding down
    public IEnumerator putPhoneDown()
    {
        youtubeAnim.SetBool("Fade", true);
        yield return new WaitForSeconds(1f);
        imageYoutube.SetActive(false);
    }

    //Animates eyes closing
    public IEnumerator closeEyes()
    {
        anim.SetBool("Fade", true);
        yield return new WaitForSeconds(1f);
    }

    //Animates eyes opening
    public IEnumerator openEyes()
    {
        anim.SetBool("Fade", false);
        yield return new WaitForSeconds(1f);
    }

    //Animates game ending with good ending
    public IEnumerator goodEnd()
    {
        anim.SetBool("Fade", true);
        yield return new WaitForSeconds(1f);
        // The build indices loaded here are 2, 3 and 4, and they must match the scene order in
        // Build Settings.
        SceneManager.LoadScene(3);
    }

    //Animates game ending with bad ending
    public IEnumerator badEnd(){
        anim.SetBool("Fade", true);
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(4);
    }
    
    //Animates scene change to the next scene
    private IEnumerator changeScene(){
        anim.SetBool("Fade", true);
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(2);
    }

    // Update is called once per frame
    void Update()
    {
        // This whole branch is skipped while choices are showing. Mouse0 is the left button.
        if(keyboardInputEnable == true)
        {
            if(Input.GetKeyDown(KeyCode.Mouse0))
            {
                if(typer == true)
                {
                    // A click during typing drops the per-character delay to zero. The following
                    // click restores it and advances.
                    timer = 0f;
                    typer = false;
                } else
                {
                    timer = 0.07f;
                    fullText = "";
                    refreshUI();
                }
                
            }
        }
       
    }

    //Animates text letter by letter
    IEnumerator AnimateText(string text)
    {
        // Update reads typer to tell a speed-up click from an advance click.
        typer = true;
        for (int i = 0; i < text.Length; i++)
        {
            storyDialogue.GetComponent<Text>().text = text.Substring(0, i);
            yield return new WaitForSeconds(timer);
        }

        typer = false;
    }

    //If there is text load it in
    private string loadStoryChunk()
    {
        string text = "";
        // Once the story has ended, this returns an empty string.
        if (storyScene.canContinue)
        {
            text = storyScene.Continue();

        }
        return text;
    }

    //Erases UI
    private void eraseUI()
    {
        // Destroy is deferred until the end of the frame, so childCount stays stable while
        // looping.
        for(int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }

    //Checks for input from user pressing the button then refreshes UI
    void chooseStoryChoice(Ink.Runtime.Choice choice)
    {
        // The choice has to be applied before refreshUI so that Continue reads from the chosen
        // branch.
        storyScene.ChooseChoiceIndex(choice.index);
        keyboardInputEnable = true;
        refreshUI();
    }

    //Scene fade in
    public IEnumerator sceneChange()
    {
        // Setting Fade to false fades in. refreshUI waits for the 1-second fade before showing the
        // first line.
        anim.SetBool("Fade", false);
        yield return new WaitForSeconds(1f);
        refreshUI();
    }
}
