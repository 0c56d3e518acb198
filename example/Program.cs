// The start: plays the Unity engine's part for the tutorial scene (build index 2). It builds the
// scene's objects with their inspector values, runs a few frames and prints what it set going.
using System;
using DungeonData;
using DralaVia.Pooling;
using LannoDor;
using PlayerData;
using Rewired;
using Settings;
using UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// No frame has run yet when Build returns, so no behaviour has had its Start or Update called.
TutorialManager tutorial = TutorialScene.Build();
// ReInput.players is set only once the Rewired input manager from Build has woken, so this must
// follow Build.
ReInput.players.GetPlayer(0).SetLastActiveController(ControllerType.Joystick);
// Five frames at the default 1/60 s each move game time on by about 0.083 s; the first also calls
// Start on each active behaviour before its Update.
for (int i = 0; i < 5; i++)
{
    Engine.Frame();
}
// playerCount is the length of playerControllers, 2 as Build sets it, so two lines are printed.
for (int i = 0; i < PlayersManagementSystem.instance.playerCount; i++)
{
    Console.WriteLine("Player " + (i + 1) + " stands at " + PlayersManagementSystem.instance.GetPlayerController(i).transform.position);
}
foreach (DoorObj door in new[] { tutorial.dummyDoor, tutorial.aoeDoor, tutorial.lazerDoor, tutorial.recallBlockerDoor })
{
    // A door counts as closed while its blocker is active; Door makes the blocker active, so only
    // a door opened during the frames prints open.
    Console.WriteLine(door.name + (door.blocker.activeSelf ? " is closed" : " is open"));
}
Console.WriteLine("Control type: " + InputData.ControlsType);

public static class TutorialScene
{
    /// <summary>
    /// Loads build index 2 and builds the tutorial scene as the engine would load it.
    /// </summary>
    public static TutorialManager Build()
    {
        // Loading comes first because it destroys the earlier scene's root objects that are not
        // kept; everything made below comes after it and stays.
        SceneManager.LoadScene(2);
        new GameObject("Rewired Input Manager").AddComponent<Rewired.InputManager>();
        GameObject managers = new GameObject("Managers");
        managers.AddComponent<ControlsManager>();
        managers.AddComponent<Game_InputManager>();
        managers.AddComponent<ControllerRumble>();
        managers.AddComponent<SettingsManager>();
        managers.AddComponent<PlayerDataManager>();
        managers.AddComponent<LocalDungeonData>();
        managers.AddComponent<ObjectPoolingManager>();
        managers.AddComponent<ShrapnelManager>();

        // Both arrays have 2 slots filled in the same loop, so index i in each belongs to the same
        // player object.
        PlayersManagementSystem players = managers.AddComponent<PlayersManagementSystem>();
        players.playerControllers = new PlayerController[2];
        players.playerManagers = new PlayerManager[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject player = new GameObject("Player " + (i + 1)) { tag = "Player" };
            players.playerControllers[i] = player.AddComponent<PlayerController>();
            players.playerManagers[i] = player.AddComponent<PlayerManager>();
            // The 0-based index goes into PlayerManager's save keys, e.g. Player0Level for player
            // 1.
            players.playerManagers[i].playerNum = i;
        }

        GameObject cam = new GameObject("Main Camera");
        cam.AddComponent<Camera>();
        CameraController follow = cam.AddComponent<CameraController>();
        follow.target = players.playerControllers[0].transform;
        // A recall puts the camera at player 1's position plus this offset, e.g. (0, 12, -8) for a
        // player at the origin.
        follow.offset = new Vector3(0f, 12f, -8f);

        AudioHQ audio = new GameObject("AudioHQ").AddComponent<AudioHQ>();
        audio.teleporterRecall = audio.gameObject.AddComponent<AudioSource>();
        audio.hubAmbient = audio.gameObject.AddComponent<AudioSource>();

        UI_Manager ui = new GameObject("UI").AddComponent<UI_Manager>();
        ui._DialogueManager = ui.gameObject.AddComponent<DialogueManager>();
        GameObject bark = new GameObject("Bark");
        bark.transform.SetParent(ui.transform);
        ui._DialogueManager.barkText = bark.AddComponent<Text>();
        bark.SetActive(false);

        GameObject scene = new GameObject("Tutorial");
        // The tutorial object stays inactive while its fields are filled, so the TutorialManager's
        // Awake runs only at SetActive(true), with every door, trigger and line already set.
        scene.SetActive(false);
        TutorialManager tutorial = scene.AddComponent<TutorialManager>();
        tutorial.dummyDoor = Door("Dummy door");
        tutorial.aoeDoor = Door("AOE door");
        tutorial.lazerDoor = Door("Lazer door");
        tutorial.recallBlockerDoor = Door("Recall blocker door");
        tutorial.allowRecallTrigger = Hidden("Allow recall trigger");
        tutorial.lootChest = Hidden("Loot chest");
        tutorial.hitDummyConversation = Line("Good. Now try your area attack.");
        tutorial.aoeConversation = Line("Now the beam.");
        tutorial.lazerConversation = Line("Well done. Recall back to the hub.");
        scene.SetActive(true);
        return tutorial;
    }

    static DoorObj Door(string name)
    {
        DoorObj door = new GameObject(name).AddComponent<DoorObj>();
        door.blocker = new GameObject(name + " blocker");
        door.blocker.transform.SetParent(door.transform);
        return door;
    }

    static GameObject Hidden(string name)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(false);
        return obj;
    }

    static DialogueManager.ConversationLineData Line(string text)
    {
        return new DialogueManager.ConversationLineData { text = text };
    }
}
