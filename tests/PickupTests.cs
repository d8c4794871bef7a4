/*
 * Drops props next to the hero or kills enemies in battle and checks what picking them up or
 * rescuing caged heroes does to PlayerPrefs, the hero and the battle labels. Drop() places a prop
 * at a chosen offset from the hero, Zombie() places a TYPEA zombie, and BattleOn() restarts into a
 * battle on a freshly unlocked map, so one test can compare several maps. The last test checks
 * each hero's passive skill against a single blow of 10.
 */
using UnityEngine;
using Xunit;

// Issue 9: battle pick-ups, treasure box, caged hero rescue and hero skills.
public class PickupTests : GameTest {
    /// <summary>
    /// The prop is placed dx units to the side of the hero and half a unit above it.
    /// </summary>
    static GameObject Drop(PropName prop, float dx) =>
        EVVERIAPropManager.createProp(prop, Hero().transform.position + new Vector3(dx, 0.5f, 0), Quaternion.identity);

    [Fact]
    public void GoldBarsAndTokensArePickedUpByWalkingOverThem() {
        ToBattle();
        foreach (PropName p in new[] { PropName.SMALLGOLD, PropName.BIGGOLD, PropName.GOLDBAR, PropName.TOKEN }) Drop(p, 4);
        // Props 4 units away are not collected on their own: the gold stays at 5000 until the drag
        // walks the hero over them.
        Wait(1);
        Assert.Equal(5000f, PlayerPrefs.GetFloat("Gold"));
        GameHost.Drag(480, 320, 580, 320, 0.6f);
        Wait(2);
        // Together the small gold, the big gold and the gold bar add 56, and the token adds 1 to
        // the 51 shown on the labels.
        Assert.Equal(5056f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(51f, PlayerPrefs.GetFloat("Token"));
        Assert.Contains("text BattleCoin: 5056", Screen());
        Assert.Contains("text BattleToken: 51", Screen());
    }

    [Fact]
    public void AidBoxesAndBoostsWorkAndTheirDescriptionShowsOnce() {
        ToBattle();
        Player hero = HeroScript();
        // 30 health leaves room for the small aid box to show its full refill.
        hero.setCurHealth(30);
        Drop(PropName.SMALLAIDBOX, 0);
        Wait(0.5f);
        Assert.Equal(hero.getHealth(), hero.getCurHealth());
        Assert.Contains("MessageContentLabel: 血量已恢复。", Screen());
        Drop(PropName.BIGAIDBOX, 0);
        Wait(0.5f);
        // The big aid box adds a pot instead of healing: 5 becomes 6.
        Assert.Equal(6, PlayerPrefs.GetInt("BloodPots"));
        Assert.Contains("text BloodBottleNum: 6", Screen());
        Drop(PropName.ZXC, 0);
        Drop(PropName.SHIELD, 0);
        Wait(0.5f);
        // ZXC multiplies the current damage by 10, and the shield makes a blow of 10 cost no
        // health.
        Assert.Equal(hero.getShootDamage() * 10, hero.getCurShootDamage());
        int health = hero.getCurHealth();
        Hero().SendMessage("beated", 10);
        Assert.Equal(health, hero.getCurHealth());
        foreach (string desc in new[] { "SmallAidBoxDesc", "BigAidBoxDesc", "ZxcDesc", "ShieldDesc" }) Assert.Equal(1, PlayerPrefs.GetInt(desc));
        // Both boosts have run out after 10 seconds. The second small aid box shows no message,
        // because its Desc flag is already 1, and without the shield the blow of 10 costs 10.
        Wait(10);
        Assert.Equal(hero.getShootDamage(), hero.getCurShootDamage());
        Assert.DoesNotContain("MessageContentLabel", Screen());
        hero.setCurHealth(30);
        Drop(PropName.SMALLAIDBOX, 0);
        Wait(0.5f);
        Assert.Equal(hero.getHealth(), hero.getCurHealth());
        Assert.DoesNotContain("MessageContentLabel", Screen());
        Hero().SendMessage("beated", 10);
        Assert.Equal(hero.getHealth() - 10, hero.getCurHealth());
    }

    [Fact]
    public void KilledEnemiesDropRandomPropsAtTheManagersOdds() {
        ToBattle();
        int[] kinds = new int[10];
        for (int batch = 0; batch < 10; batch++) {
            GameObject[] zombies = new GameObject[20];
            for (int i = 0; i < 20; i++) {
                double a = i * System.Math.PI / 10;
                // The 20 zombies stand evenly on a circle of radius 8 around the origin, at angles
                // i·π/10, so each batch yields 20 kills and 200 in total.
                zombies[i] = EVVERIAEnemyManager.createEnemy(EnemyName.ZOMBIE, new Vector3(8 * (float)System.Math.Cos(a), 0, 8 * (float)System.Math.Sin(a)), Quaternion.identity);
                zombies[i].SendMessage("setEnemyType", EnemyType.TYPEA);
            }
            Wait(0.1f);
            foreach (GameObject z in zombies) z.SendMessage("beated", 100000);
            Wait(0.1f);
            foreach (GameObject p in EVVERIAPropManager.getCurProps()) {
                // The count is kept per PropName value, and the props are destroyed so that the
                // next batch does not count them again.
                kinds[(int)((Prop)p.GetComponent(typeof(Prop))).getPropName()]++;
                Object.Destroy(p);
            }
            Wait(2);
        }
        int random = kinds[1] + kinds[2] + kinds[3] + kinds[4];
        // Of the 200 kills, values 1 to 4 together must fall between 2 and 12, with 1, 3 and 4
        // each seen at least once; value 6 must appear between 40 and 80 times, which is 20% to
        // 40% of the kills.
        Assert.InRange(random, 2, 12);
        Assert.True(kinds[1] > 0 && kinds[3] > 0 && kinds[4] > 0);
        Assert.InRange(kinds[6], 40, 80);
    }

    static GameObject[] Props(PropName kind) =>
        System.Array.FindAll(EVVERIAPropManager.getCurProps(), p => ((Prop)p.GetComponent(typeof(Prop))).getPropName() == kind);

    [Fact]
    public void EveryTenthWaveATreasureBoxIsShotOpenAndShowersTokens() {
        ToBattle();
        // The test waits up to 400 seconds for wave 10 and requires that no treasure box appears
        // before it.
        for (int i = 0; i < 400 && Battle().getWave() < 10; i++) {
            Assert.Empty(Props(PropName.TREASUREBOX));
            Wait(1);
        }
        GameObject box = Assert.Single(Props(PropName.TREASUREBOX));
        // The single box stands within half a unit of the origin.
        Assert.InRange(box.transform.position.x, -0.5f, 0.5f);
        Assert.InRange(box.transform.position.z, -0.5f, 0.5f);
        GameHost.Drag(480, 320, 480, 220, 0.5f);
        // The drag turns the hero toward the box, and the loop waits up to 60 seconds for the
        // shots to destroy it.
        for (int i = 0; i < 60 && box != null; i++) Wait(1);
        Assert.True(box == null, "the box is still closed");
        Assert.Equal(2, Props(PropName.TOKEN).Length);
        foreach (GameObject token in Props(PropName.TOKEN)) { WalkTo(token.transform.position, 0.3f); Wait(2); }
        // The box leaves exactly two tokens, and walking over both raises the tokens to 52.
        Assert.Equal(52f, PlayerPrefs.GetFloat("Token"));
        Assert.Contains("text BattleToken: 52", Screen());
    }

    [Fact]
    public void FromWaveTenOnTheBeachTheCagedBlizzardComesOutAndRunsOffWhenMet() {
        PlayerPrefs.SetInt("BeachWave", 15);
        // BeachStory 1 keeps the story from holding the battle.
        PlayerPrefs.SetInt("BeachStory", 1);
        ToMap();
        Tap("BeachImg");
        Tap("MapWaveUp");
        Tap("PlayBt", 1.5f);
        // A start from wave 11, which is past wave 10, unlocks Blizzard straight away and shows
        // the rescue message, with no caged counter button.
        Assert.Equal(1, PlayerPrefs.GetInt("BlizzardUnlock"));
        Assert.Equal(1, PlayerPrefs.GetInt("BlizzardShowNew"));
        Assert.Contains("MessageContentLabel: 太好了，您成功救出了同伴，在下次战斗中可以使用新的英雄", Screen());
        Assert.DoesNotContain("CagedBlizzardBtn", Screen());
        Wait(6);
        GameObject caged = GameObject.Find("CagedBlizzard(Clone)");
        Transform blizzard = caged.transform.Find("CagedHero");
        Vector3 d = blizzard.position - Hero().transform.position;
        // The drag points along the offset from the hero to the caged hero, at 10 screen pixels
        // per world unit, and lasts in proportion to the distance less 2.5. Once the hero comes
        // near, the caged object goes away.
        GameHost.Drag(480, 320, 480 + d.x * 10, 320 + d.z * 10, (d.magnitude - 2.5f) / 6);
        Wait(4);
        Assert.True(caged == null, "Blizzard is still there");
    }

    // After a restart, a battle on the unlocked map, from the wave the map's popup offers (+10 per WaveUp).
    void BattleOn(string map, int waveUps) {
        Restart();
        PlayerPrefs.SetInt(map + "Unlock", 1);
        PlayerPrefs.SetInt(map + "Wave", 30);
        ToBattle(map, waveUps);
    }

    [Fact]
    public void EachRescueMapCagesItsHeroOnlyWhileLockedAndUntilItsWave() {
        // On a locked map the cage and its counter button appear from wave 1. Grassland's counter
        // reads current over target, 1/10.
        BattleOn("Grassland", 0);
        Assert.NotNull(GameObject.Find("CagedIce(Clone)"));
        Assert.Contains("button CagedIceBtn", Screen());
        Assert.Contains("text CagedPlayerText: 1/10", Screen());
        BattleOn("Volcano", 0);
        Assert.NotNull(GameObject.Find("CagedTheRock(Clone)"));
        Assert.Contains("button CagedTheRockBtn", Screen());
        BattleOn("Desert", 1);
        Assert.NotNull(GameObject.Find("CagedTheOne(Clone)"));
        Assert.Contains("button CagedTheOneBtn", Screen());
        // One WaveUp starts Desert at wave 11, which is still below its target of 15, so the cage
        // stays, and TheoneUnlock is still 0.
        Assert.Contains("text CagedPlayerText: 11/15", Screen());
        Assert.Equal(0, PlayerPrefs.GetInt("TheoneUnlock"));
        PlayerPrefs.SetInt("BlizzardUnlock", 1);
        PlayerPrefs.Save();
        BattleOn("Beach", 0);
        // With BlizzardUnlock already set, the Beach shows no cage and no Caged text at all.
        Assert.Null(GameObject.Find("CagedBlizzard(Clone)"));
        Assert.DoesNotContain("Caged", Screen());
    }

    static GameObject Zombie(float dx) {
        GameObject z = EVVERIAEnemyManager.createEnemy(EnemyName.ZOMBIE, Hero().transform.position + new Vector3(dx, 0, 0), Quaternion.identity);
        z.SendMessage("setEnemyType", EnemyType.TYPEA);
        return z;
    }

    [Fact]
    public void EachHerosPassiveSkillStartsWhenItIsHit() {
        BattleAs(PlayerName.LIGHTING);
        GameHost.Drag(480, 320, 580, 320, 1);
        // run is the distance covered by a plain one-second drag to the right, which later drags
        // are measured against.
        float run = Hero().transform.position.x, x = run;
        Hero().SendMessage("beated", 10);
        GameHost.Drag(480, 320, 580, 320, 1);
        // After a hit, the same drag goes 1.5 times as far; a second later it is back to 1 time.
        Assert.Equal(1.5f, (Hero().transform.position.x - x) / run, 2);
        Wait(1);
        x = Hero().transform.position.x;
        GameHost.Drag(480, 320, 580, 320, 1);
        Assert.Equal(1f, (Hero().transform.position.x - x) / run, 2);

        BattleAs(PlayerName.ICE);
        // Firing is locked so that the zombies stay alive and only the skill acts on them.
        HeroScript().lockFire();
        GameObject near = Zombie(2.5f), far = Zombie(-4.5f);
        Wait(0.1f);
        Hero().SendMessage("beated", 10);
        Vector3 nearAt = near.transform.position, farAt = far.transform.position;
        Wait(1.8f);
        // The zombie 2.5 units away is held for at least 1.8 seconds and moves again by 2.3
        // seconds; the zombie 4.5 units away is never held, so the reach lies between the two.
        Assert.Equal(nearAt, near.transform.position);
        Assert.NotEqual(farAt, far.transform.position);
        Wait(0.5f);
        Assert.NotEqual(nearAt, near.transform.position);

        BattleAs(PlayerName.BLIZZARD);
        Hero().SendMessage("beated", 10);
        // The hit doubles the damage, which is back to the base after 5.1 seconds.
        Assert.Equal(2 * HeroScript().getShootDamage(), HeroScript().getCurShootDamage());
        Wait(5.1f);
        Assert.Equal(HeroScript().getShootDamage(), HeroScript().getCurShootDamage());

        foreach (PlayerName healer in new[] { PlayerName.THEONE, PlayerName.RAIN }) {
            BattleAs(healer);
            Hero().SendMessage("beated", 10);
            // For both of these heroes a blow of 10 lowers health by only 9.
            Assert.Equal(HeroScript().getHealth() - 9, HeroScript().getCurHealth());
        }
    }
}
