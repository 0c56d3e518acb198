/*
 * Runs the tutorial scene as a chain of rooms. Awake places and recalls every player, sets up
 * effects, audio and analytics, and saves player stats. Gameplay code then reports events through
 * Get: three dummy hits open the first door and move to the AOE room, using AOE there opens the
 * next door and moves to the laser room, and using the laser opens the last door and ends the
 * chain. Each step opens its door once, starts a dialogue bark, marks the current dungeon room
 * cleared and records an analytics event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DralaVia.Pooling;
using PlayerData;
using UI;

public class TutorialManager : MonoBehaviour
{

    public enum TutorialRoom
    {
        Dummy, AOE, Lazer, None
    }

    private static TutorialManager _system;
    public static TutorialManager Get
    {
        get
        {
            if (_system == null)
            {
                // The lookup runs only while the active scene has build index 2; in any other
                // scene with no cached instance this returns null.
                if (SceneManager.GetActiveScene().buildIndex == 2)
                {
                    _system = FindObjectOfType<TutorialManager>();
                }
            }
            return _system;
        }
    }

    public DungeonData.DoorObj dummyDoor;
    public DungeonData.DoorObj aoeDoor;
    public DungeonData.DoorObj lazerDoor;
    public DungeonData.DoorObj recallBlockerDoor;
    public GameObject distortPortalQuad;

    public GameObject allowRecallTrigger;
    public GameObject lootChest;

    public DialogueManager.ConversationLineData startingConversation;
    public DialogueManager.ConversationLineData hitDummyConversation;
    public DialogueManager.ConversationLineData aoeConversation;
    public DialogueManager.ConversationLineData lazerConversation;


    [HideInInspector]
    public TutorialRoom curRoom;

    public bool allowRecall;
    public bool allowAOE;
    public bool allowLazer;
    public bool allowPlaceRecall = true;

    private int dummyHits;
    private bool dummyDoorOpen;

    private int jarsDestroyed;
    private int jarsShot;

    void Awake()
    {
        // Assigning here makes Get return this instance even before any lookup.
        _system = this;

        for (int i = 0; i < PlayersManagementSystem.instance.playerCount; i++)
        {
            // Every player is moved to the same fixed start point, recalled and flagged as in the
            // tutorial.
            PlayersManagementSystem.instance.GetPlayerController(i).transform.position = new Vector3(214.9f, 1.0292f, 4f);
            PlayersManagementSystem.instance.GetPlayerController(i).Recall(true);
            PlayersManagementSystem.instance.GetPlayerController(i).inTutorial = true;
        }

        if (AudioHQ.instance)
        {
            AudioHQ.instance.Play_SX_Player_Teleporter_Recall();
        }

        CameraController.Get.Recall();
        // Overrides the inspector default of true, so placing a recall stays off until something
        // sets it again.
        allowPlaceRecall = false;

        PlayerDataManager.FromHub = true;
        recallBlockerDoor.TutorialOpen();

        // Registers the dash particle prefab with the object pool before the player can dash in
        // this scene.
        ObjectPoolingManager.instance.CreatePool(Resources.Load<GameObject>("Effects/DashParticle"), 5, 1, false);

        if (AudioHQ.instance)
        {
            AudioHQ.instance.Play_SX_Hub_Ambient();
        }


        PlayerDataManager.instance.Analytics.StartTutorial();

        for (int i = 0; i < PlayersManagementSystem.instance.playerCount; i++)
        {
            PlayersManagementSystem.instance.GetPlayerManager(i).SaveStats();
        }
        UI_Manager.instance.currentState = UI_Manager.UIState.None;
    }



    public void ChangeRoom(TutorialRoom room)
    {
        curRoom = room;
    }

    public void HitDummy()
    {
        dummyHits++;
        // Example: hit 1 records the melee analytics event, hit 3 opens the door and moves to the
        // AOE room, and hit 4 or later does nothing more because dummyDoorOpen is already true.
        if (dummyHits >= 3 && !dummyDoorOpen)
        {
            dummyDoor.TutorialOpen();
            dummyDoorOpen = true;
            curRoom = TutorialRoom.AOE;
            UI_Manager.instance._DialogueManager.StartBark(hitDummyConversation, 10f);
            DungeonData.LocalDungeonData.instance.CurrentRoom.isCleared = true;

        }

        if (dummyHits == 1)
        {
            PlayerDataManager.instance.Analytics.Melee();
        }
    }

    public void UsedAOE()
    {
        // The check on the current room makes the step fire only once; later uses leave the room
        // already set to Lazer.
        if (curRoom == TutorialRoom.AOE)
        {
            aoeDoor.TutorialOpen();
            curRoom = TutorialRoom.Lazer;
            UI_Manager.instance._DialogueManager.StartBark(aoeConversation, 10f);
            DungeonData.LocalDungeonData.instance.CurrentRoom.isCleared = true;
            PlayerDataManager.instance.Analytics.AoE();
        }
    }

    public void UsedLazer()
    {
        // Setting the room to None afterwards keeps further laser uses from reopening the door or
        // repeating the bark.
        if (curRoom == TutorialRoom.Lazer)
        {
            lazerDoor.TutorialOpen();
            UI_Manager.instance._DialogueManager.StartBark(lazerConversation, 10f);
            DungeonData.LocalDungeonData.instance.CurrentRoom.isCleared = true;
            curRoom = TutorialRoom.None;
            PlayerDataManager.instance.Analytics.Beam();
        }
    }

    public void DestroyedJar()
    {
        // Jars broken in the AOE room count as destroyed; those in any other room, including None,
        // count as shot.
        if (curRoom == TutorialRoom.AOE)
        {
            jarsDestroyed++;
        }
        else
        {
            jarsShot++;
        }
    }

    public void TutDone()
    {
        // Sets the completion flag and saves it at once, so it persists even if the game closes
        // right after.
        PlayerDataManager.instance.Data.TutorialCompleted = true;
        PlayerDataManager.instance.Data.SaveData();
    }

    public void RecallBack()
    {
        // Shows the recall trigger and loot chest and closes the door opened in Awake, undoing the
        // opening state.
        allowRecallTrigger.SetActive(true);
        lootChest.SetActive(true);
        recallBlockerDoor.TutorialClose();
        PlayerDataManager.instance.Analytics.Teleport();
    }
}
