/*
 * Each test loads a scene with Engine.Load, feeds lines to Host.Play as the console would, and
 * checks components and printed angles afterwards. Engine, Input, Time and Cursor are static, so
 * tests run one at a time, and each constructor rebinds the scene builder and clears any quit flag
 * a previous test left set. Time.time is never reset, so timings are counted in frames waited, not
 * absolute times.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, through example's scenes and the start's input items.
public class JobTests
{
    public JobTests()
    {
        Engine.build = Host.Build;
        Application.quit = false;
    }

    /// <summary>
    /// Each string is a separate line, so axes and keys from one don't carry into the next.
    /// </summary>
    static void Play(params string[] lines) => System.Array.ForEach(lines, Host.Play);

    static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    /// <summary>
    /// Angles come from the stub's eulerAngles: degrees in [0, 360) with two decimals, so a pitch
    /// of -60 prints as 300.00.
    /// </summary>
    static string Angles(string name) => Host.Find(name).transform.eulerAngles.ToString();

    [Fact]
    public void IntroTypesTextThenLoadsMenu()
    {
        Engine.Load(0);
        Cursor.visible = true;
        var text = Get<TextMeshProUGUI>("Intro");
        var full = Get<TextTyper>("Intro").fullText;
        // At 0.02 s a frame this is 25 frames.
        Play("wait 0.5");
        Assert.False(Cursor.visible);
        Assert.InRange(text.text.Length, 2, full.Length - 1);
        Play("wait 3");
        Assert.Equal(full, text.text);
        Assert.Equal(1, Engine.scene);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void MenuCameraFollowsMouseWithinClamps()
    {
        Engine.Load(1);
        Play("Mouse X=-30, Mouse Y=-200");
        Assert.Equal("(40.00, 342.00, 0.00)", Angles("Menu Camera"));
        Play("Mouse X=50, Mouse Y=100");
        Assert.Equal("(300.00, 0.00, 0.00)", Angles("Menu Camera"));
        Play("Mouse Y=500");
        Assert.StartsWith("(270.00", Angles("Menu Camera"));
        Play("click NextScene");
        Assert.Equal(2, Engine.scene);
    }

    [Fact]
    public void ButtonsLoadScenesHidePanelAndQuit()
    {
        Engine.Load(1);
        Play("click EnabledObj");
        Assert.False(Host.Find("Panel").activeSelf);
        Play("click SceneSwiOne");
        Assert.Equal(2, Engine.scene);
        Play("click SceneSwi");
        Assert.Equal(1, Engine.scene);
        // The first line's load happens at the end of its frame, so the second click already
        // reaches scene 2's switcher.
        Play("click SceneSwiOne", "click SceneSwiEnd");
        Assert.Equal(3, Engine.scene);
        Engine.Load(1);
        Play("click Exit");
        Assert.True(Application.quit);
    }

    [Fact]
    public void PlayerWalksSprintsAndStopsInMenu()
    {
        Engine.Load(2);
        var body = Get<Rigidbody>("Player");
        var steps = Get<AudioSource>("Player");
        Play("Vertical=1");
        // 5 here and 8 below equal speed 250 and 250 + 150 times the 0.02 s frame.
        Assert.Equal(5, body.velocity.z, 3);
        Assert.False(steps.mute);
        Assert.Equal(5, Get<Animator>("Main Camera").floats["x"], 3);
        Play("Vertical=1, LeftShift, wait 0.04");
        Assert.Equal(8, body.velocity.z, 3);
        Play("Vertical=1, wait 0.04");
        Assert.Equal(5, body.velocity.z, 3);
        Play("Horizontal=1");
        Assert.Equal("(5.00, 0.00, 0.00)", body.velocity.ToString());
        // Escape is held for one line only, so the menu opens once and the next line's input meets
        // it open.
        Play("Escape", "Vertical=1");
        Assert.Equal("(0.00, 0.00, 0.00)", body.velocity.ToString());
        Assert.True(steps.mute);
    }

    [Fact]
    public void KillZoneAndGlassRayKillOtherTagsDoNot()
    {
        Engine.Load(2);
        Play("enter Eye", "enter Exit");
        Assert.Null(Get<Animator>("Death").state);
        Play("enter KillZone");
        Assert.Equal("Death", Get<Animator>("Death").state);
        // A fresh load, since the Death animator keeps its state.
        Engine.Load(2);
        Play("enter Ray");
        Assert.Equal("Death", Get<Animator>("Death").state);
    }

    [Fact]
    public void MouseTurnsPlayerAndCameraEscapeTogglesMenu()
    {
        Engine.Load(2);
        Play("Mouse X=4, Mouse Y=-4");
        Assert.Equal("(8.00, 0.00, 0.00)", Angles("Main Camera"));
        Assert.Equal("(0.00, 8.00, 0.00)", Angles("Player"));
        Play("Mouse Y=50", "", "slide Sensitivity 5000");
        Assert.Equal("(270.00, 0.00, 0.00)", Angles("Main Camera"));
        Assert.Equal(1000, Get<Slider>("Sensitivity").value);
        Play("Escape", "Mouse X=4");
        Assert.Equal("(0.00, 8.00, 0.00)", Angles("Player"));
        Assert.True(Cursor.visible && Cursor.lockState == CursorLockMode.None && Host.Find("Volume").activeSelf && Host.Find("Button").activeSelf);
        Play("Escape");
        Assert.False(Cursor.visible || Cursor.lockState == CursorLockMode.None || Host.Find("Menu").activeSelf);
    }

    [Fact]
    public void CountdownFallsPausesAndKillsAtZero()
    {
        Engine.Load(2);
        // The 2 s spent with the menu open don't count, so only one second has gone from the
        // clock.
        Play("wait 1", "Escape", "wait 2");
        Assert.Equal("599", Get<Text>("Timer").text);
        Play("Escape", "wait 599");
        Assert.Null(Get<Animator>("Death").state);
        Play("wait 1");
        Assert.Equal(0, float.Parse(Get<Text>("Timer").text));
        Assert.Equal("Death", Get<Animator>("Death").state);
    }

    [Fact]
    public void StairSpawnsAtEveryPointWithItsRotation()
    {
        var points = new HashSet<string>();
        // If each load picks one of the 10 points evenly, the chance that some point is never
        // picked in 300 loads is under 10 × 0.9^300, about 2e-14.
        for (int i = 0; i < 300; i++)
        {
            Engine.Load(2);
            var stair = Assert.Single(Engine.objects, g => g.name == "Stair(Clone)").transform;
            // Points are 4 units apart, so at most one can share the stair's position.
            var point = Assert.Single(Engine.objects, g => g.name.StartsWith("Point") && g.transform.position.Equals(stair.position));
            Assert.Equal(Angles(point.name), stair.eulerAngles.ToString());
            points.Add(point.name);
        }
        Assert.Equal(10, points.Count);
    }

    [Fact]
    public void EyeFacesPlayerThenTurnsBackByStep()
    {
        Engine.Load(2);
        Play("enter Eye");
        // Eye at (10, 0, 10) facing the player at the origin: yaw -135°, printed as 225.
        Assert.Equal("(0.00, 225.00, 0.00)", Angles("Eye"));
        Play("exit Eye");
        // 225 plus the step of 30 set in the scene.
        Assert.Equal("(0.00, 255.00, 0.00)", Angles("Eye"));
    }

    [Fact]
    public void ExitPlaysEnd()
    {
        Engine.Load(2);
        Play("enter Exit");
        Assert.Equal("End", Get<Animator>("EndScreen").state);
    }

    [Fact]
    public void VolumeStartsAtMusicAndFollowsSlider()
    {
        Engine.Load(2);
        // Set before the first frame, because a script's Start first runs in Step, not in Load.
        Get<AudioSource>("Music").volume = 0.8f;
        Play("");
        Assert.Equal(0.8f, Get<Slider>("Volume").value);
        Play("slide Volume 0.3");
        Assert.Equal(0.3f, Get<AudioSource>("Music").volume);
    }

    [Fact]
    public void DestroyObjecktRemovesItsObject()
    {
        Engine.Load(2);
        Play("click DestroyObjeckt");
        Assert.Null(Host.Find("Blackout"));
    }

    [Fact]
    public void EndingTypesMutesTypesAgainThenLoadsMenu()
    {
        Engine.Load(3);
        var typer = Get<TextTyperEnd>("Ending");
        Play("wait 0.3");
        Assert.False(typer.sounMute.mute);
        Play("wait 3");
        Assert.Equal(typer.fullText + typer.fullText2, Get<TextMeshProUGUI>("Ending").text);
        Assert.True(typer.sounMute.mute);
        Play("wait 3.5");
        Assert.Equal(3, Engine.scene);
        Play("wait 0.6");
        Assert.Equal(1, Engine.scene);
    }
}
