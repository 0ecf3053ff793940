/*
 * Checks player-facing behaviour through the GameTest harness: sound effects and music with their
 * mute switches, saved outfits, the tutorial, the click expression, the day check and rotating
 * objects. Each test builds the scene with Start(), drives it with Press, Tap and Wait, and reads
 * results from printed lines, text fields and scene objects. Calling Start() again mid-test acts
 * as a restart, which is how the tests check that mute settings, saved outfits and tutorial
 * completion persist.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void SoundEffectsPlayByNameAndTheirMuteIsKept()
    {
        Start();
        // The bare Printed() call discards startup output, so the assertions below see only what
        // the following calls print.
        Printed();
        AudioControl se = Scene.Get<AudioControl>();
        // The pan argument shows in the printed line; in the next call pan is omitted, and the
        // expected text ends right after the volume.
        se.PlayAudio("Crit", 0.5f, -1);
        Assert.Contains("♪ SE: Crit volume 0.5 pan -1", Printed());
        se.PlayAudio("t01", 0.5f);
        Assert.Contains("♪ SE: t01 volume 0.5\n", Printed());
        // An unknown name prints a not-found message and no ♪ line at all.
        se.PlayAudio("nothing");
        string printed = Printed();
        Assert.Contains("找不到音效：nothing", printed);
        Assert.DoesNotContain("♪", printed);

        // Neither the muted call nor the one after the restart may print, so the mute survives
        // Start().
        Scene.Press("SoundOff");
        se.PlayAudio("Crit");
        Start();
        Scene.Get<AudioControl>().PlayAudio("Crit");
        Assert.DoesNotContain("♪", Printed());
        Scene.Press("SoundOn");
        Scene.Get<AudioControl>().PlayAudio("Crit");
        // With default arguments the line ends straight after the name, with no volume or pan
        // part.
        Assert.Contains("♪ SE: Crit\n", Printed());
    }

    [Fact]
    public void MusicFadesToTheNamedTrackAndResetPicksItBySceneName()
    {
        Start();
        Printed();
        BGMControl bgm = Scene.Get<BGMControl>();
        bgm.SetBGM("BGM_05");
        // The change is not printed after 0.4 s but is after 0.8 s in total, so the new track is
        // announced partway through the fade.
        Scene.Wait(0.4f);
        Assert.DoesNotContain("♪", Printed());
        Scene.Wait(0.4f);
        Assert.Contains("♪ BGM: BGM_05", Printed());
        // ResetBGM chooses by Host.SceneName: the default scene gives BGM_02 and "Work" gives
        // BGM_05.
        bgm.ResetBGM();
        Scene.Wait(1.2f);
        Assert.Contains("♪ BGM: BGM_02", Printed());
        Host.SceneName = "Work";
        bgm.ResetBGM();
        Scene.Wait(1.2f);
        Assert.Contains("♪ BGM: BGM_05", Printed());
        bgm.SetBGM("nothing");
        Assert.Contains("找不到背景音樂：nothing", Printed());

        // Music mute is also kept across a restart.
        Scene.Press("MusicOff");
        Start();
        Scene.Get<BGMControl>().SetBGM("BGM_02");
        Scene.Wait(1.2f);
        Assert.DoesNotContain("♪", Printed());
    }

    [Fact]
    public void SavedOutfitsComeFirstSurviveARestartAndApplyOrGoAfterAConfirmation()
    {
        Start();
        Scene.Press("OpenSave");
        // The first Save stores the default outfit; the second stores slot 3 set to 1 and must
        // appear at index 0, ahead of the older save.
        Scene.Press("Save");
        PlayerSkinControl player = Scene.Get<PlayerSkinControl>();
        SaveData worn = player.ChangeToData();
        worn.Skin_List[3] = 1;
        player.SetCurSkin(worn);
        Printed();
        Scene.Press("Save");
        Assert.Contains("♪ SE: 更衣", Printed());
        Assert.Equal("skin_3_1", Scene.Get<SavePage>().SaveDateObj_List[0].Skin_Arr[3].sprite.name);
        Scene.Wait(0.5f);
        // The ad is printed only after the 0.5 s wait.
        Assert.Contains("[Yomob] ad shown: yomob_interstitial", Printed());

        Start();
        SaveDataObj look = Scene.Get<PlayerSkinControl>().GetComponent<SaveDataObj>();
        // After a restart the worn look is back to default (slot 3 hidden, slot 11 "underwear"),
        // while the saves remain.
        Assert.False(look.Skin_Arr[3].gameObject.activeSelf);
        Assert.Equal("underwear", look.Skin_Arr[11].sprite.name);
        Scene.Press("OpenSave");
        Scene.Press("Apply");
        // Apply only asks; the page stays open until Yes.
        Assert.True(Live("SavePage"));
        Scene.Press("Yes");
        Assert.False(Live("SavePage"));
        Assert.Equal("skin_3_1", look.Skin_Arr[3].sprite.name);
        Assert.True(look.Skin_Arr[3].gameObject.activeSelf);

        Scene.Press("OpenSave");
        Scene.Press("Remove");
        Scene.Press("No");
        // No keeps both saves; Yes then removes the newest, leaving the default one, whose slot 3
        // is -1.
        Assert.Equal(2, Scene.Get<SaveDataControl>().SaveData_List.Count);
        Scene.Press("Remove");
        Scene.Press("Yes");
        Start();
        Assert.Equal(-1, Assert.Single(Scene.Get<SaveDataControl>().SaveData_List).Skin_List[3]);
    }

    [Fact]
    public void TheTutorialStepsByTapsAndLocksTheBoxUntilItEnds()
    {
        Start(tutorialOver: false);
        Scene.Tap(1, 1);
        Assert.Equal("欢迎！\n点击宝箱，把它打开。", TextOf("TutorialText"));
        Assert.Equal("50/50", TextOf("HP"));
        // A tap with no time passed leaves the text unchanged; only after the 0.5 s wait does a
        // tap advance.
        Scene.Tap(1, 1);
        Assert.StartsWith("欢迎", TextOf("TutorialText"));
        Scene.Wait(0.5f);
        Scene.Tap(1, 1);
        Assert.StartsWith("宝箱里有新衣服", TextOf("TutorialText"));
        Scene.Wait(0.6f);
        // This step ignores taps and advances only through the TutorialGo button.
        Scene.Tap(1, 1);
        Assert.StartsWith("宝箱里有新衣服", TextOf("TutorialText"));
        Assert.True(Scene.Press("TutorialGo"));
        Assert.Equal("开始收集吧！", TextOf("TutorialText"));
        Scene.Wait(0.6f);
        Scene.Tap(1, 1);
        Assert.False(Live("Tutorial"));
        Assert.Equal("50/50", TextOf("HP"));
        // HP stays 50/50 through the tutorial; only the tap after it ends takes 1.
        Scene.Tap(1, 1);
        Assert.Equal("49/50", TextOf("HP"));

        // Finishing once is remembered, so the tutorial is not shown again even when the test
        // starts with tutorialOver false.
        Start(tutorialOver: false);
        Assert.False(Live("Tutorial"));
    }

    [Fact]
    public void EveryFifthClickOnThePlayerShowsAnExpression()
    {
        Start();
        Printed();
        for (int i = 0; i < 4; i++) Scene.Press("Player");
        Assert.False(Live("Expression"));
        Scene.Press("Player");
        string face = Scene.Find("Expression").GetComponent<SpriteRenderer>().sprite.name;
        Assert.True(Live("Expression"));
        Assert.Matches("^t0[1-4]$", face);
        // The expression sprite and the sound played share a name.
        Assert.Contains("♪ SE: " + face, Printed());
        Scene.Wait(1.1f);
        Assert.False(Live("Expression"));
    }

    [Fact]
    public void IsNextDayIsTrueOnlyAfterTheSavedDay()
    {
        Start();
        Time_Test clock = Scene.Get<Time_Test>();
        Assert.True(clock.IsNextDay());
        clock.SaveTimeData();
        Assert.False(clock.IsNextDay());
        DateTime yesterday = DateTime.Now.AddDays(-1);
        PlayerPrefs.SetInt("Year", yesterday.Year);
        PlayerPrefs.SetInt("Month", yesterday.Month);
        PlayerPrefs.SetInt("Day", yesterday.Day);
        Assert.True(clock.IsNextDay());
    }

    [Fact]
    public void RotatorsTurnEachFrame()
    {
        Start();
        Transform spinner = Scene.Find("Spinner").transform;
        Transform rotator = Scene.Find("Rotator").transform;
        float z = spinner.rotation.eulerAngles.z;
        float y = rotator.rotation.eulerAngles.y;
        Scene.Wait(1);
        // After one second the spinner has turned −75° about z and the rotator +5° about y,
        // compared to 3 decimal places.
        Assert.Equal(z - 75, spinner.rotation.eulerAngles.z, 3);
        Assert.Equal(y + 5, rotator.rotation.eulerAngles.y, 3);
    }
}
