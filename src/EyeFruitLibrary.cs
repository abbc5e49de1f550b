/*
 * Declares the game's shared vocabulary: a config-update delegate, controller inputs, a
 * leaderboard ID constant, languages, and states for game, camera, player, bonuses and popups,
 * plus identifiers for UI windows, items, labels and window kinds. The types here carry no logic
 * of their own. TLabelLocalize switches on Language to choose which text resource to load. No enum
 * here sets explicit numbers, so each member's integer is its position counted from zero, and
 * inserting a member renumbers every member after it.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
///     A delegate to retrieve updated properties about the application, updated config instance.
/// </summary>
public delegate void ConfigUpdateHandler(YandexAppMetricaConfig config);


public enum ControllerButtons
{
    LAS_BUTTON,
    RAS_BUTTON,
    BUTX,
    BUTY,
    BUTA,
    BUTB,
    UP,
    DOWN,
    LEFT,
    RIGHT,
    LEFTTOP,
    RIGHTTOP,
    PAUSE
}

/// <summary>
/// Six analog axes, two per stick and one per trigger, numbered 0 to 5 in declaration order.
/// </summary>
public enum ControllerAnalogs
{
    LEFTX,
    LEFTY,
    RIGHTX,
    RIGHTY,
    LEFTTRIGGER,
    RIGHTTRIGGER
}

public static class GPGSIds
{
    public const string leaderboard_record = "YOUR_LEADERBOARD_ID";
}

public enum Language
{
    /// <summary>
    /// NONE is 0, the default for an unset field; TLabelLocalize.SetTextAsset has no case for it,
    /// so the text already loaded stays in place.
    /// </summary>
    NONE,
    /// <summary>
    /// Only RU, EN and PT are picked from the system language in TLabelLocalize.Init; DE, ES, FR
    /// and IT have resource paths but need an explicit Language assignment.
    /// </summary>
    RU,
    EN,
    DE,
    ES,
    PT,
    FR,
    IT
}

public enum Mode
{
    None,
    Menu,
    Game,
    Pause,
    Die,
    DieRevertLifeStart,
    DieRevertLifeStart_stepfinal,
    ADS
};

public enum ModeObstacle
{
    Casual,
    Midle,
    Hard,
    Empty,
    TutorCircle
}

public enum MoveCamera
{
    None,
    MainMenu,
    MainMenuInstant,
    StartMenu,
    StartMenuInstant,
    Game,
    GameInstant,
    StartPlayerMove,
    StopPlayerMove,
    Pause,
    Continue
}

public enum ObstacleGenerateType
{
    None,
    Game,
    TutorialCircle15
}

public enum SkinType
{
    negr,
    cj,
    stickman
}

public enum StateBonusForceMove
{
    None,
    Start,
    Continue,
    Stop
}

public enum StateBonusLifeRevert
{
    None,
    IN_UP,
    OUT_UP,
    FLY_UP,
    IN_DOWN,
    Complete2
}

public enum StateBonusTimeSlow
{
    None,
    IN,
    PROCESS,
    OUT,
    Complete2
}

public enum StateCamera
{
    MainMenu,
    StartMenu,
    Default,
    Free,
    None
}

/// <summary>
/// Shares some names with Mode but numbers them differently: Mode.ADS is 7 while StateGame.ADS is
/// 8, so the two types cannot be cast into each other by value.
/// </summary>
public enum StateGame
{
    None,
    MainMenu,
    MainMenuInstance,
    StartMenu,
    StartMenuInstance,
    GameNew,
    GameNewInstance,
    GameContinue,
    ADS,
    DieRevertLife,
    DieRevertLifeStart_stepfinal,
    DieDo,
    Crash,
    Pause,
    TutorialStep1
}

public enum StatePlayer
{
    None,
    StartInstant,
    Dead,
    Control,
    Pause,
    DieRevertLifeBonus,
    Continue
}

public enum StatePopup
{
    None,
    Bonus,
    Record,
    TakeCash,
    BonusForceMove,
    TurnInternet,
    Wait,
    ErrorAppodeal,
    TutorialStep1_Take15Circle,
    TutorialStep1_CompleteStep,
    TutorialTakeCircle
}

/// <summary>
/// Unity stores enum fields by their integer value, so reordering the members of these serialized
/// enums changes which member saved scenes and prefabs resolve to.
/// </summary>
[Serializable]
public enum StateWindow
{
    MainWindow,
    StartWindow,
    PauseWindow,
    GameWindow,
    CashWindow,
    CrashWindow,
    BuyTimeBonus,
    BuyLifeBonus,
    Settings,
    AdsWindow,
    LoaderWindow,
    BuyForceMoveBonus,
    WndNeedCash,
    WndTutorialStep1,
    StartWindowUse,
    StartWindowBuy,
    BuySkinPlayer
}

[Serializable]
public enum TypeItem
{
    None,
    Start,
    Play_Left,
    Replay,
    Share,
    Ads,
    Options,
    MoreGames,
    Menu,
    Back,
    LeftArrow,
    RightArrow,
    Cash,
    Stats,
    Achive,
    BonusLife,
    BonusTime,
    No,
    Yes,
    Pause,
    Play_Right,
    Buy50,
    Buy150,
    Buy500,
    GameBonusTime,
    GameCurrentScore,
    UserControl,
    ScoreCurrentRecord,
    DeadBonusLife,
    Empty,
    EmptyRight,
    BackWhite,
    GameBonusForceMove,
    BonusForceMoveBuy,
    BuyReward,
    TutorialCounterButton,
    TutorialSkip,
    UseButtonSkin,
    BuyButtonSkin,
    ItemNameCurrentSkin,
    ButtonToShop
}

[Serializable]
public enum TypeLabel
{
    None,
    Cash,
    ScoreRecord,
    ScoreCurrent,
    BonusSlowTime,
    BonusRevertLife,
    BonusForceMove,
    TutorialCounterLabel,
    NameCurrentSkin
}

[Serializable]
public enum TypeWindow
{
    /// <summary>
    /// Null is 0, the value an unassigned serialized field holds.
    /// </summary>
    Null,
    Base,
    Add
}
