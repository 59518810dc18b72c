/*
 * Plays the example's scene builders through the engine and checks the game by object names,
 * PlayerPrefs and the scripts' static fields. Each test loads scenes, sets Input or PlayerPrefs,
 * and advances fixed 0.02 s frames through Load, Wait or Host.Frame. The engine keeps its state in
 * statics, so tests run one at a time and the constructor resets that state. GameObject.Find sees
 * only active objects, so a null lookup also checks that something is hidden.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes through the engine stand-in, from empty PlayerPrefs.
public class GameTests
{
    /// <summary>
    /// Register only reassigns builders, so repeating it for each test changes nothing; DeleteAll
    /// clears the prefs in memory and leaves the file as it is.
    /// </summary>
    public GameTests()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Input.key = KeyCode.None;
        Input.touch = null;
        Host.stopped = false;
    }

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // One frame, so Start has run on the new scene's scripts before a test looks at them.
        Host.Frame(0.02f);
    }

    static void Wait(float seconds)
    {
        // Plays enough whole frames to cover the time, about 50 for one second.
        for (int i = 0; i < seconds / 0.02f; i++) Host.Frame(0.02f);
    }

    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static string Text(string name) => Get<Text>(name).text;
    static string Scene => SceneManager.GetActiveScene().name;
    static Transform Jack => GameObject.Find("Jack").transform;
    static bool Dead => GameObject.Find("game over screen") != null;

    // The response delay is at most responseTijd / responsivness = 0.5 s.
    static float Turn()
    {
        // 27 frames make 0.54 s, just past that delay; the loop stops early at the first frame in
        // which Jack is turned.
        for (int i = 0; i < 27 && Jack.eulerAngles.z == 0; i++) Host.Frame(0.02f);
        return Jack.eulerAngles.z;
    }

    [Fact]
    public void MenuGoesToTheBackstoryOnlyTheFirstTimeAndOpensUpgradesAndQuits()
    {
        Load("menu");
        Get<menu_script>("menu").zeker_quit();
        Assert.NotNull(GameObject.Find("quit screen"));
        Get<menu_script>("menu").cancel_quit();
        Assert.Null(GameObject.Find("quit screen"));
        Get<menu_script>("menu").StartSingleplayer();
        Assert.Equal("backstory", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("begin"));
        Load("menu");
        Get<menu_script>("menu").StartSingleplayer();
        Assert.Equal("singleplayer", Scene);
        Load("menu");
        Get<menu_script>("menu").openUpgrades();
        Assert.Equal("character", Scene);
        Load("menu");
        Get<menu_script>("menu").quit();
        Assert.True(Host.stopped);
    }

    [Fact]
    public void BackstoryShowsEachLineThenStartsTheRun()
    {
        Load("backstory");
        var story = Get<backStory_script>("story");
        story.veranderText();
        Assert.Equal("He and his friends were looking for some adventure", Text("story"));
        for (int i = 0; i < 6; i++) story.veranderText();
        Assert.Equal("RUN!!!", Text("story"));
        story.veranderText();
        Assert.Equal("singleplayer", Scene);
    }

    [Fact]
    public void JackTurnsWithKeysAndTouchesAfterHisDelayAndTheCameraFollows()
    {
        Load("singleplayer");
        Input.key = KeyCode.LeftArrow;
        Assert.Equal(90, Turn());
        float x = Jack.position.x;
        Host.Frame(0.02f);
        Assert.True(Jack.position.x < x);
        Input.key = KeyCode.None;
        Host.Frame(0.02f);
        Assert.Equal(0, Jack.eulerAngles.z);
        Input.key = KeyCode.RightArrow;
        Assert.Equal(270, Turn());
        Input.key = KeyCode.None;
        Host.Frame(0.02f);
        // A touch at the right edge turns right like the arrow key, a touch at x 1 turns left, and
        // an ended touch straightens Jack.
        Input.touch = new Touch { position = new Vector2(Screen.width - 1, 0) };
        Assert.Equal(270, Turn());
        Input.touch = new Touch { phase = TouchPhase.Ended };
        Host.Frame(0.02f);
        Assert.Equal(0, Jack.eulerAngles.z);
        Input.touch = new Touch { position = new Vector2(1, 0) };
        Assert.Equal(90, Turn());
        Input.touch = null;
        Wait(1);
        // The camera starts at y 5 against Jack's 4 and follows with a lag, so after a second it
        // is still somewhat above him.
        Assert.InRange(GameObject.Find("camera").transform.position.y - Jack.position.y, 0.4, 1.2);
    }

    [Fact]
    public void ScoreShowsTheHeightAndRaisesTheHighscoreAndTheSpeed()
    {
        PlayerPrefs.SetFloat("hscore", 100);
        Load("singleplayer");
        // The text is compared literally, because its spacing differs between the first frame, a
        // kept highscore and a new one.
        Assert.Equal("score: 0\nhighscore: 100", Text("score"));
        Wait(1);
        // Jack starts at y 4, hence the minus 40: at y 5.23 the score is round(52.3) - 40 = 12.
        float score = Mathf.Round(Jack.position.y * 10) - 40;
        Assert.Equal("score:" + score + "\nhighscore:100", Text("score"));
        PlayerPrefs.SetFloat("hscore", 5);
        Load("singleplayer");
        Wait(1);
        score = Mathf.Round(Jack.position.y * 10) - 40;
        Assert.Equal("score:" + score + "\nhighscore: " + score, Text("score"));
        // With a score of 10, the expected speed is .8 + 50/1500, about .833.
        Assert.Equal(.8f + (score + 40) / 1500, player_movement.snelheid, 5);
    }

    [Fact]
    public void CoinsAreCountedShownAndSavedAtQuit()
    {
        PlayerPrefs.SetInt("geld", 10);
        Load("singleplayer");
        Wait(0.6f);
        // Corridor A at y 1 puts its coins at 4.5 and 5.5; Jack, climbing from 4, takes the first
        // within 0.6 s and the second by 1.8 s.
        Assert.Equal("11", Text("coins"));
        Wait(1.2f);
        Assert.Equal(12, save_script.geld);
        Application.Quit();
        Assert.Equal(12, PlayerPrefs.GetInt("geld"));
    }

    [Fact]
    public void CorridorsSpawnAheadAndAPlateOpensTheSecretWall()
    {
        Load("singleplayer");
        Wait(7);
        // Copies keep the template names and the templates are not live, so the two found are the
        // placed corridor and one copy, a corridor height of 5.98 above it.
        var corridors = Host.objects.Where(o => o.name.StartsWith("corridor ") && o.name != "corridor marker").Select(o => o.transform.position.y).ToList();
        Assert.Equal(2, corridors.Count);
        Assert.Equal(5.98, corridors[1] - corridors[0], 3);
        Assert.Single(Host.objects, o => o.name == "corridor marker");
        var secret = Host.objects.Where(o => o.name == "secret wall").Select(o => o.transform.position.x).ToList();
        // The placed corridor's plate at y 2 lies below Jack's start, so its wall stays at -1;
        // Jack crosses the copy's plate at 7.98, and that wall slides left.
        Assert.Equal(-1, secret[0]);
        Assert.True(secret[1] < -1.1);
    }

    [Fact]
    public void AWallEndsTheRunAndSavesCoinsAndHighscore()
    {
        Load("singleplayer");
        // Holding right turns Jack towards x 1, and he meets the right wall within two seconds.
        Input.key = KeyCode.RightArrow;
        Wait(2);
        Assert.True(Dead);
        Assert.False(Jack.GetComponent<player_movement>().enabled);
        Assert.False(Get<Text>("score").enabled);
        Assert.Equal(scoreScript.score.ToString(), Text("your score"));
        Assert.Equal(scoreScript.highscore.ToString(), Text("your highscore"));
        Assert.Equal(scoreScript.highscore, PlayerPrefs.GetFloat("hscore"));
        Assert.Equal(save_script.geld, PlayerPrefs.GetInt("geld"));
    }

    [Fact]
    public void RestartShowsAnAdEveryTenthTimeAndMenuGoesBack()
    {
        // Starting at 8, the first restart counts to 9; the next, the tenth, shows an ad and
        // resets the count to 0. A frame in between lets the reloaded scene start.
        PlayerPrefs.SetInt("ads", 8);
        Load("singleplayer");
        var output = new StringWriter();
        Console.SetOut(output);
        Get<gameOverScript>("Jack").herstart();
        Assert.Equal(9, PlayerPrefs.GetInt("ads"));
        Host.Frame(0.02f);
        Get<gameOverScript>("Jack").herstart();
        Assert.Contains("ad: video", output.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("ads"));
        Assert.Equal("singleplayer", Scene);
        Host.Frame(0.02f);
        // The screen is hidden, so Find cannot see it, but the live list still holds it.
        Host.objects.First(o => o.name == "game over screen").GetComponent<naar_menu>().naarMenu();
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void SecondChanceRevivesOnceAndSterkLastsAWhile()
    {
        Load("singleplayer");
        Input.key = KeyCode.RightArrow;
        Wait(2);
        Input.key = KeyCode.None;
        // The ad here finishes at once, so the revival happens inside this call.
        Get<tweede_kans>("game over screen").ShowAd();
        Assert.False(Dead);
        Host.Frame(0.02f);
        Assert.True(sterk_script.sterk);
        // On the left wall while strong, Jack survives; three seconds later the strength has run
        // out, and the right wall kills him.
        Jack.position = new Vector3(-1, Jack.position.y);
        Host.Frame(0.02f);
        Assert.False(Dead);
        Wait(3);
        Assert.False(sterk_script.sterk);
        Jack.position = new Vector3(1, Jack.position.y);
        Host.Frame(0.02f);
        Assert.True(Dead);
        Assert.Null(GameObject.Find("second chance button"));
        Get<tweede_kans>("game over screen").ShowAd();
        Assert.True(Dead);
    }

    [Fact]
    public void TheMenusAdGivesAHundredCoins()
    {
        PlayerPrefs.SetInt("geld", 50);
        Load("menu");
        Get<geef_coins>("menu").ShowAd();
        Host.Frame(0.02f);
        // 50 plus the ad's 100; one frame lets the display pick up the new amount.
        Assert.Equal("150", Text("coins"));
    }

    [Fact]
    public void UpgradesChargeTheirPriceUpToLevelTenAndApplyAtTheNextRun()
    {
        PlayerPrefs.SetInt("geld", 1999);
        PlayerPrefs.SetInt("cs_level", 10);
        PlayerPrefs.SetInt("bv_level", 3);
        Load("character");
        // With 1999 coins, nothing priced 2000 or more can be bought; decisiveness at level 3
        // costs 5000.
        Assert.Equal("2000", Text("speed price"));
        Assert.Equal("5000", Text("decisiveness price"));
        var upgrades = Get<upgrade_script>("upgrades");
        upgrades.speed_decrease();
        Assert.Equal(0, PlayerPrefs.GetInt("sd_level"));
        PlayerPrefs.SetInt("geld", 100000);
        Host.Frame(0.02f);
        upgrades.collider_size();
        Assert.Equal(10, PlayerPrefs.GetInt("cs_level"));
        PlayerPrefs.SetInt("geld", 2000);
        Host.Frame(0.02f);
        upgrades.speed_decrease();
        // Exactly 2000 coins buy level 1, leaving 0, and the next price is 3000.
        Assert.Equal(1, PlayerPrefs.GetInt("sd_level"));
        Assert.Equal(0, PlayerPrefs.GetInt("geld"));
        Assert.Equal("3000", Text("speed price"));
        Assert.Equal("level 1", Get<Image>("speed bar").sprite.name);
        Load("singleplayer");
        // Upgrades take effect at the next load: 1600 against the 1500 the score test divides by,
        // and a width of .15 against the .25 set in Scenes.
        Assert.Equal(1600, scoreScript.snelheidIncrease);
        Assert.Equal(.15f, Jack.GetComponent<BoxCollider2D>().size.x, 5);
        Assert.Equal(.7f, player_movement.responseTijd, 5);
    }

    [Fact]
    public void MusicLastsThroughTheMenusAndStopsInTheRun()
    {
        Load("singleplayer");
        Load("menu");
        var music = GameObject.Find("background music");
        Load("character");
        Assert.Same(music, GameObject.Find("background music"));
        Load("menu");
        // Going back to the menu does not add a second music object.
        Assert.Same(music, Host.objects.Single(o => o.name == "background music"));
        Load("singleplayer");
        Assert.Null(GameObject.Find("background music"));
        Load("menu");
        Assert.NotNull(GameObject.Find("background music"));
    }
}
