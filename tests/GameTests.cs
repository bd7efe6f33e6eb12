/*
 * Drives the game through the same Scenes calls the console example uses. Each test then checks
 * the screen line, the printed sounds, or the scripts' own results. Console output goes into a
 * buffer that Heard reads and empties, so each check sees only the sounds printed since the last
 * call. The constructor resets the game's statics and starts from the menu. Helpers type lines,
 * start a level or walk one piece into its bin.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the game as the example does: its scenes, the stand-in's frames, lines typed in. The
/// game's statics and the stand-in's scene are shared, so the tests run one at a time, each from a
/// first launch.
/// </summary>
public class GameTests
{
    readonly StringWriter console = new StringWriter();

    public GameTests()
    {
        // Output is captured before Scenes.Start, so the menu theme played in the first frame
        // shows up in the first Heard.
        Console.SetOut(console);
        MainMenuManager.just_opened = true;
        LevelManager.curr_level = 0;
        // These statics outlive any scene, so without this a completed level or a total would
        // carry over into the next test.
        LevelManager.level1Complete = LevelManager.level2Complete = LevelManager.level3Complete = false;
        ScoreManager.totalScore = 0;
        Host.quit = false;
        Scenes.Start();
    }

    static void Type(params string[] lines)
    {
        foreach (string line in lines)
            Scenes.Type(line);
    }

    static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    static Vector3 Player
    {
        get { return GameObject.Find("Player").transform.position; }
    }

    static void At(float x, float y, Vector3 position)
    {
        // Compares to three decimal places, so float drift from steps such as 0.5 and 0.4 does not
        // fail a test.
        Assert.Equal(x, position.x, 3);
        Assert.Equal(y, position.y, 3);
    }

    /// <summary>
    /// What the speakers played since the last call.
    /// </summary>
    string Heard()
    {
        string heard = console.ToString();
        console.GetStringBuilder().Clear();
        return heard;
    }

    static void Play(int level)
    {
        Type("click start", "click level" + level);
    }

    /// <summary>
    /// Picks up the piece at (2, 0) and walks down into its bin.
    /// </summary>
    static void BinOnePiece()
    {
        // Steps are 0.5 a frame empty-handed (speed 5 × 0.1 s) and 0.4 carrying, each applied one
        // frame after its input. Three rights reach x = 1.5, within 1 of the piece at 2. Six downs
        // reach y = −2.4, where the 1.6 gap to the bin at −4 is under 1.5 + 0.5.
        Type("right", "right", "right", "", "down", "down", "down", "down", "down", "down", "");
    }

    [Fact]
    public void FirstLaunchShowsTheTitleWithTheMenuTheme()
    {
        Assert.Equal("Menu | title screen", Scenes.Screen());
        Assert.Equal("sound ThemeMenu\n", Heard());
    }

    [Fact]
    public void StartOpensTheLevelSelectWithTheMenuTheme()
    {
        Heard();
        Type("click start");
        Assert.Equal("Menu | level select", Scenes.Screen());
        Assert.Equal("sound ThemeMenu\n", Heard());
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void ChoosingALevelLoadsItWithItsMusic(int level)
    {
        Type("click start");
        Heard();
        Type("click level" + level);
        Assert.Equal("Map" + level + " | timer \"30\" | player (0, 0) | bag []", Scenes.Screen());
        Assert.Equal("sound ThemeForest\nsound Theme" + level + "\n", Heard());
    }

    [Fact]
    public void WalkingMovesBySpeedTimesTimeLessWhenCarryingAndTheViewFollows()
    {
        Play(2);
        Type("right", "right");
        Assert.Equal(1, Find<Animator>("Player").GetFloat("Horizontal"));
        // Movement lags its input by a frame, so this empty line is what applies the second right.
        Type("");
        At(1, 0, Player);
        Type("right", "", "up", "");
        At(1.5f, 0.4f, Player);
        At(1.5f, 0.4f, GameObject.Find("FocalPoint").transform.position);
    }

    [Fact]
    public void WalkingIntoTrashPicksUpThreePiecesAndLeavesTheFourth()
    {
        Play(1);
        Heard();
        Type(Enumerable.Repeat("right", 30).ToArray());
        Assert.EndsWith("bag [tba]", Scenes.Screen());
        Assert.Equal(3, Heard().Split("sound TrashPickup").Length - 1);
        // Thirty rights pass all six pieces, but the bag stops at three, so the pieces at 8, 10
        // and 12 stay. Filtering on y = 0 leaves out the copies shown in the bag.
        Assert.Equal(new float[] { 8, 10, 12 }, GameObject.FindGameObjectsWithTag("trash").Select(g => g.transform.position).Where(p => p.y == 0).Select(p => p.x));
        Vector3 bag = GameObject.Find("bag").transform.position;
        At(bag.x - 1.5f, bag.y - 4, Find<TrashUIController>("TrashUIController").getTrashUIList()[0].transform.position);
    }

    [Fact]
    public void WalkingIntoItsBinEmptiesThePiece()
    {
        Play(1);
        BinOnePiece();
        Assert.EndsWith("bag []", Scenes.Screen());
        Assert.EndsWith("sound BinOpen\n", Heard());
        Assert.Equal(1, Find<BinController>("bin t").getAmountTrash());
    }

    [Fact]
    public void EDropsTheTopPieceAboveAndItWaitsForTheHitboxToLeave()
    {
        Play(1);
        Type("right", "right", "right", "");
        Heard();
        Type("e");
        Assert.Equal("sound TrashDrop\n", Heard());
        // The dropped piece is the only one at y = 1, a unit above the player at (1.5, 0).
        GameObject dropped = GameObject.FindGameObjectsWithTag("trash").Single(g => g.transform.position.y == 1);
        At(1.5f, 1, dropped.transform.position);
        Type("", "");
        Assert.EndsWith("bag []", Scenes.Screen());
        // At x = 2.5 the hitbox is exactly 1 from the piece, which does not overlap; stepping back
        // to x = 2 overlaps it again, and the piece is picked up.
        Type("right", "right", "", "left", "left");
        Assert.EndsWith("bag [t]", Scenes.Screen());
    }

    [Fact]
    public void AtZeroTheLevelEndsWithTheScore()
    {
        Play(1);
        BinOnePiece();
        Assert.Contains("timer \"28\"", Scenes.Screen());
        Heard();
        // 300 frames of 0.1 s outlast the 30-second timer.
        Type("wait 300");
        // The 10 comes from the one trashbag in bin t at trashbag_value 10.
        Assert.Contains("timer \"0\" | win panel | ScoreUI \"Your score 10\"", Scenes.Screen());
        Assert.Equal("stop ThemeForest\nstop Theme1\nsound Win\n", Heard());
    }

    [Fact]
    public void AFirstCompletionAddsToTheTotalAndTicksTheLevelAReplayChangesNeither()
    {
        // With levels 2 and 3 already marked, completing level 1 shows all three checks and the
        // final note.
        LevelManager.level2Complete = LevelManager.level3Complete = true;
        Play(1);
        BinOnePiece();
        Type("wait 300", "click menu");
        string menu = "Menu | level select | total score \"total score 10\" | check1 | check2 | check3 | final note";
        Assert.Equal(menu, Scenes.Screen());
        Type("click level1");
        BinOnePiece();
        Type("wait 300");
        Assert.Contains("ScoreUI \"Your score 10\"", Scenes.Screen());
        Type("click menu");
        // The replay scores 10 again, yet the menu matches the first visit.
        Assert.Equal(menu, Scenes.Screen());
    }

    [Fact]
    public void BackToTheMenuAndQuit()
    {
        Play(3);
        Type("wait 300", "click menu");
        // Ending level 3 with nothing binned still ticks check3 and leaves the total at 0.
        Assert.Equal("Menu | level select | total score \"total score 0\" | check3", Scenes.Screen());
        Assert.False(Host.quit);
        Type("click quit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void TheBagIsAStackOfThree()
    {
        Play(1);
        PlayerInfo info = Find<PlayerInfo>("Player");
        Assert.Equal("nothing", info.peekInventory());
        Assert.Equal("N", info.popInventory());
        Assert.Equal(0, info.inventoryNumTrash());
        // A fourth push onto a full bag is lost: the pop gives the third piece, "a", and the peek
        // the second, "b".
        foreach (string piece in new[] { "t", "b", "a", "b" })
            info.pushInventory(piece);
        Assert.True(info.inventoryFull());
        Assert.Equal("a", info.popInventory());
        Assert.Equal("b", info.peekInventory());
        Assert.Null(info.stringToGameObject("x"));
    }

    [Fact]
    public void ABinTakesMatchingTopPiecesOneAFrameUntilAnotherTypeBlocks()
    {
        Play(1);
        PlayerInfo info = Find<PlayerInfo>("Player");
        foreach (string piece in new[] { "t", "b", "b" })
            info.pushInventory(piece);
        // (4, −4) is bin b's centre, so the hitbox overlaps the bin without any walking.
        GameObject.Find("Player").transform.position = new Vector3(4, -4, 0);
        Type("");
        Assert.Equal(1, Find<BinController>("bin b").getAmountTrash());
        Type("", "");
        // The first frame bins one bottle and a later frame the second; after that the trashbag on
        // top is a different type, so it stays.
        Assert.Equal(2, Find<BinController>("bin b").getAmountTrash());
        Assert.Equal("t", info.peekInventory());
    }

    [Fact]
    public void TheScoreSumsPiecesTimesTheValueOfTheirBinsType()
    {
        Play(1);
        GameObject other = new GameObject("bin x") { tag = "bin" };
        other.AddComponent<BinController>().type = "x";
        foreach (string bin in new[] { "bin t", "bin t", "bin b", "bin a", "bin x" })
            Find<BinController>(bin).incrementAmountTrash();
        Assert.Equal(2 * 10 + 20 + 5, Find<ScoreController>("ScoreController").ScoreCalculate());
    }

    [Fact]
    public void TheTimerEndsOnceUnderOneSecondIsLeftAndOnlyOnce()
    {
        Play(1);
        // With 1.05 s left, one frame leaves 0.95 s; the test expects the panel only later, and
        // the Win sound exactly once over the next three frames.
        Find<Timer>("Timer").timeAmount = 1.05f;
        Type("");
        Assert.DoesNotContain("win panel", Scenes.Screen());
        Heard();
        Type("wait 3");
        Assert.Contains("timer \"0\" | win panel", Scenes.Screen());
        Assert.Equal(1, Heard().Split("sound Win").Length - 1);
    }

    [Fact]
    public void PlayingAnUnknownSoundThrows()
    {
        Assert.Throws<NullReferenceException>(() => Find<AudioManager>("AudioManager").Play("Boo"));
    }

    [Fact]
    public void PlacingAPieceSnapsItOrShiftsIt()
    {
        Play(1);
        GameObject bag = GameObject.Find("bag");
        TrashPrefabController piece = UnityEngine.Object.Instantiate(Find<TrashUIController>("TrashUIController").getAppleUI()).GetComponent<TrashPrefabController>();
        GameObject spot = new GameObject("spot");
        spot.transform.position = new Vector3(2.7f, -0.2f, 0);
        // The expected (2, −1) is each coordinate of the spot (2.7, −0.2) rounded down.
        piece.onCreate(bag, spot);
        At(2, -1, piece.transform.position);
        Assert.Equal(bag.transform, piece.transform.parent);
        piece.onCreate(bag, 3, new Vector2(1, 1));
        At(4, 1, piece.transform.position);
    }
}
