/*
 * Runs the menu and story scenes through GameTest's helpers: each test loads a scene with chosen
 * prefs, presses named buttons, taps or waits, then checks sprites, texts, sounds, prefs and the
 * loaded scene name. Host's screen size outlives a test, so the test that changes it puts back 960
 * by 640 in a finally block.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void J1_MainMenu()
    {
        // BestScore is stored as the float 123.4 and the label must show only "123"; MySound, not
        // given, must read 1 after the first frame.
        Load("Start", "BestScore", 123.4f);
        Assert.Equal(tk2dCameraResolutionOverride.AutoScaleMode.FitHeight, Script<tk2dCamera>().resolutionOverride[0].autoScaleMode);
        Assert.Equal(1, PlayerPrefs.GetInt("MySound"));
        Assert.True(Sounds.SoundSource1.isPlaying);
        Assert.Equal("StartMusic", Sounds.SoundSource1.clip.name);
        Assert.Equal("audioon-sheet0", Sprite("sound"));
        Assert.Equal("123", Text("bestscore"));
        Assert.Equal("ChickWalk", Get<tk2dSpriteAnimator>("chick").clip);
        // Thirty samples 0.2 s apart cover six seconds: the chick must never go right of 11.3 and
        // must at some time be left of -8.
        var xs = new List<float>();
        for (int i = 0; i < 30; i++)
        {
            Host.Wait(0.2f);
            xs.Add(Obj("chick").transform.position.x);
        }
        Assert.All(xs, x => Assert.True(x < 11.3f));
        Assert.Contains(xs, x => x < -8);
        Assert.InRange(Obj("Title").transform.localScale.x, 0.95f, 1.05f);
        Assert.NotEqual(1f, Obj("Start").transform.localScale.x);

        // 600 by 960 is an aspect of 0.625 and must fit the width; 720 by 960 is 0.75 and must fit
        // the height.
        Host.screenHeight = 960;
        try
        {
            Host.screenWidth = 600;
            Load("Start");
            Assert.Equal(tk2dCameraResolutionOverride.AutoScaleMode.FitWidth, Script<tk2dCamera>().resolutionOverride[0].autoScaleMode);
            Host.screenWidth = 720;
            Load("Start");
            Assert.Equal(tk2dCameraResolutionOverride.AutoScaleMode.FitHeight, Script<tk2dCamera>().resolutionOverride[0].autoScaleMode);
        }
        finally { Host.screenWidth = 960; Host.screenHeight = 640; }
    }

    [Fact]
    public void MainMenu_SoundOffStaysOff()
    {
        Load("Start", "MySound", -1);
        Assert.False(Sounds.SoundSource1.isPlaying);
        Assert.Equal("audiooff-sheet0", Sprite("sound"));
    }

    [Fact]
    public void J2_MenuSoundToggle()
    {
        Load("Start");
        // Each press flips MySound between -1 and 1, and the music and the sound sprite follow it.
        Host.Press("Voice");
        Assert.Equal(-1, PlayerPrefs.GetInt("MySound"));
        Assert.False(Sounds.SoundSource1.isPlaying);
        Assert.Equal("audiooff-sheet0", Sprite("sound"));
        Host.Press("Voice");
        Assert.Equal(1, PlayerPrefs.GetInt("MySound"));
        Assert.True(Sounds.SoundSource1.isPlaying);
        Assert.Equal("audioon-sheet0", Sprite("sound"));
    }

    [Theory]
    [InlineData(0, "Introduce")]
    [InlineData(1, "Game")]
    public void J3_StartARun(int isguide, string next)
    {
        // isguide 0 sends the first run through the Introduce story and 1 straight to Game; the
        // black overlay is partly faded in after 1 s, and the scene has changed by 2.5 s.
        Load("Start", "isguide", isguide);
        Host.Press("Start_Button");
        Assert.Equal("ClickMusic", Sounds.SoundSource2.clip.name);
        Assert.True(Active("black"));
        Host.Wait(1);
        Assert.InRange(Alpha("black"), 0.3f, 0.9f);
        Host.Wait(1.5f);
        Assert.Equal(next, Application.loadedLevelName);
    }

    [Fact]
    public void J4_ShareAndFeedbackFromTheMenu()
    {
        Load("Start");
        // Said captures what is printed while the press runs, so these check which SDK call each
        // button makes and with what share text.
        Assert.Contains("EasySDK.CallShare 奔跑吧，兄弟！奔跑吧，火鸡！！", Said(() => Host.Press("Share")));
        Assert.Contains("EasySDK.CallFeedBack", Said(() => Host.Press("youmeng")));
    }

    [Fact]
    public void J5_MenuHelpPanels()
    {
        Load("Start");
        Host.Press("Introduce1");
        Assert.True(Active("introduce1") && Active("introduce2"));
        Host.Press("Introduce2");
        Assert.True(!Active("introduce2") && Active("introduce3"));
        Host.Press("Introduce3");
        Assert.True(!Active("introduce1") && !Active("introduce3"));
    }

    [Fact]
    public void J6_Story()
    {
        // The voice loops while the text types out, with 2 to 8 characters shown at 1.5 s; once
        // the last sentence is complete the voice stops, the black overlay appears about 2 s later
        // and Game follows within 3 s.
        Load("Introduce");
        Host.Wait(1.5f);
        var voice = Script<Story>().GetComponent<AudioSource>();
        Assert.True(voice.isPlaying && voice.loop);
        string early = Text("font");
        Assert.InRange(early.Length, 2, 8);
        Until(() => Text("font").EndsWith("烤火鸡。"), 15);
        Assert.False(voice.isPlaying);
        Assert.InRange(Until(() => Active("black")), 1.9f, 2.1f);
        Until(() => Application.loadedLevelName == "Game", 3);

        Load("Introduce");
        Host.Wait(1.5f);
        // A tap skips the rest of the story and starts the fade at once.
        Host.Tap();
        Assert.True(Active("black"));
        Host.Wait(2.5f);
        Assert.Equal("Game", Application.loadedLevelName);
    }

    [Fact]
    public void J19_Quit()
    {
        foreach (string scene in new[] { "Start", "Introduce", "Game" })
        {
            // The flag stays set after a quit, so it is cleared before each scene.
            Application.quitting = false;
            Load(scene, "isguide", 1);
            Host.Key(KeyCode.Escape);
            Assert.True(Application.quitting, scene);
        }
    }
}
