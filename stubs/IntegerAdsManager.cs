// Stand-in for the ads service (not the service itself): each call prints what it was asked to show.
using System;

public enum GameState {
    MENU,
    LEVEL_COMPLETE,
    LEVEL_FAIL
}

public class IntegerAdsManager {
    public static IntegerAdsManager Instance = new IntegerAdsManager();

    // Set only by a test: nothing here shows more games for real.
    public bool IsMoreGamesShowing;

    public void ShowAd(GameState state) {
        Console.WriteLine("ShowAd " + state);
    }

    public void ShowPopupAd(GameState state) {
        Console.WriteLine("ShowPopupAd " + state);
    }

    public void ShowMoreGames() {
        Console.WriteLine("ShowMoreGames");
    }

    public void Share() {
        Console.WriteLine("Share");
    }

    public void ShowRatePopup() {
        Console.WriteLine("ShowRatePopup");
    }
}
