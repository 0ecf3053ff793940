/*
 * Builds every game object through a ladder of helpers: Obj makes and parents an object, Add puts
 * one component on a new object, and Label, Img, Btn and Ad each add one field or listener on top
 * of that. Build then links the components by assigning their fields directly, so most scripts
 * hold references instead of searching for each other. Get, Find, Tap, Press and Wait hold no
 * state of their own; they all read and drive the static Host, its object list and its clock.
 */
using System;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.Examples;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.U2D;
using UnityEngine.UI;

/// <summary>
/// The game's one scene, "Main", built as the Unity scene would hold it: every component placed, its
/// public fields set, prefabs as inactive templates and buttons wired to the methods that they serve.
/// It also drives the scene as the host does: frames, taps and button presses. The start and the tests
/// both use it.
/// </summary>
public class MainScene
{
    /// <summary>
    /// Build makes this many SkinData entries, and Layers makes this many images, so a layer's
    /// position is its skin type.
    /// </summary>
    public const int SkinTypes = 18;

    /// <summary>
    /// Starts the game anew (PlayerPrefs read from their file) and builds the scene; the frames begin
    /// with the first Tap, Press or Wait.
    /// </summary>
    public MainScene()
    {
        // The host is set to the new scene before Build runs, so every object that Build creates
        // is made after that.
        Host.NewScene("Main");
        Build();
    }

    /// <summary>The first component of type T, on an active object or not.</summary>
    public T Get<T>() where T : Component
    {
        // Walks Host.Objects in order and returns the first match, including inactive templates
        // such as Dialog or Outfit; if several objects hold a T, the earliest one created wins,
        // and the result is null when none does.
        return Host.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public GameObject Find(string name)
    {
        // Matches the exact name and returns the first object found, active or not, or null when
        // no object has that name.
        return Host.Objects.Find(o => o.name == name);
    }

    public void Tap(float x, float y)
    {
        Host.Tap(x, y);
    }

    /// <summary>
    /// Clicks the n-th active, interactable button of that name, then runs one frame; false when there is
    /// no such button.
    /// </summary>
    public bool Press(string name, int n = 1)
    {
        // n counts from 1; ElementAtOrDefault gives null for an n past the end and also for an n
        // of 0 or less, so those cases return false too.
        Button _Btn = Host.Objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<Button>())
            .Where(b => b != null && b.interactable).ElementAtOrDefault(n - 1);
        if (_Btn == null) return false;
        _Btn.onClick.Invoke();
        // One frame runs after the click, so whatever the listener changed is already applied when
        // the caller looks.
        Host.Frame();
        return true;
    }

    /// <summary>Lets that much game time pass, one frame at least.</summary>
    public void Wait(float seconds)
    {
        // The frame count is seconds divided by the frame time, rounded, and at least 1: with a
        // frame time of 0.02, Wait(0.05) gives 2.5, which Math.Round takes to 2 by rounding to
        // even, and Wait(0) still runs 1 frame.
        for (int i = 0; i < Math.Max(1, Math.Round(seconds / Host.FrameTime)); i++) Host.Frame();
    }

    static Sprite Art(string name)
    {
        // A sprite here is only a name, and Program prints sprite names, so the names given in
        // Build are what shows on screen.
        return new Sprite { name = name };
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject _Obj = new GameObject(name);
        _Obj.transform.SetParent(parent?.transform);
        // An inactive object still stays in Host.Objects, which is how Build keeps prefabs and
        // hidden panels as templates.
        _Obj.SetActive(active);
        return _Obj;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent = null, bool active = true)
    {
        return Add<Text>(name, parent, active);
    }

    static Image Img(string name, Sprite sprite, GameObject parent = null, bool active = true)
    {
        Image _Img = Add<Image>(name, parent, active);
        _Img.sprite = sprite;
        return _Img;
    }

    static Button Btn(string name, UnityAction click, GameObject parent = null, bool active = true)
    {
        Button _Btn = Add<Button>(name, parent, active);
        // A null click adds no listener; Yes and No are built this way because SysDialog wires
        // them each time it opens.
        if (click != null) _Btn.onClick.AddListener(click);
        return _Btn;
    }

    /// <summary>An ad provider with its ad id.</summary>
    static T Ad<T>(string name, string adId) where T : AdsClass, new()
    {
        T _Ad = Add<T>(name);
        _Ad.Android_AdId = adId;
        return _Ad;
    }

