using LannoDor;
using Rewired;
using Rewired.Platforms;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class InputTests
{
    static Player Device(int playerNum) { return ReInput.players.GetPlayer(playerNum); }

    [Fact]
    public void PromptIconsFollowControlType()
    {
        TutorialScene.Build();
        Assert.Equal(ControlsManager.Platform.PC, ControlsManager.Get.curPlatform);
        GameObject prompt = new GameObject("Prompt");
        prompt.SetActive(false);
        ControlSwapImage image = prompt.AddComponent<ControlSwapImage>();
        image.ControllerIcon = new Sprite();
        image.PS4ControllerIcon = new Sprite();
        image.MouseControlsIcon = new Sprite();
        ControlSwapMaterial material = prompt.AddComponent<ControlSwapMaterial>();
        material.ControllerMat = new Material();
        material.PS4ControllerMat = new Material();
        material.MouseControlsMat = new Material();
        prompt.SetActive(true);
        Image shown = prompt.GetComponent<Image>();
        Projector projected = prompt.GetComponent<Projector>();
        Assert.Same(image.MouseControlsIcon, shown.sprite);
        Assert.Same(material.MouseControlsMat, projected.material);

        Device(0).SetLastActiveController(ControllerType.Joystick);
        Engine.Frame();
        Assert.Same(image.ControllerIcon, shown.sprite);
        Assert.Same(material.ControllerMat, projected.material);

        ControlsManager.Get.curControllerInput = ControlsManager.ControllerInput.PS4;
        prompt.SetActive(false);
        prompt.SetActive(true);
        Assert.Same(image.PS4ControllerIcon, shown.sprite);
        Assert.Same(material.PS4ControllerMat, projected.material);

        Object.Destroy(prompt);
        Device(0).SetLastActiveController(ControllerType.Keyboard);
        Engine.Frame();
        Assert.Same(image.PS4ControllerIcon, shown.sprite);
        Assert.Same(material.PS4ControllerMat, projected.material);
    }

    [Fact]
    public void ControlSwapRaisedOncePerChangeAndAgainAfterALoad()
    {
        TutorialScene.Build();
        int raised = 0;
        Game_InputManager._ControlSwapEvent.AddListener(type => raised++);
        GameObject rewired = Object.FindObjectOfType<InputManager>().gameObject;
        try
        {
            Device(0).SetLastActiveController(ControllerType.Joystick);
            Engine.Frame();
            Engine.Frame();
            Assert.Equal(1, raised);
            Assert.Equal(InputData.ControlType.Controller, InputData.ControlsType);
            Device(0).SetLastActiveController(ControllerType.Keyboard);
            Engine.Frame();
            Engine.Frame();
            Assert.Equal(2, raised);
            Assert.Equal(InputData.ControlType.Keyboard, InputData.ControlsType);

            Object.DontDestroyOnLoad(rewired);
            Object.DontDestroyOnLoad(Game_InputManager.instance);
            SceneManager.LoadScene(3);
            Engine.Frame();
            Assert.Equal(3, raised);
        }
        finally
        {
            Object.Destroy(rewired);
            Object.Destroy(Game_InputManager.instance.gameObject);
        }
    }

    [Fact]
    public void GameActionsFollowButtonsAndResetSkipsAFrame()
    {
        TutorialScene.Build();
        Game_InputManager input = Game_InputManager.instance;
        Device(1).SetButton(0, true);
        Engine.Frame();
        Assert.True(input.CheckGameActionInput(InputData.GameActions.Melee, 1));
        Assert.False(input.CheckGameActionInput(InputData.GameActions.Melee, 0));
        Device(1).SetButton(0, false);
        Engine.Frame();
        Assert.False(input.CheckGameActionInput(InputData.GameActions.Melee, 1));

        Device(1).SetButton(2, true);
        Engine.Frame();
        input.ResetGameActionInput(InputData.GameActions.Dash, 1);
        Assert.False(input.CheckGameActionInput(InputData.GameActions.Dash, 1));
        Device(1).SetButton(3, true);
        Engine.Frame();
        Assert.False(input.CheckGameActionInput(InputData.GameActions.Recall, 1));
        Device(1).SetButton(3, false);
        Engine.Frame();
        Device(1).SetButton(3, true);
        Engine.Frame();
        Assert.True(input.CheckGameActionInput(InputData.GameActions.Recall, 1));
    }

    [Fact]
    public void InteractChoosesTheInteractorWhoseSubmitIsKept()
    {
        TutorialScene.Build();
        Game_InputManager input = Game_InputManager.instance;
        Device(1).SetButton(18, true);
        Engine.Frame();
        Assert.Equal(1, Game_InputManager.UIInteractor);
        Assert.True(input.CheckUIActionInput(InputData.UIActions.Interact, 1));

        Device(0).SetButton(14, true);
        Engine.Frame();
        Assert.True(input.CheckUIActionInput(InputData.UIActions.Submit, 0));
        Assert.True(Game_InputManager.UIInputSet[1][0]);
        input.ResetUIActionInput(InputData.UIActions.Submit, 1);
        Assert.False(input.CheckUIActionInput(InputData.UIActions.Submit, 0));
        Assert.False(input.CheckUIActionInput(InputData.UIActions.Interact, 1));

        Engine.Frame();
        Device(0).SetButton(18, true);
        Engine.Frame();
        Assert.Equal(0, Game_InputManager.UIInteractor);
    }

    [Fact]
    public void AxisFiresAtOnceThenEachRepeatDelay()
    {
        TutorialScene.Build();
        int fired = 0;
        Game_InputManager._HorizontalAxisEvent.AddListener(e => fired++);
        Device(0).SetAxis(12, 1f);
        Engine.Frame(0.1f);
        Assert.Equal(1, fired);
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal(1, fired);
        Engine.Frame(0.1f);
        Assert.Equal(2, fired);
        Device(0).SetAxis(12, -1f);
        Engine.Frame(0.1f);
        Assert.Equal(3, fired);
    }

    [Fact]
    public void LeftClickLocksTheCursorOutsideMouseMode()
    {
        TutorialScene.Build();
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        PlayersManagementSystem.instance.GetPlayerController(0).mouseMode = true;
        Input.PressKey(KeyCode.Mouse0);
        Engine.Frame();
        Assert.Equal(CursorLockMode.None, Cursor.lockState);

        PlayersManagementSystem.instance.GetPlayerController(0).mouseMode = false;
        Input.PressKey(KeyCode.Mouse0);
        Engine.Frame();
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void PlayersExistOnlyOnceTheInputManagerStarts()
    {
        SceneManager.LoadScene(0);
        Assert.Null(ReInput.players);
        new GameObject("Rewired Input Manager").AddComponent<InputManager>();
        Assert.Equal(Platform.Windows, ReInput.platform);
        Assert.NotNull(ReInput.players.GetPlayer(1));
    }
}
