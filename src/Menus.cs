/*
 * Names of menu buttons and modes. Order sets each value, from NewGame as 0.
 */
using UnityEngine;

public enum Menus
{
	NewGame,
	Continue,
	Quit,
	Pause,
	Resume,
	Menu,
	Setting,
	LowButton,
	Retry,
	SubmitBombTime,
	SubmitTimeAttackPoints,
	StartMode,
	GameMode,
	SurvivalMode,
	StoryMode,
	TimeAttackMode,
	Back,
	Reload,
	SubmitLives,
	Purchase,
	HighButton
}
