/*
 * Covers the end of a run and what it saves: death and revival, the pause menu, the score and best
 * score, near misses, the three goals and the scenery. Die leaves just enough health for one
 * frame's drain and waits for the revive panel, after which the tests press its buttons or send
 * Resurrection directly. Near-miss tests move the player frame by frame with Hold past a placed
 * obstacle and read Score.score. Goal tests seed Target1, Target2 and BestScore so that a single
 * pickup either completes the three goals or falls just short.
 */
using UnityEngine;
using Xunit;

/// <summary>Death and revival, the pause menu, score, near misses, goals and scenery.</summary>
public class ScoreTests : GameTest
{
    /// <summary>
    /// 0.01 is used up by the next frame's drain, and the revive panel shows about a second after
    /// death, well within the 2 s allowed.
    /// </summary>
    static void Die()
    {
        Blood.bleed = 0.01f;
        Until(() => Active("revive"), 2);
    }

    [Theory]
    [InlineData(0, "qin", "PAY_CODE_2")]
    [InlineData(1, "xuxu", "PAY_CODE_1")]
    public void J13_RevivePanel(int pay, string sprite, string payCode)
    {
        // pay picks the revive sprite and the pay code: 0 gives qin and PAY_CODE_2, 1 gives xuxu
        // and PAY_CODE_1. An unpaid answer leaves the panel open and the player dead.
        Load("Game", "isguide", 1, "pay", pay, "MySound", 1, "BestScore", 10000f);
        Die();
        Assert.Equal(sprite, Sprite("font"));
        Assert.Contains("EasySDK.CallPay " + payCode + ": unpaid", Said(() => Host.Press("Ok")));
        Host.Wait(1);
        Assert.True(Active("revive"));
        Assert.True(Blood.bleed <= 0);

        // Resurrection restores 40 health, the collider and the music and resets score and speed
        // to 0. After 1 s health is 38 to 39, collisions are off while the sprite blinks between
        // alpha 0.3 and 1, and they return within 6.5 s.
        Obj("Blood").SendMessage("Resurrection");
        Assert.False(Active("revive"));
        Assert.Equal(40, Blood.bleed);
        Assert.True(Obj("Player").collider.enabled);
        Assert.Equal(0, Score.score);
        Assert.Equal(0, EnemyTurnUp.speed);
        Assert.True(Sounds.SoundSource3.isPlaying);
        Host.Wait(1);
        Assert.InRange(Blood.bleed, 38, 39);
        Assert.False(Blood.isCollider);
        Until(() => Alpha("Player") == 0.3f, 0.5f);
        Until(() => Alpha("Player") == 1, 0.5f);
        Until(() => Blood.isCollider, 6.5f);
        Assert.Contains(Engine.Objects, o => o.activeSelf && o.name == "enemy3");

        // A best of 10000 is out of reach, so giving up shows game over without the new record
        // mark.
        Die();
        Host.Press("NoResurrection");
        Assert.True(Active("gameover") && !Active("revive"));
        Assert.False(Active("newrecord"));
    }

    [Fact]
    public void J14_PauseMenu()
    {
        Load("Game", "isguide", 1, "MySound", 1, "BestScore", 321f);
        Host.Wait(3);
        // Pausing sets timeScale 0 and stops the music; three seconds and a tap later health,
        // score text and pickup position are unchanged, and only a press of "start" resumes.
        Host.Press("Stop");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Sounds.SoundSource3.isPlaying);
        Assert.True(Active("stop") && Active("introduce1"));
        float health = Blood.bleed;
        string score = Text("Score");
        Vector3 pickup = Obj("addbleed").transform.position;
        Host.Wait(3);
        Host.Tap();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(health, Blood.bleed);
        Assert.Equal(score, Text("Score"));
        Assert.Equal(pickup.x, Obj("addbleed").transform.position.x);

