/*
 * Drives the challenge battle through the GameTest helpers and checks its set-up, both control
 * modes, the enemy waves, shooting and pickups, the saved records, each hero's bullet and each
 * enemy kind's attack. Most tests write PlayerPrefs before ToBattle, and Restart keeps those
 * prefs, so a test can change a setting, restart and enter a second battle with it. QuietBattle,
 * StillZombie and Shot build a fixed scene with no waves, motionless 1000-health zombies and
 * 10-damage player bullets, so health readings can be checked against exact numbers such as 990.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Issue 8: the challenge battle (BtlClgFlow): set-up, movement, waves, shooting, saved progress, heroes and enemies.
public class BattleTests : GameTest {
    /// <summary>
    /// True when p's x and z lie inside any rectangle of the table, bounds included, and p.y is
    /// ignored; for a row with x from 5 to 10 and z from -2 to 2, the point (5, 3, 2) passes.
    /// </summary>
    static bool InRegion(UnityScript.Lang.Array table, Vector3 p) {
        // The foreach casts every element to EnemyPosData, so an element of any other type throws
        // InvalidCastException instead of being skipped.
        foreach (EnemyPosData d in table) if (p.x >= d.xMin && p.x <= d.xMax && p.z >= d.zMin && p.z <= d.zMax) return true;
        return false;
    }

    // A control B battle with no waves and no enemy left: the hero never fires by itself.
    static void QuietBattle() {
        // Mode 1 is control B (the next tests find Controller1 under it), and it has to be written
        // before ToBattle.
        PlayerPrefs.SetInt("ManipulateMode", 1);
        ToBattle();
        // Stops new waves. The Wait(4) gives the first wave time to appear (another test sees
        // three enemies within 5 s) so that the loop below can remove it.
        Battle().setCreateEnemyEnable(false);
        Wait(4);
        foreach (GameObject e in Enemies()) UnityEngine.Object.Destroy(e);
        // Unity's Object.Destroy only takes effect at the end of the frame, so this short wait
        // lets the enemies go before a test adds its own.
        Wait(0.1f);
    }

    // A zombie of 1000 health that does not walk.
    static Enemy StillZombie(Vector3 at, float yaw = 0) {
        GameObject e = EVVERIAEnemyManager.createEnemy(EnemyName.ZOMBIE, at, Quaternion.Euler(0, yaw, 0));
        // The fixed health of 1000 lets a 10-damage hit be read exactly as 990, and lockMove keeps
        // the zombie where it was put.
        e.SendMessage("setEnemyType", EnemyType.TYPEA);
        e.SendMessage("setHealth", 1000);
        e.SendMessage("lockMove");
        return (Enemy)e.GetComponent(typeof(Enemy));
    }

    // A hero's bullet of 10 damage standing at the given place and heading.
    static void Shot(BulletName name, Vector3 at, float yaw, int through) {
        GameObject b = EVVERIABulletManager.createBullet(name, at, Quaternion.Euler(0, yaw, 0));
        // The PLAYER owner makes the bullet hurt enemies. The through count is the number of
        // enemies it may hit; the last test shows a count of 2 hurting exactly 2 of 3 zombies.
        b.SendMessage("setBulletOwner", BulletOwner.PLAYER);
        b.SendMessage("setDamage", 10);
        b.SendMessage("setThroughNum", through);
    }

    [Fact]
    public void BattleSetsUpTheMapHeroControllerCameraAndMusic() {
        // Grassland has to be unlocked before ToBattle("Grassland") can reach that map.
        PlayerPrefs.SetInt("GrasslandUnlock", 1);
        ToBattle("Grassland");
        Scene scene = (Scene)EVVERIASceneManager.getCurScene().GetComponent(typeof(Scene));
        Assert.Equal(SceneName.GRASSLAND, scene.getSceneName());
        // No hero is chosen here, so the default selected player is expected to be Lighting, and
        // control mode 0 gives Controller2.
        Assert.Equal(PlayerName.LIGHTING, HeroScript().getPlayerName());
        Assert.Equal(scene.getDefaultplayerPos(), Hero().transform.position);
        Assert.NotNull(EVVERIAControllerManager.getCurController().GetComponent(typeof(Controller2)));
        Assert.Equal("goahead", EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).audio.clip.name);
        Transform cam = EVVERIACameraManager.getCamera(CameraName.BATTLECAMERA).transform;
        Vector3 offset = cam.position - Hero().transform.position;
        // A one-second upward drag from mid-screen must carry the hero past z = -3, and the camera
        // has to follow with the same offset to within 0.01.
        GameHost.Drag(480, 320, 480, 200, 1);
        Assert.True(Hero().transform.position.z < -3);
        Assert.True((cam.position - Hero().transform.position - offset).magnitude < 0.01f);
    }

    [Fact]
    public void ControlAMovesTheHeroTheDragsWayAndControlBMovesWithTheLeftStickAndFiresWithTheRight() {
        ToBattle();
        // In control A a 100-pixel drag to the right moves the hero more than 4 units along +x
        // while z stays within 0.1 of zero.
        GameHost.Drag(300, 300, 400, 300, 1);
        Assert.True(Hero().transform.position.x > 4 && Math.Abs(Hero().transform.position.z) < 0.1f);

        // The pref is written before Restart, and Restart keeps prefs, so the second battle starts
        // in control B.
        PlayerPrefs.SetInt("ManipulateMode", 1);
        Restart();
        ToBattle();
        Assert.NotNull(EVVERIAControllerManager.getCurController().GetComponent(typeof(Controller1)));
        GameHost.Drag(200, 300, 200, 400, 1);
        Assert.True(Hero().transform.position.z > 4 && Math.Abs(Hero().transform.position.x) < 0.1f);
        Vector3 at = Hero().transform.position;
        // A drag on the right half only turns the hero: the position must not change, its forward
        // must point almost exactly along +x, and the BulletNum label must no longer read 12.
        GameHost.Drag(700, 300, 800, 300, 1);
        Assert.Equal(at, Hero().transform.position);
        Assert.True(Hero().transform.forward.x > 0.99f);
        Assert.DoesNotContain("text BulletNum: 12", Screen());
    }

    [Fact]
    public void WavesComeFromTheMapsTableInItsRegionsWalkUpHurtTheHeroAndFollowEachOther() {
        PlayerPrefs.SetInt("ManipulateMode", 1);   // control B never fires by itself
        ToBattle();
        // ToBattle() without a map is checked against the beach table below, and its first wave is
        // three zombies of 110 health, each at least 5 units from the origin.
        Assert.True(Until(() => Enemies().Length == 3, 5));
        foreach (GameObject e in Enemies()) {
            Assert.Equal("Zombie(Clone)", e.name);
            Assert.True(InRegion(GameData.BEACHENEMYPOSINFO, e.transform.position));
            Assert.True(e.transform.position.magnitude >= 5);
            Assert.Equal(110, ((Enemy)e.GetComponent(typeof(Enemy))).getCurHealth());
        }
        // The zombies must walk in by themselves, since the hero stays idle in control B, and one
        // must end up within 1.6 units of the origin.
        Assert.True(Until(() => HeroScript().getCurHealth() < HeroScript().getHealth(), 20));
        Assert.True(Enemies().Min(e => e.transform.position.magnitude) < 1.6f);

        Restart();
        // Mode 0 fires on its own, so the hero clears wave 1; the banner text must appear within
        // 40 s and the wave label within 3 s after it.
        PlayerPrefs.SetInt("ManipulateMode", 0);
        ToBattle();
        Assert.True(Until(() => Screen().Contains("第2波"), 40));
        Assert.True(Until(() => Screen().Contains("text BattleWave: 2"), 3));
        Assert.Equal(2, Battle().getWave());
    }

    [Fact]
    public void TheHeroShootsTheNearestEnemyAndAKillIsCountedAndItsGoldPickedUp() {
        ToBattle();
        Assert.True(Until(() => Enemies().Length > 0, 5));
        // TotalKill is saved as a float, so the test compares it with the value read before the
        // fight plus one.
        float kills = PlayerPrefs.GetFloat("TotalKill");
        bool flew = Until(() => GameObject.FindGameObjectsWithTag("EVVERIABullet").Length > 0, 20);
        Assert.True(flew);
        Assert.True(Until(() => PlayerPrefs.GetFloat("TotalKill") == kills + 1, 10));
        // Gold drops at random: play on until some lies on the ground, then walk over it.
        Assert.True(Until(() => EVVERIAPropManager.getCurProps().Any(p => p.name.Contains("Gold")), 120));
        float gold = PlayerPrefs.GetFloat("Gold");
        WalkTo(EVVERIAPropManager.getCurProps().First(p => p.name.Contains("Gold")).transform.position);
        Assert.True(Until(() => PlayerPrefs.GetFloat("Gold") > gold, 3));
        // The label is built with float concatenation, so a total of 5010 reads "5010" with no
        // thousands separator.
        Assert.Contains("text BattleCoin: " + PlayerPrefs.GetFloat("Gold"), Screen());
    }

    [Fact]
    public void BestWaveAndScoreAreKeptAndBeachWave15UnlocksGrassland() {
        // Wave 14 is saved as the best and the score as 99999, a score this run is not expected to
        // beat. The damage level of 30 lets the hero clear waves quickly.
        PlayerPrefs.SetInt("BeachWave", 14);
        PlayerPrefs.SetFloat("BeachScore", 99999);
        PlayerPrefs.SetInt("LightingWeaponDmgLev", 30);
        ToBattle("Beach", 1);
        Assert.True(Until(() => Screen().Contains("第15波"), 300));
        // When wave 15 begins, Grassland is unlocked and flagged as new, but the best wave is
        // still 14 and the high score is unchanged.
        Assert.Equal(1, PlayerPrefs.GetInt("GrasslandUnlock"));
        Assert.Equal(1, PlayerPrefs.GetInt("GrasslandShowNew"));
        Assert.Equal(14, PlayerPrefs.GetInt("BeachWave"));
        Assert.Equal(99999f, PlayerPrefs.GetFloat("BeachScore"));
        Assert.True(Until(() => Screen().Contains("第16波"), 120));
        // The best wave becomes 15 only once wave 16 has begun.
        Assert.Equal(15, PlayerPrefs.GetInt("BeachWave"));
    }

    [Fact]
    public void EachHeroFiresItsOwnBullets() {
        // Each hero is mapped to its bullet prefab; THEONE and BLIZZARD share Bullet2.
        var bullets = new Dictionary<PlayerName, string> { { PlayerName.LIGHTING, "Bullet1" }, { PlayerName.ICE, "Bullet5" }, { PlayerName.BLIZZARD, "Bullet2" },
            { PlayerName.THEONE, "Bullet2" }, { PlayerName.THEROCK, "Bullet3" }, { PlayerName.RAIN, "Bullet4" } };
        foreach (var kv in bullets) {
            BattleAs(kv.Key);
            var seen = new HashSet<string>();
            // Gathers the names of every bullet on the field until at least one has been seen and
            // no enemy is left. The result of Until is not asserted, so after 30 s the check below
            // runs on whatever was gathered.
            Until(() => { foreach (var b in GameObject.FindGameObjectsWithTag("EVVERIABullet")) seen.Add(b.name); return seen.Count > 0 && Enemies().Length == 0; }, 30);
            // Exactly one distinct name may have been seen, so a hero firing any second kind of
            // bullet fails.
            Assert.Equal(new[] { kv.Value + "(Clone)" }, seen.ToArray());
        }
    }

    [Fact]
    public void EachEnemyKindHurtsTheHeroInItsOwnWayAndTheSkullAndSatanBoltsHitThroughCollisions() {
        // Keeps the hero from firing and stops waves, so only the spawned enemy can cause harm.
        QuietBattle();
        foreach (EnemyName kind in new[] { EnemyName.ZOMBIE, EnemyName.REAVER, EnemyName.PANZOMBIE, EnemyName.SHIELDZOMBIE, EnemyName.BIGEYE,
                 EnemyName.GHOST, EnemyName.UNDEAD, EnemyName.MAGICSKULL, EnemyName.SPIDER, EnemyName.ZOMBIEDOG, EnemyName.VAMPIRE, EnemyName.SATAN }) {
            foreach (GameObject e in Enemies()) UnityEngine.Object.Destroy(e);
            Wait(2.5f);
            // Health is refilled before each kind, so "hurt" always means a drop from full.
            HeroScript().setCurHealth(HeroScript().getHealth());
            // Each enemy starts 3 units ahead of the hero along +z.
            GameObject enemy = EVVERIAEnemyManager.createEnemy(kind, Hero().transform.position + new Vector3(0, 0, 3), Quaternion.identity);
            enemy.SendMessage("setEnemyType", EnemyType.TYPEA);
            enemy.SendMessage("setHealth", 1000);
            string bolt = kind == EnemyName.MAGICSKULL ? "Bullet6(Clone)" : kind == EnemyName.SATAN ? "Bullet7(Clone)" : null;
            bool boltSeen = false;
            Assert.True(Until(() => {
                // Uses |= so a bolt seen on any poll still counts after it has vanished by the
                // time the hurt shows.
                boltSeen |= bolt != null && GameObject.Find(bolt) != null;
                return HeroScript().getCurHealth() < HeroScript().getHealth();
            }, 20), kind + " never hurt the hero");
            if (bolt != null) Assert.True(boltSeen, kind + " hurt without its bolt");
            // Satan's hit must take exactly 1 health.
            if (kind == EnemyName.SATAN) Assert.Equal(HeroScript().getHealth() - 1, HeroScript().getCurHealth());
        }
    }

    // Ice's bullet tests points along its own heading; a bullet hits each enemy once and no more enemies than it pierces.
    [Fact]
    public void BulletsHitAlongTheirHeadingEachEnemyOnceUpToTheirPierceCount() {
        QuietBattle();
        Enemy ahead = StillZombie(new Vector3(10, 0, 8));
        // A yaw of 90 points the bullet along +x, straight at the zombie 2 units ahead. A single
        // hit leaves 990, and 980 would mean it struck twice.
        Shot(BulletName.BULLET5, new Vector3(8, 0.5f, 8), 90, 10);
        Wait(0.1f);
        Assert.Equal(990, ahead.getCurHealth());

        // Each group stands in its own corner at ±8. Two zombies share one spot, and with a pierce
        // count of 3 each must be hit exactly once.
        Enemy[] two = { StillZombie(new Vector3(-8, 0, 8)), StillZombie(new Vector3(-8, 0, 8)) };
        Shot(BulletName.BULLET1, new Vector3(-8, 0.5f, 8), 0, 3);
        Wait(0.5f);
        Assert.All(two, e => Assert.Equal(990, e.getCurHealth()));

        // Three zombies share a spot and the pierce count is 2, so exactly two must be hurt.
        Enemy[] three = { StillZombie(new Vector3(8, 0, -8)), StillZombie(new Vector3(8, 0, -8)), StillZombie(new Vector3(8, 0, -8)) };
        Shot(BulletName.BULLET1, new Vector3(8, 0.5f, -8), 0, 2);
        Wait(0.5f);
        Assert.Equal(2, three.Count(e => e.getCurHealth() < 1000));
    }

    // An enemy within a unit of the hero is pushed straight away from it, whatever way it faces.
    [Fact]
    public void TheHeroShovesAnEnemyTooCloseStraightAway() {
        QuietBattle();
        Vector3 hero = Hero().transform.position;
        // The zombie stands 0.5 units along +x and its yaw of -90 faces it toward the hero (-x),
        // so a push that followed its heading would move it the wrong way. After one step it must
        // be more than 0.9 units out along +x with z kept under 0.01.
        Enemy close = StillZombie(hero + new Vector3(0.5f, 0, 0), -90);
        GameHost.Step();
        Vector3 off = close.transform.position - hero;
        Assert.True(off.x > 0.9f && Math.Abs(off.z) < 0.01f, off.x + "," + off.z);
    }
}
