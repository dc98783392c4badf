using UnityEngine;
/// <summary>
/// Result codes; -1 is a network fault, 0 no error, higher values server-side faults.
/// </summary>
public enum ALI_RESULT_ERROR_NO{
	RESULT_ERROR_NO_NETWORK = -1,// 通信エラー	ネットワークが不安定な場合に起こるエラー
	RESULT_ERROR_NO_NON		= 0,// エラー無し
	RESULT_ERROR_NO_DBERROR	= 100,// データベース設置エラー	サーバー側データベースのエラー
	RESULT_ERROR_NO_VERSION	= 200,// バージョン差異	サーバーとアプリバージョンの差異
	RESULT_ERROR_NO_ARGUMENT= 300,// 引数エラー	サーバー側への引数、パラメタのエラー
	RESULT_ERROR_NO_USER_ERROR = 400,// ユーザーなしエラー	サーバに該当ユーザーがない
	RESULT_ERROR_NO_SERVER = 500,// サーバーエラー	サーバー側エラー（SQL文の誤り等）
};
