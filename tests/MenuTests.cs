/*
 * Runs the menu scene through the Play helper and checks the Home script's fields against the
 * settings each test starts with. Play starts the program with stored settings, feeds it taps, key
 * presses, frames, seconds and focus, and returns the text the run printed. Results are read from
 * Home's panels, sprites, audio source and texts, from PlayerPrefs and the leaderboard best, and
 * from the Host's record of drawn textures and its quit flag. Two high-score thresholds recur:
 * 70000 unlocks bike 1 and 130000 unlocks bike 2.
 */
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu scene (build index 1): Home and HomePanel.</summary>
public class MenuTests
{
    /// <summary>
    /// The two screens have aspect ratios of 3:4 and 9:16. Each must switch on only its own canvas
    /// and move the bike panel and the quit text under it.
    /// </summary>
    [Theory]
    [InlineData(1536, 2048, "IpadCanvas")]
    [InlineData(1080, 1920, "IphoneCanvas")]
    public void M1_LayoutByScreen(int width, int height, string canvas)
    {
        Play.Start(width, height);
        Home home = Program.Find<Home>();
        Canvas chosen = canvas == "IpadCanvas" ? home.IpadCanvas : home.IphoneCanvas;
        Canvas other = canvas == "IpadCanvas" ? home.IphoneCanvas : home.IpadCanvas;
        Assert.True(chosen.gameObject.activeSelf);
        Assert.False(other.gameObject.activeSelf);
        Assert.Same(chosen.transform, home.SelectMotoPanel.transform.parent);
        Assert.Same(chosen.transform, home.QuitTExt.transform.parent);
        // GetChild(0).GetChild(3) fixes where the music button sits in the settings layout, so
        // reordering that panel's children fails this test.
        Assert.Same(home.SettingPanel.transform.GetChild(0).GetChild(3).GetComponent<Button>(), home.MusicBtn);
    }

    [Fact]
    public void M2_MenuStart()
    {
        // Sound 1 puts the sound button on sprite 1, the sprite the next test pairs with silent
        // music. Music is left unset, so it keeps sprite 0 and plays the menu clip.
        Home home = Play.Menu("Sound 1", "HighScore 500");
        Assert.Equal("OnOffbtn[0]", home.MusicBtn.GetComponent<Image>().sprite.name);
        Assert.Equal("OnOffbtn[1]", home.SoundBtn.GetComponent<Image>().sprite.name);
        Assert.True(home.audioSource.isPlaying);
        Assert.Same(home.MainMenuSound, home.audioSource.clip);
        Assert.Equal("500", home.HigherScoreTextNum.text);
        Assert.True(Social.localUser.authenticated);
        // Sign-in is already done when the menu is returned, but the board's best of 500 is only
        // checked after a frame has run.
        Play.Run("frames 1");
        Assert.Equal(500, Play.Best("LEADERBOARD_ID"));
        // The menu is also expected to switch vertical sync off.
        Assert.Equal(0, QualitySettings.vSyncCount);
    }

    [Fact]
    public void M2_MenuStartWithMusicOffAndNoSignIn()
    {
        // GameCenter_Login 1 keeps the menu from signing in. Music 1 leaves the menu clip stopped
        // and the music button on sprite 1.
        Home home = Play.Menu("Music 1", "GameCenter_Login 1");
        Assert.False(home.audioSource.isPlaying);
        Assert.Equal("OnOffbtn[1]", home.MusicBtn.GetComponent<Image>().sprite.name);
        Assert.False(Social.localUser.authenticated);
    }

