using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps one static scene: tests run one at a time, each loading a scene first.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineTests
{
    [Fact]
    public void MapIconShowsOnFirstPlayerEntryOnly()
    {
        SceneManager.LoadScene(0);
        GameObject icon = new GameObject("MapIcon");
        icon.SetActive(false);
        ActivateChildOnEnter room = new GameObject("Room").AddComponent<ActivateChildOnEnter>();
        room.MapIcon = icon;
        Collider enemy = new GameObject("Enemy") { tag = "Enemy" }.AddComponent<Collider>();
        Collider player = new GameObject("Player") { tag = "Player" }.AddComponent<Collider>();

        room.gameObject.SendMessage("OnTriggerEnter", enemy);
        Assert.False(icon.activeSelf);
        room.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.True(icon.activeSelf);
        icon.SetActive(false);
        room.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.False(icon.activeSelf);
    }

    [Fact]
    public void DownsampleRendersThroughASmallerPointSampledTexture()
    {
        SceneManager.LoadScene(0);
        Screen.width = 4;
        Screen.height = 2;
        Downsample downsample = new GameObject("Camera").AddComponent<Downsample>();
        RenderTexture source = new RenderTexture(4, 2, 0), destination = new RenderTexture(4, 2, 0);
        for (int i = 0; i < 8; i++) source.pixels[i] = new Color(i / 8f, 0f, 0f);
        Color[] p = source.pixels;

        downsample.downsample = 2;
        downsample.GetComponent<Camera>().Render(source, destination);
        Assert.Equal(new[] { p[0], p[0], p[2], p[2], p[0], p[0], p[2], p[2] }, destination.pixels);

        downsample.downsample = 0;
        downsample.GetComponent<Camera>().Render(source, destination);
        Assert.Equal(p, destination.pixels);
    }

    [Fact]
    public void EmissionBlinkHoldsThenFadesToItsEndLevel()
    {
        SceneManager.LoadScene(0);
        GameObject lamp = new GameObject("Lamp");
        lamp.SetActive(false);
        EmissionBlinkOut blink = lamp.AddComponent<EmissionBlinkOut>();
        Renderer mesh = lamp.AddComponent<Renderer>();
        blink.meshes = new[] { mesh };
        blink.emissionVariableName = "_EmissionColor";
        blink.offColor = new Color(0f, 0f, 0f);
        blink.onColor = new Color(1f, 1f, 1f);
        typeof(EmissionBlinkOut).GetField("blinkEvents", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(blink, new[] {
            new EmissionBlinkOut.BlinkEvent { blinkType = EmissionBlinkOut.BlinkEvent.BlinkType.amount, duration = 0.25f, lightLevel1 = 1f },
            new EmissionBlinkOut.BlinkEvent { blinkType = EmissionBlinkOut.BlinkEvent.BlinkType.lerp, duration = 0.45f, lightLevel1 = 0.2f, lightLevel2 = 0.6f } });
        lamp.SetActive(true);

        blink.BlinkOn();
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal(1f, mesh.material.GetColor("_EmissionColor").r);
        Engine.Frame(0.1f);
        Assert.Equal(0.2f, mesh.material.GetColor("_EmissionColor").r);
        Engine.Frame(0.1f);
        Assert.InRange(mesh.material.GetColor("_EmissionColor").r, 0.21f, 0.59f);
        for (int i = 0; i < 5; i++) Engine.Frame(0.1f);
        Assert.Equal(0.6f, mesh.material.GetColor("_EmissionColor").r);
    }
}
