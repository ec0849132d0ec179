/*
 * Checks the game through the Scene host, sending the same commands as the console and then
 * reading player fields, the scene list, the last played clip and the saved best score. Each test
 * builds a new Scene, whose constructor clears the shared object list. Input,
 * AudioSource.lastClip, Application.quitting and the PlayerPrefs file in the working folder carry
 * over from test to test, so tests that depend on the saved best set it first.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so the tests that share the engine's static state never run at once.
public class GameTests
{
    /// <summary>
    /// Matches the ball position set in the Scene constructor, which every reset must restore.
    /// </summary>
    static readonly Vector3 start = new Vector3(0f, 12f, -9.67f);

    // A round under way: a figure hit for one point and the ball moved off its start.
    static Scene Played()
    {
        Scene scene = new Scene();
        scene.Command("click 3 4");
        scene.Command("hit");
        // After the hit the score is 1 and the ball is off its start, so a later reset shows in
        // both values.
        scene.player.transform.position = new Vector3(1f, 2f, 3f);
        return scene;
    }

    static void AssertReset(Scene scene)
    {
        Assert.Equal(0, scene.player.score);
        Assert.Equal("0", scene.player.scoretext.text);
        Assert.Equal(start, scene.player.transform.position);
    }

    [Fact]
    public void ClickPlacesOneFigureAtTheClick()
    {
        Scene scene = new Scene();
        // Placed figures sit 0.3 in front of the goat position, so z is -9.67 + 0.3 = -9.37. x and
        // y come straight from the click because the camera is at the origin.
        float z = scene.lineCreator.goatposition.transform.position.z + 0.3f;
        scene.Command("click 3 4");
        GameObject first = scene.Figure;
        Assert.Equal(new Vector3(3f, 4f, z), first.transform.position);
        Assert.Contains(first.GetComponent<SpriteRenderer>().sprite, scene.lineCreator.tmclr.TeamColor);

        scene.Command("click 5 6");
        Assert.Equal(new Vector3(5f, 6f, z), scene.Figure.transform.position);
        // Destroy removes the object at once, so the first figure is already gone from the list
        // when the second click returns.
        Assert.DoesNotContain(first, GameObject.scene);
    }

    [Fact]
    public void HitScoresAndRemovesTheFigure()
    {
        Scene scene = new Scene();
        scene.Command("click 3 4");
        scene.Command("hit");
        Assert.Equal(1, scene.player.score);
        Assert.Equal("1", scene.player.scoretext.text);
        // The test accepts any of the six goat clips.
        Assert.Contains(AudioSource.lastClip, scene.player.goatsound);
        Assert.Null(scene.Figure);
    }

    [Fact]
    public void RefusedCommandsChangeNothing()
    {
        Scene scene = Played();
        string before = scene.State();
        // The hit in Played already removed the figure, so another hit has nothing to touch.
        Assert.NotNull(scene.Command("hit"));
        Assert.NotNull(scene.Command("click 3"));
        Assert.NotNull(scene.Command("jump"));
        // State covers score, panel, best, ball and figure, so equal text shows that none of them
        // changed.
        Assert.Equal(before, scene.State());
    }

    [Fact]
    public void LimitEndsTheRoundAndKeepsTheBest()
    {
        // Saving 0 first keeps a best score left in the file by an earlier run from deciding the
        // result.
        PlayerPrefs.SetInt("hightscore", 0);
        Scene scene = Played();
        scene.Command("limit");
        Assert.True(scene.player.gameoverpnl.activeSelf);
        Assert.Equal("1", scene.player.scoretextOngameOver.text);
        Assert.Equal("1", scene.player.HightScoreText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("hightscore"));

        scene.Command("replay");
        // Clearing the label checks that the second limit writes it again, showing the saved best
        // of 1 even though this round scored 0.
        scene.player.HightScoreText.text = "";
        scene.Command("limit");
        Assert.Equal("0", scene.player.scoretextOngameOver.text);
        Assert.Equal("1", scene.player.HightScoreText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("hightscore"));
    }

    [Fact]
    public void StartReadsTheSavedBest()
    {
        PlayerPrefs.SetInt("hightscore", 7);
        Assert.Equal(7, new Scene().player.hightscoreNumber);

        // With the file gone no key exists, yet HasKey is true afterwards, so building the scene
        // writes the key back.
        File.Delete("PlayerPrefs.txt");
        Assert.Equal(0, new Scene().player.hightscoreNumber);
        Assert.True(PlayerPrefs.HasKey("hightscore"));
    }

    [Fact]
    public void PlayMakesTheBodyDynamic()
    {
        Scene scene = new Scene();
        scene.Command("play");
        Assert.Equal(RigidbodyType2D.Dynamic, scene.player.rb.bodyType);
    }

    [Fact]
    public void ReplayHidesThePanelAndResets()
    {
        Scene scene = Played();
        scene.Command("limit");
        // A falling velocity is set so the test can see replay zero it.
        scene.player.rb.velocity.y = -20f;
        scene.Command("replay");
        Assert.False(scene.player.gameoverpnl.activeSelf);
        Assert.Equal(0f, scene.player.rb.velocity.y);
        AssertReset(scene);
    }

    [Fact]
    public void StartSlidesOutWakesAndResets()
    {
        Scene scene = Played();
        // Putting the body to sleep first lets the test see start wake it.
        scene.player.rb.Sleep();
        scene.Command("start");
        Assert.Equal("Out", scene.menu.INtroanim.trigger);
        Assert.False(scene.player.rb.IsSleeping());
        AssertReset(scene);
    }

    [Fact]
    public void ExitSlidesInSleepsAndResets()
    {
        Scene scene = Played();
        // Ending the round shows the panel, so the check below proves that exit hides it again.
        scene.Command("limit");
        scene.Command("exit");
        Assert.Equal("In", scene.menu.INtroanim.trigger);
        Assert.True(scene.player.rb.IsSleeping());
        Assert.False(scene.player.gameoverpnl.activeSelf);
        AssertReset(scene);
    }

    [Fact]
    public void IntroSlidesIn()
    {
        Scene scene = new Scene();
        scene.Command("intro");
        Assert.Equal("In", scene.menu.INtroanim.trigger);
    }

    [Fact]
    public void QuitRaisesQuitting()
    {
        bool raised = false;
        Action onQuit = () => raised = true;
        Application.quitting += onQuit;
        new Scene().Command("quit");
        // The handler is removed before asserting, so the static event does not keep it for later
        // tests.
        Application.quitting -= onQuit;
        Assert.True(raised);
    }
}
