/*
 * Drives a story scene from a compiled Ink story. Start builds the story, and sceneChange fades in
 * for one second before the first refreshUI. refreshUI reads the next line, reacts to its first
 * tag, types the text letter by letter and wires up to two choice buttons. In Update, mouse clicks
 * either finish the current typing or advance to the next line, but only while keyboardInputEnable
 * is true; choice buttons and postGame turn it off. The tag coroutines drive the shared Animator's
 * Fade flag, play the assigned clip or load build index 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BadEnd : MonoBehaviour
{
    public GameObject storyDialogue;
    public GameObject choiceA;
    public GameObject choiceB;
    public GameObject choiceAText;
    public GameObject choiceBText;
    public GameObject panel;
    public Animator anim;
    public TextAsset storyInkJSON;
    private Ink.Runtime.Story storyScene;
    private AudioSource audioPlayer;
    public AudioClip backgroundMusic;

    public string fullText;
    /// <summary>
    /// Delay in seconds between revealed letters. A click while typing drops it to zero, and it is
    /// set back to 0.07 before the next line loads.
    /// </summary>
    private float timer = 0.07f;

    /// <summary>
    /// False while choice buttons are shown or postGame is running, so clicks cannot skip past a
    /// pending choice or the pause.
    /// </summary>
    bool keyboardInputEnable = true;

    private void refreshUI()
    {
        choiceA.GetComponent<Button>().onClick.RemoveAllListeners();
        choiceB.GetComponent<Button>().onClick.RemoveAllListeners();
        choiceA.GetComponent<Button>().gameObject.SetActive(false);
        choiceB.GetComponent<Button>().gameObject.SetActive(false);
        // Stopping by name only affects coroutines started with the string overload, which is why
        // Start and refreshUI start these two by name.
        StopCoroutine("sceneChange");
        StopCoroutine("AnimateText");

        fullText = loadStoryChunk();

        List<string> tags = storyScene.currentTags;

        // Only the first tag of the new line is checked. Every comparison is against that one
        // string, so at most one effect starts per line.
        if(tags.Count > 0)
        {
            if(tags[0] == "closeEyes")
            {
                StartCoroutine(closeEyes());
            }

            if(tags[0] == "openEyes")
            {
                StartCoroutine(openEyes());
            }

            if(tags[0] == "rainSound")
            {
                playRainSound();
            }

            if(tags[0] == "postGame")
            {
                StartCoroutine(postGame());
            }

            if(tags[0] == "endCredits")
            {
                StartCoroutine(endCredits());
            }
        }

        // An empty line from loadStoryChunk makes the loop run zero steps, so the previous
        // dialogue text stays on screen.
        StartCoroutine("AnimateText", fullText);

        if (storyScene.currentChoices.Count > 0)
        {
            keyboardInputEnable = false;

            foreach (Ink.Runtime.Choice choice in storyScene.currentChoices)
            {
                // Index 0 fills choiceA and every other index goes to choiceB. The foreach
                // variable is a fresh capture on each pass, so each listener passes its own
                // choice.
                if (choice.index == 0)
                {
                    choiceA.GetComponent<Button>().gameObject.SetActive(true);
                    choiceAText.GetComponent<Text>().text = choice.text;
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

    // Start is called before the first frame update
    void Start()
    {
        storyScene = new Ink.Runtime.Story(storyInkJSON.text);
        audioPlayer = GetComponent<AudioSource>();
        // The clip is only assigned here; it first plays when a line tagged rainSound reaches
        // playRainSound.
        audioPlayer.clip = backgroundMusic;
        StartCoroutine("sceneChange");
    }

    // Update is called once per frame
    void Update()
    { 
        if(keyboardInputEnable == true)
        {
            if(Input.GetKeyDown(KeyCode.Mouse0)){
                // A click during typing sets the delay to zero and clears typer, so the remaining
                // letters follow with no wait; the next click loads the next line.
                if(typer == true)
                {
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
    public IEnumerator closeEyes()
    {
        anim.SetBool("Fade", true);
        yield return new WaitForSeconds(1f);
    }

    public IEnumerator openEyes()
    {
        anim.SetBool("Fade", false);
        panel.SetActive(true);
        yield return new WaitForSeconds(1f);
    }

    public void playRainSound()
    {
        audioPlayer.Play();
    }

    public IEnumerator postGame()
    {
        // Hides the dialogue and blocks clicks for five seconds, then restores both.
        keyboardInputEnable = false;
        storyDialogue.SetActive(false);
        yield return new WaitForSeconds(5f);
        keyboardInputEnable = true;
        storyDialogue.SetActive(true);
    }

    public IEnumerator endCredits(){
        anim.SetBool("Fade", true);
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(5);
    }

    void chooseStoryChoice(Ink.Runtime.Choice choice)
    {
        storyScene.ChooseChoiceIndex(choice.index);
        keyboardInputEnable = true;
        refreshUI();
    }

    private bool typer;
    // Show text gradually letter-by-letter
    IEnumerator AnimateText(string text)
    { 
        typer = true;
        //Iterate over all characters and reveal them
        for (int i = 0; i < text.Length; i++)
        {
            storyDialogue.GetComponent<Text>().text = text.Substring(0, i);
            yield return new WaitForSeconds(timer);
        }

        typer = false;
    }

    private string loadStoryChunk()
    {
        string text = "";
        // Once the story cannot continue, an empty string is returned instead of calling Continue.
        if (storyScene.canContinue)
        {
            text = storyScene.Continue();

        }
        return text;
    }

    public IEnumerator sceneChange()
    {
        // Clearing Fade fades the scene in; after one second the first story line is shown.
        anim.SetBool("Fade", false);
        yield return new WaitForSeconds(1f);
        refreshUI();
    }
}
