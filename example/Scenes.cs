using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code, as the editor's scene files would hold them: each script on an
/// object of its own, its fields filled, blank placeholders for art.
/// </summary>
public static class Scenes
{
    /// <summary>Array sizes the scripts index, by field name; others get Fill's size.</summary>
    static readonly Dictionary<string, int> Sizes = new Dictionary<string, int>
    {
        ["Players"] = 3, ["Stars"] = 3, ["LoadingBG"] = 3, ["Text_Count"] = 4, ["GPSignSprites"] = 2,
        ["Texts_InApp"] = 18, ["InAppTexts"] = 18, ["LevelIconSprites"] = 30, ["Tabs_M"] = 6, ["Tabs_F"] = 6, ["Tabs_M2"] = 6,
        ["Upgrade_ShoebjM"] = 6, ["BarUpgradeValues"] = 6,
    };

    /// <summary>
    /// Registration order sets the index Engine passes to OnLevelWasLoaded: Splash 0, Menu 1,
    /// Loading 2, then the themes in MyGamePrefs.Themes order. Every theme shares one builder.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Splash", Splash);
        Engine.RegisterScene("Menu", Menu);
        Engine.RegisterScene("Loading", Loading);
        foreach (string theme in MyGamePrefs.Themes)
        {
            Engine.RegisterScene(theme, Theme);
        }
    }

    /// <summary>The ad, social, achievement and analytics objects, kept across loads with AdsManager, and the menu ad.</summary>
    static void Splash()
    {
        var ads = new GameObject("AdsManager");
        foreach (Type t in new[] { typeof(AdsManager), typeof(MyAdsManager), typeof(BtnAct_AdsRelated), typeof(FacebookHandler), typeof(GPlusButtonHandler),
            typeof(FirebaseAnalyticsHandler), typeof(AdmobHandler), typeof(UnityVideoHandler), typeof(VungleAdsHandler), typeof(Purchaser),
            typeof(PlayGameServicesHandler), typeof(CaltaVoLibHandler) })
        {
            ads.AddComponent(t);
        }
        AchievementUnlockHandler achievements = ads.AddComponent<AchievementUnlockHandler>();
        achievements.UnlockAtLevels = new[] { 5, 10, 20, 30 };
        // Ids follow the levels one to one: 5 gives "achievement_level5" and 30 gives
        // "achievement_level30".
        achievements.AchievementIds = achievements.UnlockAtLevels.Select(n => "achievement_level" + n).ToArray();
        // A null parent makes MenuAdHandler the root of an object of its own.
        Fill(Add<MenuAdHandler>(null));
    }

    static void Menu()
    {
        var root = new GameObject("Menu");
        Add<RS_SetPrefsHash>(root);
        Add<UtilityRS>(root);
        Sounds(root);

        // The same three fighter objects go to UpgradeManager and Tween_Menu, so both work on one
        // set.
        GameObject[] fighters = { Child(root, "Randy"), Child(root, "Lara"), Child(root, "Jack") };
        UpgradeManager upgrades = Add<UpgradeManager>(root);
        // This is set before Fill, which leaves non-empty arrays alone; set after it, Players
        // would hold placeholders.
        upgrades.Players = fighters;
        Fill(upgrades);

        MenuManager menu = Add<MenuManager>(root);
        // These are given before Fill(menu, 2), so the two named buttons stay instead of two
        // generic ones.
        menu.SocialButtons = new[] { Child(menu.gameObject, "Btn_Achievements"), Child(menu.gameObject, "Btn_Leaderboard") };
        foreach (GameObject button in menu.SocialButtons)
        {
            button.AddComponent<SocialButtonEvents>();
        }
        Fill(menu, 2);
        Fill(Add<AdCalls>(root));
        Fill(Add<MoreGamesPopupHandler>(root));

        Tween_Menu tweenMenu = Add<Tween_Menu>(root);
        tweenMenu.Players = fighters;
        Fill(tweenMenu);
        // This comes after Fill, which starts dimmers off: the menu opens with its dimmer on and
        // its title scaled to nothing.
        tweenMenu.BlackAlpha.SetActive(true);
        tweenMenu.Ttl.transform.localScale = Vector3.zero;
        foreach (Type t in new[] { typeof(Tween_Mode), typeof(Tween_Credits), typeof(Tween_DailyBonus), typeof(Tween_GotoCoins), typeof(Tween_Welcome),
            typeof(Tween_SelectLevel), typeof(Tween_UpgradeM), typeof(Tween_UpgradeF), typeof(Tween_UpgradeM2), typeof(RateShareHandler) })
        {
            // Arrays here get three entries unless Sizes names the field.
            Fill(Add(t, root), 3);
        }
        // The Lara pop-up's buttons sit on its dimmer, which Tween_Out hides.
        Tween_LaraPopUp lara = Fill(Add<Tween_LaraPopUp>(root), 3);
        foreach (GameObject button in lara.Btns)
        {
            button.transform.SetParent(lara.BlackAlpha.transform);
        }

        DailyBonusManager bonus = Add<DailyBonusManager>(root);
        bonus.BonusCoins = 500;
        bonus.DelayForShowBonus = 2f;

        LevelSelManager levels = Add<LevelSelManager>(root);
        // Thirty, because each theme builds Level 1 to Level 30 and Sizes gives thirty
        // LevelIconSprites.
        levels.TotalLevels = 30;
        levels.LevelSet = Child(levels.gameObject, "LevelSet");
        GameObject tile = new GameObject("LevelTile");
        tile.AddComponent<Image>();
        // The skip button carries the name MyAdsManager finds it by.
        Fill(tile.AddComponent<LevelDetails>(), 3).Btn_Skip.name = "Btn_SkipLevel";
        // As a prefab, the tile never wakes and stays out of the scene's objects.
        levels.LevelObj = Engine.MakePrefab(tile);
        levels.CreatLevels();
        // This is read after CreatLevels, so it holds LevelSet's children as they stand then, in
        // order.
        levels.LevelsObjs = levels.LevelSet.transform.Cast<Transform>().Select(t => t.gameObject).ToArray();
        // Filled last, so LevelSet, LevelObj and LevelsObjs, which are already set, are kept.
        Fill(levels, 2);

        // Each array gets one entry, except the fields Sizes names.
        Fill(Add<InAppChecker>(root), 1);
        foreach (Type t in new[] { typeof(Upgrade_JacketM), typeof(Upgrade_JacketM2), typeof(Upgrade_ShoeM), typeof(Upgrade_ShoeM2), typeof(Upgrade_ShoeF),
            typeof(Upgrade_StaminaM), typeof(Upgrade_StaminaM2), typeof(Upgrade_StaminaF), typeof(Upgrade_HairBandM), typeof(Upgrade_GlovesM),
            typeof(Upgrade_TattooM), typeof(Upgrade_HairBandF), typeof(Upgrade_GlovesF), typeof(Upgrade_JacketF), typeof(Upgrade_TattooF),
            typeof(Upgrade_HairBandM2), typeof(Upgrade_GlovesM2), typeof(Upgrade_TattooM2) })
        {
            Fill(Add(t, root));
        }
    }


    static void Loading()
    {
        Add<LoadingManager>(null);
        Fill(Add<CheckLoadingBG>(null));
    }

    /// <summary>F_Theme_1..6: the fight scene, alike but for the level enabled.</summary>
    static void Theme()
    {
        var root = new GameObject("Game");
        Add<UtilityRS>(root);
        Sounds(root);
        GameObject player = Child(root, "Player");
        PlayArea_Controller playArea = Add<PlayArea_Controller>(root);
        playArea.MyPlayer = player;
        Add<PlayerController>(root);
        Add<Swipe_Controller>(root);

        Counting counting = Fill(Add<Counting>(root));
        GameManager game = Add<GameManager>(root);
        // Set before Fill, so it points at Counting's object rather than a new placeholder.
        game.CountObj = counting.gameObject;
        // Fill never touches int fields, so this 250 stays.
        game.iRewardCoins = 250;
        Fill(game);
        Fill(Add<AdCalls>(root));
        Fill(Add<TimerScript>(root));

        Level_Manager levels = Add<Level_Manager>(root);
        // For level n, every third level is At_A_Time and every tenth is a boss. n=9 gives 5 AI,
        // 78 s, power 9; n=30 gives 12 AI, 120 s, an At_A_Time boss.
        levels.mg_Levels = Enumerable.Range(1, 30).Select(n =>
        {
            GameObject level = Child(levels.gameObject, "Level " + n);
            level.SetActive(false);
            Level_Info info = level.AddComponent<Level_Info>();
            info.m_LevelType = n % 3 == 0 ? Level_Info.e_LevelType.At_A_Time : Level_Info.e_LevelType.One_By_One;
            info.mb_BossLevel = n % 10 == 0;
            info.mi_TotalAIChar = 2 + n / 3;
            info.mf_LevelTime = 60 + 2 * n;
            info.mi_AIPower = n;
            return level;
        }).ToArray();

        InstatiateAI formation = Add<InstatiateAI>(root);
        // Spawn points sit at x = -6 and 6; their two waiting slots each sit at x = -4 and 4.
        formation.L_AI = Child(formation.gameObject, "L_AI", new Vector3(-6, 0));
        formation.R_AI = Child(formation.gameObject, "R_AI", new Vector3(6, 0));
        formation.LWaitpos = Slots(formation.gameObject, "LWaitpos", -4);
        formation.RWaitpos = Slots(formation.gameObject, "RWaitpos", 4);
        formation.LEFTAI = new List<GameObject>();
        formation.RIGHTAI = new List<GameObject>();
        formation.WaitingAIL = new List<GameObject>();
        formation.WaitingAIR = new List<GameObject>();
        formation.AttackingAI = new List<GameObject>();

        AIChar_Generator generator = Add<AIChar_Generator>(root);
        generator.AI_FightPosR = Child(generator.gameObject, "AI_FightPosR", new Vector3(1.5f, 0));
        // Each enemy is a prefab: kept out of the scene and never woken.
        generator.mg_AIChars = new[] { "Thug", "Brawler", "Kickboxer" }.Select(Enemy).ToArray();
        generator.mg_BossChars = new[] { "Boss 1", "Boss 2", "Boss 3" }.Select(Enemy).ToArray();

        Fill(Add<TutorialManager>(root));
        CameraSlideFollow follow = Add<CameraSlideFollow>(root);
        follow.Pivot = Child(follow.gameObject, "Pivot");
        // Camera sits under Pivot, so moving Pivot carries the camera.
        follow.MyCamera = Child(follow.Pivot, "Camera");
        follow.TargetObj = player;
        FingerTrail trail = Add<FingerTrail>(root);
        // MyCam is the camera's own Camera, set before Fill so it is kept.
        trail.MyCam = follow.MyCamera.AddComponent<Camera>();
        Fill(trail);

        // Six entries per array, unless Sizes names the field.
        UpgradeInGame cosmetics = Fill(Add<UpgradeInGame>(root), 6);
        // Only the hair and tattoo bodies get a renderer, each with one material named after its
        // object.
        foreach (GameObject body in cosmetics.Base_Hair_M.Concat(cosmetics.Base_Tattoo_M).Concat(cosmetics.Base_Tattoo_M2).Concat(cosmetics.Base_Tattoo_F))
        {
            body.AddComponent<SkinnedMeshRenderer>().materials = new[] { new Material { name = body.name } };
        }

        foreach (Type t in new[] { typeof(Tween_LC), typeof(Tween_LF), typeof(Tween_PlayArea), typeof(Tween_UpgradeReminder) })
        {
            Fill(Add(t, root), 3);
        }
        // The resume panel sits on its dimmer, which Tween_Out hides.
        Tween_GameResumeLife resume = Fill(Add<Tween_GameResumeLife>(root));
        resume.Panel.transform.SetParent(resume.BlackAlpha.transform);
        Add<LifeBarBoss>(root);
        Add<LineRenderSample>(root);
    }

    static void Sounds(GameObject root)
    {
        SoundsManager sounds = Add<SoundsManager>(root);
        // One child and AudioSource per Sounds name, in declaration order, so (int)sound indexes
        // the right source.
        sounds.AudioSources = Enum.GetNames(typeof(SoundsManager.Sounds)).Select(s => Child(sounds.gameObject, s).AddComponent<AudioSource>()).ToArray();
    }

    static List<GameObject> Slots(GameObject parent, string name, float x)
    {
        // Two slots at the given x, at z = 1 and z = 2, each with a WaitPos.
        return Enumerable.Range(0, 2).Select(i =>
        {
            GameObject slot = Child(parent, name + i, new Vector3(x, 0, 1 + i));
            slot.AddComponent<WaitPos>();
            return slot;
        }).ToList();
    }

    static GameObject Enemy(string name)
    {
        var enemy = new GameObject(name);
        enemy.AddComponent<AIChar_Handler>();
        return Engine.MakePrefab(enemy);
    }

    static T Add<T>(GameObject parent) where T : Component { return (T)Add(typeof(T), parent); }

    static Component Add(Type type, GameObject parent)
    {
        // Without a parent, the object is a root named after the type; otherwise it is a child of
        // that name.
        return (parent == null ? new GameObject(type.Name) : Child(parent, type.Name)).AddComponent(type);
    }

    /// <summary>A UI-like child object: every placeholder carries an Image, so fades have a colour to work on.</summary>
    static GameObject Child(GameObject parent, string name, Vector3 position = default(Vector3))
    {
        var go = new GameObject(name);
        go.AddComponent<Image>();
        go.transform.SetParent(parent.transform);
        go.transform.localPosition = position;
        return go;
    }

    /// <summary>
    /// Fills the component's empty public fields with placeholders under its object: objects, texts, images,
    /// sounds, sprites and materials, arrays of Sizes[name] or size entries, prices, names and bar steps.
    /// As the scenes hold them, panel buttons and pop-ups start scaled to nothing, and dimmers (not scaled), hints,
    /// countdown texts and backgrounds to be picked start off.
    /// </summary>
    static T Fill<T>(T c, int size = 5) where T : Component
    {
        // DeclaredOnly leaves fields of base classes as they are.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            object value = f.GetValue(c);
            // Skipped: non-empty arrays, any list (even an empty one), every string field,
            // assigned Unity objects, and every value-type field, since a boxed struct is never
            // null. So int and float values come only as array entries.
            if (value is Array array ? array.Length > 0 : value is IList || f.FieldType == typeof(string) || value is UnityEngine.Object o && o != null || value != null && f.FieldType.IsValueType)
            {
                continue;
            }
            // A single field gets one placeholder, labelled with the bare field name.
            if (!f.FieldType.IsArray)
            {
                f.SetValue(c, Make(f.FieldType, f.Name, 0, 1, c.gameObject));
                continue;
            }
            // For example, Stars always gets 3, whatever size the caller asks for.
            int n = Sizes.TryGetValue(f.Name, out int fixedSize) ? fixedSize : size;
            Array values = Array.CreateInstance(f.FieldType.GetElementType(), n);
            for (int i = 0; i < n; i++)
            {
                values.SetValue(Make(f.FieldType.GetElementType(), f.Name, i, n, c.gameObject), i);
            }
            f.SetValue(c, values);
        }
        return c;
    }

    static object Make(Type type, string name, int i, int n, GameObject owner)
    {
        // Entry 2 of 3 for "Btns" is labelled "Btns 2"; a single entry keeps the bare name.
        string label = n > 1 ? name + " " + (i + 1) : name;
        // Prices rise by entry: 500, 1000, 1500 and so on.
        if (type == typeof(int)) return 500 * (i + 1);
        // Values spread evenly from 0 to 1: five entries give 0, 0.25, 0.5, 0.75, 1.
        if (type == typeof(float)) return i / (n - 1f);
        if (type == typeof(string)) return label;
        if (type == typeof(Sprite)) return new Sprite { name = label };
        // Red rises 0.1 per entry, so entries differ in colour.
        if (type == typeof(Material)) return new Material { name = label, color = new Color(i / 10f, 0, 0) };
        GameObject go = Child(owner, label);
        bool dimmer = name.Contains("BlackAlpha");
        // These words match anywhere in the name. A dimmer is never scaled, even if its name holds
        // one of them.
        if (!dimmer && new[] { "Btns", "PopUp", "Panel", "Upgrades_" }.Any(name.Contains))
        {
            go.transform.localScale = Vector3.zero;
        }
        // Dimmers match BlackAlpha anywhere in the name; the others match only at its start.
        if (dimmer || new[] { "Text_Count", "LoadingBG", "Tap_", "Swipe_", "BtnSkip", "Btn_Skip", "Btn_PowerFull" }.Any(name.StartsWith))
        {
            go.SetActive(false);
        }
        // GameObject fields take the object, Image fields take its Image, and any other type gets
        // a new component of that type on it.
        return type == typeof(GameObject) ? go : type == typeof(Image) ? go.GetComponent<Image>() : (object)go.AddComponent(type);
    }
}
