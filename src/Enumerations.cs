/*
 * Declares the game's shared enumerations: popup slide directions, attack kinds, input devices and
 * actions, distance ranges, facing directions, unit and enemy states, menu states, purchase
 * currencies, scenes and achievements.
 */
using UnityEngine;

public enum PopupInEffects
{
    Left, Right, Top, Bottom
}

public enum AttackType
{
    /// <summary>
    /// Attack values step by ten, with Default as zero, the value an unassigned field holds.
    /// </summary>
    Default = 0,
    SoftPunch = 10,
    MediumPunch = 20,
    KnockDown = 30,
    SoftKick = 40,
    HardKick = 50,
    SpecialMove = 60,
    DeathBlow = 70,
}

public enum UIPopupType
{
    OneButtonPopup,
    TwoButtonPopup,
    ThreeButtonPopup,
    LoadingPopup,
}

public enum INPUTTYPE
{
    KEYBOARD = 0,
    JOYPAD = 5,
    TOUCHSCREEN = 10
}

public enum INPUTACTION
{
    /// <summary>
    /// NONE is zero, so an unset action field reads as no action.
    /// </summary>
    NONE = 0,
    PUNCH = 1,
    KICK = 2,
    JUMP = 3,
    DEFEND = 4,
    WEAPONATTACK = 5,
    Pause = 6,
}

public enum RANGE
{
    ATTACKRANGE = 0,
    CLOSERANGE = 1,
    MIDRANGE = 2,
    FARRANGE = 3
}
public enum DIRECTION
{
    /// <summary>
    /// Opposite directions are negatives of each other, so negating Right (-1) gives Left (1) and
    /// negating Up (2) gives Down (-2).
    /// </summary>
    Right = -1,
    Left = 1,
    Up = 2,
    Down = -2
}
public enum DEGENERATETYPE
{
    DEGENERATEONUSE,
    DEGENERATEONHIT
}

public enum UNITSTATE
{
    /// <summary>
    /// With no explicit values, IDLE is zero and so is the default state.
    /// </summary>
    IDLE,
    WALK,
    JUMPING,
    LAND,
    JUMPKICK,
    PUNCH,
    KICK,
    ATTACK,
    DEFEND,
    HIT,
    DEATH,
    THROW,
    PICKUPITEM,
    KNOCKDOWN,
    KNOCKDOWNGROUNDED,
    GROUNDPUNCH,
    GROUNDKICK,
    GROUNDHIT,
    STANDUP,
    USEWEAPON,
}

public enum ENEMYTACTIC
{
    ENGAGE,
    KEEPCLOSEDISTANCE,
    KEEPMEDIUMDISTANCE,
    KEEPFARDISTANCE,
    STANDSTILL,
}

public enum uiState
{
    MainMenu,
    Store,
    DailyBonus,
    Settings,
    characterSlection
}

[System.Serializable]
public enum PurchaseType
{
    Cash,
    Gold,
    IAP
}

[System.Serializable]
public enum GameScene
{
    MainMenu = 0,
    Gameplay = 1
}

[System.Serializable]
public enum Achievements
{
    MasterPlayer = 0,
    Sheriff = 1,
    LordOfRiders = 2,
    NinjaMaster = 3,
    SharpShooter = 4,
    CivilianHero = 5,
    OnCompelete3Level = 6,
    OnCompelete5Level = 7,
    OnCompelete8Level = 8,
    OnCompelete120Min = 9
}