        Host.Press("Introduce1");
        Assert.True(Active("introduce2") && !Active("introduce1"));
        Host.Press("Introduce2");
        Assert.True(Active("introduce3") && !Active("introduce2"));
        Host.Press("Voice");
        Assert.Equal("audiooff-sheet0", Sprite("sound"));
        Host.Press("Voice");
        Assert.Equal("audioon-sheet0", Sprite("sound"));
        // The share text carries the best score, 321, not the score of this run.
        Assert.Contains("我跑了321分", Said(() => Host.Press("Share")));
        Host.Press("start");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Sounds.SoundSource3.isPlaying);
        Assert.False(Active("stop"));
        Host.Wait(1);
        Assert.True(Blood.bleed < health);
        Assert.NotEqual(score, Text("Score"));
        Assert.True(Obj("addbleed").transform.position.x < pickup.x);

        Host.Press("Stop");
        // Both replay and restart leave timeScale at 1, even though they are pressed while paused.
        Host.Press("replay");
        Host.Wait(Host.Step);
        Assert.Equal(("Game", 1f), (Application.loadedLevelName, Time.timeScale));
        Host.Press("Stop");
        Host.Press("restart");
        Host.Wait(Host.Step);
        Assert.Equal(("Start", 1f), (Application.loadedLevelName, Time.timeScale));
    }

    [Fact]
    public void J15_Score()
    {
        // After 2 s less one frame the run shows 6m and a score of 12; setting health to -1 ends
        // it in one frame, so the best of 5 is replaced by about 32 and isNewRecord is set.
        Load("Game", "isguide", 1, "BestScore", 5f);
        Host.Wait(2 - Host.Step);
        Assert.Equal("6m", Text("meter"));
        Assert.Equal("12", Text("Score"));
        Score.score += 20;
        Host.Wait(Host.Step);
        Assert.Equal("32", Text("Score"));
        Blood.bleed = -1;
        Host.Wait(Host.Step);
        Assert.InRange(PlayerPrefs.GetFloat("BestScore"), 31.5f, 32.5f);
        Assert.Equal("32", Text("bestscore1"));
        Assert.Equal("32", Text("score1"));
        Assert.True(Blood.isNewRecord);
        Until(() => Active("revive"), 2);
        Host.Press("NoResurrection");
        Assert.True(Active("newrecord"));
    }

    /// <summary>
    /// Scores at the same moment are 12 times 1, 1.25, 1.75, 2.5 and 3.5 for achievements 0, 4, 6,
    /// 7 and 8.
    /// </summary>
    [Theory]
    [InlineData(0, "12")]
    [InlineData(4, "15")]
    [InlineData(6, "21")]
    [InlineData(7, "30")]
    [InlineData(8, "42")]
    public void Score_BonusByAchievement(int achieve, string score)
    {
        Load("Game", "isguide", 1, "MyAchieve", achieve);
        Host.Wait(2 - Host.Step);
        Assert.Equal(score, Text("Score"));
    }

    [Fact]
    public void Score_BestKeptWhenTheRunEndsBelowIt()
    {
        Load("Game", "isguide", 1, "BestScore", 500f);
        Host.Wait(1);
        Blood.bleed = -1;
        Host.Wait(Host.Step);
        // A run that ends below the best leaves BestScore and the shown best at 500.
        Assert.Equal(500, PlayerPrefs.GetFloat("BestScore"));
        Assert.Equal("500", Text("bestscore1"));
        Assert.False(Blood.isNewRecord);
    }

    [Fact]
    public void J16_NearMisses()
    {
        Load("Game", "isguide", 1, "MySound", 1);
        // The enemy4 sits below the player, who is held above it; leaving it without a touch
        // scores 10, puts the "10" marker 0.4 left of the player and counts Target2 up to 1. Later
        // frames add nothing, so each obstacle scores once.
        Put(Waves.enemy4, 2.5f, 0.65f);
        Hold(2, 2);
        Hold(2, 2.6f);
        Assert.Equal(10, Score.score);
        Assert.Equal(2 - 0.4f, Obj("10").transform.position.x, 1);
        Assert.Equal("NearMissMusic", Sounds.SoundSource2.clip.name);
        Assert.Equal(1, Alpha("nearmisstext"));
        Assert.Equal(1, PlayerPrefs.GetInt("Target2"));
        Hold(2, 2.8f);
        Assert.Equal("1/25", Text("target2"));
        Hold(2, 3f);
        Assert.Equal(10, Score.score);
    }

    [Fact]
    public void NearMisses_NoneAfterATouch()
    {
        Load("Game", "isguide", 1);
        // Touching the enemy first means that moving away scores nothing.
        Put(Waves.enemy6, 2.5f, 1.45f);
        Hold(2, 1.45f);
        Hold(2, 3.5f);
        Assert.Equal(0, Score.score);
    }

    [Fact]
    public void NearMisses_Enemy5AwardsOnLeavingItsCircleSideways()
    {
        Load("Game", "isguide", 1);
        // Moving 3 units to the side of enemy5 counts as leaving it and scores 20.
        Enemy5 enemy = Put(Waves.enemy5, 4, 0.84f);
        Hold(2, 2.3f);
        Hold(enemy.transform.position.x + 3, 2.3f);
        Assert.Equal(20, Score.score);
    }

    [Fact]
    public void NearMisses_CountStopsAtItsTarget()
    {
        // At its target of 25 the count stays at 25, but the 10 points are still given.
        Load("Game", "isguide", 1, "Target2", 25);
        Put(Waves.enemy4, 2.5f, 0.65f);
        Hold(2, 2);
        Hold(2, 2.6f);
        Assert.Equal(10, Score.score);
        Assert.Equal(25, global::Player.nearmisscount);
        Assert.Equal(25, PlayerPrefs.GetInt("Target2"));
    }

    [Fact]
    public void NearMisses_ReusedEnemy9AwardsAgain()
    {
        Load("Game", "isguide", 1);
        // The first pass touches enemy9 and costs health, which is then refilled; the pool hands
        // back the same instance, and on this second use the clean pass scores 30, so the earlier
        // touch does not carry over.
        Enemy9 enemy = Put(Waves.enemy9, 2.3f, 1.3f);
        Hold(2, 1.45f);
        Until(() => !enemy.gameObject.activeSelf, 3);
        Blood.bleed = 40;
        Assert.Same(enemy, Put(Waves.enemy9, 2.4f, 1.3f));
        Hold(2, 3.3f);
        Hold(2, 2.35f);
        Hold(2, 2.6f);
        Assert.Equal(30, Score.score);
    }

    [Fact]
    public void J17_GoalsAndAchievements()
    {
        // Target2 and BestScore already meet their goals and the pickup brings Target1 to 25, so
        // all three goals rise to 75, 75 and 800, MyAchieve becomes 1 and both counters start
        // again from 0. Here a1-sheet1 marks the cubes of goals met and a1-sheet0 those not yet
        // met.
        Load("Game", "isguide", 1, "MySound", 1, "Target1", 24, "Target2", 25, "BestScore", 300f);
        Assert.Equal(new[] { "a1-sheet0", "a1-sheet1", "a1-sheet1" }, new[] { Sprite("cube1"), Sprite("cube2"), Sprite("cube3") });
        Assert.Equal("blood_drop-sheet0", Sprite("achieve"));
        Put(Waves.addbleed, 2, 1.45f);
        Host.Wait(Host.Step);
        Assert.Equal((75, 75, 800f, 1), (PlayerPrefs.GetInt("Bleed"), PlayerPrefs.GetInt("NearMiss"), PlayerPrefs.GetFloat("Target3"), PlayerPrefs.GetInt("MyAchieve")));
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("Target1"), PlayerPrefs.GetInt("Target2")));
        Assert.Equal("blooduseable-sheet0", Sprite("achieve"));
        Assert.True(Sounds.SoundSource4.isPlaying);
        Assert.Equal("AchieveMusic", Sounds.SoundSource4.clip.name);
        Assert.Equal(("0/75", "0/75", "800"), (Text("target1"), Text("target2"), Text("score")));
    }

    [Fact]
    public void Goals_RiseOnlyWhenAllThreeAreMet()
    {
        // With the best at 299, one short of 300, nothing rises, and the third cube stays on the
        // unmet sprite.
        Load("Game", "isguide", 1, "Target1", 24, "Target2", 25, "BestScore", 299f);
        Put(Waves.addbleed, 2, 1.45f);
        Host.Wait(Host.Step);
        Assert.Equal((25, 25, 300f, 0), (PlayerPrefs.GetInt("Bleed"), PlayerPrefs.GetInt("NearMiss"), PlayerPrefs.GetFloat("Target3"), PlayerPrefs.GetInt("MyAchieve")));
        Assert.Equal("a1-sheet0", Sprite("cube3"));
    }

    [Fact]
    public void J18_Scenery()
    {
        Load("Game", "isguide", 1);
        // The road is put at -6.3 and moves 3 units in one second, then is shifted 19.2 forward:
        // -6.3 - 3 + 19.2 = 9.9.
        Assert.Equal(1.5f, Obj("Background7-1").transform.localScale.x, 3);
        var layer = Obj("background1_1").transform;
        var road = Obj("background5_1").transform;
        road.position = new Vector3(-6.3f, 0);
        Host.Wait(1);
        Assert.Equal(-0.2f, layer.position.x, 2);
        Assert.Equal(-6.3f - 3 + 19.2f, road.position.x, 1);
        Assert.Equal(11 - 2.8f, Obj("backSpeed").transform.position.x, 1);
        Assert.Equal(-3f, Obj("10").transform.position.x, 1);
        var bird = Obj("Bird").transform;
        Assert.InRange(bird.localScale.x, 0.12f, 0.2f);
        Host.Wait(2);
        Assert.InRange(bird.localScale.x, 0.1f, 0.2f);

        // At zero health the layers stop, but the bird still moves 0.2 to the right in one second.
        Blood.bleed = 0;
        Vector3 birdAt = bird.position;
        float layerAt = layer.position.x;
        Host.Wait(1);
        Assert.Equal(layerAt, layer.position.x);
        Assert.Equal(birdAt.x + 0.2f, bird.position.x, 2);
    }
}
