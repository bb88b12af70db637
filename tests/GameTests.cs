/*
 * Drives the game end to end through Play: each test seeds PlayerPrefs in a prefs callback, starts
 * the program, types commands such as "upgrade 1", "tap planet" or "wait 5", and asserts on
 * printed output, the active scene index, saved prefs and component state. Play.Start clears
 * PlayerPrefs and the static tool count before the callback runs, so every test begins from the
 * same empty save. Type returns everything printed since the last start, not just what the given
 * lines printed, so counts of a line grow over a test. The small static helpers build common saved
 * states by layering on one another.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GameTests
{
    /// <summary>
    /// Escapes the line so characters like "." match literally, then counts non-overlapping hits in
    /// the whole accumulated output.
    /// </summary>
    static int Count(string output, string line) => Regex.Matches(output, Regex.Escape(line)).Count;

    /// <summary>
    /// Saves the last tutorial step, so tests that don't cover the tutorial skip its panels.
    /// </summary>
    static void TutorialDone() => Saved("Tutorial", 8);

    /// <summary>
    /// Each helper calls the previous one, so later setups contain the earlier saves.
    /// </summary>
    static void FirstRocketBought()
    {
        TutorialDone();
        Saved("Rocket_1_1_level", 1);
    }

    static void BothRocketsBought()
    {
        FirstRocketBought();
        Saved("Rocket_1_2_level", 1);
    }

    /// <summary>
    /// Saves tools, the rocket count and money at the amounts the next-level checks below expect: 1
    /// tool, 2 rockets, $100.
    /// </summary>
    static void NextLevelConditionsMet()
    {
        TutorialDone();
        Saved("Tools", 1);
        Saved("Condition_1_2", 2);
        PlayerPrefs.SetFloat("Money1", 100);
    }

    /// <summary>
    /// Counts the children of the named object that currently hold a bonus, meaning they have a
    /// child of their own; empty points count zero.
    /// </summary>
    static int Bonuses(string parent)
    {
        var points = Find(parent).transform;
        return Enumerable.Range(0, points.childCount).Count(i => points.GetChild(i).childCount > 0);
    }

    [Fact]
    public void StartInitialisesFacebookAndReturnsToTheLastLevel()
    {
        // LevelsUnlocked is 2 but no CurrentScene is saved, so the first start still opens scene
        // 1.
        Start(prefs: () =>
        {
            TutorialDone();
            Saved("LevelsUnlocked", 2);
        });
        // Type with no lines only returns what the start printed, which must begin with the two
        // Facebook calls in this order.
        Assert.StartsWith("FB Init\nFB ActivateApp\n", Type());
        Assert.Equal(1, Scene);
        Type("level 2");
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentScene"));
        // Restart keeps the CurrentScene of 2 that "level 2" saved, so the new start opens scene
        // 2.
        Restart();
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void ResumeActivatesTheAppAndPauseDoesNothing()
    {
        Start();
        // The start already printed one activation; pausing adds none, so the running count stays
        // 1 before resume makes it 2.
        Assert.Equal(1, Count(Type("pause"), "FB ActivateApp"));
        Assert.Equal(2, Count(Type("resume"), "FB ActivateApp"));
    }

    [Fact]
    public void MoneyIsKeptPerLevelAndFlashesOnChange()
    {
        Start(prefs: TutorialDone);
        // With the tutorial done and no money saved, level 1 starts with $10.
        Assert.Equal(10f, PlayerPrefs.GetFloat("Money1"));
        var text = Find("Money").GetComponent<Text>();
        // The first rocket costs all $10, leaving $0 and the spend colour; a second later the text
        // is back to the resting yellow.
        Type("upgrade 1");
        Assert.Equal("$0", text.text);
        Assert.Equal(new Color(1f, 0.6f, 0f), text.color);
        Type("wait 1");
        Assert.Equal(new Color(1f, 1f, 0f), text.color);
        // After a launch, money rises to $5 within 0.4 s and the text turns the gain colour.
        Type("tap planet", "wait 0.4");
        Assert.Equal("$5", text.text);
        Assert.Equal(new Color(0.6f, 1f, 0f), text.color);
    }

    [Fact]
    public void BuyingARocketUnlocksItAndRefreshesItsButton()
    {
        Start();
        // With only $10 and no rocket yet, "upgrade 2" buys nothing: level stays 0 and no upgrade
        // event is logged.
        var output = Type("upgrade 2");
        Assert.Equal(0, Rocket(2).rocketLevel);
        Assert.DoesNotContain("RocketsUpgraded", output);
        output = Type("upgrade 1");
        Assert.Contains("FB LogAppEvent RocketsUpgraded 1 LevelNumber=1, RocketID=Rocket_1_1", output);
        Assert.True(Rocket(1).rocketUnlocked && Rocket(1).gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Rocket_1_1_level"));
        Assert.Equal(1, PlayerPrefs.GetInt("Condition_1_2"));
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
        // The $10 price leaves $0, below the next price of $13, which is why the button is
        // disabled and faded.
        Assert.Equal(0f, PlayerPrefs.GetFloat("Money1"));
        var button = Find("Upgrade_1").GetComponent<UpgradeButtonSettings>();
        Assert.Equal("$13", button.priceText.GetComponent<Text>().text);
        Assert.Equal("$20", button.profitText.GetComponent<Text>().text);
        Assert.Equal("1", button.levelText.GetComponent<Text>().text);
        // Level 1 fills one tenth of the circle.
        Assert.Equal(0.1f, button.levelCircle.GetComponent<Image>().fillAmount);
        Assert.False(Find("Upgrade_1").GetComponent<Button>().interactable);
        Assert.True(button.backFade.activeSelf);
    }

    [Fact]
    public void PriceAndPayGrowFasterFromLevelTen()
    {
        Start(prefs: () =>
        {
            TutorialDone();
            Saved("Rocket_1_1_level", 12);
            PlayerPrefs.SetFloat("Money1", 1000);
        });
        // At level 12 the next level costs $582, so $1000 leaves 1000 - 582 = 418 after buying it.
        Assert.Equal("$582", Find("Upgrade_1").GetComponent<UpgradeButtonSettings>().priceText.GetComponent<Text>().text);
        Type("upgrade 1");
        Assert.Equal(418UL, Money);
        // The first launch and a 5 s wait let the rocket return, so the second tap measures one
        // whole payout.
        Type("tap planet", "wait 5");
        var before = Money;
        Type("tap planet");
        // The money bonus on the rocket's path doubles it too.
        Assert.Equal(20UL * 13 * 2 * 2, Money - before);
    }

    [Fact]
    public void TappingThePlanetLaunchesEveryIdleRocket()
    {
        Start(prefs: BothRocketsBought);
        // The planet's angle is read before the tap so the tap's turn can be seen as a smaller z.
        var angle = Find("Planet").transform.eulerAngles.z;
        var output = Type("tap planet");
        Assert.True(Rocket(1).rocketActivated && Rocket(2).rocketActivated);
        // Rocket 3 is not bought in this state, so the tap leaves it idle.
        Assert.False(Rocket(3).rocketActivated);
        Assert.Contains("Flights 1 LevelNumber=1, RocketID=Rocket_1_2", output);
        Assert.True(Find("Planet").transform.eulerAngles.z < angle);
    }

    [Fact]
    public void ARocketParksAtTheWallThenReturnsBrokenAndLands()
    {
        Start();
        // 0.8 s after launch the rocket sits under Walls, not yet broken.
        Type("upgrade 1", "tap planet", "wait 0.8");
        var rocket = Rocket(1);
        Assert.True(rocket.rocketShowOff && !rocket.rocketBroken);
        Assert.Equal("Walls", rocket.transform.parent.gameObject.name);
        // It breaks between 3.3 s and 3.8 s after launch, is still flying then, and has landed
        // under Planet by 4.8 s with its money icon shown.
        Type("wait 2.5");
        Assert.False(rocket.rocketBroken);
        Type("wait 0.5");
        Assert.True(rocket.rocketBroken && rocket.rocketActivated);
        Type("wait 1");
        Assert.False(rocket.rocketActivated);
        Assert.Equal("Planet", rocket.transform.parent.gameObject.name);
        Assert.True(rocket.moneyIcon.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("Tutorial"));
    }

    [Fact]
    public void FixingALandedRocketPaysAndSavesTheQuitTime()
    {
        Start(prefs: FirstRocketBought);
        var start = Money;
        // Tapping a rocket that has not flown shows no flying money and leaves the money
        // unchanged.
        Assert.DoesNotContain("FlyingMoney", Type("tap rocket 1", "show"));
        Assert.Equal(start, Money);
        Type("tap planet", "wait 5");
        var before = Money;
        Assert.Equal(2, Rocket(1).moneyModifier);
        var output = Type("tap rocket 1", "show");
        // The $20 profit times a money modifier of 2 pays $40, after which the modifier drops back
        // to 1.
        Assert.Equal(40UL, Money - before);
        Assert.Contains("FlyingMoney(Clone): +$40", output);
        Assert.False(Rocket(1).rocketBroken || Rocket(1).moneyIcon.activeSelf);
        Assert.Equal(1, Rocket(1).moneyModifier);
        // Money is saved as a float, so the comparison casts the ulong.
        Assert.Equal((float)Money, PlayerPrefs.GetFloat("Money1"));
        // The quit time saved on payment must be within 5 s of now, parsed back from its string
        // form.
        Assert.True((DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("QuitTime1"))).TotalSeconds < 5);
    }

    [Fact]
    public void TutorialStepsFollowThePlayAndShowTheirObjects()
    {
        Start();
        var tutorial = Find("Tutorial").GetComponent<Tutorial>();
        Assert.True(tutorial.tutorials[0].activeSelf && tutorial.arrow.activeSelf);
        // Before any play only the first tutorial panel and its arrow are visible; the bonus
        // generator is parked at y = -3000 off screen.
        Assert.False(tutorial.tutorials[1].activeSelf || tutorial.starsGenerator.activeSelf || tutorial.toolsGenerator.activeSelf);
        Assert.Equal(-3000f, tutorial.bonusGenerator.transform.position.y);
        Assert.False(tutorial.toolsCounter.activeSelf || tutorial.quest.activeSelf || tutorial.worlds.activeSelf);
        // plays[i] is the input that should move the tutorial to steps[i]; the two arrays must
        // stay the same length and in order.
        int[] steps = { 1, 2, 3, 4, 5, 6, 7, 8 };
        string[][] plays = { new[] { "upgrade 1" }, new[] { "tap planet" }, new[] { "wait 5" }, new[] { "tap planet", "wait 0.1" },
            new[] { "tap planet" }, new[] { "wait 5" }, new[] { "tap planet" }, new[] { "wait 3" } };
        for (int i = 0; i < steps.Length; i++)
        {
            Type(plays[i]);
            Assert.Equal(steps[i], PlayerPrefs.GetInt("Tutorial"));
            // Each step checks what it should reveal; step 3 brings the bonus generator to y = 0
            // and step 4 shows the counter, quest and worlds.
            if (steps[i] == 1) Assert.True(tutorial.starsGenerator.activeSelf && !tutorial.arrow.activeSelf);
            if (steps[i] == 3) Assert.True(tutorial.toolsGenerator.activeSelf && tutorial.bonusGenerator.transform.position.y == 0);
            if (steps[i] == 3) Assert.False(tutorial.worlds.activeSelf);
            if (steps[i] == 4) Assert.True(tutorial.toolsCounter.activeSelf && tutorial.quest.activeSelf && tutorial.worlds.activeSelf);
            // For steps 1 to 4 the panel at index steps[i] is the one shown next.
            if (steps[i] < 5) Assert.True(tutorial.tutorials[steps[i]].activeSelf);
        }
        Assert.DoesNotContain(tutorial.tutorials, t => t.activeSelf);
        // Type() returns the full output, in which the completion line must appear twice by the
        // end.
        Assert.Equal(2, Count(Type(), "TutorialComplete"));
    }

    [Fact]
    public void CompletedLevelDropsItsQuest()
    {
        Start(prefs: () => Saved("Level_1_Complete", 1));
        // Unity's overloaded == makes a missing or destroyed object compare equal to null.
        Assert.True(Find("Quest") == null);
    }

    [Theory]
    [InlineData(true, false, false)]
    [InlineData(false, true, false)]
    [InlineData(false, false, true)]
    public void BonusesHitInFlight(bool money, bool time, bool tool)
    {
        Start(prefs: FirstRocketBought);
        var point = Find("BonusPoint").GetComponent<BonusPoint>();
        var bonus = point.transform.GetChild(0).GetComponent<BonusBehavior>();
        (bonus.moneyBonus, bonus.timeBonus, bonus.tool) = (money, time, tool);
        // 0.6 s is enough for the rocket to reach the point and take its bonus.
        var output = Type("tap planet", "wait 0.6", "show");
        Assert.False(point.pointActivated);
        Assert.Equal(0, point.transform.childCount);
        // A tool doubles both money and speed, so its output shows both messages.
        Assert.Equal(money || tool ? 2 : 1, Rocket(1).moneyModifier);
        Assert.Equal(time || tool ? 2 : 1, Rocket(1).speedModifier);
        // A tool raises both the saved tool count and the static counter, which Play.Start resets
        // between tests.
        Assert.Equal(tool ? 1 : 0, PlayerPrefs.GetInt("Tools"));
        Assert.Equal(tool ? 1 : 0, ToolsCounter.tools);
        Assert.Contains(money ? "X2 Money" : tool ? "X2 Money\n-1 sec" : "-1 sec", output);
        Type("wait 1.6");
        // 1.6 s more only breaks the rocket when its speed was doubled by a time bonus or tool.
        Assert.Equal(time || tool, Rocket(1).rocketBroken);
    }

    [Fact]
    public void BonusGeneratorFillsEveryPointThenRefillsATakenOne()
    {
        Start(prefs: FirstRocketBought);
        // On a fresh start every one of the three points holds a bonus.
        Assert.Equal(3, Bonuses("BonusGenerator"));
        var animation = Find("BonusPoint").transform.GetChild(0).GetComponent<Animation>();
        int replays = 0;
        // Over 3.5 s in 0.1 s steps, counts each time the bonus animation starts again after
        // having stopped.
        for (int i = 0; i < 35; i++)
        {
            bool playing = animation.isPlaying;
            Type("wait 0.1");
            if (!playing && animation.isPlaying) replays++;
        }
        Assert.InRange(replays, 1, 3);
        // The flight takes one bonus; within the next 10 s the generator fills the point again and
        // prints its countdown line.
        Type("tap planet", "wait 1");
        Assert.Equal(2, Bonuses("BonusGenerator"));
        var output = Type("wait 10");
        Assert.Equal(3, Bonuses("BonusGenerator"));
        Assert.Contains("секунды до спавна 20", output);
    }

    [Theory]
    [InlineData(50, 2)]
    [InlineData(90, 3)]
    [InlineData(180, 3)]
    public void BonusGeneratorSharesThePointsByTimeAway(int minutesAway, int bonuses)
    {
        Start(prefs: () => PlayerPrefs.SetString("QuitTime1", DateTime.Now.AddMinutes(-minutesAway).ToString()));
        // A share of the three points, then one more from the first spawning pass while any is free.
        Assert.Equal(bonuses, Bonuses("BonusGenerator"));
    }

    [Fact]
    public void BonusSpawnerAddsOneAPassWaitingLongerAsPointsFill()
    {
        // Scene 2 uses the spawner instead of the generator.
        Start(prefs: () => Saved("CurrentScene", 2));
        Assert.Equal(1, Bonuses("BonusSpawner"));
        // The second bonus appears between 4.8 s and 5.1 s, the third between a further 9.9 s and
        // 10.3 s, so the wait doubles from about 5 s to 10 s.
        Type("wait 4.8");
        Assert.Equal(1, Bonuses("BonusSpawner"));
        Type("wait 0.3");
        Assert.Equal(2, Bonuses("BonusSpawner"));
        Type("wait 9.6");
        Assert.Equal(2, Bonuses("BonusSpawner"));
        Type("wait 0.4");
        Assert.Equal(3, Bonuses("BonusSpawner"));
    }

    [Theory]
    [InlineData(1, 5UL)]
    [InlineData(12, 300UL)]
    public void AStarPaysHidesAndComesBack(int starLevel, ulong pay)
    {
        Start(prefs: () =>
        {
            FirstRocketBought();
            Saved("Stars_level", starLevel);
        });
        var star = Find("Star");
        var before = Money;
        // 0.4 s after launch the rocket hits the star, which pays $5 at level 1 and $300 at level
        // 12.
        var output = Type("tap planet", "wait 0.4", "show");
        Assert.Equal(pay, Money - before);
        Assert.Contains("Stars/Star/FlyingMoney(Clone): +$" + pay, output);
        // The hit star turns off both its sprite and collider, so it can't be hit again until both
        // are back within 5 s.
        Assert.False(star.GetComponent<SpriteRenderer>().enabled || star.GetComponent<BoxCollider2D>().enabled);
        Type("wait 5");
        Assert.True(star.GetComponent<SpriteRenderer>().enabled && star.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void StarsUpgradeOnlyOnceTheLockRocketIsBought()
    {
        Start(prefs: () =>
        {
            TutorialDone();
            PlayerPrefs.SetFloat("Money1", 100);
        });
        var button = Find("StarsUpgrade").GetComponent<UpgradeStarSettings>();
        // With no rocket bought the stars stay at level 1 and the unlock text stays shown.
        var output = Type("stars");
        Assert.Equal(1, PlayerPrefs.GetInt("Stars_level"));
        Assert.True(button.unlockText.activeSelf);
        Assert.DoesNotContain("StarsUpgraded", output);
        // The rocket takes $10 of the $100 and the stars upgrade $26 more, leaving 100 - 10 - 26 =
        // 64.
        output = Type("upgrade 1", "stars");
        Assert.Equal(2, PlayerPrefs.GetInt("Stars_level"));
        Assert.Equal(64UL, Money);
        Assert.Contains("FB LogAppEvent StarsUpgraded 1 LevelNumber=1", output);
        Assert.False(button.unlockText.activeSelf);
        Assert.Equal("$33", button.priceText.GetComponent<Text>().text);
        Assert.Equal("$10", button.profitText.GetComponent<Text>().text);
        Assert.Equal("2", button.levelText.GetComponent<Text>().text);
    }

    [Fact]
    public void EachPurchaseSpawnsAToolOnAFreePointAndTheCounterShowsThem()
    {
        Start(prefs: () =>
        {
            TutorialDone();
            PlayerPrefs.SetFloat("Money1", 100);
        });
        Type("upgrade 1");
        // The first purchase puts a tool on a point; after more purchases two points hold one.
        Assert.Equal(1, Bonuses("ToolsSpawner"));
        Type("upgrade 2", "upgrade 1");
        Assert.Equal(2, Bonuses("ToolsSpawner"));
        // 0.2 s after launch the rocket has picked up both tools.
        Type("tap planet", "wait 0.2");
        Assert.Equal(0, Bonuses("ToolsSpawner"));
        var counter = Find("ToolsCounter").GetComponent<ToolsCounter>();
        // The counter shows the 2 tools collected against the 1 the level asks for, in the gain
        // colour.
        Assert.Equal("2/1", counter.toolsText.GetComponent<Text>().text);
        Assert.Equal("2/1", counter.toolsInWindowText.GetComponent<Text>().text);
        Assert.Equal(new Color(0.6f, 1, 0), counter.toolsText.GetComponent<Text>().color);
    }

    [Fact]
    public void ARocketHittingAUfoOpensItsRewardToCollect()
    {
        Start(prefs: BothRocketsBought);
        // The UFO is not there at 9.8 s but is by 10.1 s.
        Type("wait 9.8");
        Assert.True(Find("Ufo(Clone)") == null);
        Type("wait 0.3");
        Assert.False(Find("Ufo(Clone)") == null);
        // Within 4 s of launch a rocket hits the UFO, which is removed and opens the reward
        // window.
        Type("tap planet", "wait 4");
        Assert.True(Find("Ufo(Clone)") == null);
        Assert.True(Find("UfoWindow").activeSelf);
        // With two rockets the reward is $540, against $360 with one in WindowsOpenAndClose.
        Assert.Equal("$540", Find("UfoWindow").GetComponent<UfoReward>().moneyText.GetComponent<Text>().text);
        var before = Money;
        var output = Type("collect ufo");
        Assert.Equal(540UL, Money - before);
        Assert.Contains("FB LogAppEvent UfoRewards 1 LevelNumber=1", output);
        Assert.False(Find("UfoWindow").activeSelf);
    }

    [Fact]
    public void AUfoZigzagsAcrossAndIsGoneAtTheFarSide()
    {
        Start();
        // By 10.1 s the UFO has spawned.
        Type("wait 10.1");
        var ufo = Find("Ufo(Clone)");
        float startY = ufo.transform.position.y, lowest = startY, highest = startY;
        // Samples its height every 0.1 s for up to 8 s; the loop stops early once the UFO is
        // destroyed, since the overloaded == then reports null.
        for (int i = 0; i < 80; i++)
        {
            Type("wait 0.1");
            if (ufo == null) break;
            lowest = Math.Min(lowest, ufo.transform.position.y);
            highest = Math.Max(highest, ufo.transform.position.y);
        }
        Assert.True(ufo == null);
        // It must have moved more than 0.15 both above and below its starting height.
        Assert.True(lowest < startY - 0.15f && highest > startY + 0.15f, lowest + " " + highest);
    }

    [Theory]
    [InlineData(180, true, "$14400")]
    [InlineData(5, false, null)]
    public void AnOfflineRewardWaitsAfterTenMinutesAway(int minutesAway, bool shown, string reward)
    {
        Start(prefs: () =>
        {
            BothRocketsBought();
            // QuitTime1 is written as a local date string, the form the game reads back.
            PlayerPrefs.SetString("QuitTime1", DateTime.Now.AddMinutes(-minutesAway).ToString());
        });
        var window = Find("OfflineWindow");
        Assert.Equal(shown, window.activeSelf);
        if (!shown) return;
        Assert.Equal(reward, window.GetComponent<OfflineReward>().moneyText.GetComponent<Text>().text);
        Type("collect offline");
        // The starting $10 plus the $14400 reward gives 14410.
        Assert.Equal(14410UL, Money);
        Assert.False(window.activeSelf);
    }

    [Fact]
    public void NoOfflineWindowWhenNothingWasEarned()
    {
        // Without a rocket bought nothing was earned, so even after three hours away no window
        // appears.
        Start(prefs: () => PlayerPrefs.SetString("QuitTime1", DateTime.Now.AddHours(-3).ToString()));
        Assert.False(Find("OfflineWindow").activeSelf);
    }

    [Theory]
    [InlineData(0, 2, "Tools needed: 1")]
    [InlineData(1, 1, "Rockets needed: 2")]
    [InlineData(1, 2, "Money needed: $100")]
    public void TheFirstUnmetConditionFliesUp(int tools, int rockets, string text)
    {
        Start(prefs: () =>
        {
            TutorialDone();
            Saved("Tools", tools);
            Saved("Condition_1_2", rockets);
        });
        Type("open next");
        Assert.True(Find("BackLocked").activeSelf);
        Type("next");
        var flying = Find("FlyingNextLevelText(Clone)");
        Assert.Equal(text, flying.transform.GetChild(0).GetComponent<Text>().text);
        Assert.False(Rocket(3).gameObject.activeSelf);
        // The flying text is gone 1.1 s after it appears.
        Type("wait 1.1");
        Assert.True(flying == null);
    }

    [Fact]
    public void WithEveryConditionMetTheMegaRocketFinishesTheLevel()
    {
        Start(prefs: NextLevelConditionsMet);
        Type("open next");
        // With every condition met the background opens without the locked cover.
        Assert.True(Find("Background").activeSelf && !Find("BackLocked").activeSelf);
        Type("next");
        Assert.True(Rocket(3).rocketUnlocked && Rocket(3).gameObject.activeSelf);
        // Finishing the unlock removes both the window and its icon.
        Assert.True(Find("NextLevelWindow") == null && Find("NextLevelIcon") == null);
        var output = Type("tap planet", "wait 1");
        // The mega rocket's flight completes level 1, saves it, unlocks level 2 and loads scene 2
        // within a second.
        Assert.Contains("FB LogAppEvent LevelAchieved LevelNumber=2", output);
        Assert.Equal(1, PlayerPrefs.GetInt("Level_1_Complete"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void LevelButtonsLoadUnlockedLevelsAndOpenTheQuestOtherwise()
    {
        Start(prefs: () =>
        {
            NextLevelConditionsMet();
            Saved("CurrentScene", 2);
        });
        // Starting on scene 2 without LevelsUnlocked saved; "level 1" loads scene 1 and shows
        // level 2 as locked.
        Type("level 1");
        Assert.Equal(1, Scene);
        Assert.True(Find("LevelButton_2").GetComponent<LevelButtonPrefs>().fade.activeSelf);
        Assert.False(Find("LevelButton_1").GetComponent<LevelButtonPrefs>().fade.activeSelf);
        Type("level 2");
        Assert.Equal(1, Scene);
        // Saving the unlock mid-run is enough for the next "level 2" to load, without a restart.
        Saved("LevelsUnlocked", 2);
        Type("level 2");
        Assert.Equal(2, Scene);
        Assert.False(Find("LevelButton_2").GetComponent<LevelButtonPrefs>().fade.activeSelf);
        Type("level 1");
        Assert.Equal(1, Scene);
        Type("open next", "next");
        // On returning to level 1 the met conditions unlock rocket 3 again, with its rocket field
        // still null.
        Assert.True(Rocket(3).gameObject.activeSelf && Rocket(3).rocket == null);
    }

    [Fact]
    public void WindowsOpenAndClose()
    {
        Start(prefs: FirstRocketBought);
        Type("open ufo");
        Assert.True(Find("UfoWindow").activeSelf);
        Assert.Equal("$360", Find("UfoWindow").GetComponent<UfoReward>().moneyText.GetComponent<Text>().text);
        Type("close ufo");
        Assert.False(Find("UfoWindow").activeSelf);
    }

    [Fact]
    public void TheBuyPriceShowsTheWallsTurnAndTheListStopsAtItsStart()
    {
        Start();
        // Before any purchase the buy price shows $40.
        Assert.Equal("$40", Find("BuyRocket").GetComponent<BuyRocket>().priceText.GetComponent<Text>().text);
        var walls = Find("Walls").transform;
        var angle = walls.eulerAngles.z;
        Type("wait 1");
        // The walls turn 25 degrees clockwise per second, compared to three decimal places.
        Assert.Equal(angle - 25f, walls.eulerAngles.z, 3);
        var list = Find("UpgradeList").transform;
        Assert.Equal(1000f, list.localPosition.x);
        // The list starts at x = 1000 and can't scroll past that; scrolling -300 moves it to 700.
        Type("scroll 50");
        Assert.Equal(1000f, list.localPosition.x);
        Type("scroll -300");
        Assert.Equal(700f, list.localPosition.x);
    }

    [Fact]
    public void FlyingMoneyRisesGrowsAndGoes()
    {
        Start(prefs: FirstRocketBought);
        // The second tap collects the returned rocket's pay, creating the flying money.
        Type("tap planet", "wait 5", "tap planet");
        var flying = Find("FlyingMoney(Clone)").transform;
        var (y, scale) = (flying.position.y, flying.localScale.x);
        Type("wait 0.2");
        // 0.2 s later it is higher and larger, and 0.5 s after that it is destroyed.
        Assert.True(flying.position.y > y && flying.localScale.x > scale);
        Type("wait 0.5");
        Assert.True(flying.gameObject == null);
    }

    [Fact]
    public void MoneyCutterShortensByLevel()
    {
        Start();
        // Level 1 prints up to five digits as they are and shortens larger sums to three
        // significant digits with k, m or b.
        Assert.Equal("12345", MoneyCut.MoneyCutter(12345));
        Assert.Equal("123k", MoneyCut.MoneyCutter(123456));
        Assert.Equal("1.23m", MoneyCut.MoneyCutter(1234567));
        Assert.Equal("12.3b", MoneyCut.MoneyCutter(12345678901));
        // On scene 2 the same numbers read two million times larger: 5 becomes 10m and 500 becomes
        // 1.00b.
        Start(prefs: () => Saved("CurrentScene", 2));
        Assert.Equal("10m", MoneyCut.MoneyCutter(5));
        Assert.Equal("1.00b", MoneyCut.MoneyCutter(500));
        // Starting with extensions prints the full number without shortening.
        Start(extensions: true);
        Assert.Equal("1234567", MoneyCut.MoneyCutter(1234567));
    }
}
