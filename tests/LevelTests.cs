// Levels played through the host. The selling belongs to the riding code, which this code does
// not hold, so a test sets SalesFinihed as the host's `set` command does.
using UnityEngine;
using Xunit;

public class LevelTests : HostTests {

    /// <summary>
    /// Looks the object up by name on every call rather than holding it, so each call after a
    /// Host.Open reaches the GameManager of the scene just loaded.
    /// </summary>
    static GameManager Game() {
        return GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    static bool Shown(string name) {
        GameObject found = GameObject.Find(name);
        // Returns false when no object has that name. Otherwise the object must carry a GUITexture
        // or a GUIText: the texture's enabled flag is read when there is one, and the text's
        // otherwise.
        return found != null && (found.guiTexture != null ? found.guiTexture.enabled : found.guiText.enabled);
    }

    // Sells the level's target and waits for the complete screen and its ads.
    static void Complete(string scene) {
        Host.Open(scene);
        // Setting SalesFinihed to the level's own TargetSale meets the target whichever level is
        // open. The 3.5 s wait is the 2 s until the complete screen plus the 1.5 s until its ads,
        // as measured in the completion test below.
        Host.Set("GameManager", "SalesFinihed", Game().TargetSale.ToString());
        Host.Wait(3.5f);
    }

    static void Pause() {
        // A 1 s wait is needed because time only stops once the pause panel is fully in, which
        // happens between 0.5 s and 1 s after the tap.
        Host.Tap("PauseHUD");
        Host.Wait(1f);
    }

    [Fact]
    public void StartDressesTheSelectedCycleSetsTheTaskAndDrainsTheCoolingMeter() {
        // The cycle number is one-based but the part arrays are zero-based, so cycle 3 should
        // light index 2 and leave index 0 off.
        PlayerPrefs.SetInt("SelectedCycle", 3);
        Host.Open("Level2");
        GameManager game = Game();
        Assert.Equal(2, game.CurrentLevel);
        Assert.Equal("JackDress3", game.JackDress.material.name);
        Assert.Equal("JackCap3", game.JackCap.material.name);
        Assert.True(game.FrontParts[2].activeInHierarchy && game.BodyParts[2].activeInHierarchy);
        Assert.False(game.FrontParts[0].activeInHierarchy || game.BodyParts[0].activeInHierarchy);
        Assert.Equal("Sell 2 Pizzas", GameObject.Find("TaskText").guiText.text);
        // Cycle 3 cools by a point a 0.6 s, from 1 s on.
        Host.Wait(5.5f);
        Assert.False(Shown("TaskText") || Shown("TaskBG"));
        // Starting from 100, points drop at 1.0, 1.6, 2.2, 2.8, 3.4, 4.0, 4.6 and 5.2 s, which is
        // eight drops by 5.5 s, giving 92%.
        Assert.Equal("92%", GameObject.Find("CooldLevel").guiText.text);
        // The bar's full width is 360 pixels, scaled by the remaining fraction.
        Assert.Equal(360f * 0.92f, GameObject.Find("CoolBar").guiTexture.pixelInset.width, 2);
        Assert.False(Shown("FreezNow"));
        Host.Wait(25.8f);
        // By 31.3 s the drops come at 1.0 + 0.6k for k = 0 to 50, which is 51 drops, leaving 49.
        Assert.Equal(49, game.ColdLevel);
        Assert.True(Shown("FreezNow"));
    }

    [Fact]
    public void TheCountdownShowsTheLevelsLimitAndFailsTheLevelAtZero() {
        Host.Open("Level3");
        GUIText timer = GameObject.Find("TimerText").guiText;
        Host.Wait(0.5f);
        // Level3 allows 90 s. After 0.5 s, 89.5 s remain and the text shows 01:29, so part seconds
        // are dropped.
        Assert.Equal("01:29", timer.text);
        Host.Wait(89f);
        Assert.Equal("00:00", timer.text);
        // At 89.5 s, 0.5 s remain and the text already reads 00:00, but the level fails only once
        // the time has truly run out.
        Assert.False(Shown("LFBG"));
        Host.Wait(1f);
        Assert.Equal("00:00", timer.text);
        Assert.True(Shown("LFBG"));
    }

    [Fact]
    public void PauseStopsTimeOnceThePanelIsInAndItsButtonsWork() {
        Host.Open("Level2");
        Host.Tap("PauseHUD");
        Host.Wait(0.5f);
        // Half a second after the tap, the timer is already hidden while time still runs, because
        // the panel is still moving in.
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("TimerText"));
        Host.Wait(0.5f);
        Assert.Equal(0f, Time.timeScale);
        Host.Tap("PMgames");
        Assert.Equal(1, Count("ShowMoreGames"));
        Host.Tap("PResume");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("TimerText"));
        Host.Wait(0.5f);
        // A resume before the panel is in keeps time running.
        Host.Tap("PauseHUD");
        Host.Tap("PResume");
        Host.Wait(1f);
        Assert.Equal(1f, Time.timeScale);
        Pause();
        Host.Tap("PRestart");
        // A restart reloads the scene, so "scene Level2" is printed a second time, and time runs
        // again after the earlier pause set it to 0.
        Assert.Equal(2, Count("scene Level2"));
        Assert.Equal(1f, Time.timeScale);
        Pause();
        Host.Tap("PHome");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void CompletingALevelBanksTheSaleUnlocksTheNextAndShowsTheCompleteScreen() {
        PlayerPrefs.SetInt("TotalUnlockedlevels", 2);
        PlayerPrefs.SetInt("TotalMoney", 10);
        Host.Open("Level2");
        PlayerPrefs.SetInt("TodaySale", 5);
        Host.Set("GameManager", "SalesFinihed", "2");
        Host.Wait(0.1f);
        // 10 stored plus 5 from today's sale gives 15. The unlocked count rises from 2 to 3
        // because Level2 was the highest unlocked level.
        Assert.Equal(15, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal(3, PlayerPrefs.GetInt("TotalUnlockedlevels"));
        Assert.False(Shown("Brake") || Shown("Pedal"));
        Assert.False(Shown("LCBG"));
        // The brake and pedal hide at once, but the complete screen only appears about 2 s later.
        Host.Wait(2f);
        Assert.True(Shown("LCBG"));
        Assert.Equal("Money Earned  : 5", GameObject.Find("LCMoney").guiText.text);
        Host.Wait(1.5f);
        Assert.Equal(1, Count("ShowAd LEVEL_COMPLETE"));
        Assert.Equal(1, Count("ShowPopupAd LEVEL_COMPLETE"));
        Assert.Equal(1, Count("ShowRatePopup"));
        Host.Tap("LCShare");
        Host.Tap("LCmGames");
        Host.Tap("beach2");
        Assert.Equal(1, Count("Share"));
        Assert.Equal(1, Count("ShowMoreGames"));
        // Count builds a regular expression from its argument, so the question mark is escaped to
        // match literally.
        Assert.Equal(1, Count("OpenURL market://details\\?id=com.example.sequelgame"));
        // Each button leaves the level, so every pair needs a fresh completion before its tap.
        foreach (string[] button in new[] { new[] { "LCNext", "VehicleSel" }, new[] { "LCHome", "Menu" }, new[] { "LCStore", "Store" } }) {
            Complete("Level2");
            Host.Tap(button[0]);
            Assert.Equal(button[1], Application.loadedLevelName);
        }
    }

    [Fact]
    public void FailingALevelBanksTheSaleAndOffersRetryHomeAndMoreGames() {
        PlayerPrefs.SetInt("TotalMoney", 10);
        Host.Open("Level2");
        PlayerPrefs.SetInt("TodaySale", 4);
        // Level2 allows 60 s, so 61 s runs the clock out, and 10 + 4 = 14 is banked.
        Host.Wait(61f);
        Assert.True(Shown("LFBG"));
        Assert.False(Shown("TimerText") || Shown("Brake") || Shown("Pedal"));
        Assert.Equal(14, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal("Money Earned  : 4", GameObject.Find("LFMoney").guiText.text);
        Assert.Equal(1, Count("ShowAd LEVEL_FAIL"));
        Assert.Equal(1, Count("ShowPopupAd LEVEL_FAIL"));
        Host.Tap("LFmGames");
        Assert.Equal(1, Count("ShowMoreGames"));
        Host.Tap("LFRetry");
        Assert.Equal(2, Count("scene Level2"));
        // The retried level must fail again before its LFHome button can be tapped.
        Host.Wait(61f);
        Host.Tap("LFHome");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void OnlyTheHighestUnlockedLevelUnlocksTheNextAndLevel15UnlocksNone() {
        PlayerPrefs.SetInt("TotalUnlockedlevels", 3);
        Complete("Level2");
        Assert.Equal(3, PlayerPrefs.GetInt("TotalUnlockedlevels"));
        PlayerPrefs.SetInt("TotalUnlockedlevels", 15);
        Complete("Level15");
        Assert.Equal(15, PlayerPrefs.GetInt("TotalUnlockedlevels"));
        // Two completions print ShowRatePopup only once.
        Assert.Equal(1, Count("ShowRatePopup"));
        Host.Open("LevelSelection");
        Assert.False(Shown("LevelLock15"));
    }

    [Fact]
    public void TheTimeLimitIs260ForLevel15And320ForAnUnknownLevel() {
        PlayerPrefs.SetInt("Level", 15);
        TimeManager.ResetTimer();
        // ResetTimer reads the Level preference: 15 gives 260 s, and 16 falls through to 320 s.
        Assert.Equal(260f, TimeManager.guiTime);
        PlayerPrefs.SetInt("Level", 16);
        TimeManager.ResetTimer();
        Assert.Equal(320f, TimeManager.guiTime);
    }

    [Fact]
    public void Level1StartsOnCycle1AndItsHelpAloneHoldsTheCountdown() {
        Host.Open("Level1");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCycle"));
        Assert.Equal("JackDress1", Game().JackDress.material.name);
        Assert.Equal("Sell 1 Pizza", GameObject.Find("TaskText").guiText.text);
        Host.Wait(1f);
        // While the help is up the countdown holds at Level1's 40 s. Once it is tapped away, one
        // more second brings it to about 39.
        Assert.Equal(40f, TimeManager.guiTime);
        Host.Tap("Help");
        Assert.False(Shown("Help"));
        Host.Wait(1f);
        Assert.InRange(TimeManager.guiTime, 38.9f, 39.1f);
        // A run that ends with the help up leaves no hold on the next level.
        Host.Open("Level1");
        Host.Open("Level2");
        Host.Wait(1f);
        // Level2 starts from 60 s, so after 1 s it reads about 59.
        Assert.InRange(TimeManager.guiTime, 58.9f, 59.1f);
    }
}
