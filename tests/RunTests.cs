/*
 * Plays the Game scene, mostly with the tutorial marked done (isguide 1), and steers it through
 * the static health Blood.bleed, the Blood.isCollider switch, pooled obstacles put near the
 * player, and taps. A health of 40 keeps the player alive through long waits, and a health of 0
 * stops the scroll, so positions before and after a wait can be compared. Hits and pickups are put
 * at (2, 1.45), where the player walks, and one frame is enough for them to register.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The run: the tutorial, waves, jumps, hits, pickups and health.</summary>
public class RunTests : GameTest
{
    [Fact]
    public void Enemy1FromItsPoolScrollsAndIsRecycled()
    {
        Load("Game", "isguide", 1);
        // Put at x 8, the enemy is near 5 after one second, so it scrolls about 3 units a second;
        // at zero health it holds still. With health back, it is disabled once its x has fallen to
        // between -2.1 and -2.
        Enemy1 enemy = Put(Waves.enemy1, 8, 0.65f);
        Host.Wait(1);
        Assert.InRange(enemy.transform.position.x, 4.9f, 5.1f);
        Blood.bleed = 0;
        Host.Wait(0.5f);
        Assert.InRange(enemy.transform.position.x, 4.9f, 5.1f);
        Blood.bleed = 40;
        Until(() => !enemy.gameObject.activeSelf, 3);
        Assert.InRange(enemy.transform.position.x, -2.1f, -2);
    }

    [Fact]
    public void J7_Tutorial()
    {
        Load("Game", "isguide", 0);
        GameObject scene = Obj("Player");
        // The game pauses (timeScale 0) on guide1 within 2.2 s and stays paused until a tap. The
        // loop then taps whenever the game is paused and collects the names of the active guide
        // objects, until the scene reloads and "Player" is a new object; seven distinct guides
        // must have shown.
        Until(() => Time.timeScale == 0, 2.2f);
        Assert.True(Active("guide1") && Active("guideBg"));
        Host.Wait(1);
        Assert.Equal(0, Time.timeScale);
        Host.Tap();
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("guideBg"));
        var seen = new HashSet<string>();
        Until(() =>
        {
            seen.UnionWith(Engine.Objects.Where(o => o.activeSelf && o.name.StartsWith("guide")).Select(o => o.name));
            if (Time.timeScale == 0) Host.Tap();
            return Obj("Player") != scene;
        }, 60);
        Assert.Equal(7, seen.Count);
        Assert.Equal(1, PlayerPrefs.GetInt("isguide"));
        Assert.Equal("Game", Application.loadedLevelName);
    }

    [Fact]
    public void J8_ObstacleWaves()
    {
        Load("Game", "isguide", 1);
        var seen = new HashSet<GameObject>();
        float lastSpeed = 0;
        Until(() =>
        {
            // Health and collisions are reset every frame so the run never ends; trigger objects
            // must stay within x -4.1 to 12.8, and speed must never fall and must equal 0.1 times
            // the wave count, such as 0.4 at count 4.
            Blood.bleed = 40;
            Blood.isCollider = false;
            foreach (GameObject o in Engine.Objects.Where(o => o.activeSelf && o.collider != null && o.collider.isTrigger))
            {
                Assert.InRange(o.transform.position.x, -4.1f, 12.8f);
                seen.Add(o);
            }
            Assert.True(EnemyTurnUp.speed >= lastSpeed);
            Assert.Equal(0.1f * EnemyTurnUp.count, EnemyTurnUp.speed, 4);
            lastSpeed = EnemyTurnUp.speed;
            return EnemyTurnUp.count >= 4 && seen.Any(o => o.name == "enemy10");
        }, 600);
        foreach (string name in new[] { "enemy1", "enemy2", "enemy3", "enemy4", "enemy5", "enemy6", "enemy7", "enemy8", "enemy9", "enemy10", "addbleed" })
            Assert.Contains(seen, o => o.name == name);
        // All eleven kinds seen with fewer than 60 distinct objects means instances are reused
        // rather than made anew.
        Assert.True(seen.Count < 60, "instances are reused from the pools");

        // At zero health, ten seconds must create no object and activate no new collider object.
        Blood.bleed = 0;
        Host.Wait(Host.Step);
        int made = Engine.Objects.Count;
        var active = Engine.Objects.Where(o => o.activeSelf && o.collider != null).ToList();
        Host.Wait(10);
        Assert.Equal(made, Engine.Objects.Count);
        Assert.DoesNotContain(Engine.Objects, o => o.activeSelf && o.collider != null && !active.Contains(o));
    }

    [Fact]
    public void J9_Jump()
    {
        Load("Game", "isguide", 1, "MySound", 1);
        Host.Wait(0.5f);
        var chick = Get<tk2dSpriteAnimator>("Player");
        Assert.Equal("ChickWalk", chick.clip);
        // The first tap starts ChickJumpUp with the jump sound and rises above y 2 within 0.3 s; a
        // tap in the air gives ChickJump, and the chick lands walking again at about y 1.45.
        Host.Tap();
        Assert.Equal("ChickJumpUp", chick.clip);
        Assert.Equal("ChickJumpMusic", Sounds.SoundSource2.clip.name);
        Host.Wait(0.3f);
        Assert.True(Player.position.y > 2);
        Host.Tap();
        Assert.Equal("ChickJump", chick.clip);
        Until(() => chick.clip == "ChickWalk", 3);
        Assert.InRange(Player.position.y, 1.44f, 1.46f);
    }

    [Fact]
    public void J10_Hits()
    {
        Load("Game", "isguide", 1, "MySound", 1);
        Host.Wait(0.5f);
        float before = Blood.bleed;
        // An enemy4 hit costs 7 health (plus at most one frame's drain) and shows chickbleed2; a
        // tap right after gives the Chick clip, and chickbleed1 is back within 0.4 s.
        Put(Waves.enemy4, 2, 1.45f);
        Host.Wait(Host.Step);
        Assert.InRange(Blood.bleed, before - 7.1f, before - 7);
        Assert.Equal("HardHitMusic", Sounds.SoundSource2.clip.name);
        Assert.True(Active("chickbleed2") && !Active("chickbleed1"));
        Host.Tap();
        Assert.Equal("Chick", Get<tk2dSpriteAnimator>("Player").clip);
        Host.Wait(0.4f);
        Assert.True(Active("chickbleed1") && !Active("chickbleed2"));

        Host.Wait(1);
        before = Blood.bleed;
        // An enemy2 hit costs the same 7 but plays the electric sound and the Chick1 clip.
        Put(Waves.enemy2, Player.position.x, Player.position.y);
        Host.Wait(Host.Step);
        Assert.InRange(Blood.bleed, before - 7.1f, before - 7);
        Assert.Equal("ElectricMusic", Sounds.SoundSource2.clip.name);
        Assert.Equal("Chick1", Get<tk2dSpriteAnimator>("Player").clip);

        Host.Wait(1);
        // With collisions off, an overlap costs only the drain of one frame, under 0.1.
        Blood.isCollider = false;
        before = Blood.bleed;
        Put(Waves.enemy4, Player.position.x, Player.position.y);
        Host.Wait(Host.Step);
        Assert.InRange(Blood.bleed, before - 0.1f, before);
    }

    [Fact]
    public void J11_Pickups()
    {
        Load("Game", "isguide", 1, "MySound", 1);
        float before = Blood.bleed;
        AddBleed pickup = Put(Waves.addbleed, 2, 1.45f);
        Host.Wait(Host.Step);
        // A pickup adds 7, less one frame's drain, disables itself and counts toward Target1 as 1
        // of 25.
        Assert.InRange(Blood.bleed, before + 6.9f, before + 7);
        Assert.False(pickup.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Target1"));
        Assert.Equal("1/25", Text("target1"));
        Assert.Equal("BloodPickUpMusic", Sounds.SoundSource2.clip.name);

        // From 38, the 7 gained is capped at 40.
        Blood.bleed = 38;
        Put(Waves.addbleed, 2, 1.45f);
        Host.Wait(2 * Host.Step);
        Assert.InRange(Blood.bleed, 39.9f, 40);
    }

    [Fact]
    public void Pickups_CountOnlyUnderTheTarget()
    {
        Load("Game", "isguide", 1, "MySound", 1, "Target1", 25);
        // The clip is cleared first so that any pickup sound would show; with Target1 already at
        // 25 neither the count nor the sound changes.
        Sounds.SoundSource2.clip = null;
        Put(Waves.addbleed, 2, 1.45f);
        Host.Wait(Host.Step);
        Assert.Equal(25, PlayerPrefs.GetInt("Target1"));
        Assert.Null(Sounds.SoundSource2.clip);
    }

    [Fact]
    public void J12_HealthAndGameOver()
    {
        Load("Game", "isguide", 1, "MySound", 1);
        Host.Wait(0.5f);
        // The bar's x scale tracks health within 0.06; at 10 the danger sprite shows and the bar
        // hides, at 20 the reverse.
        Assert.InRange(Obj("Blood").transform.localScale.x - Blood.bleed, 0, 0.06f);
        Blood.bleed = 10;
        Host.Wait(0.3f);
        Assert.Equal(1, Alpha("dangerous"));
        Assert.Equal(0, Alpha("Blood"));
        Blood.bleed = 20;
        Host.Wait(Host.Step);
        Assert.Equal(0, Alpha("dangerous"));
        Assert.Equal(1, Alpha("Blood"));

        // Once health reaches zero, the end sound plays, the background music stops, the collider
        // is off and the ground stops scrolling; the revive panel appears a second later.
        Blood.bleed = 0.01f;
        Until(() => Blood.bleed <= 0, 1);
        Host.Wait(2 * Host.Step);
        Assert.Equal("EndMusic", Sounds.SoundSource2.clip.name);
        Assert.False(Sounds.SoundSource3.isPlaying);
        Assert.Equal("ChickOver", Get<tk2dSpriteAnimator>("Player").clip);
        Assert.False(Obj("Player").collider.enabled);
        float ground = Obj("background5_1").transform.position.x;
        Assert.False(Active("revive"));
        Host.Wait(1);
        Assert.True(Active("revive"));
        Assert.Equal(ground, Obj("background5_1").transform.position.x);
    }

    [Theory]
    [InlineData(1, 0, 25, 0.05f)]
    [InlineData(1, 1, 33, 0.05f)]
    [InlineData(1, 3, 40, 0.03f)]
    [InlineData(1, 5, 40, 0.02f)]
    [InlineData(0, 0, 40, 0.02f)]
    public void Health_StartAndDrainByAchievement(int isguide, int achieve, float start, float tick)
    {
        // Start health and drain per frame depend on MyAchieve, such as 33 and 0.05 at achievement
        // 1, while the tutorial run (isguide 0) starts at 40 with 0.02. Load has already run one
        // frame, so the start is checked within one tick. The bounds of 44 to 46 ticks over 1.5 s
        // allow for about 45 frames, so at achievement 1 the drain must be 2.2 to 2.3.
        Load("Game", "isguide", isguide, "MyAchieve", achieve);
        Assert.InRange(Blood.bleed, start - tick, start);
        float before = Blood.bleed;
        Host.Wait(1.5f);
        Assert.InRange(before - Blood.bleed, 44 * tick, 46 * tick);
    }
}
