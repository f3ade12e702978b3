/*
 * Drives the ride scene through the Play helpers, which restart Program with cleared PlayerPrefs
 * and a fixed random seed, then feed it text commands ("frames", "seconds", "tap", "press",
 * "tilt", "hit", "key") and read the public fields of RoadMove, BikeMove and related components
 * after each step. Every test starts its own game, so a result depends only on that test's
 * commands and frame counts. Parallel test runs are turned off for the assembly because all tests
 * share the static Program, the console writers and PlayerPrefs. The expected numbers assume a
 * frame step of 0.02 s, the factor the traces below multiply by.
 */
using System;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The ride scene (build index 2): RoadMove, BikeMove, IgnoreCarCollision, ProgressBarHandle.</summary>
public class RideTests
{
    /// <summary>
    /// Positions come out of float arithmetic, so they are compared within 1e-3 rather than
    /// exactly, and both vectors are printed on failure.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"{expected} != {actual}");

    /// <summary>
    /// A 1536-wide screen must pick IpadCanvas and the 1080-wide one IphoneCanvas; the shared HUD
    /// objects must then be moved under whichever canvas was picked.
    /// </summary>
    [Theory]
    [InlineData(1536, 2048)]
    [InlineData(1080, 1920)]
    public void G1_LayoutByScreen(int width, int height)
    {
        Play.Start(width, height);
        // The log must hold the height-to-width ratio, for example 1920 / 1080 ≈ 1.778. The cast
        // applies to height alone, so the division is done in float, and the expected text is
        // built by the same float formatting the game uses.
        Assert.Contains("WIdth .." + (float)height / width, Play.Log("frames 1", "tap Home.Play", "frames 4"));
        RoadMove rm = Program.Find<RoadMove>();
        Canvas chosen = width == 1536 ? rm.IpadCanvas : rm.IphoneCanvas;
        Canvas other = width == 1536 ? rm.IphoneCanvas : rm.IpadCanvas;
        Assert.True(chosen.gameObject.activeSelf);
        Assert.False(other.gameObject.activeSelf);
        Assert.Same(chosen.transform, rm.PB.transform.parent.parent);
        Assert.Same(chosen.transform, rm.BM.GameOverPanel.transform.parent);
        Assert.Same(chosen.transform, rm.BM.LoaderPanel.transform.parent);
        // The score text is found by child position (child 1 of the canvas's child 6), so
        // reordering the canvas hierarchy breaks this check.
        Assert.Same(chosen.transform.GetChild(6).GetChild(1).GetComponent<Text>(), rm.BM.ScoreText);
        Assert.Same(chosen.transform, rm.countdownnum.transform.parent);
        Assert.Same(rm.PausePanel.transform.GetChild(6).gameObject, rm.Quit_Panel);
    }

    /// <summary>
    /// Each bike index has its own expected right-shoulder local x. The values are compared exactly
    /// as the rig sets them.
    /// </summary>
    [Theory]
    [InlineData(0, 0f)]
    [InlineData(1, 0.077f)]
    [InlineData(2, 0.061f)]
    public void G2_RideStart(int bike, float shoulderX)
    {
        // The "Music 1" pref means music is off, as the Settings helper also shows: the audio must
        // not play and the button shows sprite OnOffbtn[1].
        RoadMove rm = Play.Ride("BikeSelection " + bike, "Music 1");
        BikeMove bm = rm.BM;
        Assert.Equal(bike, rm.BikeBodyIndex);
        // Only the selected body may be active; each of the other two must be off.
        for (int i = 0; i < 3; i++)
            Assert.Equal(i == bike, rm.allBikeBody[i].activeSelf);
        Assert.Same(rm.allBikeBody[bike], rm.Bike);
        Assert.False(rm.audioSource.isPlaying);
        Assert.Equal("OnOffbtn[1]", rm.MusicBtn.GetComponent<Image>().sprite.name);
        Assert.True(rm.SpeedoMeter.activeSelf && rm.Score.gameObject.activeSelf && rm.PauseBtn.activeSelf);
        Assert.False(bm.LoaderPanel.activeSelf);
        Assert.Equal("03", rm.countdownnum.text);
        Assert.True(rm.CountDown_AudioSource.isPlaying);
        Assert.Same(bm.GameOverPanel.transform.GetChild(5).GetChild(0).GetComponent<Text>(), bm.YourScorenum);
        // The rider bones must sit on the active bike's rig: hips on child 0 and the right hand on
        // child 4 of its first child.
        Near(rm.allBikeBody[bike].transform.GetChild(0).GetChild(0).position, bm.hips.position);
        Near(rm.allBikeBody[bike].transform.GetChild(0).GetChild(4).position, bm.RightHandIndex1.position);
        Assert.Equal(shoulderX, bm.RightSholder.localPosition.x);
    }

