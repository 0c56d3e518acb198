using System;
using System.IO;
using DralaVia.Pooling;
using DungeonData;
using PlayerData;
using UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TutorialTests
{
    static StringWriter CaptureLog()
    {
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        return log;
    }

    [Fact]
    public void TutorialStartSetsTheSceneGoing()
    {
        PlayerPrefs.DeleteAll();
        StringWriter log = CaptureLog();
        TutorialManager tutorial = TutorialScene.Build();

        Vector3 start = new Vector3(214.9f, 1.0292f, 4f);
        for (int i = 0; i < 2; i++)
        {
            PlayerController player = PlayersManagementSystem.instance.GetPlayerController(i);
            Assert.Equal(start, player.transform.position);
            Assert.Equal(start, player.recallPoint);
            Assert.True(player.inTutorial);
        }
        Assert.True(AudioHQ.instance.teleporterRecall.isPlaying);
        Assert.True(AudioHQ.instance.hubAmbient.isPlaying);
        Assert.Equal(start + CameraController.Get.offset, CameraController.Get.transform.position);
        Assert.False(tutorial.recallBlockerDoor.blocker.activeSelf);
        Assert.True(PlayerDataManager.FromHub);
        Transform pool = ObjectPoolingManager.instance.transform.GetChild(0);
        Assert.Equal("DashParticle", pool.name);
        Assert.Equal(5, pool.childCount);
        Assert.Contains("StartTutorial", log.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("Player1Level"));
        Assert.Same(tutorial, TutorialManager.Get);

        SceneManager.LoadScene(3);
        Assert.True(TutorialManager.Get == null);
    }

    [Fact]
    public void TutorialRoomsOpenOnlyInOrder()
    {
        TutorialManager tutorial = TutorialScene.Build();
        StringWriter log = CaptureLog();
        GameObject bark = UI_Manager.instance._DialogueManager.barkText.gameObject;

        tutorial.UsedAOE();
        tutorial.UsedLazer();
        Assert.True(tutorial.aoeDoor.blocker.activeSelf);
        Assert.True(tutorial.lazerDoor.blocker.activeSelf);
        tutorial.HitDummy();
        Assert.Contains("Melee", log.ToString());
        tutorial.HitDummy();
        Assert.True(tutorial.dummyDoor.blocker.activeSelf);
        tutorial.HitDummy();
        Assert.False(tutorial.dummyDoor.blocker.activeSelf);
        Assert.Equal(TutorialManager.TutorialRoom.AOE, tutorial.curRoom);
        Assert.Equal(tutorial.hitDummyConversation.text, bark.GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(LocalDungeonData.instance.CurrentRoom.isCleared);

        LocalDungeonData.instance.CurrentRoom.isCleared = false;
        tutorial.UsedLazer();
        Assert.True(tutorial.lazerDoor.blocker.activeSelf);
        tutorial.UsedAOE();
        tutorial.UsedLazer();
        Assert.False(tutorial.aoeDoor.blocker.activeSelf);
        Assert.False(tutorial.lazerDoor.blocker.activeSelf);
        Assert.Equal(TutorialManager.TutorialRoom.None, tutorial.curRoom);
        Assert.True(LocalDungeonData.instance.CurrentRoom.isCleared);
        Assert.Contains("Beam", log.ToString());
        Assert.True(bark.activeSelf);
        for (int i = 0; i < 11; i++) Engine.Frame(1f);
        Assert.False(bark.activeSelf);

        tutorial.RecallBack();
        Assert.True(tutorial.allowRecallTrigger.activeSelf);
        Assert.True(tutorial.lootChest.activeSelf);
        Assert.True(tutorial.recallBlockerDoor.blocker.activeSelf);
        Assert.Contains("Teleport", log.ToString());
    }

    [Fact]
    public void TutorialDoneIsSaved()
    {
        TutorialManager tutorial = TutorialScene.Build();
        PlayerPrefs.DeleteAll();
        tutorial.TutDone();
        Assert.True(PlayerDataManager.instance.Data.TutorialCompleted);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialCompleted"));
    }

    static GameObject Piece(int bits)
    {
        GameObject piece = new GameObject("Piece");
        for (int i = 0; i < bits; i++) new GameObject("Bit").AddComponent<Rigidbody>().transform.SetParent(piece.transform);
        return piece;
    }

    [Fact]
    public void ShrapnelStaysAtTheCapOldestFirst()
    {
        TutorialScene.Build();
        ShrapnelManager shrapnel = ShrapnelManager.Get;
        shrapnel.SetShrapnelCount(4);
        GameObject first = Piece(3), second = Piece(3);
        shrapnel.AddShrapnel(first);
        shrapnel.AddShrapnel(second);
        Rigidbody[] bits = first.GetComponentsInChildren<Rigidbody>();
        Assert.False(bits[0].gameObject.activeSelf);
        Assert.False(bits[1].gameObject.activeSelf);
        Assert.True(bits[2].gameObject.activeSelf);
        shrapnel.SetShrapnelCount(3);
        Assert.True(first == null);

        ObjectPoolingManager.instance.CreatePool(Piece(2), 1, 1, false);
        Transform pool = ObjectPoolingManager.instance.transform.GetChild(1);
        GameObject pooled = pool.GetChild(0).gameObject;
        pooled.transform.SetParent(null);
        pooled.SetActive(true);
        shrapnel.AddShrapnel(pooled);
        shrapnel.ClearShrapnel();
        Assert.True(second == null);
        Assert.False(pooled.activeSelf);
        Assert.Same(pool, pooled.transform.parent);
        Assert.All(pooled.GetComponentsInChildren<Rigidbody>(), bit => Assert.True(bit.gameObject.activeSelf));

        GameObject third = Piece(3);
        shrapnel.AddShrapnel(third);
        Assert.All(third.GetComponentsInChildren<Rigidbody>(), bit => Assert.True(bit.gameObject.activeSelf));
    }
}
