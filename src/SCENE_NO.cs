/*
 * Scene identifiers numbered 0 to 5 in order; TitleScene passes them to NextScene.
 */
using UnityEngine;

public enum SCENE_NO : int{
	BOOT_SCENE_ID=0,
	TITLE_SCENE_ID,
	GAME_MAIN_SCENE_ID,
	RANKING_SCENE_ID,
	CREDIT_SCENE_ID,
	HELP_SCENE_ID,
};
