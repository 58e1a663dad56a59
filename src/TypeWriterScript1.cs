/*
 * Types Ink story lines letter by letter into the Text on textWriter. Start builds the story. In
 * Update, each mouse click either finishes the current line with no delay or, when typing is done,
 * calls refreshUI to load the next line and start a new AnimateText.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TypeWriterScript1 : MonoBehaviour
{

    //Ink JSON file
    public TextAsset storyInkJSON;
    private Ink.Runtime.Story storyScene;

    //Story text
    private string dialogue;

    public GameObject textWriter;
    private float timer = 0.07f;
    private bool typer;
    public string fullText;

    // Start is called before the first frame update
    void Start()
    {
        storyScene = new Ink.Runtime.Story(storyInkJSON.text);
        dialogue = "Bleh bleh Bleh bleh Bleh bleh Bleh bleh Bleh bleh Bleh bleh Bleh bleh Bleh bleh";
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Mouse0)){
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

    // Show text gradually letter-by-letter
    IEnumerator AnimateText(string text)
    { 
        typer = true;
        //Iterate over all characters and reveal them
        for (int i = 0; i < text.Length; i++)
        {
            textWriter.GetComponent<Text>().text = text.Substring(0, i);
            yield return new WaitForSeconds(timer);
        }

        typer = false;
    }

    private void refreshUI(){
        string text = loadStoryChunk();

        fullText = text;

        // Ends any typing still running so two animations never write to the same Text. This also
        // stops every other coroutine on this component.
        StopAllCoroutines();
        StartCoroutine(AnimateText(text));
    }

    private string loadStoryChunk()
    {
        string text = "";
        // Returns an empty string once the story cannot continue.
        if (storyScene.canContinue)
        {
            text = storyScene.Continue();

        }
        return text;
    }
}
