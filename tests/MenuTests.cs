/*
 * Tests the menu scripts. Each test builds only the objects a script reads, runs a frame so that
 * Start runs, and then calls button methods directly. Checks read PlayerPrefs, the active scene
 * name, AudioSource volumes, the last BannerView and the pause objects. PlayerPrefs live in a
 * static dictionary, so values survive SceneManager.LoadScene within a test.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

/// <summary>
/// The menu's jobs: saved volume and progress, continue, level select, scene buttons, the banner
/// and pause with credits.
/// </summary>
public class MenuTests : SceneTest
{
    /// <summary>
    /// The out parameters return the camera, slider and level-select button that the assertions
    /// read.
    /// </summary>
    private static StageControl Menu(out GameObject camera, out GameObject slider, out Button levelSelect)
    {
        camera = MainCamera();
        slider = Make("Volume");
        slider.AddComponent<Slider>();
        levelSelect = Make("Level select").AddComponent<Button>();
        levelSelect.interactable = false;
        StageControl menu = Make("Menu").AddComponent<StageControl>();
        menu.volumeSlider = slider;
        menu.levelsButton = levelSelect.gameObject;
        return menu;
    }

    [Fact]
    public void StartRestoresVolumeAndUnlocksLevelSelectAtStageThree()
    {
        Menu(out GameObject camera, out GameObject slider, out Button levelSelect);
        // With no saved volume, Start is expected to save 0.25 and apply it to both the slider and
        // the camera. A saved stage of 2 keeps level select locked.
        PlayerPrefs.SetInt("stage", 2);
        EngineLoop.Frame();
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("volume"));
        Assert.Equal(0.25f, slider.GetComponent<Slider>().value);
        Assert.Equal(0.25f, camera.GetComponent<AudioSource>().volume);
        Assert.False(levelSelect.interactable);

        // Reloading drops the first scene's objects but keeps PlayerPrefs, so the 0.25 is
        // overwritten with 0.4 before the second Start.
        SceneManager.LoadScene("Menu");
        Menu(out camera, out slider, out levelSelect);
        PlayerPrefs.SetFloat("volume", 0.4f);
        PlayerPrefs.SetInt("stage", 3);
        EngineLoop.Frame();
        Assert.Equal(0.4f, slider.GetComponent<Slider>().value);
        Assert.Equal(0.4f, camera.GetComponent<AudioSource>().volume);
        Assert.True(levelSelect.interactable);
    }

    [Theory]
    [InlineData(0, "Stage1")]
    [InlineData(1, "Stage1")]
    [InlineData(2, "Stage2")]
    [InlineData(3, "Stage3")]
    public void ContinueLoadsTheSavedStage(int stage, string scene)
    {
        StageControl menu = Menu(out _, out _, out _);
        PlayerPrefs.SetInt("stage", stage);
        EngineLoop.Frame();
        menu.StartStage();
        Assert.Equal(scene, SceneManager.activeSceneName);
    }

    [Fact]
    public void LevelSelectTogglesTheLevels()
    {
        // The level buttons start inactive, so two presses should show them and then hide them
        // again.
        GameObject levels = Make("Levels");
        GameObject[] buttons = { Make("Level 1"), Make("Level 2") };
        foreach (GameObject button in buttons)
        {
            button.transform.SetParent(levels.transform);
            button.SetActive(false);
        }
        StageControl menu = Menu(out _, out _, out _);
        EngineLoop.Frame();
        menu.LevelsButton();
        Assert.All(buttons, b => Assert.True(b.active));
        menu.LevelsButton();
        Assert.All(buttons, b => Assert.False(b.active));
    }

    [Fact]
    public void ChangeSceneLoadsTheNamedScene()
    {
        // No frame is run, so the scene must change as soon as LoadScene is called.
        Make("Back").AddComponent<ChangeScene>().LoadScene("Menu");
        Assert.Equal("Menu", SceneManager.activeSceneName);
    }

    [Fact]
    public void VolumeCheckKeepsTheRestoredVolumeAndHalvesItForEffects()
    {
        Menu(out GameObject camera, out GameObject slider, out _);
        PlayerPrefs.SetFloat("volume", 0.4f);
        EngineLoop.Frame();
        GameObject effect = Make("Door sound");
        effect.AddComponent<AudioSource>();
        // This VolumeControl starts in the second frame, after the menu has already restored 0.4.
        // Effects are expected to get half of that, 0.2.
        VolumeControl volume = Make("Volume control").AddComponent<VolumeControl>();
        volume.volumeSlider = slider;
        volume.effects = new() { effect };
        EngineLoop.Frame();
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("volume"));
        Assert.Equal(0.4f, camera.GetComponent<AudioSource>().volume);
        Assert.Equal(0.2f, effect.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void BannerShowsUntilRemoved()
    {
        BannerAd ad = Make("Ads").AddComponent<BannerAd>();
        ad.bannerID = "banner";
        ad.position = AdPosition.Top;
        EngineLoop.Frame();
        BannerView banner = BannerView.last;
        Assert.True(banner.loaded && banner.shown);
        Assert.Equal(("banner", AdPosition.Top), (banner.adUnitId, banner.position));
        // Removing the banner destroys it and saves "ads" as 1. After a reload, a new BannerAd is
        // expected to make no new BannerView, so BannerView.last stays the old one.
        ad.Remove();
        Assert.True(banner.destroyed);
        Assert.Equal(1, PlayerPrefs.GetInt("ads"));

        SceneManager.LoadScene("Menu");
        Make("Ads").AddComponent<BannerAd>();
        EngineLoop.Frame();
        Assert.Same(banner, BannerView.last);
    }

    [Fact]
    public void PauseTogglesAndCreditsEndInResume()
    {
        GameObject camera = MainCamera();
        camera.AddComponent<VideoPlayer>();
        PauseScript pause = Make("Pause").AddComponent<PauseScript>();
        pause.UI = Make("UI");
        pause.PauseScreen = Make("Pause screen");
        pause.PauseScreen.SetActive(false);
        pause.mainCam = camera;
        EngineLoop.Frame();
        pause.PauseAndResume();
        // A timeScale of 0 makes Time.deltaTime 0, so bodies stop moving while the game is paused.
        Assert.Equal((0f, false, true), (Time.timeScale, pause.UI.active, pause.PauseScreen.active));
        pause.PauseAndResume();
        Assert.Equal((1f, true, false), (Time.timeScale, pause.UI.active, pause.PauseScreen.active));

        // The game is paused again before Credits. VideoPlayer.Play raises loopPointReached at
        // once, and the state afterwards is expected to be the resumed one.
        pause.PauseAndResume();
        EngineLoop.Frame();
        pause.Credits();
        Assert.Equal((1f, true, false), (Time.timeScale, pause.UI.active, pause.PauseScreen.active));
    }
}
