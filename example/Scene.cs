/*
 * Builds the whole game scene in code before any game script runs. Obj makes each root inactive,
 * so components added under it do not wake yet. The build wires their fields by hand or through
 * Make, which fills any public object field still empty with a new child of that name. Templates
 * go under a Prefabs root that is never activated and are handed by reference to the managers and
 * panels. Only at the end are the other roots activated one by one, so each Awake sees a fully
 * wired hierarchy, and a single engine step then runs the Start methods.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using AnimationOrTween;
using Object = UnityEngine.Object;

/// <summary>
/// The scene, built in code: the roots are made inactive, filled and wired as the scripts expect,
/// then woken in order, and one frame runs so that the Start methods are called.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // Its children serve as templates: MapManager gets the roads, and several panels share the
        // share, eatenCoin, lockIcon and complete objects.
        Transform prefabs = Obj(null, "Prefabs").transform;  // never woken: the prefabs
        GameObject share = Child<ShareControl>(prefabs, "share").gameObject;
        GameObject eatenCoin = Child<EatenCoinController>(prefabs, "eatenCoin").gameObject;
        GameObject lockIcon = Child<UISprite>(prefabs, "lockIcon").gameObject;
        GameObject complete = Obj(prefabs, "complete");
        BootAnimation story = Child<BootAnimation>(prefabs, "story");
        story.tweenPage1 = Tween(story.transform, "page1");
        story.tweenPage2 = Tween(story.transform, "page2");
        story.tweenPage3 = Tween(story.transform, "page3");
        story.tweenPage4 = Tween(story.transform, "page4");
        // Of the four story pages, only page1 stays active.
        Hide(story, "page2", "page3", "page4");

        // One trigger is made per TutorialType value, each named after its value.
        GameObject tutorialRoad = Road(prefabs, "tutorial", 300);
        foreach (TutorialType type in Enum.GetValues(typeof(TutorialType)))
            Child<TutorialTrigger>(tutorialRoad.transform, type.ToString()).type = type;
        Child<FallTrigger>(tutorialRoad.transform, "fall");
        // Three level roads, matching the three level names given to GameManager. Each carries ten
        // treasures 20 apart, at z 0 to 180 on a road 300 long, so collecting them all rates 5
        // stars.
        GameObject[] levelRoads = new GameObject[3];
        for (int i = 0; i < levelRoads.Length; i++)
        {
            levelRoads[i] = Road(prefabs, "level" + i, 300);
            for (int t = 0; t < 10; t++)
                Child<TreasureTrigger>(levelRoads[i].transform, "treasure" + t).transform.localPosition = new Vector3(0, 0, 20 * t);
            Child<TreasureCheckTrigger>(levelRoads[i].transform, "check");
            Child<LevelTrigger>(levelRoads[i].transform, "levelTrigger").level = i;
            Child<AroundController>(levelRoads[i].transform, "around");
            Child<FallTrigger>(levelRoads[i].transform, "fall");
        }
        GameObject[] endlessRoads = new GameObject[2];
        for (int i = 0; i < endlessRoads.Length; i++)
        {
            // Endless roads are 200 long, with five coins at z 20 to 100, one unit above the road.
            endlessRoads[i] = Road(prefabs, "endless" + i, 200);
            for (int c = 0; c < 5; c++)
            {
                CoinTrigger coin = Child<CoinTrigger>(endlessRoads[i].transform, "coin" + c);
                coin.gameObject.AddComponent<Rotate>();
                coin.transform.localPosition = new Vector3(0, 1, 20 * (c + 1));
                Child<CoinMove>(coin.transform, "range");
            }
            Child<MagnetTrigger>(endlessRoads[i].transform, "magnet").gameObject.AddComponent<SkillRotate>();
            Child<InvincibleTrigger>(endlessRoads[i].transform, "invincible").gameObject.AddComponent<SkillRotate>();
            Child<FallTrigger>(endlessRoads[i].transform, "fall");
        }

        Data data = Child<Data>(null, "Data");

        Transform music = Obj(null, "Music").transform;
        Child<AudioSource>(music, "trigger skill");
        Player player = Child<Player>(null, "Player");
        // The four models become GameManager.characters, which turns on only the one matching the
        // saved character index.
        GameObject[] models = new GameObject[4];
        for (int i = 0; i < models.Length; i++)
            models[i] = Obj(player.transform, "character" + i);
        // Make creates the treasureEffect child from the field of that name before Hide looks it
        // up by the same name.
        Hide(Make<DeadFXController>(player.transform, "deadFX", null), "treasureEffect");

        // Fields set in the wire are no longer empty, so Make leaves them as they are.
        GameManager game = Make<GameManager>(null, "GameManager", g =>
        {
            g.levelNames = new string[] { "level1", "level2", "level3" };
            g.characters = models;
        });
        Make<MapManager>(game.transform, "roads", m =>
        {
            m.tutorialRoad = tutorialRoad;
            m.levelRoads = levelRoads;
            m.endlessRoads = endlessRoads;
        });
        Child<LevelController>(game.transform, "level");
        Make<AudioPlayer>(game.transform, "audio", a =>
        {
            a.uiMusic = Child<AudioSource>(music, "ui music");
            a.gameMusic = Child<AudioSource>(music, "game music");
            a.treasureSound = Child<AudioSource>(music, "treasure");
            a.rewardLifeSound = Child<AudioSource>(music, "reward life");
            // Arrays are not engine objects, so Make never fills them; each array field here is
            // built by hand.
            a.treasureEffects = new AudioSource[] { Child<AudioSource>(music, "treasure 1"), Child<AudioSource>(music, "treasure 2"), Child<AudioSource>(music, "treasure 3") };
        });

        Camera camera = Child<Camera>(null, "Camera");
        camera.gameObject.AddComponent<smoothfollow>().attributes = new CameraAttribute[] { new CameraAttribute(), new CameraAttribute(), new CameraAttribute() };
        camera.gameObject.AddComponent<FPSCounter>();

        Transform ui = Obj(null, "UI").transform;
        PanelManager pm = ui.gameObject.AddComponent<PanelManager>();
        // The help and about panels are made under UI, not under the main panel, so Panels lists
        // them as panels of their own.
        pm.mainPanel = Make<BetaPanel>(ui, "mainPanel", b =>
        {
            b.helpPanel = Obj(ui, "helpPanel");
            Child<HelpPaper>(b.helpPanel.transform, "paper");
            b.aboutPanel = Obj(ui, "aboutPanel");
            Make<LanguageLabel>(b.transform, "title", null);
        }).gameObject;
        Make<OurGamePanel>(ui, "ourGamePanel", null);
        // ui.Find works here because Make has already added ourGamePanel as a child of UI.
        Child<OurGameButton>(ui.Find("ourGamePanel"), "ourGame");
        Child<IphoneGameButton>(ui.Find("ourGamePanel"), "iphoneGame").url = "http://games.example/iphone";
        Child<MoneyWarnPanel>(ui, "moneyWarnPanel");
        Child<GenuineVerify>(ui, "genuinePanel");

        pm.challengePanel = Make<ChallengePanel>(ui, "challengePanel", null).gameObject;
        Transform grid = Obj(pm.challengePanel.transform, "grid").transform;
        // One level item is made per level road, named 0 to 2, all pointing at the same lock icon
        // template.
        for (int i = 0; i < levelRoads.Length; i++)
            Make<LevelItem>(grid, "" + i, l => l.lockIcon = lockIcon);
        pm.levelEndPanel = Make<LevelEndPanel>(ui, "levelEndPanel", l =>
        {
            // Five star tweens, one per star a level can earn; EnableThenPlay lets a hidden star
            // be enabled when it plays.
            l.starAnis = new UIPlayTween[5];
            for (int i = 0; i < l.starAnis.Length; i++)
            {
                l.starAnis[i] = Tween(l.transform, "star" + i);
                l.starAnis[i].ifDisabledOnPlay = EnableCondition.EnableThenPlay;
                l.starAnis[i].gameObject.AddComponent<AudioSource>();
            }
            l.completePanel = complete;
            l.sharePanel = share;
        }).gameObject;
        pm.tutorialEndPanel = Child<TutorialEndPanel>(ui, "tutorialEndPanel").gameObject;
        pm.scorePanel = Make<ScorePanel>(ui, "scorePanel", null).gameObject;
        pm.settingPanel = Make<OptionsPanel>(ui, "settingPanel", o =>
        {
            // Each slider sends its change to the options panel object under the given method
            // name.
            o.musicSilder = Slider(o, "musicSilder", "OnMusicChange");
            o.effectSlider = Slider(o, "effectSlider", "OnEffectChange");
            o.sensitiveSlider = Slider(o, "sensitiveSlider", "OnSensitiveChange");
            o.storyPrefab = story.gameObject;
        }).gameObject;
        pm.runningPanel = Make<RunningPanel>(ui, "runningPanel", r =>
        {
            r.distanceBoard = Obj(r.transform, "distanceBoard");
            r.boardLabel = Child<UILabel>(r.distanceBoard.transform, "boardLabel");
            r.lifeLabel = Child<UILabel>(r.transform, "lifeLabel");
            ResurrectSprite reward = Child<ResurrectSprite>(r.transform, "lifeReward");
            reward.fromTrans = r.transform;
            reward.toTrans = r.lifeLabel.transform;
            r.lifeReward = reward.gameObject;
            r.eatenCoinPrefab = eatenCoin;
            // The colors go from transparent to opaque white, and the scale goes from zero to one.
            r.fromColor = new Color(1, 1, 1, 0);
            r.toColor = new Color(1, 1, 1, 1);
            r.fromScale = Vector3.zero;
            r.toScale = Vector3.one;
            Child<UISprite>(r.transform, "head").gameObject.AddComponent<HeadUpdate>();
        }).gameObject;
        // Hide finds these by name among the children that Make or the wire created; a missing
        // name makes transform.Find return null and the build throws.
        Hide(pm.runningPanel.transform, "turnTur", "upTur", "downTur", "tiltTur");
        pm.challengeRunningPanel = Make<ChallengeRunningPanel>(ui, "challengeRunningPanel", c =>
        {
            c.treasureObj = Obj(c.transform, "treasureObj");
            c.treasureLabel = Child<UILabel>(c.treasureObj.transform, "treasureLabel");
        }).gameObject;
        Hide(pm.challengeRunningPanel.transform, "tutorialObj", "turnTur", "upTur", "downTur", "swapTur", "tiltTur", "collectTur");
        Make<MissionsLabel>(pm.challengeRunningPanel.transform, "mission", m => m.missionNames = new string[] { "Mission 1", "Mission 2", "Mission 3" });
        pm.failPanel = Make<FailPanel>(ui, "failPanel", null).gameObject;
        pm.challengeFailPanel = Make<ChallengeFailPanel>(ui, "challengeFailPanel", c => c.sharePanel = share).gameObject;
        pm.resurrectPanel = Make<ResurrectPanel>(ui, "resurrectPanel", r => r.sharePanel = share).gameObject;
        pm.pausePanel = Child<PausePanel>(ui, "pausePanel").gameObject;
        pm.choosePanel = Make<ChoosePanel>(ui, "choosePanel", c =>
        {
            c.zhangfeiLabel = Label(c.transform, "zhangfeiLabel", "Zhang Fei: N yuan, R lives");
            c.xiaoqiaoLabel = Label(c.transform, "xiaoqiaoLabel", "Xiao Qiao: N yuan, R lives");
            c.diaochanLabel = Label(c.transform, "diaochanLabel", "Diao Chan: N yuan, R lives");
            c.characterName = new string[] { "Da Qiao", "Zhang Fei", "Xiao Qiao", "Diao Chan" };
            c.moneyToLife = 100;
            c.treasureToLife = 10;
            c.lifeAddTween = Tween(c.transform, "lifeAddTween");
            c.lifeAddTween.ifDisabledOnPlay = EnableCondition.EnableThenPlay;
            c.characterPage = Obj(c.transform, "characterPage");
            Transform select = Obj(c.characterPage.transform, "select").transform;
            GameObject buy = Obj(c.characterPage.transform, "buyButton");
            GameObject ok = Obj(c.characterPage.transform, "okButton");
            GameObject[] shown = new GameObject[4];
            for (int i = 0; i < shown.Length; i++)
                shown[i] = Obj(c.characterPage.transform, "model" + i);
            // The lambda captures the loop variable, but Make calls it before returning, so each
            // button still gets its own index 0 to 3.
            for (int i = 0; i < shown.Length; i++)
                Make<CharacterButton>(c.characterPage.transform, "character" + i, b =>
                {
                    b.index = i;
                    b.selectTrans = select;
                    b.characters = shown;
                    b.buyButton = buy;
                    b.okButton = ok;
                });
        }).gameObject;
        Hide(pm.choosePanel.transform, "maskPlane1", "maskPlane2");
        pm.confirmExitPanel = Child<DialogExit>(ui, "confirmExitPanel").gameObject;
        pm.gameExitPanel = Child<GameExit>(ui, "gameExitPanel").gameObject;
        pm.giftPanel = Make<GiftPanel>(ui, "giftPanel", g =>
        {
            g.resultDialog = Obj(g.transform, "resultDialog");
            g.resultLabel = Child<UILabel>(g.resultDialog.transform, "resultLabel");
            g.redeemSuccess = "Redeemed: 100 treasures";
            g.redeemUsed = "This code has been used";
            g.redeemErrorCode = "Wrong code";
            g.redeemUnknownError = "Unknown error";
        }).gameObject;
        pm.sharePanel = Child<TweenScale>(ui, "sharePanel").gameObject;
        // Hide returns the parent object, so a panel can be built, trimmed and listed in one
        // expression.
        pm.enableOnAwake = new GameObject[]
        {
            pm.mainPanel,
            Make<LoadingPanel>(ui, "loadingPanel", null).gameObject,
            Hide(Make<UnlockLevelPanel>(ui, "unlockLevelPanel", null), "panel"),
            Hide(Make<DailyPanel>(ui, "dailyPanel", null), "dailyTween")
        };

        // Activating a root runs the Awake of the components under it, in this order with Data
        // first; the Prefabs root is left out.
        foreach (Component root in new Component[] { data, game, player, camera, music, ui })
            root.gameObject.SetActive(true);
        // The same frame length as Commands.FrameTime.
        Engine.Step(1.0f / 30);
    }

    /// <summary>
    /// An object under the parent; a root is made inactive until the scene wakes.
    /// </summary>
    static GameObject Obj(Transform parent, string name)
    {
        // Children inherit the inactive state of their root, so only roots need to be switched
        // off.
        GameObject go = new GameObject(name);
        if (parent == null)
            go.SetActive(false);
        else
            go.transform.parent = parent;
        return go;
    }

    static T Child<T>(Transform parent, string name) where T : Component
    {
        return Obj(parent, name).AddComponent<T>();
    }

    /// <summary>
    /// An object with its component, wired by hand, then each public object field still empty is
    /// filled with a new child named after the field.
    /// </summary>
    static T Make<T>(Transform parent, string name, Action<T> wire) where T : Component
    {
        T component = Child<T>(parent, name);
        if (wire != null)
            wire(component);
        // Only public instance fields are read, so static fields such as a self reference are
        // skipped, and so is any field whose type is not an engine object.
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type type = field.FieldType;
            // The cast lets the engine's own null test decide what counts as empty.
            if (!typeof(Object).IsAssignableFrom(type) || (Object)field.GetValue(component) != null)
                continue;
            GameObject child = Obj(component.transform, field.Name);
            // For DeadFXController, whose treasureEffect field is not wired, this adds a child
            // named treasureEffect and stores that GameObject in the field.
            if (type == typeof(GameObject))
                field.SetValue(component, child);
            else if (type == typeof(Transform))
                field.SetValue(component, child.transform);
            else
                field.SetValue(component, child.AddComponent(type.IsAbstract ? typeof(TweenScale) : type));
        }
        return component;
    }

    /// <summary>
    /// Children that the editor would have left inactive.
    /// </summary>
    static GameObject Hide(Component parent, params string[] names)
    {
        // transform.Find returns null for a missing name, so a wrong name throws here.
        foreach (string name in names)
            parent.transform.Find(name).gameObject.SetActive(false);
        return parent.gameObject;
    }

    static UIPlayTween Tween(Transform parent, string name)
    {
        UIPlayTween play = Child<UIPlayTween>(parent, name);
        // Each UIPlayTween gets a TweenScale beside it on the same object.
        play.gameObject.AddComponent<TweenScale>();
        return play;
    }

    static UILabel Label(Transform parent, string name, string text)
    {
        UILabel label = Child<UILabel>(parent, name);
        label.text = text;
        return label;
    }

    static UISlider Slider(Component receiver, string name, string functionName)
    {
        UISlider slider = Child<UISlider>(receiver.transform, name);
        slider.eventReceiver = receiver.gameObject;
        slider.functionName = functionName;
        return slider;
    }

    /// <summary>
    /// A straight road prefab: a spline through four nodes, the first at the road's origin.
    /// </summary>
    static GameObject Road(Transform parent, string name, float length)
    {
        SplineController spline = Child<SplineController>(parent, name);
        spline.AutoClose = false;
        // The node list is replaced, not added to, so the spline holds exactly the four nodes made
        // below.
        spline.mTransforms = new List<Transform>();
        for (int i = 0; i < 4; i++)
        {
            Transform node = Obj(spline.transform, "node" + i).transform;
            // Nodes are evenly spaced along z: a road 300 long has them at 0, 100, 200 and 300,
            // and the last one is where MapManager places the next road.
            node.localPosition = new Vector3(0, 0, length * i / 3);
            spline.mTransforms.Add(node);
        }
        return spline.gameObject;
    }
}