    /// <summary>
    /// Either source may hold the higher score. After two frames, both the local HighScore and the
    /// board must hold the larger one, which is 300 in both rows.
    /// </summary>
    [Theory]
    [InlineData(100, 300, 300)]
    [InlineData(300, 100, 300)]
    public void MenuStartKeepsTheHigherOfLocalAndLeaderboardBest(int local, int board, int best)
    {
        Play.Start(1080, 1920, "HighScore " + local);
        Play.OnBoard("LEADERBOARD_ID", board);
        Play.Run("frames 2");
        Assert.Equal(best, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(best, Play.Best("LEADERBOARD_ID"));
    }

    [Fact]
    public void M3_BikeSelectShowsLockState()
    {
        // 69999 is one point short of bike 1's threshold, so the stored bike 1 shows the lock and
        // the 70000 target, and no start button.
        Home home = Play.Menu("BikeSelection 1", "HighScore 69999");
        string printed = Play.Out("tap Home.SelelctMoto");
        Assert.Contains("interstitial 0", printed);
        Assert.Same(home.SelectMotoSound, home.audioSource.clip);
        Assert.True(home.SelectMotoPanel.activeSelf);
        Assert.False(home.HomePanel.activeSelf);
        Assert.True(home.allBikeBody[1].activeSelf);
        Assert.False(home.allBikeBody[0].activeSelf);
        Assert.True(home.Lock.gameObject.activeSelf);
        Assert.True(home.ScoreLbl.gameObject.activeSelf);
        Assert.Equal("70000", home.ScoreNum.text);
        Assert.False(home.StartBtn.gameObject.activeSelf);
    }

    [Fact]
    public void M3_UnlockedBikeShowsStart()
    {
        // 130000 reaches bike 2's threshold, so the lock is hidden and Start is shown.
        Home home = Play.Menu("BikeSelection 2", "HighScore 130000");
        Play.Run("tap Home.SelelctMoto");
        Assert.True(home.allBikeBody[2].activeSelf);
        Assert.False(home.Lock.gameObject.activeSelf);
        Assert.True(home.StartBtn.gameObject.activeSelf);
    }

    [Fact]
    public void M4_BrowseBikes()
    {
        Home home = Play.Menu("HighScore 70000");
        Play.Run("tap Home.SelelctMoto");
        // Turning bike 0 by 40 degrees checks that Next carries the current bike's rotation over
        // to the next bike.
        home.allBikeBody[0].transform.rotation = Quaternion.Euler(0, 40, 0);
        Play.Run("tap Home.Next");
        Assert.Equal(1, home.BikeBodyIndex);
        Assert.Equal(40, home.allBikeBody[1].transform.eulerAngles.y, 3);
        Assert.Equal(1, PlayerPrefs.GetInt("BikeSelection"));
        Play.Run("tap Home.Next");
        Assert.Equal(2, home.BikeBodyIndex);
        // Bike 2 needs 130000, so browsing to it with 70000 leaves the saved choice at 1.
        Assert.Equal(1, PlayerPrefs.GetInt("BikeSelection"));
        Play.Run("tap Home.Next");
        // Next wraps from the last bike, index 2, back to 0. Previos below wraps the other way,
        // from 0 to 2.
        Assert.Equal(0, home.BikeBodyIndex);
        Assert.True(home.allBikeBody[0].activeSelf);
        Play.Run("tap Home.Previos");
        Assert.Equal(2, home.BikeBodyIndex);
        Play.Run("tap Home.Previos");
        Assert.Equal(1, home.BikeBodyIndex);
        Assert.Equal(1, PlayerPrefs.GetInt("BikeSelection"));
        Play.Run("tap Home.Previos");
        Assert.Equal(0, home.BikeBodyIndex);
        // Bike 0 is saved whenever it is reached.
        Assert.Equal(0, PlayerPrefs.GetInt("BikeSelection"));
    }

    /// <summary>
    /// Each row lands on a bike either one point under or exactly at its threshold. Previos from
    /// bike 0 wraps to bike 2, so the last two rows test 130000. A locked bike leaves 0 saved,
    /// shows the lock and hides Start.
    /// </summary>
    [Theory]
    [InlineData(69999, "Next", 0)]
    [InlineData(70000, "Next", 1)]
    [InlineData(129999, "Previos", 0)]
    [InlineData(130000, "Previos", 2)]
    public void UnlockThresholdsDecideWhatIsSaved(int highScore, string browse, int saved)
    {
        Home home = Play.Menu("HighScore " + highScore);
        Play.Run("tap Home.SelelctMoto", "tap Home." + browse);
        Assert.Equal(saved, PlayerPrefs.GetInt("BikeSelection"));
        Assert.Equal(saved != 0, home.StartBtn.gameObject.activeSelf);
        Assert.Equal(saved == 0, home.Lock.gameObject.activeSelf);
    }

    /// <summary>
    /// A stored choice of 7, past the last index, is saved as 2, the last bike. Choices of 0 and 1
    /// are kept as they are.
    /// </summary>
    [Theory]
    [InlineData(0, 0)]
    [InlineData(1, 1)]
    [InlineData(7, 2)]
    public void M5_Ride(int stored, int saved)
    {
        Home home = Play.Menu("BikeSelection " + stored);
        Play.Run("tap Home.Play", "frames 2");
        Assert.Equal(saved, PlayerPrefs.GetInt("BikeSelection"));
        Assert.True(home.Loader.activeSelf);
        Assert.False(home.HomePanel.activeSelf);
        // Two frames after Play, the full progress bar has been drawn at a quarter of the
        // 1080-pixel width, which is 270 pixels.
        Assert.Contains(Host.drawn, d => d.texture == home.fullProgressBar && d.rect.width == 1080 * 0.25f);
        // Two more frames finish the load: the riding scene's RoadMove exists and the menu's Home
        // is gone.
        Play.Run("frames 2");
        Assert.NotNull(Program.Find<RoadMove>());
        Assert.Null(Program.Find<Home>());
    }

    [Fact]
    public void M6_MenuSettings()
    {
        Home home = Play.Menu();
        // Play.Settings runs the settings checks against the menu's own panel, buttons and audio
        // source.
        Play.Settings("Home", home.SettingPanel, home.SoundBtn, home.MusicBtn, home.audioSource);
    }

    [Fact]
    public void M7_Back()
    {
        Home home = Play.Menu();
        Play.Run("tap Home.SelelctMoto", "tap Home.Backbtn");
        Assert.True(home.HomePanel.activeSelf);
        Assert.False(home.SelectMotoPanel.activeSelf);
        Assert.Same(home.MainMenuSound, home.audioSource.clip);
        Assert.True(home.audioSource.isPlaying);
    }

    [Fact]
    public void M8_Leaderboard()
    {
        Play.Menu("HighScore 900");
        // When signed in, a frame and then a tap print the board with its best of 900. When not
        // signed in, the tap prints nothing and opens the error panel instead.
        Assert.Contains("leaderboard LEADERBOARD_ID: best 900", Play.Out("frames 1", "tap Home.LeaderBoard"));
        Home home = Play.Menu("GameCenter_Login 1");
        Assert.Equal("", Play.Out("tap Home.LeaderBoard"));
        Assert.True(home.GameCenter_error_panel.activeSelf);
        Play.Run("tap Home.CloseGameCenter_Panel");
        Assert.False(home.GameCenter_error_panel.activeSelf);
        // The internet panel is opened by hand to check that its close button hides it.
        home.InterNet_panel.SetActive(true);
        Play.Run("tap Home.CloseInternetPanel");
        Assert.False(home.InterNet_panel.activeSelf);
    }

    [Fact]
    public void M9_Quit()
    {
        Home home = Play.Menu();
        Play.Run("key escape");
        Assert.True(home.QuitTExt.activeSelf);
        Play.Run("seconds 3");
        Assert.False(home.QuitTExt.activeSelf);
        // This press comes after the text has gone, so it only starts a new three-second window
        // and prints nothing. The next press, 2.9 seconds later, falls inside that window and
        // quits.
        Assert.Equal("", Play.Out("key escape"));
        Assert.Contains("quit", Play.Out("seconds 2.9", "key escape"));
        Assert.True(Host.quit);
    }

    [Fact]
    public void M10_Focus()
    {
        Play.Menu("GameCenter_Login 1");
        Assert.False(Social.localUser.authenticated);
        Play.Run("focus");
        // Regaining focus clears the refusal to 0; the default of 1 would show the key had been
        // removed. A restart then signs in after one frame.
        Assert.Equal(0, PlayerPrefs.GetInt("GameCenter_Login", 1));
        Program.Start(1080, 1920);
        Play.Run("frames 1");
        Assert.True(Social.localUser.authenticated);
    }
}
