/*
 * Declares the named constants the game shares for states, assets, scenes, cameras, sounds and UI
 * flows. Most enums start with NONE = 0, so a field that was never set reads as NONE;
 * ManipulateName and ShakeMode have no NONE and default to their first real member instead. The
 * values are written out explicitly because Unity serializes enum fields by their integer value,
 * and saved ints line up with some of these numbers. Renumbering a member therefore changes what
 * existing data means.
 */
using System;

[Serializable]
public enum BattleCamStates
{
	NONE = 0,
	FOLLOWPLAYER = 1,
}

[Serializable]
public enum BulletName
{
	NONE = 0,
	BULLET1 = 1,
	BULLET2 = 2,
	BULLET3 = 3,
	BULLET4 = 4,
	BULLET5 = 5,
	BULLET6 = 6,
	BULLET7 = 7,
}


[Serializable]
public enum BulletOwner
{
	NONE = 0,
	PLAYER = 1,
	ENEMY = 2,
}


[Serializable]
public enum BulletShellName
{
	NONE = 0,
	BULLETSHELL1 = 1,
	BULLETSHELL2 = 2,
}


/// <summary>
/// Declared without public, so it is visible only inside its assembly. Its members list the steps
/// in order, from INCAGE to RUNAWAY.
/// </summary>
[Serializable]
enum CagedPlayerStep
{
	NONE = 0,
	INCAGE = 1,
	DOOROPEN = 2,
	COMEOUT = 3,
	WAIT = 4,
	RUNAWAY = 5,
}


[Serializable]
public enum CameraName
{
	NONE = 0,
	GUICAMERA = 1,
	BATTLECAMERA = 2,
}


[Serializable]
public enum ControllerName
{
	NONE = 0,
	CONTROLLER1 = 1,
	CONTROLLER2 = 2,
	CONTROLLER3 = 3,
}


[Serializable]
public enum EffectName
{
	NONE = 0,
	SPARK = 1,
	BULLETGNDLGT1 = 2,
	BULLETGNDLGT2 = 3,
	BULLETGNDLGT3 = 4,
	PLAYERMOVEPOINT = 5,
	SELFEXPLOSION = 6,
	BLAZINGSPEED = 7,
	ICENOVA = 8,
	FROSTNOVA = 9,
	DOUBLEDAMAGE = 10,
	FURY = 11,
	HOWL = 12,
	SKULL = 13,
	LIFE = 14,
	CRASH = 15,
	TIMEFREEZE = 16,
	EXPLODE = 17,
	SMOKE = 18,
	NORMALBLOOD = 19,
	DOUBLEBLOODFRONT = 20,
	DOUBLEBLOODBACK = 21,
	LOSEBLOOD = 22,
	FLUTTERBLOOD = 23,
	AGGREGATION = 24,
	ATTACK = 25,
	SAFEGUARD = 26,
	TRAILING = 27,
	PLAYERCHANGE = 28,
	PRELUDE = 29,
	LIFEBAR = 30,
	FLASH1 = 31,
	AUREOLE = 32,
	FLASH2 = 33,
	BATFLY = 34,
	AREAATTACK = 35,
	HIT = 36,
}


[Serializable]
public enum EnemyName
{
	NONE = 0,
	BIGEYE = 1,
	GHOST = 2,
	MAGICSKULL = 3,
	PANZOMBIE = 4,
	REAVER = 5,
	SATAN = 6,
	SHIELDZOMBIE = 7,
	SPIDER = 8,
	UNDEAD = 9,
	VAMPIRE = 10,
	ZOMBIE = 11,
	ZOMBIEDOG = 12,
	BIGSHEEP = 13,
	SMALLSHEEP = 14,
}

[Serializable]
public enum EnemyStates
{
	NONE = 0,
	WALK = 1,
	DEAD = 2,
}


[Serializable]
public enum EnemyType
{
	NONE = 0,
	TYPEA = 1,
	TYPEB = 2,
}


[Serializable]
public enum FlowName
{
	NONE = 0,
	LOGOFLOW = 1,
	COVERFLOW = 2,
	CHOOSEFLOW = 3,
	WEAPONFLOW = 4,
	STOREFLOW = 5,
	MAPFLOW = 6,
	BTLCLGFLOW = 7,
	KILLSHEEPFLOW = 8,
}


[Serializable]
public enum GameMode
{
	NONE = 0,
	STORYMODE = 1,
	CHALLENGEMODE = 2,
}


[Serializable]
public enum GuiName
{
	NONE = 0,
	LOGOGUI = 1,
	COVERGUI = 2,
	CHOOSEGUI = 3,
	WEAPONGUI = 4,
	STOREGUI = 5,
	MAPGUI = 6,
	BATTLEGUI = 7,
}


[Serializable]
public enum LightName
{
	NONE = 0,
	POINTLIGHT = 1,
}


/// <summary>
/// This enum has no NONE member, so the saved ManipulateMode default of 0 maps to MANIPULATEA.
/// </summary>
[Serializable]
public enum ManipulateName
{
	MANIPULATEA = 0,
	MANIPULATEB = 1,
}


/// <summary>
/// The number 1 is LIGHTING, which matches the SelectedPlayer value written by resetPersistentData.
/// </summary>
[Serializable]
public enum PlayerName
{
	NONE = 0,
	LIGHTING = 1,
	ICE = 2,
	BLIZZARD = 3,
	THEONE = 4,
	THEROCK = 5,
	RAIN = 6,
}


[Serializable]
public enum PlayerStates
{
	NONE = 0,
	IDLE = 1,
	MOVE = 2,
	DEAD = 3,
}


[Serializable]
public enum PropName
{
	NONE = 0,
	SMALLAIDBOX = 1,
	BIGAIDBOX = 2,
	ZXC = 3,
	SHIELD = 4,
	BIGGOLD = 5,
	SMALLGOLD = 6,
	GOLDBAR = 7,
	TOKEN = 8,
	TREASUREBOX = 9,
}


/// <summary>
/// The six battle scenes each have a wave field in GlobalVar and wave and score keys in
/// PersistentData; SHEEPFOLD has neither.
/// </summary>
[Serializable]
public enum SceneName
{
	NONE = 0,
	GRASSLAND = 1,
	BEACH = 2,
	VOLCANO = 3,
	DESERT = 4,
	SNOWBERG = 5,
	MOON = 6,
	SHEEPFOLD = 7,
}


/// <summary>
/// This enum has no NONE member, so TINYSHAKE is the value of any field that was never set.
/// </summary>
[Serializable]
public enum ShakeMode
{
	TINYSHAKE = 0,
	HUGESHAKE = 1,
}


[Serializable]
public enum SoundCtrllerName
{
	NONE = 0,
	BGMUSICCTRLLER = 1,
	SCENESOUNDEFFCTRLLER = 2,
	SOUNDEFFCTRLLER = 3,
}


[Serializable]
public enum SpoutBloodType
{
	NONE = 0,
	NORMAL = 1,
	DOUBLE = 2,
}
