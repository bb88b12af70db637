// The game's scenes, built from the real src/ classes as the Unity scenes hold them (no scene files,
// blank art), and the player's taps and button presses, typed as commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Program;

/// <summary>
/// Scenes are built in code, with each src component wired through its public fields; Handle turns
/// commands into calls on those components and Show prints their state.
/// </summary>
public static class GameScenes
{
    /// <summary>
    /// The x of each rocket's flight path; stars, bonus and tool points stand on them.
    /// </summary>
    static readonly float[] paths = { -1.5f, 0f, 1.5f };

    /// <summary>
    /// Short window words for open and close; any other word is taken as an object name, so open
    /// quest and open Quest find the same object.
    /// </summary>
    static readonly Dictionary<string, string> windows = new Dictionary<string, string>
    {
        ["offline"] = "OfflineWindow", ["ufo"] = "UfoWindow", ["next"] = "NextLevelWindow", ["quest"] = "Quest",
    };

    /// <summary>
    /// Objects with no text or sprite that Show still lists by path while they are active.
    /// </summary>
    static readonly string[] shownByName = { "Arrow", "Quest", "NextLevelIcon", "BackLocked", "Background", "BackFade", "UnlockText", "Fade", "MoneyIcon" };

    public static void Register()
    {
        // Scene 0 is only a level picker; Show prints its scene number and stops there, because it
        // has no Planet.
        Engine.RegisterScene(0, () => Make("LevelPicker", null).AddComponent<StartSceneLevelPicker>());
        Engine.RegisterScene(1, () => BuildLevel(1));
        Engine.RegisterScene(2, () => BuildLevel(2));
    }