    /// <summary>
    /// The text steps 03, 02, 01, GO once a second, but playf only turns true a full second after
    /// GO. At that point the countdown hides and the looping engine sound starts.
    /// </summary>
    [Fact]
    public void G3_Countdown()
    {
        RoadMove rm = Play.Ride();
        Assert.Equal("03", rm.countdownnum.text);
        Play.Run("seconds 1");
        Assert.Equal("02", rm.countdownnum.text);
        Play.Run("seconds 1");
        Assert.Equal("01", rm.countdownnum.text);
        Play.Run("seconds 1");
        Assert.Equal("GO", rm.countdownnum.text);
        Assert.False(rm.playf);
        Play.Run("seconds 1");
        Assert.True(rm.playf);
        Assert.False(rm.showCountdown);
        Assert.False(rm.countdownnum.gameObject.activeSelf);
        Assert.Same(rm.BikeSoundcont, rm.audioSource_Bike_sound_cont.clip);
        Assert.True(rm.audioSource_Bike_sound_cont.isPlaying);
    }

    /// <summary>
    /// Paused frames do not count. 25 + 24 = 49 frames × 0.02 = 0.98 s, so the text still reads 03;
    /// the 50th frame reaches 1.00 s and shows 02.
    /// </summary>
    [Fact]
    public void CountdownIsStretchedByAPause()
    {
        RoadMove rm = Play.Ride();
        Play.Run("frames 25", "tap RoadMove.Pause", "frames 100", "tap RoadMove.Resume", "frames 24");
        Assert.Equal("03", rm.countdownnum.text);
        Play.Run("frames 1");
        Assert.Equal("02", rm.countdownnum.text);
    }

    /// <summary>
    /// The first held frame sets road speed 15 and car speed 2.5. Ten more held frames reach 60,
    /// and one released frame drops it to 59. The score gains 1 point per frame at x 1, so 12
    /// frames give 12. After 10.1 s with no touch the speed is back to 10 and touchScreen2 clears.
    /// </summary>
    [Fact]
    public void G4_Throttle()
    {
        RoadMove rm = Play.Riding();
        Play.Run("press", "frames 1");
        Assert.Equal(15, rm.RoadSpeed);
        Assert.Equal(2.5f, rm.CarSpeed);
        Assert.Equal(1, rm.BM.Score);
        Animator boost = rm.PB.GetComponent<Animator>();
        Assert.True(boost.enabled);
        Assert.Equal("BoostAniForBike_1", boost.playing);
        Assert.Contains(rm.Bikeaccelarator, rm.audioSource_Bike_accelarator.oneShots);
        Assert.True(rm.ps[0].emission.enabled && rm.ps[1].emission.enabled);
        Assert.False(rm.ps[2].emission.enabled);
        Play.Run("frames 10");
        Assert.Equal(60, rm.RoadSpeed);
        Play.Run("release", "frames 1");
        Assert.Equal(59, rm.RoadSpeed);
        Assert.Equal(12, rm.BM.Score);
        Assert.Equal("x 1", rm.PB.ScoreBoost.text);
        Assert.False(rm.ps[0].emission.enabled);
        Assert.True(rm.touchScreen2);
        Play.Run("seconds 10.1");
        Assert.Equal(10, rm.RoadSpeed);
        Assert.False(rm.touchScreen2);
    }

