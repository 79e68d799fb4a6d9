/*
 * Each test runs the example's entry point in this process, with console input and output
 * redirected, on a script of commands. It splits every printed line into its " | " parts. Helpers
 * build repeated pass sequences and read numbers out of one part by word index. The tests then
 * check scrolling, wrapping, jumping, scoring, losing, restarting and the message round trip.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

// One class: its tests share the console and must not run in parallel.
public class GameTests
{
    // Runs the example on commands split at ';'.
    private static string[][] Run(string commands)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(commands.Replace(';', '\n')));
        Console.SetOut(output);
        typeof(DataExchanger).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        // Each row's parts are 0 score, 1 high score, 2 message, 3 field, 4 player and 5 pair,
        // while a line printed by Activity stays a single part.
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split(" | ")).ToArray();
    }

    /// <summary>
    /// Each repetition advances 11 frames, which is 0.22 s at 0.02 s a frame, then sends a pass,
    /// and prints two rows.
    /// </summary>
    private static string Passes(int count) => string.Concat(Enumerable.Repeat("frames 11;pass;", count));

    /// <summary>
    /// Splitting at spaces and commas turns "player -5.00,0.12" into player, -5.00 and 0.12, and
    /// "pair 16.00 bottom -3.00 top 2.50" puts pair x at word 1, bottom y at 3 and top y at 5.
    /// </summary>
    private static float Number(string[] line, int part, int word) => float.Parse(line[part].Split(' ', ',')[word], CultureInfo.InvariantCulture);

    [Fact]
    public void ObstaclesScrollLeftFasterAfterTenSeconds()
    {
        var lines = Run("frames 50;frames 460;frames 100");
        // 50 frames is 1 s, so the pair has moved 4 left of its start at 20, while over the 100
        // frames (2 s) after 510 it must move 9.
        Assert.Equal("pair 16.00 bottom -3.00 top 2.50", lines[0][5]);
        Assert.Equal(-9f, Number(lines[2], 5, 1) - Number(lines[1], 5, 1), 1);
    }

    [Fact]
    public void PairPastMinusTwentyWrapsWithANewGap()
    {
        // Row 0 is printed after restart and row 1 after 510 frames (10.2 s).
        var line = Run("restart;frames 510")[1];
        float bottom = Number(line, 5, 3);
        Assert.InRange(Number(line, 5, 1), 19f, 20f);
        Assert.InRange(bottom, -4f, -1.5f);
        Assert.InRange(Number(line, 5, 5) - bottom, 5.49f, 5.51f);
    }

    [Fact]
    public void JumpOrTouchLiftsNothingHeldFallsAndXIsPulledToMinusFive()
    {
        var lines = Run("frames 10;frames 30 jump;frames 30 touch;restart;frames 300");
        var y = lines.Select(l => Number(l, 4, 2)).ToArray();
        Assert.True(y[0] < 0 && y[1] > y[0] && y[2] > y[1]);
        Assert.InRange(Number(lines[4], 4, 1), -5.2f, -4.8f);
    }

    [Fact]
    public void PassingPairsScoresOncePerFifthOfASecondAndZeroBelowZero()
    {
        // Rows 0 to 9 come from the five passes, so row 10 follows the single frame after them.
        var lines = Run(Passes(5) + "frames 1;frames 11;pass;frames 5;pass;frames 11;pass;frames 5;pass;frames 1");
        Assert.Equal("score = 0", lines[10][0]);
        Assert.Equal("score = 1", lines.Last()[0]);
    }

    [Fact]
    public void HitLosesAndHighScoreChangesOnlyAfterALossThatBeatsIt()
    {
        // The passes fill rows 0 to 13, the first hit is row 15 and the frames after it are row
        // 16, the restart is row 20, and the second hit is row 35.
        var lines = Run(Passes(7) + "frames 2;hit;frames 2;frames 11;pass;frames 1;restart;" + Passes(7) + "hit;frames 2");
        Assert.Equal("high score = 0", lines[14][1]);
        Assert.Equal("You Lost!", lines[15][2]);
        Assert.Equal(new[] { "score = 1", "high score = 1", "New High Score: 1" }, lines[16][..3]);
        Assert.Equal("score = 1", lines[19][0]);
        Assert.Equal(new[] { "high score = 1", "You Lost!" }, lines.Last()[1..3]);
    }

    [Fact]
    public void RestartResetsTheRound()
    {
        // Rows 0 to 13 are passes, 14 is the hit, 15 the 20 frames, 16 the restart and 17 one
        // frame more.
        var lines = Run(Passes(7) + "hit;frames 20;restart;frames 1");
        Assert.Equal(new[] { "", "field ", "player -9.00,0.00" }, lines[16][2..5]);
        Assert.EndsWith("bottom 10.00 top 20.00", lines[16][5]);
        Assert.Equal("score = 0", lines[17][0]);
        Assert.InRange(Number(lines[17], 4, 2), -0.01f, 0f);
    }

    [Fact]
    public void EscapeEndsTheProgram() => Assert.Single(Run("frames 1 escape;frames 5"));

    [Fact]
    public void MessageFillsTheFieldAndSendReachesAndroid()
    {
        var lines = Run("message hello;send");
        Assert.Equal("field hello", lines[0][3]);
        // Activity prints before the send command's own status line, so its text is row 1.
        Assert.Equal("Android got: hello", lines[1][0]);
    }
}