    static GameObject Make(string name, GameObject parent, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Returns the object rather than the new component, so a child can be made and given a
    /// component in one expression.
    /// </summary>
    static GameObject With<T>(GameObject go) where T : Component, new()
    {
        go.AddComponent<T>();
        return go;
    }

    static GameObject Collider(GameObject go, string tag, float width, float height)
    {
        go.tag = tag;
        // Show lists objects tagged Bonus or UFO by their tag.
        go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return go;
    }

    /// <summary>
    /// Scene 1 spawns its bonuses with BonusGenerator, scene 2 with BonusSpawner.
    /// </summary>
    static void BuildLevel(int index)
    {
        // Game is the root of the scene's tree; Show's paths start just below it.
        var root = Make("Game", null);
        root.AddComponent<GameArrangement>();

        // Prefab objects are made without a parent and handed to Engine.Prefab at the end; Show
        // skips them because it lists only objects with a parent.
        var flyingMoney = Make("FlyingMoney", null);
        flyingMoney.AddComponent<TextMesh>();
        flyingMoney.AddComponent<FlyingMoneyAnimController>();
        var buyEffect = Make("BuyEffect", null);
        // Each bonus sets exactly one of its money, time and tool flags.
        var bonuses = new[] { Bonus("MoneyBonus", true, false, false), Bonus("TimeBonus", false, true, false), Bonus("ToolBonus", false, false, true) };
        // The tool prefab is a Bonus flagged as tool with ToolsBehavior added, so it is tagged
        // Bonus as well.
        var tool = With<ToolsBehavior>(Bonus("Tool", false, false, true));
        var ufo = Collider(Make("Ufo", null), "UFO", 1, 0.4f);
        var ufoBehavior = ufo.AddComponent<UfoBehavior>();
        ufoBehavior.xSpeed = 0.05f;
        ufoBehavior.ySpeed = 0.01f;
        var flyingText = Make("FlyingNextLevelText", null);
        flyingText.AddComponent<Animation>().clipLength = 1;
        flyingText.AddComponent<FlyingNextLevelText>();
        var flyingTextText = With<Text>(Make("Text", flyingText));

        var planet = Collider(Make("Planet", root), "Planet", 4, 2);
        planet.AddComponent<Animation>();
        var planetBehavior = planet.AddComponent<PlanetBehavior>();
        planetBehavior.rotationSpeed = 0.5f;
        planetBehavior.world = Make("World", root);
        planetBehavior.walls = With<WallsRotation>(Make("Walls", root));
        // Four walls, children of Walls, enclose a 20 by 16 area: top and bottom are 1 thick at y
        // 8 and -8, and the sides are 1 thick at x -10 and 10.
        foreach (var (x, y, width, height) in new[] { (0f, 8f, 20f, 1f), (0f, -8f, 20f, 1f), (-10f, 0f, 1f, 16f), (10f, 0f, 1f, 16f) })
            Collider(Make("Wall", planetBehavior.walls, x, y), "Wall", width, height);
        // Rockets stand on the three paths; the numbers set secondsInFlight, rocketMoney and
        // startPrice, so rocket 1 gets 3, 20 and 10 and the mega rocket gets 1, 0 and 0.
        planetBehavior.rockets = new[]
        {
            Rocket("Rocket_" + index + "_1", planet, paths[0], 3, 20, 10, flyingMoney),
            Rocket("Rocket_" + index + "_2", planet, paths[1], 10, 30, 40, flyingMoney),
            Rocket("MegaRocket_" + index, planet, paths[2], 1, 0, 0, flyingMoney),
        };
        // MegaRocket goes on the inner Rocket object, not on the controller that rockets holds.
        planetBehavior.rockets[2].GetComponent<RocketController>().rocket.AddComponent<MegaRocket>();

        var stars = Make("Stars", root);
        var starsSpawner = stars.AddComponent<StarsSpawner>();
        starsSpawner.startPrice = 20;
        starsSpawner.starMoney = 5;
        // One star stands over each path at y 4, left Untagged; Show lists it through its
        // SpriteRenderer and marks it hidden while that renderer is disabled.
        foreach (var x in paths)
        {
            var star = Collider(Make("Star", stars, x, 4), "Untagged", 0.6f, 0.6f);
            star.AddComponent<SpriteRenderer>();
            star.AddComponent<Animation>();
            var starBehavior = star.AddComponent<StarBehavior>();
            starBehavior.flyingMoney = flyingMoney;
            starBehavior.secondToRespawn = 5;
            starBehavior.deltaSpawn = 0.1f;
        }

        // The object's name follows the spawner kind, but Tutorial.bonusGenerator refers to it
        // either way.
        var bonusPoints = Make(index == 1 ? "BonusGenerator" : "BonusSpawner", root);
        // Three points over the paths at y 6 serve whichever spawner is added below.
        var points = paths.Select(x => With<BonusPoint>(Make("BonusPoint", bonusPoints, x, 6))).ToArray();
        // Level 1's BonusGenerator gets secondsToSpawn 10 and maxHours 2, while level 2's
        // BonusSpawner gets only secondsToSpawn 5; both share the bonus prefabs and points.
        if (index == 1)
        {
            var generator = bonusPoints.AddComponent<BonusGenerator>();
            generator.bonuses = bonuses;
            generator.spawnPoints = points;
            generator.secondsToSpawn = 10;
            generator.maxHours = 2;
        }
        else
        {
            var spawner = bonusPoints.AddComponent<BonusSpawner>();
            spawner.bonuses = bonuses;
            spawner.spawnPoints = points;
            spawner.secondsToSpawn = 5;
        }

        var toolsSpawner = Make("ToolsSpawner", root);
        var tools = toolsSpawner.AddComponent<ToolsSpawner>();
        tools.toolPref = tool;
        // Take(2) puts tool points only over the first two paths, x -1.5 and 0, at y 2.5.
        tools.spawnPoints = paths.Take(2).Select(x => With<BonusPoint>(Make("ToolPoint", toolsSpawner, x, 2.5f))).ToArray();

        // UFOs cross at the height where rockets wait at the wall, zigzagging between two UfoWalls.
        var ufoSpawner = Make("UfoSpawner", root);
        var ufos = ufoSpawner.AddComponent<UfoSpawner>();
        ufos.ufoPref = ufo;
        ufos.timeToSpawn = 10;
        // Spawn points sit at x -7 and 7 and y 7, midway between the UfoWalls.
        ufos.spawnPoint1 = Make("UfoPoint1", ufoSpawner, -7, 7);
        ufos.spawnPoint2 = Make("UfoPoint2", ufoSpawner, 7, 7);
        // UfoWalls at y 6.5 and 7.5, each 0.1 thick, leave a band from 6.55 to 7.45; the
        // UfoDestroyers at x -8.5 and 8.5 lie beyond both spawn points and span y 5 to 9. Each
        // object's name and tag are the same string.
        foreach (var (tag, x, y, width, height) in new[] { ("UfoWall", 0f, 6.5f, 20f, 0.1f), ("UfoWall", 0f, 7.5f, 20f, 0.1f), ("UfoDestroyer", -8.5f, 7f, 0.5f, 4f), ("UfoDestroyer", 8.5f, 7f, 0.5f, 4f) })
            Collider(Make(tag, ufoSpawner, x, y), tag, width, height);

        var money = Make("Money", root);
        var moneyCounter = money.AddComponent<MoneyCounter>();
        moneyCounter.startMoney = 10;
        moneyCounter.levelsCount = 3;
        money.AddComponent<Text>();
        money.AddComponent<Animation>();

        var toolsCounter = Make("ToolsCounter", root);
        var counter = toolsCounter.AddComponent<ToolsCounter>();
        // toolsMax follows the level, 1 or 2, matching NextLevel's condition1 and its text.
        counter.toolsMax = index;
        counter.toolsText = With<Text>(Make("Tools", toolsCounter));
        toolsCounter.AddComponent<Animation>();

        var buttons = Make("Buttons", root).AddComponent<Buttons>();
        buttons.planet = planet;
        buttons.toolsSpawner = toolsSpawner;
        buttons.buyEffect = buyEffect;

        var list = Make("UpgradeList", root);
        list.AddComponent<RocketScrollPositioner>();
        list.AddComponent<ScrollTweak>();
        // Upgrade_1 and Upgrade_2 serve only the first two rockets; the stars button's lockObject
        // is rocket 1.
        for (int i = 0; i < 2; i++) UpgradeButton(Make("Upgrade_" + (i + 1), list), planetBehavior.rockets[i]);
        StarsButton(Make("StarsUpgrade", list), stars, planetBehavior.rockets[0]);

        var buyRocket = Make("BuyRocket", root).AddComponent<BuyRocket>();
        buyRocket.startPrice = 40;
        buyRocket.priceText = With<Text>(Make("Price", buyRocket.gameObject));

        // The offline window starts active, unlike the UFO and next-level windows.
        var offline = Make("OfflineWindow", root).AddComponent<OfflineReward>();
        offline.rocketList = planet;
        offline.maxTime = 3600;
        offline.decreaseMoney = 2;
        offline.moneyText = With<Text>(Make("Reward", offline.gameObject));

        var ufoWindow = Make("UfoWindow", root).AddComponent<UfoReward>();
        ufoWindow.rocketList = planet;
        ufoWindow.timeModifier = 60;
        ufoWindow.moneyText = With<Text>(Make("Reward", ufoWindow.gameObject));
        // Starts hidden; planetBehavior.ufoReward holds it, and open ufo still reaches it because
        // open does not require the target to be shown.
        ufoWindow.gameObject.SetActive(false);
        planetBehavior.ufoReward = ufoWindow.gameObject;

        var quest = Make("Quest", root);
        var nextLevel = Make("NextLevelWindow", root).AddComponent<NextLevel>();
        // Level 1 needs 1 tool, 2 rockets and 100 money, and level 2 needs 2 tools, 2 rockets and
        // 200; each text repeats its number.
        nextLevel.condition1 = index;
        nextLevel.condition2 = 2;
        nextLevel.condition3 = 100 * index;
        nextLevel.condition1Text = "Tools needed: " + index;
        nextLevel.condition2Text = "Rockets needed: 2";
        nextLevel.condition3Text = "Money needed: $" + 100 * index;
        nextLevel.nextLevelWindow = nextLevel.gameObject;
        nextLevel.nextLevelIcon = Make("NextLevelIcon", quest);
        nextLevel.megaRocket = planetBehavior.rockets[2];
        nextLevel.backLocked = Make("BackLocked", nextLevel.gameObject);
        nextLevel.background = Make("Background", nextLevel.gameObject);
        nextLevel.background.SetActive(false);
        nextLevel.flyingText = flyingText;
        nextLevel.flyingTextText = flyingTextText;
        counter.toolsInWindowText = With<Text>(Make("Tools", nextLevel.gameObject));
        // The window is hidden only after its children are made, so they keep their own active
        // flags but are inactive in the hierarchy while it is hidden.
        nextLevel.gameObject.SetActive(false);

        var worlds = Make("Worlds", root);
        for (int level = 1; level <= 2; level++)
        {
            // Both level scenes get buttons for levels 1 and 2, each holding the shared Quest and
            // its own Fade child.
            var levelButton = Make("LevelButton_" + level, worlds).AddComponent<LevelButtonPrefs>();
            levelButton.levelNumber = level;
            levelButton.quest = quest;
            levelButton.fade = Make("Fade", levelButton.gameObject);
        }

        var tutorial = Make("Tutorial", root).AddComponent<Tutorial>();
        // Five tutorial steps, Tutorial_0 to Tutorial_4; Show lists any step that is active.
        tutorial.tutorials = Enumerable.Range(0, 5).Select(i => Make("Tutorial_" + i, tutorial.gameObject)).ToArray();
        tutorial.arrow = Make("Arrow", tutorial.gameObject);
        tutorial.starsGenerator = stars;
        tutorial.bonusGenerator = bonusPoints;
        tutorial.toolsGenerator = toolsSpawner;
        tutorial.toolsCounter = toolsCounter;
        tutorial.quest = quest;
        tutorial.worlds = worlds;

        // Every top-level object except the root is a prefab here: the three bonuses, flying
        // money, buy effect, tool, UFO and flying text.
        foreach (var prefab in bonuses.Concat(new[] { flyingMoney, buyEffect, tool, ufo, flyingText })) Engine.Prefab(prefab);
    }

    static GameObject Bonus(string name, bool money, bool time, bool tool)
    {
        var bonus = Collider(Make(name, null), "Bonus", 0.5f, 0.5f);
        var behavior = bonus.AddComponent<BonusBehavior>();
        behavior.moneyBonus = money;
        behavior.timeBonus = time;
        behavior.tool = tool;
        bonus.AddComponent<BonusFlowController>();
        bonus.AddComponent<Animation>();
        return bonus;
    }

    static GameObject Rocket(string name, GameObject planet, float x, int seconds, ulong money, int price, GameObject flyingMoney)
    {
        // The controller stands on the planet at the path's x. Its Rocket child sits 1.2 above it,
        // a 0.5 by 1 collider tagged Rocket that carries Fire and Smoke. MoneyIcon and Shadow stay
        // on the controller.
        var controller = Make(name, planet, x, 0);
        var rocketController = controller.AddComponent<RocketController>();
        rocketController.secondsInFlight = seconds;
        rocketController.rocketMoney = money;
        rocketController.startPrice = price;
        rocketController.rocket = Collider(Make("Rocket", controller, 0, 1.2f), "Rocket", 0.5f, 1);
        var behavior = rocketController.rocket.AddComponent<RocketBehavior>();
        behavior.planet = planet;
        behavior.rController = controller;
        behavior.flyingMoney = flyingMoney;
        rocketController.fire = Make("Fire", rocketController.rocket);
        rocketController.smokeEffect = Make("Smoke", rocketController.rocket);
        rocketController.moneyIcon = Make("MoneyIcon", controller);
        rocketController.shadowIcon = Make("Shadow", controller);
        return controller;
    }

    static void UpgradeButton(GameObject button, GameObject rocket)
    {
        button.AddComponent<Button>();
        button.AddComponent<Animation>();
        var settings = button.AddComponent<UpgradeButtonSettings>();
        settings.rocket = rocket;
        settings.rocketIcon = With<Image>(Make("RocketIcon", button));
        settings.priceText = With<Text>(Make("Price", button));
        settings.profitPref = Make("ProfitIcon", button);
        settings.profitText = With<Text>(Make("Profit", button));
        settings.upgradeIcon = With<Image>(Make("UpgradeIcon", button));
        settings.backFade = Make("BackFade", button);
        settings.levelElement = Make("LevelElement", button);
        settings.levelText = With<Text>(Make("Level", settings.levelElement));
        settings.levelCircle = With<Image>(Make("LevelCircle", settings.levelElement));
        settings.secondsText = With<Text>(Make("Seconds", button));
    }

    /// <summary>
    /// Unlike UpgradeButton, the profit text sits under ProfitElement, and UnlockText and
    /// lockObject are added.
    /// </summary>
    static void StarsButton(GameObject button, GameObject stars, GameObject lockRocket)
    {
        button.AddComponent<Button>();
        button.AddComponent<Animation>();
        var settings = button.AddComponent<UpgradeStarSettings>();
        settings.stars = stars;
        settings.lockObject = lockRocket;
        settings.starIcon = With<Image>(Make("StarIcon", button));
        settings.priceText = With<Text>(Make("Price", button));
        settings.profitPref = Make("ProfitElement", button);
        settings.profitText = With<Text>(Make("Profit", settings.profitPref));
        settings.upgradeIcon = With<Image>(Make("UpgradeIcon", button));
        settings.levelPref = Make("LevelElement", button);
        settings.levelText = With<Text>(Make("Level", settings.levelPref));
        settings.levelCircle = With<Image>(Make("LevelCircle", settings.levelPref));
        settings.backFade = Make("BackFade", button);
        settings.unlockText = Make("UnlockText", button);
    }

    public static void Command(string line) => Program.Command(line, Handle, Show);

    static bool Handle(string[] w)
    {
        var buttons = Find("Buttons")?.GetComponent<Buttons>();
        // The key is two words for tap and collect and one word otherwise: tap rocket 2 gives tap
        // rocket, and collect ufo stays whole. A lone tap gives tap, which falls to default.
        switch (string.Join(" ", w.Take(w[0] == "tap" || w[0] == "collect" ? 2 : 1)))
        {
            case "tap planet": Press(Find("Planet"), o => o.SendMessage("OnMouseUp")); break;
            // Rockets are numbered from 1, so tap rocket 3 taps the mega rocket; tap rocket 4
            // throws IndexOutOfRangeException, which Program.Command reports as an unknown
            // command.
            case "tap rocket": Press(Find("Planet").GetComponent<PlanetBehavior>().rockets[int.Parse(w[2]) - 1].GetComponent<RocketController>().rocket, o => o.SendMessage("OnMouseUp")); break;
            case "upgrade": Press(Find("Upgrade_" + int.Parse(w[1])), o => buttons.UpgradeRocketPrefs(o)); break;
            case "stars": Press(Find("StarsUpgrade"), o => buttons.UpgradeStars(o)); break;
            case "next": Press(Find("NextLevelWindow"), o => buttons.NextLevelButton(o)); break;
            case "level": Press(Find("LevelButton_" + int.Parse(w[1])), o => buttons.LevelSwitchButton(o)); break;
            // open skips the shown check because the windows it opens may start hidden; close
            // still needs its target shown.
            case "open": Press(Find(windows.GetValueOrDefault(w[1], w[1])), o => buttons.OpenWindow(o), false); break;
            case "close": Press(Find(windows.GetValueOrDefault(w[1], w[1])), o => buttons.CloseWindow(o)); break;
            case "collect offline": Press(Find("OfflineWindow"), o => buttons.CollectOfflineMoney(o)); break;
            case "collect ufo": Press(Find("UfoWindow"), o => buttons.CollectUFOMoney(o)); break;
            // Moves the list along x by the given amount; Show prints its local x, which matches
            // while Game stays at the origin.
            case "scroll": Find("UpgradeList").transform.position += new Vector3(Number(w[1]), 0, 0); break;
            case "pause":
            case "resume":
                // A copy is taken first, so objects that message handlers add or remove do not
                // change the sequence being walked. Only active objects hear it, with true for
                // pause and false for resume.
                foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy).ToArray()) o.SendMessage("OnApplicationPause", w[0] == "pause");
                break;
            default: return false;
        }
        return true;
    }

    /// <summary>
    /// Checks run in order: no rocket, then locked, then not activated (landed if broken, else
    /// idle), then activated (returning if broken, at the wall if showing off, else flying). An
    /// unlocked, activated, unbroken rocket with rocketShowOff reads at the wall.
    /// </summary>
    static string State(RocketController c) =>
        c.rocket == null ? "removed" : !c.rocketUnlocked ? "locked" : !c.rocketActivated ? (c.rocketBroken ? "landed" : "idle")
        : c.rocketBroken ? "returning" : c.rocketShowOff ? "at the wall" : "flying";

    /// <summary>
    /// Names run from just below the top-level object down to o, so BuyRocket's Price child gives
    /// BuyRocket/Price; o must have a parent, as every object Show passes does.
    /// </summary>
    static string Path(GameObject o) => o.transform.parent.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;

    /// <summary>
    /// What the screen shows: the rockets, every text, and the other objects a player looks for.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
        var planet = Find("Planet");
        if (planet == null) return;
        var rockets = planet.GetComponent<PlanetBehavior>().rockets;
        for (int i = 0; i < rockets.Length; i++)
        {
            var c = rockets[i].GetComponent<RocketController>();
            // The height is the Rocket child's world y, with at most one decimal.
            Console.WriteLine("rocket " + (i + 1) + " " + c.gameObject.name + " level " + c.rocketLevel + ": " + State(c)
                + " at height " + c.rocket.transform.position.y.ToString("0.#", CultureInfo.InvariantCulture));
        }
        Console.WriteLine("planet turned " + planet.transform.eulerAngles.z + ", walls turned " + Find("Walls").transform.eulerAngles.z
            + ", upgrade list at x " + Find("UpgradeList").transform.localPosition.x);
        var seen = new List<string>();
        // Only active objects with a parent are listed, so the root and the prefabs are skipped.
        // The first match wins: text, then text mesh, then sprite, then tag, then name. A text's
        // colour is printed only when it is not white.
        foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy && o.transform.parent != null))
        {
            var text = o.GetComponent<Text>();
            var mesh = o.GetComponent<TextMesh>();
            var sprite = o.GetComponent<SpriteRenderer>();
            if (text != null) Console.WriteLine(Path(o) + ": " + text.text + (text.color == new Color(1, 1, 1) ? "" : " " + text.color));
            else if (mesh != null) Console.WriteLine(Path(o) + ": " + mesh.text);
            else if (sprite != null) seen.Add(o.name + (sprite.enabled ? "" : " (hidden)") + " " + o.transform.position);
            else if (o.tag == "Bonus" || o.tag == "UFO") seen.Add(o.name + " " + o.transform.position);
            else if (o.name.StartsWith("Tutorial_") || shownByName.Contains(o.name)) seen.Add(Path(o));
        }
        Console.WriteLine("on screen: " + string.Join(", ", seen));
    }
}