    /// <summary>
    /// Each SetProgresbar tap raises the multiplier by one, starting from x 1. For the default bike
    /// it stops at x 5, so the fifth tap leaves x 5.
    /// </summary>
    [Fact]
    public void G5_BoostMultiplier()
    {
        RoadMove rm = Play.Riding();
        Play.Run("press", "frames 1");
        foreach (string step in new[] { "x 2", "x 3", "x 4", "x 5", "x 5" })
        {
            Play.Run("tap ProgressBarHandle.SetProgresbar");
            Assert.Equal(step, rm.PB.ScoreBoost.text);
        }
    }

    /// <summary>
    /// Twelve taps pass every bike's ceiling (5, 7 or 10). One more frame must then add exactly the
    /// ceiling in points, which shows that points per frame equal the multiplier.
    /// </summary>
    [Theory]
    [InlineData(0, "x 5", 5)]
    [InlineData(1, "x 7", 7)]
    [InlineData(2, "x 10", 10)]
    public void MultiplierCeilingAndPointsAFrameByBike(int bike, string ceiling, int points)
    {
        RoadMove rm = Play.Riding("BikeSelection " + bike);
        Play.Run("press", "frames 1");
        for (int i = 0; i < 12; i++)
            Play.Run("tap ProgressBarHandle.SetProgresbar");
        Assert.Equal(ceiling, rm.PB.ScoreBoost.text);
        int before = rm.BM.Score;
        Play.Run("frames 1");
        Assert.Equal(points, rm.BM.Score - before);
    }

    /// <summary>
    /// The needle angle is 81 − 162 × speed / 280 degrees. At 60 that is 81 − 9720 / 280 = 46.29.
    /// Play.Angle maps eulerAngles in 0..360 to −180..180.
    /// </summary>
    [Fact]
    public void G6_HUD()
    {
        RoadMove rm = Play.Riding();
        Play.Run("press", "frames 10");
        Assert.Equal(rm.BM.Score.ToString(), rm.BM.ScoreText.text);
        Assert.Equal("60", rm.SpeedText.text);
        Assert.Equal(81 - 162 * 60 / 280f, Play.Angle(rm.thisSpeedo.transform.eulerAngles.z), 2);
        // With speed 300 above the 280 limit, the needle must stop at −81, the same angle it shows
        // at 280. eulerAngles then reads 279, and (279 + 540) % 360 − 180 = −81.
        rm.RoadSpeed1 = 280;
        rm.RoadSpeed = 300;
        Play.Run("frames 1");
        Assert.Equal(-81, Play.Angle(rm.thisSpeedo.transform.eulerAngles.z), 2);
    }

    /// <summary>
    /// One frame of tilt 0.4 moves the bike 0.2 sideways and 10 × 0.02 × 0.7 = 0.14 forward. After
    /// 100 frames the lean settles at −30 roll and 20 yaw. Wheel 0 turns while wheel 2 keeps the
    /// identity rotation, and the hips stay on their rest bone.
    /// </summary>
    [Fact]
    public void G7_Steering()
    {
        RoadMove rm = Play.Riding();
        Transform bike = rm.BM.transform;
        Vector3 start = bike.position;
        Play.Run("tilt 0.4", "frames 1");
        Near(start + new Vector3(0.2f, 0, 10 * 0.02f * 0.7f), bike.position);
        Play.Run("frames 100");
        Assert.Equal(-30, Play.Angle(bike.eulerAngles.z), 1);
        Assert.Equal(20, Play.Angle(bike.eulerAngles.y), 1);
        Assert.NotEqual(Quaternion.identity, rm.BM.Wheels[0].localRotation);
        Assert.Equal(Quaternion.identity, rm.BM.Wheels[2].localRotation);
        Near(rm.BM.hipsPosition0.position, rm.BM.hips.position);
        Near(rm.allBikeBody[0].transform.GetChild(0).GetChild(0).position, rm.BM.hips.position);
    }

