/*
 * Taps the box and checks its HP text, slider, damage numbers, effects and sound lines, the
 * opening at zero HP, collection progress and potion buffs. Start called a second time restarts on
 * the same PlayerPrefs file, so a value checked after it must have been saved.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoxTests : GameTest
{
    /// <summary>
    /// Three taps of 1 damage leave 47 of 50, and the restart shows 47/50. The two tap points play
    /// different sounds. The third tap, after the effects have ended, reuses the two pooled
    /// objects, so each list still has 2 entries.
    /// </summary>
    [Fact]
    public void TapsDamageTheBoxAndItsHpIsKeptAcrossARestart()
    {
        Start();
        Scene.Tap(1, 1);
        BoxControl box = Scene.Get<BoxControl>();
        Assert.Equal("49/50", TextOf("HP"));
        // The slider shows HP over maximum: 49/50 = 0.98, compared to 3 decimals.
        Assert.Equal(0.98f, box.HP_Slider.value, 3);
        Assert.Equal("Hit", box.Anim.LastTrigger);
        Assert.True(Live("ClickEffect"));
        Text number = Scene.Get<DemageDisplayControl>().Display_List[0].GetComponent<Text>();
        Assert.True(number.gameObject.activeSelf);
        Assert.Equal("1", number.text);
        Assert.False(number.GetComponent<Image>().enabled);
        Assert.Contains("♪ SE: 點擊1", Printed());

        Scene.Tap(0, -1);
        Assert.Contains("♪ SE: 點擊2", Printed());
        Scene.Wait(1);
        Assert.False(Live("ClickEffect") || Live("Damage"));
        Scene.Tap(1, 1);
        Assert.Equal(2, Scene.Get<DemageDisplayControl>().Display_List.Count);
        Assert.Equal(2, Scene.Get<ClickEffectControl>().Effect_List.Count);

        Start();
        Assert.Equal("47/50", TextOf("HP"));
    }

    /// <summary>
    /// All pieces but (5,1) and (6,0) are added, giving 43/45 after the restart. Fifty taps of 1
    /// take 50 HP to 0, and a tap while open leaves 0/50. Each opening gives one of the two missing
    /// pieces, never the same one twice.
    /// </summary>
    [Fact]
    public void TheBoxOpensAtZeroHpWithAPieceNotYetCollected()
    {
        Start();
        ImageLibrary library = Scene.Get<ImageLibrary>();
        for (int t = 0; t < MainScene.SkinTypes; t++)
        {
            foreach (int i in library.All_SkinData_List[t].Over_Library)
            {
                if (!(t == 5 && i == 1) && !(t == 6 && i == 0)) Scene.Get<LocalData>().AddSkin(t, i);
            }
        }
        Start();
        Assert.Equal("43/45", TextOf("ProgressText"));

        TapBox(50);
        string first = Scene.Get<ItemIcon>().GetComponent<Image>().sprite.name;
        Assert.Contains(first, new[] { "icon_5_1", "icon_6_0" });
        Assert.True(Live("GetSkin") && Live("OpenEffect"));
        Assert.False(Live("BuffMark") || Live("HPBar"));
        Assert.Equal("44/45", TextOf("ProgressText"));
        Assert.Contains("♪ SE: open0", Printed());
        Scene.Tap(1, 1);
        Assert.Equal("0/50", TextOf("HP"));

        Assert.True(Scene.Press("GetSkin"));
        Assert.Equal("50/50", TextOf("HP"));
        Assert.False(Live("GetSkin") || Live("ItemIcon") || Live("OpenEffect"));

        TapBox(50);
        string second = Scene.Get<ItemIcon>().GetComponent<Image>().sprite.name;
        Assert.Contains(second, new[] { "icon_5_1", "icon_6_0" });
        Assert.NotEqual(first, second);
        Assert.Equal("45/45", TextOf("ProgressText"));
        Assert.Equal(2, Scene.Get<TempSkinLibraryControl>().TempSkin_List.Count);
        Scene.Press("GetSkin");
        Assert.Equal("當前服裝已經收集完畢，請期待下次改版", TextOf("Info"));
    }

    /// <summary>
    /// Four taps while all is collected play over0, over1, over2 and then over0 again. After the
    /// restart, the box comes up already finished, with the Die trigger and no HP bar.
    /// </summary>
    [Fact]
    public void WithAllCollectedTheBoxStaysInItsFinalState()
    {
        Start();
        Scene.Press("GetAllSkin");
        Assert.Empty(Scene.Get<LocalData>().Type_List);
        TapBox(50);
        Assert.Equal("當前服裝已經收集完畢，請期待下次改版", TextOf("Info"));
        Assert.True(Live("OverLockMask"));
        Assert.False(Live("GetSkin"));
        Printed();
        TapBox(4);
        Assert.Matches("over0(.|\n)*over1(.|\n)*over2(.|\n)*over0", Printed());

        Start();
        Assert.True(Live("OverLockMask"));
        Assert.False(Live("HPBar"));
        Assert.Equal("Die", Scene.Get<BoxControl>().Anim.LastTrigger);
        Scene.Tap(1, 1);
        Assert.Contains("♪ SE: over0", Printed());
        Assert.Equal("45/45", TextOf("ProgressText"));
    }

    [Fact]
    public void TheTestButtonGivesAndShowsOneGivenPiece()
    {
        Start();
        Scene.Press("GetSkinTest");
        Assert.Equal("icon_3_1", Scene.Get<ItemIcon>().GetComponent<Image>().sprite.name);
        Assert.True(Live("ItemIcon"));
        Start();
        Assert.Equal("1/45", TextOf("ProgressText"));
    }

    /// <summary>
    /// With the potion, each tap does 3 damage, so one tap leaves 47/50. Fifteen more taps leave 2,
    /// and the sixteenth opens the box with the buff mark live. After the 20 s buff ends, a tap
    /// does 1 again. The used potion stays spent across the restart.
    /// </summary>
    [Fact]
    public void APotionTriplesTheDamageFor20Seconds()
    {
        Start();
        Assert.False(CanPress("Potion"));
        Scene.Get<BuffItemControl>().AddBuffItem(2);
        Scene.Press("Potion");
        Scene.Press("No");
        Assert.False(Live("Dialog"));
        Assert.Equal("2", TextOf("PotionCount"));

        Scene.Press("Potion");
        Scene.Press("Yes");
        Assert.Equal("1", TextOf("PotionCount"));
        Assert.False(CanPress("Potion"));
        Assert.True(Live("PotionTimer"));
        Scene.Tap(1, 1);
        Assert.Equal("47/50", TextOf("HP"));
        Assert.Contains("♪ SE: Crit", Printed());
        Assert.True(Scene.Get<DemageDisplayControl>().Display_List[0].GetComponent<Image>().enabled);
        TapBox(16);
        Assert.True(Live("BuffMark"));

        Scene.Press("GetSkin");
        Scene.Wait(20);
        Assert.False(Live("PotionTimer"));
        Assert.True(CanPress("Potion"));
        Scene.Tap(1, 1);
        Assert.Equal("49/50", TextOf("HP"));
        Start();
        Assert.Equal("1", TextOf("PotionCount"));
    }

    [Fact]
    public void TheBoxHpTableIsReadFromItsDataFile()
    {
        Start();
        // The data file must hold one row, level 1 with 50 health, the maximum behind every 50/50
        // above.
        BoxHPData row = Assert.Single(Scene.Get<BoxDataControl>().BoxData_List);
        Assert.Equal((1, 50), (row.level, row.health));
    }
}
