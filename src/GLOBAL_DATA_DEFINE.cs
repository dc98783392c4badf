using UnityEngine;

/// <summary>
/// Screen sizes and sound-effect numbers share one enum, so values are not unique per meaning.
/// </summary>
public enum GLOBAL_DATA_DEFINE : int {
	STANDARD_WIDTH = 540,							// 標準解像度の幅
	STANDARD_HEIGHT = 960,							// 標準解像度の高さ
	GLOBAL_SE_OK_NO = 0,							// OKSE番号
	GLOBAL_SE_CANCEL_NO = 1,						// キャンセルSE番号
	GLOBAL_SE_CURSOR_NO = 2,						// カーソルSE番号
	GLOBAL_SE_SUCCESS_NO = 3,							// 成功SE番号
	GLOBAL_SE_FAIL_NO = 4,								// 失敗SE番号
};