    /// <summary>
    /// Each speed band has its own lean rate. The first tilt frame sets the input, and the rotation
    /// is then reset to identity so the second frame measures one step from a known start. That
    /// step, taken as a fraction of the full turn to Euler(0, 15, −30), must equal band × 0.02; at
    /// speed 59 that is 12 × 0.02 = 0.24.
    /// </summary>
    [Theory]
    [InlineData(59, 12)]
    [InlineData(60, 14)]
    [InlineData(80, 16)]
    [InlineData(100, 18)]
    [InlineData(120, 20)]
    [InlineData(140, 22)]
    [InlineData(150, 24)]
    [InlineData(160, 27)]
    public void LeanRateFollowsTheSpeedBand(float speed, float band)
    {
        RoadMove rm = Play.Riding();
        rm.RoadSpeed = rm.RoadSpeed1 = speed;
        Play.Run("tilt 0.3", "frames 1");
        rm.BM.transform.rotation = Quaternion.identity;
        Play.Run("frames 1");
        // The rotation angle of a unit quaternion is 2·acos(|w|). Min keeps the acos argument from
        // going slightly above 1 because of float rounding.
        static double Turn(Quaternion q) => 2 * Math.Acos(Math.Min(1, Math.Abs(q.w)));
        Assert.Equal(band * 0.02, Turn(rm.BM.transform.rotation) / Turn(Quaternion.Euler(0, 15, -30)), 3);
    }

    /// <summary>
    /// The speed steps up 21 s after the countdown. At 20.98 s it is still 10; the next frame makes
    /// it 20, with car speed 30 and bonus 20.
    /// </summary>
    [Fact]
    public void G8_SpeedRamp()
    {
        RoadMove rm = Play.Riding();
        Play.Run("seconds 20.98");
        Assert.Equal(10, rm.RoadSpeed1);
        Play.Run("frames 1");
        Assert.Equal(20, rm.RoadSpeed1);
        Assert.Equal(30, rm.CarSpeed1);
        Assert.Equal(20, rm.Bonus);
        // The 30 s pause is not counted. The next step needs 27 s more of unpaused riding: at 26.9
        // s the speed is still 20, and 0.1 s later it is 30, with car speed 35 and bonus 30.
        Play.Run("tap RoadMove.Pause", "seconds 30", "tap RoadMove.Resume", "seconds 26.9");
        Assert.Equal(20, rm.RoadSpeed1);
        Play.Run("seconds 0.1");
        Assert.Equal(30, rm.RoadSpeed1);
        Assert.Equal(35, rm.CarSpeed1);
        Assert.Equal(30, rm.Bonus);
    }

    /// <summary>
    /// Every car starts on one of Scenes.Lanes. One held frame moves car5 by 10 × 0.02 × 25 × 0.02
    /// − 2.5 × 0.02 = 0.1 − 0.05 = 0.05 in z.
    /// </summary>
    [Fact]
    public void G9_Traffic()
    {
        RoadMove rm = Play.Riding();
        BikeMove bm = rm.BM;
        GameObject[] cars = { rm.car1, rm.car2, rm.car3, rm.car4, rm.car5, rm.car6, rm.car7, rm.car8, rm.car9, rm.car10 };
        Assert.All(cars, c => Assert.Contains(c.transform.position.x, Scenes.Lanes));
        float z = rm.car5.transform.position.z;
        Play.Run("press", "frames 1");
        Assert.Equal(z + rm.RoadSpeed1 * 0.02f * 25 * 0.02f - rm.CarSpeed * 0.02f, rm.car5.transform.position.z, 4);

        // car3 is placed 5 units past car2 in the same lane. After one frame car2 must have been
        // moved more than 295 ahead, onto a lane.
        rm.car2.transform.position = new Vector3(2.5f, 0, bm.transform.position.z + 200);
        rm.car3.transform.position = rm.car2.transform.position + new Vector3(0, 0, 5);
        Play.Run("frames 1");
        Assert.True(rm.car2.transform.position.z > bm.transform.position.z + 295);
        Assert.Contains(rm.car2.transform.position.x, Scenes.Lanes);

        // The throttle is still held, so the score is 1 + 1 + 100 frames = 102 plus bonuses. Each
        // passed car adds exactly 10, which the modulo check allows for.
        Play.Run("seconds 2");
        Assert.True(rm.car1.transform.position.z > bm.transform.position.z + 250);
        Assert.True(rm.BonusPt.activeSelf);
        Assert.Equal("+10", rm.BonusPt.GetComponent<Text>().text);
        Assert.Equal("BonusAnimation", rm.BonusPt.GetComponent<Animator>().playing);
        Assert.True(bm.Score > 102 && (bm.Score - 102) % 10 == 0, "score " + bm.Score);
        Assert.Contains(bm.c1, Scenes.Lanes);
    }

