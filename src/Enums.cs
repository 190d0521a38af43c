/*
 * Declares the serializable enumerations the game code shares: collectible kinds, damage types,
 * game and movement states, level and building kinds, player actions, option screens, languages
 * and bonus kinds. No member sets an explicit value, so each gets its declaration position as its
 * integer starting at zero, and inserting or reordering members shifts the integer of every member
 * after it.
 */
using System;

[Serializable()]
public enum CollTypes
{
	STATMOD,
	BONUS,
	AABILITY,
	PABILITY,
	COSMETIC,
	POWERUP,
	KEY,
}

[Serializable()]
public enum DamageType
{
	None,
	Rainbow,
}

[Serializable()]
public enum GameStates
{
	MAIN,
	INFO,
	PAUSED,
	END,
	INTERMISSION,
	PREEND,
}

[Serializable()]
public enum LevelTypes
{
	Apartment,
	Cabin,
	Modern,
	Mansion,
	Museum,
	Supermarket,
	BoxHeaven,
}

[Serializable()]
public enum Actions
{
	NONE,
	MEOW,
	PICKUP,
	DROP,
	BITE,
	SPECIAL,
	EAT,
}

[Serializable()]
public enum OptionScreens
{
	MainControls,
	EditBindings,
	AudioVisual,
	Other,
}

[Serializable()]
public enum Languages
{
	English,
	Japanese,
}

[Serializable()]
public enum States
{
	STANDING,
	WALKING,
	JUMPING,
	CROUCHING,
	CROUCHWALKING,
	SPRINTING,
	FALLING,
}

[Serializable()]
public enum BuildingType
{
	Apartment,
	LogCabin,
	FamilyHome,
	ModernHouse,
	Mansion,
	Museum,
	Supermarket,
	BoxHeaven,
	SpookyLab,
	PawlidayDen,
}

[Serializable()]
public enum BonusCollType
{
	Upgrade,
	PowerUp,
}
