using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static System.FormattableString;

/// <summary>
/// The scene "Game" as the editor lays it out, built in code; art is left out. Every build makes the
/// scene anew and points these fields at it.
/// </summary>
public static class GameScene
{
    public static GameManager gameManager;
    public static SceneHandler sceneHandler;
    public static Camera mainCamera;
    public static GameObject[] players;
    public static RessourcesStack[] stacks;
    public static FixableObject[] targets;

    public static void Build()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 12, -10);
        mainCamera = camera.AddComponent<Camera>();
        camera.AddComponent<AmplifyOcclusionEffect>();

        var gameOverText = new GameObject("Game Over Text").AddComponent<TMPro.TextMeshProUGUI>();
        gameOverText.gameObject.SetActive(false);
        var pigWinFeedback = new GameObject("Pig Win Feedback");
        pigWinFeedback.SetActive(false);

        var managers = new GameObject("GameManager") { tag = "GameManager" };
        gameManager = managers.AddComponent<GameManager>();
        gameManager.timerText = new GameObject("Timer Text").AddComponent<TMPro.TextMeshProUGUI>();
        gameManager.timerBar = new GameObject("Timer Bar").AddComponent<Image>();
        gameManager.gameOverTextContainer = gameOverText;
        gameManager.pigsWinText = "THE PIGS WIN!";
        gameManager.wolfWinsText = "THE WOLF WINS!";
        gameManager.sceneToLoadAtEnd = "Game";
        Set(gameManager, "pigWinFeedback", pigWinFeedback);
        var damageDoorManager = managers.AddComponent<DamageDoorManager>();
        Set(damageDoorManager, "delayAtStart", 30f);
        Set(damageDoorManager, "minDelay", 10f);
        Set(damageDoorManager, "maxDelay", 20f);
        Set(damageDoorManager, "minNumbersOfDamage", 1);
        Set(damageDoorManager, "maxNumbersOfDamage", 4);

        var handler = new GameObject("SceneHandler").AddComponent<SceneHandler>();
        handler.menuInGame = new GameObject("Menu In-Game");
        handler.firstSelected = Child(handler.menuInGame, "Restart").AddComponent<Button>();
        handler.firstSelected.onClick.AddListener(() => handler.Load(0));
        Child(handler.menuInGame, "Quit").AddComponent<Button>().onClick.AddListener(handler.ExitGame);
        handler.menuInGame.SetActive(false);
        sceneHandler = handler;

        players = new[]
        {
            Player(new Vector3(-4.5f, 0, 0)),
            Player(new Vector3(-1.5f, 0, 0)),
            Player(new Vector3(1.5f, 0, 0)),
            Player(new Vector3(4.5f, 0, 0))
        };
        stacks = new[]
        {
            Stack("Wood Stack", Inventory.Item.Wood, new Vector3(-1.5f, 0, 4)),
            Stack("Rock Stack", Inventory.Item.Rock, new Vector3(1.5f, 0, 4))
        };
        targets = new[]
        {
            Target("Door", Inventory.Item.Wood, new Vector3(-1.5f, 0, -4)),
            Target("Wall", Inventory.Item.Rock, new Vector3(1.5f, 0, -4))
        };
    }

    static GameObject Player(Vector3 position)
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.transform.position = position;
        player.AddComponent<Collider>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<PlayerMovement>();

        var interaction = player.AddComponent<PlayerInteraction>();
        interaction.colorPlayer1 = new Color(1, 0, 0);
        interaction.colorPlayer2 = new Color(0, 0, 1);
        interaction.colorPlayer3 = new Color(0, 1, 0);
        interaction.colorPlayer4 = new Color(1, 1, 0);
        interaction.playerNumberIndicator = Child(player, "Number Indicator").AddComponent<Image>();
        interaction.sabotageChargeStrength = 2;
        interaction.sabotageTime = 10;

        var inventory = player.AddComponent<Inventory>();
        inventory.gotWood = Child(player, "Got Wood");
        inventory.gotStone = Child(player, "Got Stone");
        player.AddComponent<PlayerController>();

        var hiting = player.AddComponent<PlayerHitingScript>();
        hiting.audioHit = player.AddComponent<AudioSource>();
        hiting.clipHit = new AudioClip { name = "hit" };
        hiting.clipAir = new AudioClip { name = "air" };
        hiting.audioHit.clip = hiting.clipAir;
        hiting.playerHitingCollider = Child(player, "Hiting Collider");
        hiting.playerHitingCollider.AddComponent<Collider>().radius = 1.5f;
        hiting.playerHitingCollider.AddComponent<PlayerHitingCollider>();

        var gettingHit = player.AddComponent<PlayerGettingHit>();
        Set(gettingHit, "stunEffect", Child(player, "Stun Effect"));
        Set(gettingHit, "oneVoteFeedback", Child(player, "One Vote"));
        Set(gettingHit, "twoVoteFeedback", Child(player, "Two Votes"));
        Set(gettingHit, "kickedVoteFeedback", Child(player, "Kicked"));

        var vibration = player.AddComponent<JoystickVibration>();
        vibration.vibrationDuration = 1;
        vibration.vibrationDelay = 0.5f;
        vibration.magnitude = 0.8f;

        Child(player, "Name Tag").AddComponent<AllwaysFaceCamera>();
        return player;
    }

    static RessourcesStack Stack(string name, Inventory.Item item, Vector3 position)
    {
        var stack = new GameObject(name);
        stack.transform.position = position;
        stack.AddComponent<Collider>().radius = 1;
        var ressourcesStack = stack.AddComponent<RessourcesStack>();
        ressourcesStack.itemStackType = item;
        ressourcesStack.outline = new[] { stack.AddComponent<cakeslice.Outline>() };
        return ressourcesStack;
    }

    static FixableObject Target(string name, Inventory.Item item, Vector3 position)
    {
        var target = new GameObject(name) { tag = "Object" };
        target.transform.position = position;
        target.AddComponent<Collider>().radius = 1;
        var fixableObject = target.AddComponent<FixableObject>();
        Set(fixableObject, "itemNeeded", item);
        Set(fixableObject, "timeForFixing", 2f);
        Set(fixableObject, "fillImage", target.AddComponent<Image>());
        Set(fixableObject, "repairingGameObject", Child(target, "Repairing"));
        Set(fixableObject, "repairGameObject", Child(target, "Repaired"));
        Set(fixableObject, "destroyGameObject", Child(target, "Damaged"));
        fixableObject.maxCharges = 5;
        fixableObject.actualCharges = 3;
        fixableObject.gameObjectsToActive = Enumerable.Range(0, 6)
            .Select(i => new ArraySerializedClass { gameObjects = new[] { Child(target, "Charge " + i) } }).ToArray();
        fixableObject.outline = new[] { target.AddComponent<cakeslice.Outline>() };
        target.AddComponent<GettingSabotage>();
        return fixableObject;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.position = parent.transform.position;
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>Sets a serialized field by name, private ones too, as the engine's loader does.</summary>
    static void Set(object component, string field, object value)
    {
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
    }

    public static void PrintLayout()
    {
        Console.WriteLine("Scene Game:");
        foreach (var player in players)
        {
            Console.WriteLine($"  {player.name} at {player.transform.position}, colour {player.GetComponent<PlayerInteraction>().playerNumberIndicator.color}");
        }
        foreach (var stack in stacks)
        {
            Console.WriteLine($"  {stack.gameObject.name} of {stack.itemStackType} at {stack.transform.position}");
        }
        foreach (var target in targets)
        {
            Console.WriteLine($"  {target.gameObject.name} at {target.transform.position}, charges {target.actualCharges}/{target.maxCharges}");
        }
    }

    public static void PrintScreen()
    {
        var timerBar = gameManager.timerBar;
        Console.WriteLine(Invariant($"Time {Time.time:F2}: timer \"{gameManager.timerText.text}\", bar ")
            + (timerBar.gameObject.activeInHierarchy ? Invariant($"{timerBar.fillAmount:F2}") : "hidden"));
        if (gameManager.gameOverTextContainer.gameObject.activeInHierarchy)
        {
            Console.WriteLine("  Game over: " + gameManager.gameOverTextContainer.text);
        }
        foreach (var player in players)
        {
            var inventory = player.GetComponent<Inventory>();
            Console.WriteLine($"  {player.name} {player.GetComponent<PlayerInteraction>().actualRole} at {player.transform.position}, holding {inventory.itemCurrentlyHolding}"
                + (inventory.gotWood.activeInHierarchy ? ", wood shown" : "")
                + (inventory.gotStone.activeInHierarchy ? ", stone shown" : "")
                + (player.GetComponent<PlayerMovement>().stun ? ", stunned" : "") + (player ? "" : ", kicked out"));
        }
        Console.WriteLine("  Name tags face " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<AllwaysFaceCamera>().Select(t => t.transform.forward)));
        foreach (var target in targets)
        {
            Console.WriteLine(Invariant($"  {target.gameObject.name} charges {target.actualCharges}/{target.maxCharges}, fill {target.GetComponent<Image>().fillAmount:F2}"));
        }
        var outlined = stacks.Concat<Interactable>(targets).Where(i => i.outline[0].enabled).Select(i => i.gameObject.name);
        Console.WriteLine("  Outlined: " + (outlined.Any() ? string.Join(", ", outlined) : "none"));
        Console.WriteLine(sceneHandler.menuInGame.activeInHierarchy ? "  Pause menu open, selected " + Button.selected.gameObject.name : "  Pause menu closed");
    }
}