    /// <summary>
    /// The car and its flags are reached by field name through reflection (car{n}, CarOverLap{n},
    /// CheckForMoveCar{n}, c{n}), so renaming those public fields breaks this test.
    /// </summary>
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    [InlineData(10)]
    public void G10_LaneChanges(int car)
    {
        RoadMove rm = Play.Riding();
        BikeMove bm = rm.BM;
        var o = (GameObject)typeof(RoadMove).GetField("car" + car).GetValue(rm);
        // Marks the car as overlapping and set to move, gives it target lane 2.5, puts it at x 7.5
        // thirty units ahead, and runs one frame.
        void ComeNear()
        {
            typeof(IgnoreCarCollision).GetField("CarOverLap" + car).SetValue(o.GetComponent<IgnoreCarCollision>(), true);
            typeof(BikeMove).GetField("CheckForMoveCar" + car).SetValue(bm, 1);
            typeof(BikeMove).GetField("c" + car).SetValue(bm, 2.5f);
            o.transform.position = new Vector3(7.5f, 0, bm.transform.position.z + 30);
            Play.Run("frames 1");
        }
        Renderer left = bm.Left_side_light[car - 1], right = bm.Right_side_light[car - 1];
        ComeNear();
        Assert.Equal(7.5f, o.transform.position.x);
        // Early in the ride the same setup leaves the car at 7.5. After another 56.1 s of riding
        // it takes a 0.1 step toward its target lane in one frame, and the left indicator lights
        // up while the right one stays off.
        Play.Run("seconds 56.1");
        ComeNear();
        Assert.Equal(7.4f, o.transform.position.x, 4);
        Assert.Same(bm.lighting, left.material);
        // Halo has no public type, so it is looked up by type name.
        Assert.True(((Behaviour)left.GetComponent("Halo")).enabled);
        Assert.Same(bm.lighting_off, right.material);
        // Once the car is 90 ahead, the left indicator must go dark again.
        o.transform.position = new Vector3(7.4f, 0, bm.transform.position.z + 90);
        Play.Run("frames 1");
        Assert.Same(bm.lighting_off, left.material);
        Assert.False(((Behaviour)left.GetComponent("Halo")).enabled);
    }

