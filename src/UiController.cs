/*
 * Two enums name the interface states and the transitions that move between them.
 */
using UnityEngine;

public enum UIState
{
	Main,
	Credits,
	Instructions,
	InGame,
}

public enum UITransition
{
	OnBack,
	GoMain,
	GoCredits,
	GoInstructions,
	GoInGame,
}
