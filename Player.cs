// The start of "lost in myself": does Unity's part for this game. It builds the build scenes 0 to 5 (and
// `typewriter`, TypeWriterScript1 alone) from the scripts of src/ on the engine stand-in, runs frames of
// 1/60 s of game time, and lets a person play in the terminal, one action a line. The tests play through it.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Player
{
    string scene;

    public static void Main(string[] args)
    {
        var player = new Player(args.Length > 0 ? args[0] : "0");
        Console.Write(player.Screen());
        for (string line; !Host.quit && (line = Console.ReadLine()) != null;)
            Console.Write(player.Do(line));
    }

    public Player(string scene)
    {
        // Reset goes first because every GameObject joins Host.objects, so the old objects must go
        // before Build. The callback rebuilds a scene from a loaded build index.
        Host.Reset(index => Build(index.ToString()));
        Build(scene);
    }

    // One action: click, esc, mouse X Y, or the name of an active button; then the given seconds of game
    // time, or frames until nothing runs (30 s at most). Returns the screen.
    public string Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A mouse action takes X and Y after its name; every other action is one word.
        var count = words.FirstOrDefault() == "mouse" ? 3 : 1;
        // Every word after the first must be a number; any other word becomes NaN and the line is
        // refused.
        var numbers = words.Skip(1).Select(word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number : float.NaN).ToArray();
        var timed = words.Length == count + 1;
        // Only an active object counts, so a hidden button is refused like an unknown word.
        var button = Host.objects.FirstOrDefault(o => o.activeSelf && o.name == words.FirstOrDefault())?.GetComponent<Button>();
        // An empty line fails the length test first, so words[0] is never read for it.
        if (words.Length != count && !timed || numbers.Any(float.IsNaN) || button == null && !new[] { "click", "esc", "mouse" }.Contains(words[0]))
            return $"no such action or active button: {line}\n";
        if (words[0] == "click")
            Host.Press(KeyCode.Mouse0);
        else if (words[0] == "esc")
            Host.Press(KeyCode.Escape);
        else if (words[0] == "mouse")
            Input.mousePosition = new Vector3(numbers[0], numbers[1], 0);
        else
            button.onClick.Invoke();
        // Frames of 1/60 s: 0.9 s gives 54 frames, and the untimed 30 s gives 1800.
        var frames = Math.Round((timed ? numbers.Last() : 30) / Host.FrameTime);
        // An untimed action runs at least one frame, then stops once Host.busy is false; quit ends
        // both kinds.
        for (var frame = 0; frame < frames && !Host.quit && (timed || frame == 0 || Host.busy); frame++)
            Host.Frame();
        return Screen();
    }

    // Each active object in the order the scene made it: name, text, button, animator bools, sound, camera.
    public string Screen()
    {
        if (Host.quit)
            return "quit\n";
        var screen = new StringBuilder($"scene {scene}\n");
        foreach (var o in Host.objects.Where(o => o.activeSelf))
        {
            screen.Append(o.name);
            if (o.GetComponent<Text>() is Text text)
                screen.Append($" \"{text.text}\"");
            if (o.GetComponent<Button>() != null)
                screen.Append(" [button]");
            if (o.GetComponent<Animator>() is Animator animator)
                screen.Append(string.Concat(animator.bools.Where(b => b.Value).Select(b => $" {b.Key}=True")));
            if (o.GetComponent<AudioSource>() is { isPlaying: true } audio)
                screen.Append($" playing {audio.clip.name}");
            if (o.GetComponent<Camera>() != null)
                screen.Append($" at {o.transform.position}");
            screen.AppendLine();
        }
        return screen.ToString();
    }

    // What the build scene holds in Unity: the scripts, their inspector fields and the buttons' listeners.
    void Build(string name)
    {
        scene = name;
        var canvas = new GameObject("Canvas");
        switch (name)
        {
            case "0":
                var menu = canvas.AddComponent<typeWriterScript>();
                var play = canvas.AddComponent<TextClick>();
                var exit = canvas.AddComponent<ExitButtonScript>();
                // Play and exit share one panel and one Animator, so either button fades the same
                // panel.
                play.panel = exit.panel = Make("panel");
                play.anim = exit.anim = play.panel.AddComponent<Animator>();
                // The title and both buttons are shared by all three scripts and start hidden, so
                // no button can be clicked before it shows.
                menu.menuText = play.titleText = exit.titleText = Make("menuText", "", false);
                menu.playButton = play.playButton = exit.playButton = Make("playButton", "Play", false, play.onPlayClick);
                menu.exitButton = play.exitButton = exit.exitButton = Make("exitButton", "Exit", false, exit.quitGame);
                var camera = Make("Main Camera");
                camera.AddComponent<Camera>();
                camera.AddComponent<CameraScript>();
                break;
            case "1":
                var warning = canvas.AddComponent<ContinueClick>();
                warning.anim = Make("panel").AddComponent<Animator>();
                warning.warningText = Make("warningText", "Content warning: this story touches on depression and loneliness.");
                warning.continueText = Make("continueText", "Continue", true, warning.continueGame);
                break;
            case "2":
                var scene1 = Story(canvas.AddComponent<Scene1>(), "Scene1");
                scene1.backgroundImage = new Sprite();
                scene1.imageLockScreen = Make("imageLockScreen", null, false);
                scene1.imageAnim = scene1.imageLockScreen.AddComponent<Animator>();
                scene1.imageYoutube = Make("imageYoutube", null, false);
                scene1.youtubeAnim = scene1.imageYoutube.AddComponent<Animator>();
                break;
            case "3":
                var scene2 = Story(canvas.AddComponent<Scene2>(), "Scene2");
                scene2.backgroundImage = new Sprite();
                scene2.imagePolaroids = Make("imagePolaroids", null, false);
                scene2.imageAnim = scene2.imagePolaroids.AddComponent<Animator>();
                scene2.imageOutside = Make("imageOutside", null, false);
                scene2.outsideAnim = scene2.imageOutside.AddComponent<Animator>();
                break;
            case "4":
                Story(canvas.AddComponent<BadEnd>(), "BadEnd");
                break;
            case "5":
                canvas.AddComponent<EndCredits>().anim = Make("panel").AddComponent<Animator>();
                break;
            case "typewriter":
                var typewriter = canvas.AddComponent<TypeWriterScript1>();
                typewriter.storyInkJSON = Ink("Scene1");
                typewriter.textWriter = Make("textWriter", "");
                break;
            default:
                throw new ArgumentException($"no scene {name}: 0 to 5 or typewriter");
        }
    }

    // What the three story scenes share: the story, its dialogue, two choice buttons, the fade panel (on
    // BadEnd shown only when the eyes open, the fade on its own), the rain beside the script and the pause menu.
    static dynamic Story(dynamic story, string ink)
    {
        story.storyInkJSON = Ink(ink);
        story.storyDialogue = Make("storyDialogue", "");
        // Each choice is also its own text holder; its Button has no listener here.
        story.choiceA = story.choiceAText = Make("choiceA", "", false);
        story.choiceA.AddComponent<Button>();
        story.choiceB = story.choiceBText = Make("choiceB", "", false);
        story.choiceB.AddComponent<Button>();
        bool badEnd = story is BadEnd;
        // BadEnd's panel starts hidden and its fade runs on a separate anim object.
        story.panel = Make("panel", null, !badEnd);
        story.anim = (badEnd ? Make("anim") : story.panel).AddComponent<Animator>();
        if (!(story is Scene1))
        {
            story.gameObject.AddComponent<AudioSource>();
            story.backgroundMusic = new AudioClip { name = "rain" };
        }
        // This is cast out of dynamic so that pause.exitToMenu can be passed as a UnityAction
        // method group.
        var pause = (PauseMenu)story.gameObject.AddComponent<PauseMenu>();
        // The pause menu is its own exit button and starts hidden.
        pause.pauseMenuUI = pause.exitToMenuText = Make("exitToMenuText", "Exit to menu", false, pause.exitToMenu);
        return story;
    }

    /// <summary>
    /// Stories are read from the stories folder beside the program; a missing file throws while the
    /// scene builds.
    /// </summary>
    static TextAsset Ink(string story) =>
        new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "stories", story + ".json")));

    // An object with a Text when text is given, and a Button wired to click when that is given.
    static GameObject Make(string name, string text = null, bool active = true, UnityAction click = null)
    {
        // The constructor registers the object, so Screen lists objects in the order Make is
        // called.
        var o = new GameObject(name);
        if (text != null)
            o.AddComponent<Text>().text = text;
        if (click != null)
            o.AddComponent<Button>().onClick.AddListener(click);
        o.SetActive(active);
        return o;
    }
}