    /// <summary>One layer image a skin type.</summary>
    static Image[] Layers(GameObject parent)
    {
        // Layer i is named "Layer" + i and starts with no sprite; PlayerSkinControl and
        // SaveDataObj reach it by skin type.
        return Enumerable.Range(0, SkinTypes).Select(i => Img("Layer" + i, null, parent)).ToArray();
    }

    static void Build()
    {
        // LocalData's Awake looks up ImageLibrary with FindObjectOfType and reads its skin list,
        // so the library below must exist and be filled by the time Awake runs.
        Add<LocalData>("LocalData");
        ImageLibrary _Library = Add<ImageLibrary>("ImageLibrary");
        for (int t = 0; t < SkinTypes; t++)
        {
            SkinData _Skin = new SkinData();
            // Even types get 2 pieces and odd types get 3: for t = 5 that is indexes 0, 1 and 2,
            // with icon_5_0 to icon_5_2 and skin_5_0 to skin_5_2. Over 18 types that makes 9×2 +
            // 9×3 = 45 pieces, and each index equals its position in both sprite lists, as
            // GetSkinIcon requires.
            for (int i = 0; i < 2 + t % 2; i++)
            {
                _Skin.Over_Library.Add(i);
                _Skin.Icon_List.Add(Art("icon_" + t + "_" + i));
                _Skin.Img_List.Add(Art("skin_" + t + "_" + i));
            }
            _Library.All_SkinData_List.Add(_Skin);
        }
        _Library.underwear = Art("underwear");
        _Library.panties = Art("panties");
        Add<TextMesh>("TT");

        // Sound
        GameObject _SE = Obj("SE");
        _SE.AddComponent<AudioSource>();
        AudioControl _Audio = _SE.AddComponent<AudioControl>();
        GameObject _Music = Obj("BGM");
        _Music.AddComponent<AudioSource>();
        BGMControl _BGM = _Music.AddComponent<BGMControl>();
        Btn("SoundOn", () => _Audio.MuteSetting(true));
        Btn("SoundOff", () => _Audio.MuteSetting(false));
        Btn("MusicOn", () => _BGM.MuteSetting(true));
        Btn("MusicOff", () => _BGM.MuteSetting(false));

        // The message box
        SysDialog _Dialog = Add<SysDialog>("Dialog", null, false);
        _Dialog.Info_txt = Label("Info", _Dialog.gameObject);
        _Dialog.Yes_Btn = Btn("Yes", null, _Dialog.gameObject);
        // Each button's label is a Text on the button's own object, so Program prints the label
        // and the button as two lines.
        _Dialog.Yes_txt = _Dialog.Yes_Btn.gameObject.AddComponent<Text>();
        _Dialog.No_Btn = Btn("No", null, _Dialog.gameObject);
        _Dialog.No_txt = _Dialog.No_Btn.gameObject.AddComponent<Text>();

        // Ads
        AdsVideoControl _Video = Add<AdsVideoControl>("AdsVideo");
        YomobVideo _YomobVideo = Ad<YomobVideo>("YomobVideo", "yomob_video");
        UnityVideoManager _UnityVideo = Ad<UnityVideoManager>("UnityVideo", "rewardedVideo");
        // Each control gets its providers in array order, Yomob first, and the app wall gets an
        // empty array.
        _Video.Ads_Arr = new Video_AdClass[] { _YomobVideo, _UnityVideo };
        AdsInterstitialControl _Interstitial = Add<AdsInterstitialControl>("AdsInterstitial");
        YomobInterstitial _YomobInterstitial = Ad<YomobInterstitial>("YomobInterstitial", "yomob_interstitial");
        _Interstitial.Ads_Arr = new Interstitial_AdClass[] { _YomobInterstitial };
        AdsBannerControl _Banner = Add<AdsBannerControl>("AdsBanner");
        YomobBanner _YomobBanner = Ad<YomobBanner>("YomobBanner", "yomob_banner");
        UnityBannerManager _UnityBanner = Ad<UnityBannerManager>("UnityBanner", "banner");
        _Banner.Ads_Arr = new Banner_AdClass[] { _YomobBanner, _UnityBanner };
        AdsAppWallControl _AppWall = Add<AdsAppWallControl>("AdsAppWall");
        _AppWall.Ads_Arr = new AppWall_AdClass[0];
        Add<AdsControl>("AdsControl").AdsControl_Arr = new AdsControlClass[] { _Video, _Interstitial, _Banner, _AppWall };
        YomobManager _Yomob = Add<YomobManager>("YomobManager");
        _Yomob.GameID = "yomob_game";
        // The same three Yomob providers are also placed in the controls' arrays above, so each of
        // them is referenced twice.
        _Yomob.YomobAds_Arr = new AdsClass[] { _YomobVideo, _YomobInterstitial, _YomobBanner };

        // The box
        BoxControl _Box = Add<BoxControl>("Box");
        _Box.Anim = _Box.gameObject.AddComponent<Animator>();
        _Box.HP_txt = Label("HP");
        _Box.HP_Slider = Add<Slider>("HPBar");
        _Box.Sys_Dialog = _Dialog;
        // The take button starts hidden and calls BoxControl.Close when clicked;
        // GetSkinButton.Show turns it on together with its buff mark.
        Button _Take = Btn("GetSkin", _Box.Close, null, false);
        _Box.GetSkin_Button = _Take.gameObject.AddComponent<GetSkinButton>();
        _Box.GetSkin_Button.Buff_Obj = Img("BuffMark", Art("buff_mark"), _Take.gameObject).gameObject;
        _Box.Item_Icon = Img("ItemIcon", null, null, false).gameObject.AddComponent<ItemIcon>();
        _Box.OpenEffect = Img("OpenEffect", Art("open_effect"), null, false).gameObject;
        _Box.OverLockMask = Img("OverLockMask", Art("over_lock_mask"), null, false).gameObject;
        _Box.ClickEffect_Control = Add<ClickEffectControl>("ClickEffects");
        // ClickEffect and Damage are inactive prefabs: the pools Instantiate copies of them, and
        // ClickEffectObj hides each copy after ShowTime so that the pool picks it again.
        GameObject _Effect = Obj("ClickEffect", null, false);
        _Effect.AddComponent<SpriteRenderer>().sprite = Art("click_effect");
        _Effect.AddComponent<ClickEffectObj>();
        _Box.ClickEffect_Control.Effect_Prefab = _Effect;
        GameObject _Number = Obj("Damage", null, false);
        _Number.AddComponent<Text>();
        _Number.AddComponent<Image>().sprite = Art("crit");
        _Number.AddComponent<ClickEffectObj>();
        Add<DemageDisplayControl>("DamageDisplay").Display_Prefab = _Number;
        Add<TempSkinLibraryControl>("TempSkinLibrary");
        Progress _Progress = Add<Progress>("Progress");
        _Progress.Progress_Img = Img("ProgressFill", Art("progress_fill"));
        _Progress.value_txt = Label("ProgressText");
        // The box HP table is read from Data/BoxHPData.json under the program's base directory,
        // and File.ReadAllText throws when that file is absent, so Build needs it to be there.
        Add<BoxDataControl>("BoxData").Json_txt = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "BoxHPData.json")));

        // Potion, auto attack and the bonus character
        BuffItemControl _Buff = Add<BuffItemControl>("BuffItem");
        _Buff.BuffItme_Btn = Btn("Potion", _Buff.ShowDialog);
        _Buff.ItemNum_txt = Label("PotionCount");
        _Buff.BuffTimer_Txt = Label("PotionTimer", null, false);
        _Buff.BuffTimer_Obj = _Buff.BuffTimer_Txt.gameObject;
        _Buff.Sys_Dialog = _Dialog;
        AutoAttack _Auto = Add<AutoAttack>("AutoAttack");
        _Auto.Auto_Btn = Btn("Auto", _Auto.ShowDialog);
        _Auto.Timer_txt = Label("AutoTimer", null, false);
        _Auto.Timer_Obj = _Auto.Timer_txt.gameObject;
        _Auto.Box_Control = _Box;
        _Auto.Sys_Dialog = _Dialog;
        BonusControl _Bonus = Add<BonusControl>("Bonus");
        _Bonus.Sys_Dialog = _Dialog;
        BonusNPCControl _Npc = Add<BonusNPCControl>("Npc");
        _Npc.gameObject.AddComponent<SpriteRenderer>().sprite = Art("bonus_npc");
        _Npc.Auto_Rotate = _Npc.gameObject.AddComponent<AutoRotate>();
        _Npc.Bonus_Control = _Bonus;
        // Bonus and Npc refer to each other, so both links are set only after both objects exist.
        _Bonus.BonusNPC_Control = _Npc;
        _Bonus.Npc = _Npc.gameObject.AddComponent<Button>();

        // The player, its outfit and its expressions
        GameObject _Player = Obj("Player");
        SaveDataObj _Look = _Player.AddComponent<SaveDataObj>();
        // PlayerSkinControl, on this same object, finds this SaveDataObj with GetComponent and
        // draws the outfit through its SetData.
        _Look.enabled = false;
        _Look.Group = _Player.transform;
        _Look.Skin_Arr = Layers(_Player);
        _Look.Cube = Art("cube");
        _Player.AddComponent<PlayerSkinControl>();
        GameObject _Face = Obj("Expression", _Player);
        _Face.AddComponent<SpriteRenderer>();
        PlayerExpressionControl _Expression = _Face.AddComponent<PlayerExpressionControl>();
        // GetSprite looks sprites up by name, so t01 to t04 are the only expression names this
        // atlas can return.
        _Expression.Expression_Atlas = new SpriteAtlas(Art("t01"), Art("t02"), Art("t03"), Art("t04"));
        _Player.AddComponent<Button>().onClick.AddListener(_Expression.OnClick);

        // Saved outfits
        Add<SaveDataControl>("SaveData");
        SavePage _Page = Add<SavePage>("SavePage", null, false);
        _Page.Scroll_Rect = _Page.gameObject.AddComponent<ScrollRect>();
        _Page.Group = Obj("Outfits", _Page.gameObject).transform;
        _Page.Sys_Dialog = _Dialog;
        Btn("Save", _Page.AddData, _Page.gameObject);
        Btn("CloseSave", () => _Page.gameObject.SetActive(false), _Page.gameObject);
        Btn("OpenSave", () => _Page.gameObject.SetActive(true));
        // Outfit is the inactive template given to SavePage as SaveData_Prefab; it shares the
        // player's Cube sprite and has 18 layers of its own.
        SaveDataObj _Outfit = Add<SaveDataObj>("Outfit", null, false);
        _Outfit.Group = Obj("OutfitGroup", _Outfit.gameObject).transform;
        _Outfit.Skin_Arr = Layers(_Outfit.Group.gameObject);
        _Outfit.Cube = _Look.Cube;
        Btn("Apply", _Outfit.ApplySkin, _Outfit.gameObject);
        Btn("Remove", _Outfit.Remove, _Outfit.gameObject);
        _Page.SaveData_Prefab = _Outfit.gameObject;

        // Tutorial
        TutorialDialog _Tutorial = Add<TutorialDialog>("Tutorial");
        _Tutorial.OverIndex = 2;
        _Tutorial.Dialog_obj = Obj("TutorialDialog", _Tutorial.gameObject, false);
        _Tutorial.Txt = Label("TutorialText", _Tutorial.Dialog_obj);
        // TutorialGo starts hidden; the second tutorial step, an action step, names it as its Obj,
        // and clicking it calls Tutorial.Next.
        Button _Go = Btn("TutorialGo", _Tutorial.Next, _Tutorial.Dialog_obj, false);
        _Tutorial.Tutorial_Data = new[]
        {
            new TutorialData { Info_str = "欢迎！^点击宝箱，把它打开。" },
            new TutorialData { Info_str = "宝箱里有新衣服。^按下按钮继续。", Is_Action = true, Obj = _Go.gameObject },
            new TutorialData { Info_str = "开始收集吧！" },
        };

        // Test buttons and the rest
        AllSkinTest _Test = Add<AllSkinTest>("AllSkinTest");
        // Type 3 is odd and so has indexes 0 to 2, so Index 1 names a piece that exists.
        _Test.Type = 3;
        _Test.Index = 1;
        Btn("GetSkinTest", _Test.GetSkinTest);
        Btn("GetAllSkin", _Test.GetAllSkin);
        Add<Time_Test>("TimeTest");
        SpriteRenderer _Spinner = Add<SpriteRenderer>("Spinner");
        _Spinner.sprite = Art("spinner");
        _Spinner.gameObject.AddComponent<AutoRotate>();
        Add<ActRotatorExample>("Rotator");
        Add<AbTest>("AbTest");
    }
}
