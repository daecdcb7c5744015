/*
 * Plays whole games through the example host: each test rebuilds the scene with Start, sends
 * commands and checks the screen line or the falling objects.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    private const string Menu = "Menu | speed 0 | falling at x";

    private static string Play(string hold)
    {
        Program.Start();
        Program.Command("start");
        return Program.Command(hold);
    }

    [Fact]
    public void MenuFreezesPlayUntilStart()
    {
        Assert.Equal(Menu, Program.Start());
        // Input before "start" changes nothing on screen, though 150 frames pass.
        Assert.Equal(Menu, Program.Command("1 3"));
        Assert.Equal("Game Score: 0 Lives: 3 | speed 0 | falling at x", Program.Command("start"));
    }

    [Fact]
    public void PlayerMovesAndSpawnerDrops()
    {
        // The 55 frames at axis -0.5 must give speed -5 with nothing falling yet.
        Assert.EndsWith("| speed -5 | falling at x", Play("-0.5 1.1"));
        Program.Command("0 0.1");
        Vector3 at = Assert.Single(Program.Falling()).position;
        Assert.Equal(6, at.y);
        Assert.InRange(at.x, -7, 7);
    }

    [Fact]
    public void CatchScoresAndOnlyTheGroundCostsALife()
    {
        Play("0 2.5");
        Assert.StartsWith("Game Score: 10 Lives: 3 |", Program.Command("catch"));
        // A contact with an object other than the ground must leave the lives unchanged, and only
        // the miss that follows costs one.
        Assert.Single(Program.Falling()).SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject("Wall") });
        Assert.Equal("Game Score: 10 Lives: 2 | speed 0 | falling at x", Program.Command("miss"));
    }

    [Fact]
    public void ThirdMissEndsGameAndRestartShowsMenu()
    {
        Play("0 4.9");
        Program.Command("catch");
        Program.Command("miss");
        Program.Command("miss");
        string over = Program.Command("miss");
        Assert.Equal("Game over Score: 10 | speed 0 | falling at x", over);
        // Once the game is over, input only advances frames and the screen stays the same.
        Assert.Equal(over, Program.Command("1 2"));
        Assert.Equal(Menu, Program.Command("restart"));
        // After the restart, the manager's object must still be in the scene.
        Assert.Contains(GameManager.Instance.gameObject, GameObject.scene);
    }
}