    /// <summary>
    /// Ten held frames score 10, which beats the stored high score of 9, so the crash must store 10
    /// locally and report 10 to the board.
    /// </summary>
    [Fact]
    public void G11_Crash()
    {
        RoadMove rm = Play.Riding("HighScore 9");
        BikeMove bm = rm.BM;
        Play.Run("press", "frames 10", "hit Destroy");
        Assert.True(bm.crash);
        // The collider size is compared as formatted text, matching how the test reads the vector.
        Assert.Equal(new Vector3(13, 1, 75).ToString(), rm.BottomColliderObject.GetComponent<BoxCollider>().size.ToString());
        Assert.False(rm.cameraBtn.gameObject.activeSelf || rm.PauseBtn.activeSelf);
        Assert.Equal(10, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(10, Play.Best("YOUR_LEADERBOARD_ID"));
        Assert.True(bm.audiosource_bike_crash.isPlaying && bm.ManDeathAudioSource.isPlaying);
        Assert.All(bm.GetComponents<Collider>(), c => Assert.False(c.enabled || c.isTrigger));
        // The first frame after the crash sets road speed 45 and car speed −18 and makes the bike
        // and hips rigidbodies non-kinematic. Three frames later the road stops and the cars run
        // at −25.
        Play.Run("frames 1");
        Assert.Equal(45, rm.RoadSpeed);
        Assert.Equal(-18, rm.CarSpeed);
        Assert.False(rm.allBikeBody[0].GetComponent<Rigidbody>().isKinematic);
        Assert.False(bm.hips.GetComponent<Rigidbody>().isKinematic);
        Play.Run("frames 3");
        Assert.Equal(0, rm.RoadSpeed);
        Assert.Equal(-25, rm.CarSpeed);
        // The interstitial must not show in the first 2.98 s after the crash but must show by 3.08
        // s. Only after that do the HUD hide and the game-over panel appear.
        Assert.DoesNotContain("interstitial", Play.Out("seconds 2.9"));
        Assert.Contains("interstitial 1", Play.Out("seconds 0.1"));
        Assert.False(rm.SpeedoMeter.activeSelf || rm.Score.gameObject.activeSelf);
        Assert.True(bm.GameOverPanel.activeSelf);
        Assert.Equal("10", bm.YourScorenum.text);
        Assert.Equal("10", bm.HighScoreNUm.text);
    }

    /// <summary>
    /// Of the names tried, only these four must set crash and add the bottom BoxCollider; hitting a
    /// car must do neither.
    /// </summary>
    [Theory]
    [InlineData("Destroy", true)]
    [InlineData("Walking", true)]
    [InlineData("BridgePart", true)]
    [InlineData("Divider", true)]
    [InlineData("Car3", false)]
    public void OnlyTheFourHazardsCrash(string name, bool crash)
    {
        RoadMove rm = Play.Riding();
        Play.Run("hit " + name);
        Assert.Equal(crash, rm.BM.crash);
        Assert.Equal(crash, rm.BottomColliderObject.GetComponent<BoxCollider>() != null);
    }

    /// <summary>
    /// The shown value is the largest of the local, board and run scores. The stored value changes
    /// only when the run beats the local score. The board ends at the shown value. For example,
    /// local 120, board 150 and score 0 show 150, keep 120 stored and leave 150 on the board.
    /// </summary>
    [Theory]
    [InlineData(120, 150, 0, 150, 120, 150)]
    [InlineData(200, 150, 0, 200, 200, 200)]
    [InlineData(200, 150, 300, 300, 300, 300)]
    public void CrashReconcilesTheHighScore(int local, int board, int score, int shown, int stored, int reported)
    {
        Play.Start(1080, 1920, "HighScore " + local);
        // The score is placed on the board before the game starts, so the game finds it when it
        // reads the board.
        Play.OnBoard("YOUR_LEADERBOARD_ID", board);
        Play.Run("frames 1", "tap Home.Play", "frames 6");
        BikeMove bm = Program.Find<BikeMove>();
        bm.Score = score;
        Play.Run("hit Walking", "seconds 3");
        Assert.Equal(shown.ToString(), bm.HighScoreNUm.text);
        Assert.Equal(stored, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(reported, Play.Best("YOUR_LEADERBOARD_ID"));
    }

    /// <summary>
    /// Retry stores Restart 1 and swaps the game-over panel for the loader, which draws the full
    /// bar 1080 × 0.25 = 270 wide. Two frames later a new RoadMove exists.
    /// </summary>
    [Fact]
    public void G12_RetryAndMainMenu()
    {
        RoadMove rm = Play.Riding();
        Play.Run("hit Divider", "seconds 3", "tap BikeMove.RetryGame", "frames 2");
        Assert.Equal(1, PlayerPrefs.GetInt("Restart"));
        Assert.False(rm.BM.GameOverPanel.activeSelf);
        Assert.True(rm.BM.LoaderPanel.activeSelf);
        Assert.Contains(Host.drawn, d => d.texture == rm.BM.fullProgressBar && d.rect.width == 1080 * 0.25f);
        Play.Run("frames 2");
        RoadMove again = Program.Find<RoadMove>();
        Assert.NotSame(rm, again);
        Play.Run("frames 1", "tap BikeMove.MainMenu");
        Assert.Equal(1, PlayerPrefs.GetInt("GameCenter_Login"));
        // The default of 1 makes the check fail if Restart was never written, so MainMenu must
        // store 0 explicitly.
        Assert.Equal(0, PlayerPrefs.GetInt("Restart", 1));
        Play.Run("frames 4");
        Assert.NotNull(Program.Find<Home>());
    }

    /// <summary>
    /// Pausing during the countdown must freeze time, hide the countdown and ready text and stop
    /// the countdown audio. Resuming must restore each of these.
    /// </summary>
    [Fact]
    public void G13_PauseResume()
    {
        RoadMove rm = Play.Ride();
        Play.Run("tap RoadMove.Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.False(rm.playf);
        Assert.True(rm.PausePanel.activeSelf);
        Assert.False(rm.countdownnum.gameObject.activeSelf || rm.GetRedyText.gameObject.activeSelf);
        Assert.False(rm.CountDown_AudioSource.isPlaying);
        Play.Run("tap RoadMove.Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(rm.PausePanel.activeSelf);
        Assert.True(rm.countdownnum.gameObject.activeSelf);
        Assert.True(rm.CountDown_AudioSource.isPlaying);
        Assert.True(rm.audioSource_Bike_sound_cont.isPlaying);
    }

    [Fact]
    public void G14_RideSettings()
    {
        RoadMove rm = Play.Riding();
        Play.Settings("RoadMove", rm.SettingPanel, rm.SoundBtn, rm.MusicBtn, rm.audioSource);
    }

    /// <summary>
    /// Status 1 enables Rate and More. The store page must open after a delay between 0.34 and 0.38
    /// s. More must send one request through the local proxy, open the stored link and advance the
    /// index from 0 to 1.
    /// </summary>
    [Fact]
    public void G15_RateAndMoreApps()
    {
        Play.Riding("Status 1", "MoreAppLink0 https://apps.example/0", "more_applinks_len 2");
        Play.Run("tap RoadMove.Pause", "tap RoadMove.Rate");
        Assert.Equal("", Play.Out("seconds 0.34"));
        Assert.Contains("open url: market://details?id=" + Application.identifier, Play.Out("seconds 0.04"));
        // Setting http_proxy sends the request to the loopback listener, and disposing the proxy
        // restores the old value when the test ends.
        using var proxy = new LocalProxy();
        Assert.Contains("open url: https://apps.example/0", Play.Out("tap RoadMove.More", "frames 1"));
        Assert.Equal(1, proxy.Requests);
        Assert.Equal(1, PlayerPrefs.GetInt("index"));
    }

    /// <summary>
    /// With length 2, index 1 goes back to 0. With length 0 it moves on to 2.
    /// </summary>
    [Theory]
    [InlineData(1, 2, 0)]
    [InlineData(1, 0, 2)]
    public void MoreAppsIndexWrapsAtTheListLength(int index, int length, int next)
    {
        Play.Riding("Status 1", "index " + index, "more_applinks_len " + length);
        using var proxy = new LocalProxy();
        Play.Run("tap RoadMove.More", "frames 1");
        Assert.Equal(next, PlayerPrefs.GetInt("index"));
    }

    /// <summary>
    /// Status is left at its cleared value, so More must neither open a link nor send a request.
    /// </summary>
    [Fact]
    public void MoreWithStatusZeroOpensNothing()
    {
        Play.Riding("MoreAppLink0 https://apps.example/0");
        using var proxy = new LocalProxy();
        Assert.DoesNotContain("open url", Play.Out("tap RoadMove.More", "frames 1"));
        Assert.Equal(0, proxy.Requests);
    }

    /// <summary>
    /// The first back press shows the quit hint and the second quits. The quit panel's No closes
    /// the panel and Yes quits.
    /// </summary>
    [Fact]
    public void G16_Quit()
    {
        RoadMove rm = Play.Riding();
        Play.Run("key escape");
        Assert.True(rm.QuitTExt.activeSelf);
        Assert.Contains("quit", Play.Out("key escape"));
        rm = Play.Riding();
        Play.Run("tap RoadMove.Quit_Panel_Show");
        Assert.True(rm.Quit_Panel.activeSelf);
        Play.Run("tap RoadMove.Quit_No");
        Assert.False(rm.Quit_Panel.activeSelf);
        Assert.Contains("quit", Play.Out("tap RoadMove.QUit_YEs"));
    }

    /// <summary>
    /// While paused, both back presses must print nothing and the hint must stay hidden.
    /// </summary>
    [Fact]
    public void BackKeyWhilePausedIsIgnored()
    {
        RoadMove rm = Play.Riding();
        Play.Run("tap RoadMove.Pause");
        Assert.Equal("", Play.Out("key escape", "key escape"));
        Assert.False(rm.QuitTExt.activeSelf);
    }

    /// <summary>
    /// Next copies the current body's 30° yaw onto the next body. Two Previos taps from index 1
    /// wrap round 1 → 0 → 2. Play restores the ride view and restarts the countdown at 03.
    /// </summary>
    [Fact]
    public void G17_Showroom()
    {
        RoadMove rm = Play.Riding();
        Play.Run("tap RoadMove.selectMoto");
        Assert.True(rm.ShowRoom.activeSelf && rm.Camera2.gameObject.activeSelf && rm.SelectMotoPanel.activeSelf);
        Assert.False(rm.Camera1.gameObject.activeSelf || rm.SpeedoMeter.activeSelf || rm.BM.transform.GetChild(0).gameObject.activeSelf);
        rm.allBikeBody[0].transform.rotation = Quaternion.Euler(0, 30, 0);
        Play.Run("tap RoadMove.Next");
        Assert.Equal(1, rm.BikeBodyIndex);
        Assert.True(rm.allBikeBody[1].activeSelf);
        Assert.Equal(30, rm.allBikeBody[1].transform.eulerAngles.y, 3);
        Play.Run("tap RoadMove.Previos", "tap RoadMove.Previos");
        Assert.Equal(2, rm.BikeBodyIndex);
        Play.Run("tap RoadMove.Play", "frames 1");
        Assert.False(rm.ShowRoom.activeSelf || rm.Camera2.gameObject.activeSelf);
        Assert.True(rm.Camera1.gameObject.activeSelf && rm.SpeedoMeter.activeSelf && rm.BM.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(rm.showCountdown);
        Assert.Equal("03", rm.countdownnum.text);
    }

    /// <summary>
    /// Without the login pref, the leaderboard button prints the board with the reported 700. With
    /// GameCenter_Login 1 it prints nothing, and after authenticating the board reads 0.
    /// </summary>
    [Fact]
    public void G18_LeaderboardFromRide()
    {
        RoadMove rm = Play.Ride();
        rm.ReportScore(700, "YOUR_LEADERBOARD_ID");
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: best 700", Play.Out("tap RoadMove.ShowLeaderBoard"));
        rm = Play.Ride("GameCenter_Login 1");
        rm.ReportScore(700, "YOUR_LEADERBOARD_ID");
        Assert.Equal("", Play.Out("tap RoadMove.ShowLeaderBoard"));
        Social.localUser.Authenticate(_ => { });
        Assert.Equal(0, Play.Best("YOUR_LEADERBOARD_ID"));
    }

    /// <summary>
    /// While the camera toggle is on, holding the throttle changes neither speed nor score. Once it
    /// is off, both rise again.
    /// </summary>
    [Fact]
    public void G19_CameraButton()
    {
        RoadMove rm = Play.Riding();
        float speed = rm.RoadSpeed;
        int score = rm.BM.Score;
        Play.Run("tap RoadMove.cam true", "press", "frames 5");
        Assert.Equal(speed, rm.RoadSpeed);
        Assert.Equal(score, rm.BM.Score);
        Play.Run("tap RoadMove.cam false", "frames 1");
        Assert.True(rm.RoadSpeed > speed);
        Assert.True(rm.BM.Score > score);
    }
}
