// What a player does in each scene, played through the start as the player types it; then the
// rules that the story scenes rest on. One class: the engine stand-in is one game, so the tests run in turn.
using Xunit;

public class GameTests
{
    // Plays the lines in turn from the scene and returns the last screen.
    static string Play(Player player, params string[] lines)
    {
        // Starting from the current screen means a call with no lines returns the scene as it
        // stands.
        var screen = player.Screen();
        foreach (var line in lines)
            screen = player.Do(line);
        return screen;
    }

    [Fact]
    public void MenuTitleTypesOutAfterOneSecondWithPlayAndExit()
    {
        var player = new Player("0");
        // Seconds turn into rounded frames of 1/60 s, so 0.9 gives 54 frames with no title yet;
        // the next 0.5 s brings the total to 84 frames, with "lost" typed.
        Assert.DoesNotContain("menuText", Play(player, "mouse 0 0 0.9"));
        Assert.Contains("menuText \"lost\"", Play(player, "mouse 0 0 0.5"));
        // With no seconds given, frames run while anything is still busy, up to 1800, so the title
        // and both buttons are fully shown.
        var screen = Play(player, "mouse 0 0");
        Assert.Contains("menuText \"lost in myself\"\nplayButton \"Play\" [button]\nexitButton \"Exit\" [button]", screen);
    }

    [Fact]
    public void MenuCameraFollowsTheMouse()
    {
        // The 0.1 s gives six frames, and the camera's place follows from the mouse at (960, 270).
        Assert.Contains("Main Camera at (-9, -4.5, 0)", Play(new Player("0"), "mouse 960 270 0.1"));
    }

    [Fact]
    public void PlayFadesHidesTitleAndPlayThenLoadsTheContentWarning()
    {
        var player = new Player("0");
        // The first line runs the menu until it is idle, so the play button is active and can be
        // named.
        var screen = Play(player, "mouse 0 0", "playButton 0.9");
        Assert.Contains("panel Fade=True", screen);
        Assert.DoesNotContain("menuText", screen);
        Assert.DoesNotContain("playButton", screen);
        // The 54 frames after the click leave scene 0 in place; six more load scene 1.
        Assert.StartsWith("scene 1\n", Play(player, "mouse 0 0 0.1"));
    }

    [Fact]
    public void ExitFadesHidesTheMenuThenQuits()
    {
        var player = new Player("0");
        // The equality checks the full list of active objects: title and both buttons are gone,
        // and the panel is fading.
        Assert.Equal("scene 0\nCanvas\npanel Fade=True\nMain Camera at (0, 0, 0)\n", Play(player, "mouse 0 0", "exitButton 0.9"));
        // Frames run until Application.Quit sets the flag, after which Screen gives only "quit".
        Assert.Equal("quit\n", Play(player, "mouse 0 0"));
    }

    [Fact]
    public void ContinueHidesTheWarningFadesThenLoadsTheStory()
    {
        var player = new Player("1");
        // At 54 frames the warning is hidden and the panel is fading; the load comes in the next
        // six frames.
        Assert.Equal("scene 1\nCanvas\npanel Fade=True\n", Play(player, "continueText 0.9"));
        Assert.StartsWith("scene 2\n", Play(player, "mouse 0 0 0.1"));
    }

    [Fact]
    public void StoryOnePlayedToTheBadEndingShowsEachTagOnTheWay()
    {
        var player = new Player("2");
        // Each untimed click runs until nothing is busy, so the whole line is already typed.
        Assert.Contains("storyDialogue \"It's three in the morning, and I still can't sleep.\"", Play(player, "click"));
        Assert.Contains("imageLockScreen", Play(player, "click", "click"));
        Assert.DoesNotContain("imageLockScreen", Play(player, "click", "click"));
        Assert.Contains("choiceB \"Leave it\" [button]", Play(player, "click"));
        var screen = Play(player, "choiceB", "click");
        Assert.Contains("\"Strangers laugh in one video after another.\"\npanel\nimageYoutube", screen);
        // The phone goes down even when its line is clicked through before the slide ends.
        Assert.DoesNotContain("imageYoutube", Play(player, "click 0.1", "click 0.1", "click"));
        Assert.Contains("panel Fade=True", Play(player, "click"));
        // Here the panel shows with no Fade set, unlike the step before.
        Assert.Contains("choiceB \"Stay on the floor\" [button]\npanel\n", Play(player, "click", "click"));
        Assert.StartsWith("scene 4\n", Play(player, "choiceB"));
    }

    [Fact]
    public void GoodEndingShowsPolaroidsOutsideRainAndPostGameThenCredits()
    {
        var player = new Player("3");
        Assert.Contains("imagePolaroids", Play(player, "click", "click"));
        // The polaroids go back even when their line is clicked through before the fade ends.
        Assert.Contains("panel Fade=True\nimageOutside", Play(player, "click", "click 0.1", "click 0.1", "click"));
        Assert.DoesNotContain("imageOutside", Play(player, "click"));
        Assert.Contains("panel\n", Play(player, "click", "click"));
        Assert.Contains("Canvas playing rain", Play(player, "click"));
        // The good choice is followed by a fade.
        Assert.Contains("panel Fade=True", Play(player, "choiceA", "click"));
        // Each "click 2" is exactly 120 frames; after both, the dialogue object is hidden.
        var postGame = Play(player, "click 2", "click 2");
        Assert.DoesNotContain("storyDialogue", postGame);
        // Then 66 frames bring back a closing line, and another 66 load the credits.
        Assert.Contains("storyDialogue \"For a while, there is only the rain.\"", Play(player, "click 1.1"));
        Assert.StartsWith("scene 5\n", Play(player, "click 1.1"));
    }

