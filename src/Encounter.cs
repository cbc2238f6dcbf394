/*
 * Enums for encounter kinds, ammunition kinds and flip direction, with each encounter's scene
 * noted.
 */
using UnityEngine;

public enum EncounterTypes{
	Combat,				// CombatScene
	Adventure,			// BaseLevel
	Treasure,			// BaseLevel
	Storm,				// WaveScene
	Port				// BaseLevel
}

public enum AmmoType {
	CannonShot,
	ChainShot
}

public enum FlipMode{
	RightToLeft,
	LeftToRight
}
