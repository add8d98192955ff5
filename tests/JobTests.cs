/*
 * Drives the example through Program.Open and Program.Command and checks the printed log lines and
 * the player's pose. Each test gets a new StringWriter that Console is pointed at, and Type clears
 * it before typing, so each returned string holds only what those commands printed. Because the
 * engine and the scripts keep static state, some tests reset the statics they assert on first.
 * Others set flowerGrab.flowersCollected and the playerMovement blocks directly to reach a state
 * without playing up to it.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

// One class, so one collection: the scripts and the stand-in keep static state.
public class JobTests
{
    private readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        Console.SetOut(output);
    }

    // Loads the scene through the example's builder and types the commands; returns what was printed.
    private string Play(string scene, params string[] commands)
    {
        Program.Open(scene);
        return Type(commands);
    }

    private string Type(params string[] commands)
    {
        // Clearing also drops the scene line that Open printed, so only output caused by the
        // commands is returned.
        output.GetStringBuilder().Clear();
        foreach(string command in commands)
        {
            Program.Command(command);
        }
        return output.ToString();
    }

    private static T Find<T>(string name) where T : Component
    {
        // First throws when no object has the name; GetComponent gives null when that object lacks
        // T.
        return Engine.objects.First(o => o.name == name).GetComponent<T>();
    }

    private static Vector3 Position => Program.player.position;

    [Fact]
    public void MenuPlayLoadsPart1AndQuitQuits()
    {
        Assert.Contains("scene Part1", Play("Menu", "click Play"));
        Assert.Contains("quit", Play("Menu", "click Quit"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EscapeQuitsAtOnceInEndAndWhenHeldInTheParts()
    {
        Play("End", "press Escape");
        Assert.True(Engine.quit);

        // The press takes 2 frames and the wait 114, so the hint is expected to still show about
        // 1.93 s after pressing and to be hidden within the next 0.2 s.
        string log = Play("Part1", "press Escape", "wait 1.9");
        Assert.Contains("Quit hint shown", log);
        Assert.DoesNotContain("Quit hint hidden", log);
        Assert.Contains("Quit hint hidden", Type("wait 0.2"));
        Assert.False(Engine.quit);
        Assert.Contains("quit", Type("hold Escape 1.05"));
    }

    [Fact]
    public void ShortEscapePressesDoNotAddUp()
    {
        // Two holds of 54 frames each, with 6 released frames between them; neither hold alone
        // reaches one second.
        Play("Part2", "hold Escape 0.9", "wait 0.1", "hold Escape 0.9");
        Assert.False(Engine.quit);
    }

    [Fact]
    public void WalkingSprintingAndBlock()
    {
        Play("Part2", "hold W 1");
        Assert.Equal(3, Position.z, 1);
        Type("hold D 1");
        Assert.Equal(3, Position.x, 1);
        // Sprinting is expected to add 5.5 m in one second, from z = 3 to 8.5; with two flowers,
        // walking covers 5 m, from x = 3 to -2.
        Type("hold W+LeftShift 1");
        Assert.Equal(8.5, Position.z, 1);
        flowerGrab.flowersCollected = 2;
        Type("hold A 1");
        Assert.Equal(-2, Position.x, 1);
        playerMovement.movementBlock = true;
        Type("wait 0.1", "hold W 1");
        Assert.Equal(8.5, Position.z, 1);
    }

    [Fact]
    public void SprintIsWalkingWithSOrWhenBlocked()
    {
        Play("Part2", "hold S+LeftShift 1");
        Assert.Equal(-3, Position.z, 1);
        Play("Part1", "hold W+LeftShift 1");
        Assert.Equal(3, Position.z, 1);
    }

    [Fact]
    public void FlowerSpeedBonusEndsAtEight()
    {
        Play("Part2", "wait 0.1");
        flowerGrab.flowersCollected = 7;
        Type("hold W 1");
        // With seven flowers, one second is expected to cover 10 m; at eight, the pace is back to
        // 3 m/s.
        Assert.Equal(10, Position.z, 1);
        flowerGrab.flowersCollected = 8;
        Type("hold W 1");
        Assert.Equal(13, Position.z, 1);
    }

    [Fact]
    public void MouseLooksAndTurnsThePlayer()
    {
        Cursor.lockState = CursorLockMode.None;
        // The expected values treat one mouse unit as one degree: 90 to the side gives forward (1,
        // 0, 0), and 30 up gives forward.y = sin 30° = 0.5.
        Play("Part1", "mouse 90 0", "mouse 0 30");
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Equal(1, Program.player.forward.x, 2);
        Assert.Equal(0.5, Program.view.forward.y, 2);
        Type("hold W 1");
        Assert.Equal(3, Position.x, 1);
        Assert.Equal(0, Position.z, 1);
    }

    [Fact]
    public void PitchIsClampedAtNinetyDegrees()
    {
        Play("Part1", "mouse 0 200", "mouse 0 -10");
        // Moving 200 up and then 10 down leaves 80 degrees only if pitch stopped at 90, and sin
        // 80° equals cos 10°.
        Assert.Equal(Math.Cos(10 * Math.PI / 180), Program.view.forward.y, 2);
    }

    [Fact]
    public void FlashlightSwaysAgainstTheMouseAndEasesBack()
    {
        Play("Part1", "mouse 10 0");
        Assert.True((Program.flashlight.localRotation * Vector3.forward).x < -0.01f);
        Type("wait 2");
        Assert.Equal(1, (Program.flashlight.localRotation * Vector3.forward).z, 3);
    }

    [Fact]
    public void FootstepsFollowWalkingSprintingAndFlowers()
    {
        Play("Part2", "hold W 0.5");
        AudioSource walk = Find<AudioSource>("Footsteps"), sprint = Find<AudioSource>("Running");
        Assert.True(walk.isPlaying && !sprint.isPlaying);
        Type("hold W+LeftShift 0.5");
        Assert.True(!walk.isPlaying && sprint.isPlaying);
        Type("wait 0.1");
        Assert.False(walk.isPlaying || sprint.isPlaying);
        flowerGrab.flowersCollected = 4;
        playerMovement.movementBlock = true;
        Type("hold W 0.1");
        Assert.False(walk.isPlaying || sprint.isPlaying);
        Assert.Equal(1.1f, walk.pitch);
        Assert.Equal(1.1f, sprint.pitch);
    }

    [Fact]
    public void ShiftWithSprintBlockedWalksOnlyWithADirectionKey()
    {
        Play("Part1", "hold LeftShift 0.5");
        AudioSource walk = Find<AudioSource>("Footsteps"), sprint = Find<AudioSource>("Running");
        Assert.False(walk.isPlaying || sprint.isPlaying);
        Type("hold LeftShift+W 0.5");
        Assert.True(walk.isPlaying && !sprint.isPlaying);
    }

    [Fact]
    public void Part1StartHidesTheIntroCapsFramesAndBlocksSprint()
    {
        // Set beforehand so the asserts see the scene change these values, not values left by
        // another test.
        Application.targetFrameRate = -1;
        playerMovement.SprintBlock = false;
        // 2.9 s is 174 frames and 0.2 s more is 12, so the intro is expected to hide between 2.9
        // and 3.1 s.
        Assert.DoesNotContain("Intro hidden", Play("Part1", "wait 2.9"));
        Assert.Contains("Intro hidden", Type("wait 0.2"));
        Assert.Equal(60, Application.targetFrameRate);
        Assert.True(playerMovement.SprintBlock);
    }

    [Fact]
    public void PageIsTakenAtTheGrabZone()
    {
        // Six seconds at 3 m/s puts the player at z = 18, inside the grab zone, with the reach at
        // 19.5, within 1 m of the page; the last second of W is expected not to move the player.
        string log = Play("Part1", "hold W 6", "press E", "hold W 1");
        Assert.Matches("(?s)Creature shown.*Grab plays.*Scare trigger shown.*Page on screen shown", log);
        Assert.True(playerMovement.movementBlock);
        Assert.Equal(18, Position.z, 1);
        log = Type("wait 1");
        Assert.Matches("(?s)Page on screen hidden.*Page hidden", log);
        Assert.DoesNotContain("Scare plays", log);
    }

    [Fact]
    public void PageNeedsTheGrabZoneAndTheCameraAtIt()
    {
        // 6.33 s rounds to 380 frames, reaching z = 19, past the grab zone. 0.33 s of S is 20
        // frames, back to z = 18. Turning 90 degrees then keeps the reach off the page until it
        // turns back.
        Assert.DoesNotContain("Grab plays", Play("Part1", "hold W 6.33", "press E"));
        Assert.DoesNotContain("Grab plays", Type("hold S 0.33", "mouse 90 0", "press E"));
        Assert.Contains("Grab plays", Type("mouse -90 0", "press Mouse0"));
    }

    [Fact]
    public void ScarePlaysThenPart2()
    {
        // Turning 180 degrees at z = 18 puts the reach at z = 16.5, the scare trigger's centre.
        string log = Play("Part1", "hold W 6", "press E", "mouse 180 0", "wait 9");
        Assert.Matches("(?s)Scare plays.*Forest stops.*Guitar plays.*Creature animates dance1.*Guitar stops.*Scare stops.*Black screen shown.*scene Part2", log);
    }

    [Fact]
    public void ObjectIsLabelledAndTaken()
    {
        Assert.Contains("Label: \"Object\"", Play("Part1", "hold W 1"));
        Assert.Matches("(?s)Object hidden.*Label: \"\"", Type("press E"));
    }

    [Fact]
    public void FlowersAreCountedAndShowTheChaser()
    {
        // At z = 9 the reach is at 10.5, within 1 m of flower 1; with two seconds of walking, in
        // the next test, it is 2.5 m short.
        string log = Play("Part2", "hold W 3", "press E");
        Assert.Matches("(?s)Grab plays.*Flower collected shown.*Chaser shown.*Counter: \"1/8 Flowersss!!!\"", log);
        Assert.Contains("Flower collected hidden", Type("wait 2"));
        flowerGrab.flowersCollected = 7;
        Assert.Matches("(?s)Chaser hidden.*Counter: \"8/8 Flowersss!!!\"", Type("hold W 1", "press Mouse0"));
    }

    [Fact]
    public void FlowerOutOfReachIsNotTaken()
    {
        Assert.DoesNotContain("Grab plays", Play("Part2", "hold W 2", "press E"));
        Assert.Equal("0/8 Flowersss!!!", Find<TMP_Text>("Counter").text);
    }

    [Fact]
    public void ChaserHeadsForThePlayerFasterWithEachFlower()
    {
        Play("Part2", "hold W 3", "press E", "wait 1");
        // From z = -30 the chaser is expected at -27 after about a second, which is 3 m/s; with
        // seven flowers it goes 10 m further in half a second, which is 20 m/s.
        Assert.Equal(-27, Find<NavMeshAgent>("Chaser").transform.position.z, 0.1);
        flowerGrab.flowersCollected = 7;
        Type("wait 0.5");
        Assert.Equal(-17, Find<NavMeshAgent>("Chaser").transform.position.z, 0.1);
        Assert.Equal(8f, Find<Animator>("Chaser").speed);
        Assert.Equal(1.5f, Find<AudioSource>("Music").pitch);
    }

    [Fact]
    public void CaughtPlayerStartsPart2Again()
    {
        // From -30 to within 1 m of the player at z = 9 is 38 m, about 12.7 s at 3 m/s, so the
        // catch is expected to fall between the two waits.
        string log = Play("Part2", "hold W 3", "press E", "wait 12.5");
        Assert.DoesNotContain("dance1", log);
        Assert.Matches("(?s)Forest stops.*Chaser animates dance1", Type("wait 1"));
        Assert.True(playerMovement.movementBlock);
        Assert.Matches("(?s)Black screen shown.*Music stops.*scene Part2", Type("wait 2"));
    }

    [Fact]
    public void Part2StartsThenEndsAtEightFlowers()
    {
        playerMovement.SprintBlock = true;
        Assert.Contains("Intro hidden", Play("Part2", "wait 3.1"));
        Assert.False(playerMovement.SprintBlock);
        flowerGrab.flowersCollected = 8;
        Assert.Contains("Forest stops", Type("wait 3.9"));
        Assert.Matches("(?s)Dancer shown.*Dancer animates dance1", Type("wait 0.2"));
        Assert.True(playerMovement.movementBlock);
        Assert.Matches("(?s)Black screen shown.*scene End", Type("wait 2.3"));
    }
}
