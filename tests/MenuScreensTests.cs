// The menu screens played through the host.
using UnityEngine;
using Xunit;

public class MenuScreensTests : HostTests {

    static bool OnScreen(string name) {
        // An element counts as on screen when its screen rect's y is not negative, and the panels
        // that slide away are tested against the same rule.
        return GameObject.Find(name).guiTexture.GetScreenRect().y >= 0f;
    }

    static float CameraX() {
        return GameObject.FindWithTag("MainCamera").transform.position.x;
    }

    [Fact]
    public void MenuShowsItsAdsAndPlayGoesThroughLoadingToVehicleSel() {
        Host.Open("Menu");
        Host.Wait(2f);
        Assert.Equal(1, Count("ShowAd MENU"));
        Assert.Equal(1, Count("ShowPopupAd MENU"));
        Host.Tap("PlayButton");
        Host.Wait(1f);
        Assert.Equal("VehicleSel", Application.loadedLevelName);
        // Play reaches VehicleSel through Loading, and the two scene lines appear one after the
        // other in the printed output.
        Assert.Contains("scene Loading\nscene VehicleSel\n", output.ToString());
    }

    [Fact]
    public void SettingsBringsThePanelAndCameraInAndHomeSendsThemBack() {
        Host.Open("Menu");
        Host.Wait(2f);
        Assert.True(OnScreen("PlayButton"));
        Assert.False(OnScreen("Home"));
        Host.Tap("Settings");
        Host.Wait(1.5f);
        Assert.True(OnScreen("Home") && OnScreen("Sound") && OnScreen("mGames_Sett"));
        Assert.False(OnScreen("PlayButton") || OnScreen("Settings") || OnScreen("mGames"));
        // Settings moves the camera to an x between 4 and 4.5, and Home brings it back to between
        // 0.5 and 1 without leaving the Menu scene.
        Assert.InRange(CameraX(), 4f, 4.5f);
        Host.Tap("Home");
        Host.Wait(2f);
        Assert.True(OnScreen("PlayButton") && OnScreen("Settings") && OnScreen("mGames"));
        Assert.False(OnScreen("Home") || OnScreen("Sound") || OnScreen("mGames_Sett"));
        Assert.InRange(CameraX(), 0.5f, 1f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void BothMoreGamesButtonsShowMoreGames() {
        Host.Open("Menu");
        Host.Wait(2f);
        Host.Tap("mGames");
        Host.Wait(0.5f);
        Assert.Equal(1, Count("ShowMoreGames"));
        Host.Tap("Settings");
        Host.Wait(1.5f);
        Host.Tap("mGames_Sett");
        Host.Wait(0.5f);
        // The count is cumulative over the test's output, so the second button brings it to 2.
        Assert.Equal(2, Count("ShowMoreGames"));
    }

    [Fact]
    public void LoadingOpensLevelToGoOnceItIsStreamed() {
        // LevelToGo is static and must be set before the Loading scene opens. Loading stays the
        // open scene until the target has streamed, within 0.2 s.
        Loading.LevelToGo = "VehicleSel";
        Host.Open("Loading");
        Assert.Equal("Loading", Application.loadedLevelName);
        Host.Wait(0.2f);
        Assert.Equal("VehicleSel", Application.loadedLevelName);
    }

    [Fact]
    public void SettingsSceneSharesShowsMoreGamesAndGoesHome() {
        Host.Open("Settings");
        Host.Wait(2f);
        Host.Tap("Share");
        Assert.Equal(1, Count("Share"));
        Host.Tap("mGames");
        Assert.Equal(1, Count("ShowMoreGames"));
        Host.Tap("Home");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void SoundStartsOnAndEachTapTogglesIt() {
        Host.Open("Settings");
        Host.Wait(2f);
        GUITexture sound = GameObject.Find("Sound").guiTexture;
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("SoundOn", sound.texture.name);
        Host.Tap("Sound");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("SoundOff", sound.texture.name);
        // The choice is stored as the string "Off" or "On", and a later run reads it back.
        Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
        Host.Tap("Sound");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("SoundOn", sound.texture.name);
        Assert.Equal("On", PlayerPrefs.GetString("Sound"));
    }

    [Fact]
    public void ALaterRunKeepsTheStoredSoundChoice() {
        Host.Open("Settings");
        Host.Wait(2f);
        Host.Tap("Sound");
        Host.Open("Settings");
        // Reopening Settings restores the stored "Off": muted volume and the off texture.
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("SoundOff", GameObject.Find("Sound").guiTexture.texture.name);
    }

    [Fact]
    public void LevelSelectionOpensAnUnlockedLevelThroughLoadingAndALockedOneInStore() {
        Host.Open("LevelSelection");
        Host.Wait(2f);
        // On a first run, opening the selection stores 1 unlocked level.
        Assert.Equal(1, PlayerPrefs.GetInt("TotalUnlockedlevels"));
        Assert.Equal(1, Count("ShowAd MENU"));
        Assert.Equal(1, Count("ShowPopupAd MENU"));
        Host.Tap("Level1");
        Host.Wait(1f);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Contains("scene Loading\nscene Level1\n", output.ToString());
        // Opening a level through the selection stores its number in Level.
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Host.Open("LevelSelection");
        Host.Wait(2f);
        Host.Tap("Level2");
        Host.Wait(0.1f);
        // Level2 is locked on a first run, so tapping it opens Store with no Loading step.
        Assert.Equal("Store", Application.loadedLevelName);
    }

    [Fact]
    public void OnlyTheUnlockedLevelsLoseTheirLocks() {
        PlayerPrefs.SetInt("TotalUnlockedlevels", 2);
        Host.Open("LevelSelection");
        // Locks are hidden for levels 1 through the unlocked count and stay enabled beyond it.
        Assert.False(GameObject.Find("LevelLock1").guiTexture.enabled || GameObject.Find("LevelLock2").guiTexture.enabled);
        Assert.True(GameObject.Find("LevelLock3").guiTexture.enabled && GameObject.Find("LevelLock15").guiTexture.enabled);
    }

    [Fact]
    public void LevelSelectionIgnoresTapsWhileMoreGamesShow() {
        Host.Open("LevelSelection");
        Host.Wait(2f);
        // The flag is set directly on the static instance and cleared in finally, so a throwing
        // tap or wait cannot leave it set for later tests.
        IntegerAdsManager.Instance.IsMoreGamesShowing = true;
        try {
            Host.Tap("Level1");
            Host.Tap("Level2");
            Host.Tap("HomeBtn");
            Host.Wait(0.5f);
        }
        finally {
            IntegerAdsManager.Instance.IsMoreGamesShowing = false;
        }
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        // Level keeps the default 0 left by the base class's DeleteAll, so no level tap went
        // through.
        Assert.Equal(0, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void LevelSelectionHomeOpensTheMenu() {
        Host.Open("LevelSelection");
        Host.Wait(2f);
        Host.Tap("HomeBtn");
        Host.Wait(0.1f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
