/*
 * Checks the game end to end through Host.Play summaries, and xUnit makes a new class instance per
 * test, so the constructor restarts at the menu each time. The Game helper enters the game scene
 * with the bird weightless and the first coral placed, so contact and scrolling can be timed in
 * frames.
 */
using UnityEngine;
using Xunit;

// One class, so that the tests run one after another on the engine's static state.
public class JobTests
{
    const string Over = "bird gone, corals none, game over shown";

    public JobTests() => Host.Start();

    static LogicScript Logic => GameObject.FindObjectOfType<LogicScript>();

    // The game, the character weightless and the first coral moved to (coralX, coralY).
    static void Game(float coralX, float coralY = 0)
    {
        Host.Play("click");
        GameObject.FindObjectOfType<Rigidbody2D>().gravityScale = 0;
        // The template is outside the scene, so this moves a spawned copy, not the template.
        GameObject.FindObjectOfType<CoralController>().transform.position = new Vector3(coralX, coralY, 0);
    }

    [Fact]
    public void PointerGlowsTheButtonAndLeavingRestoresIt()
    {
        Assert.Equal("Menu: button scale 1.1, colour Color { r = 1, g = 0.8, b = 0.5, a = 1 }", Host.Play("enter"));
        Assert.Equal("Menu: button scale 1, colour Color { r = 1, g = 1, b = 1, a = 1 }", Host.Play("exit"));
    }

    [Fact]
    public void ClickLoadsTheGameScene() => Assert.StartsWith("GameScene:", Host.Play("click"));

    [Fact]
    public void SpaceLiftsAndGravityPulls()
    {
        Host.Play("click");
        Assert.Contains("bird y 1.5", Host.Play("space:10"));
        Assert.Contains("bird y 6.5", Host.Play("wait:60"));
    }

    [Theory]
    [InlineData("wait:130")]
    [InlineData("space:130")]
    public void LeavingTheBandEndsTheGame(string input)
    {
        Host.Play("click");
        Assert.EndsWith(Over, Host.Play(input));
    }

    [Fact]
    public void HittingACoralEndsTheGameAndClearsTheFieldForGood()
    {
        // At y 6 the lower solid box spans -28 to 2, so the bird's box from -0.5 to 0.5 lies
        // within its height. At x 1 the centres are 1 apart, more than the half-widths' sum of
        // 0.75, so contact waits for the coral to scroll in.
        Game(1, 6);
        Assert.EndsWith(Over, Host.Play("wait:5"));
        Assert.EndsWith(Over, Host.Play("wait:180"));
    }

    [Fact]
    public void CoralsSpawnEverySpawnRateWithinHeightOffset()
    {
        Game(-39);
        // The spawner stands at x 30 with heightOffset 10, so a new coral's y lies within ±10 and
        // its x reads 29.x or 30.x after scrolling.
        Assert.Matches(@"corals \((29|30)\.\d, -?(\d|10)\.\d\), game", Host.Play("wait:124"));
        Logic.score = 1000;
        Host.Play("wait:1");
        Assert.Equal(0.2f, GameObject.FindObjectOfType<CoralSpawnScript>().spawnRate);
    }

    [Fact]
    public void CoralsScrollFasterWithTheScoreUpToACapAndGoPastTheDeadZone()
    {
        Game(-30);
        Assert.Contains("corals (-30.2, 0.0)", Host.Play("wait:1"));
        Logic.score = 1000;
        Assert.Contains("corals (-39.2, 0.0)", Host.Play("wait:5"));
        Assert.Contains("corals none", Host.Play("wait:1"));
    }

    [Fact]
    public void PassingTheGapScoresOncePerEntry()
    {
        Game(1);
        Assert.StartsWith("GameScene: score 1, bird y", Host.Play("wait:30"));
    }

    [Fact]
    public void RestartBringsBackAFreshScene()
    {
        Host.Play("click");
        Logic.addScore();
        Host.Play("wait:130");
        // Gravity alone over one frame from y 0 gives velocity -0.1635 and y about -0.0027, which
        // prints as -0.0.
        Assert.Matches(@"^GameScene: score 0, bird y -0\.0, corals \(30\.0, \S+\), game over hidden$", Host.Play("restart"));
    }
}