    [Fact]
    public void BadEndingClosesAndOpensEyesPlaysRainThenCredits()
    {
        var player = new Player("4");
        var screen = Play(player, "click", "click");
        // On BadEnd the fade runs on the separate anim object while the panel stays hidden.
        Assert.Contains("anim Fade=True", screen);
        Assert.DoesNotContain("panel", screen);
        // The panel comes back when the eyes open, listed before anim because the scene made it
        // first.
        Assert.Contains("panel\nanim\n", Play(player, "click", "click"));
        Assert.Contains("Canvas playing rain", Play(player, "click", "choiceB"));
        Assert.DoesNotContain("storyDialogue", Play(player, "click 2"));
        // The last line after the rain needs 3.5 s, and the credits load within 1.1 s more.
        Assert.StartsWith("scene 5\n", Play(player, "click 3.5", "click 1.1"));
    }

    [Fact]
    public void EndCreditsFadeAfterFiveSecondsThenReturnToTheMenu()
    {
        var player = new Player("5");
        // At 294 frames (4.9 s) nothing fades; the next 12 frames pass the five-second mark.
        Assert.Equal("scene 5\nCanvas\npanel\n", Play(player, "mouse 0 0 4.9"));
        Assert.Equal("scene 5\nCanvas\npanel Fade=True\n", Play(player, "mouse 0 0 0.2"));
        Assert.StartsWith("scene 0\n", Play(player, "mouse 0 0 1"));
    }

    [Fact]
    public void PauseMenuStopsTimeAndExitsToTheMenuWhereTheNextStoryPausesAtOnce()
    {
        var player = new Player("2");
        // After 180 frames paused, the dialogue is still empty, so typing has not moved on; the
        // panel and the exit button show.
        Assert.Contains("storyDialogue \"\"\npanel\nexitToMenuText \"Exit to menu\" [button]", Play(player, "esc", "mouse 0 0 3"));
        // An untimed esc unpauses, and frames run until the first line is complete.
        var screen = Play(player, "esc");
        Assert.DoesNotContain("exitToMenuText", screen);
        Assert.Contains("storyDialogue \"It's three in the morning, and I still can't sleep.\"", screen);
        Assert.StartsWith("scene 0\n", Play(player, "esc", "exitToMenuText"));
        // Each untimed button press runs until the next scene has loaded, so the warning's
        // continue button exists by the next line.
        Assert.Contains("exitToMenuText", Play(player, "playButton", "continueText", "esc"));
    }

    [Fact]
    public void TypewriterReadsTheStoryLineByLine()
    {
        var player = new Player("typewriter");
        // The 24 frames of 0.4 s show only the first word.
        Assert.Contains("textWriter \"It's\"", Play(player, "click 0.4"));
        Assert.Contains("textWriter \"It's three in the morning, and I still can't sleep.\"", Play(player, "click"));
        Assert.Contains("textWriter \"Rain taps on the window like it wants to come in.\"", Play(player, "click"));
    }

    [Fact]
    public void ClickWhileTypingShowsTheRestOfTheLine()
    {
        // The click after 18 frames lands while the second line is still typing.
        var screen = Play(new Player("2"), "click", "click 0.3", "click");
        Assert.Contains("storyDialogue \"Rain taps on the window like it wants to come in.\"", screen);
    }

    [Fact]
    public void ClickWhileChoicesShowChangesNothingAndTheChoicePicksTheBranch()
    {
        var player = new Player("2");
        var choices = Play(player, "click", "click", "click", "click", "click", "click", "click");
        // The same screen before and after shows the click was ignored.
        Assert.Equal(choices, Play(player, "click"));
        Assert.Contains("\"I unlock it. Nobody is waiting for me in there.\"", Play(player, "choiceA"));
    }

    [Fact]
    public void FirstChoiceOfTheLastPairLeadsToTheGoodEnding()
    {
        var player = new Player("2");
        // Seven clicks reach the first pair of choices; after choiceA, five clicks reach the last
        // pair.
        Play(player, "click", "click", "click", "click", "click", "click", "click", "choiceA", "click", "click", "click", "click", "click");
        Assert.StartsWith("scene 3\n", Play(player, "choiceA"));
    }

    [Fact]
    public void UnknownActionOrHiddenButtonIsRefused()
    {
        var player = new Player("2");
        // Both are refused before any frame runs: choiceA is made inactive, and "jump" is neither
        // an action nor an object.
        Assert.Equal("no such action or active button: choiceA\n", player.Do("choiceA"));
        Assert.Equal("no such action or active button: jump\n", player.Do("jump"));
        // No frame has run, so not even Start has filled the dialogue.
        Assert.Equal("scene 2\nCanvas\nstoryDialogue \"\"\npanel\n", player.Screen());
    }
}
