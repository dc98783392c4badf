/*
 * Shared constants for the save file name, help count and stage count; TitleScene keeps its stage
 * index below STAGE_MAX.
 */
using UnityEngine;

internal static class GLOBAL_DATA_CONST {
	public const string SAVE_DATA_FILE_NAME = "save.bin";		// セーブファイル名
	public const int HELP_MAX = 80;
	public const int STAGE_MAX = 10;
	public const string REVIEW_SITE = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";
}
