using System.Security.Cryptography;
using ArmorColors;
using PlayerItems;
using Settings;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    [Fact]
    public void ArmorColorParsesHtmlColours()
    {
        Assert.Equal(new Color(1f, 0f, 0f), new ArmorColor(ColorsToSet.Red, "#FF0000").Color);
        Assert.Equal(new Color(1f, 0f, 0f), new ArmorColor(ColorsToSet.Red, "#F00").Color);
        Assert.Equal(new Color(0f, 0f, 1f, 0.2f), new ArmorColor(ColorsToSet.Blue, "#0000FF33").Color);
        Assert.Equal(new Color(1f, 0f, 1f), new ArmorColor(ColorsToSet.Magenta, "magenta").Color);
        Assert.Equal(default(Color), new ArmorColor(ColorsToSet.Red, "#GG0000").Color);
        Assert.Equal(default(Color), new ArmorColor(ColorsToSet.Red, "crimsonish").Color);
    }

    static Renderer Mesh(GameObject piece, string name)
    {
        GameObject mesh = new GameObject(name);
        mesh.transform.SetParent(piece.transform);
        return mesh.AddComponent<Renderer>();
    }

    [Fact]
    public void ArmorPieceTintsItsMeshesWithItsDyes()
    {
        SceneManager.LoadScene(0);
        GameObject helmet = new GameObject("Helmet");
        helmet.SetActive(false);
        ArmorColorSetPiece piece = helmet.AddComponent<ArmorColorSetPiece>();
        piece.PrimaryColor = ColorsToSet.Black;
        piece.TertiaryColor = ColorsToSet.Magenta;
        Renderer primary = Mesh(helmet, "Helmet_Primary_MESH"), tertiary = Mesh(helmet, "Helmet_Tertiary_MESH");
        helmet.SetActive(true);
        Assert.Equal(new Color(0f, 0f, 0f), primary.material.GetColor("_Color"));
        Assert.Equal(new Color(1f, 0f, 1f), tertiary.material.GetColor("_Color"));

        piece.PrimaryDye = PlayerItemManager.GetDyeFromEnum(ColorsToSet.Magenta);
        piece.SetMeshColors();
        Assert.Equal(new Color(1f, 0f, 1f), primary.material.GetColor("_Color"));
    }

    [Fact]
    public void EncryptedTextComesBackOnlyUnderItsPassword()
    {
        string cipher = Security.Encrypt("gold: 250", "hunter2");
        Assert.NotEqual("gold: 250", cipher);
        Assert.Equal("gold: 250", Security.Decrypt(cipher, "hunter2"));
        Assert.ThrowsAny<CryptographicException>(() => Security.Decrypt(cipher, "hunter3"));
    }

    static SettingsManager StartSettings()
    {
        SceneManager.LoadScene(0);
        GameObject managers = new GameObject("Managers");
        managers.AddComponent<ControllerRumble>();
        return managers.AddComponent<SettingsManager>();
    }

    [Fact]
    public void GameplaySettingsAreKeptAndLoadedAtStart()
    {
        PlayerPrefs.DeleteAll();
        SettingsManager settings = StartSettings();
        Assert.True(settings._GameplaySettings.enemyHealthBars && settings._GameplaySettings.startTutorial);
        Assert.True(ControllerRumble.Get.isOn);
        settings.SetControllerRumble(false);
        settings.SetDamagePopups(false);
        Assert.False(ControllerRumble.Get.isOn);

        settings = StartSettings();
        Assert.False(settings._GameplaySettings.controllerRumble);
        Assert.False(settings._GameplaySettings.damagePopups);
        Assert.False(ControllerRumble.Get.isOn);
        Assert.True(settings._GameplaySettings.enemyHealthBars);
    }

    [Fact]
    public void SoundSettingsAreKeptAndLoadedAtStart()
    {
        PlayerPrefs.DeleteAll();
        SettingsManager settings = StartSettings();
        Assert.False(settings._SoundSettings.Music);
        Assert.Equal(100, settings._SoundSettings.SFXVolume);
        settings.SetMusic(true);
        settings.SetSFXVolume(40);

        settings = StartSettings();
        Assert.True(settings._SoundSettings.Music);
        Assert.Equal(40, settings._SoundSettings.SFXVolume);
        Assert.False(settings._SoundSettings.Weather);
        Assert.Equal(100, settings._SoundSettings.WeatherVolume);
    }
}
