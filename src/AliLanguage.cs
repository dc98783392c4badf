/*
 * Picks the game's language once, when the class is first used, and maps it to a short name used
 * to load language data files. SetLanguage asks a Java plugin first and falls back to
 * Application.systemLanguage. GetLanguageName turns the stored enum value into its name.
 */
using UnityEngine;

public class AliLanguage
{
	// JAはapplication SystemLanguage、androidは0
	public enum ALI_LANGUAGE
	{
		/// <summary>
		/// Values run from AF = 1 to AR = 41 in declaration order, with JA = 0, so each value is
		/// also the index of its entry in name; e.g. EN is 37 and name[37] is "EN".
		/// </summary>
		ALI_LANGUAGE_AF = 1,
		ALI_LANGUAGE_AM,
		ALI_LANGUAGE_IT,
		ALI_LANGUAGE_ID_IN,
		ALI_LANGUAGE_UK,
		ALI_LANGUAGE_ET,
		ALI_LANGUAGE_NL,
		ALI_LANGUAGE_CA,
		ALI_LANGUAGE_EL,
		ALI_LANGUAGE_HR,
		ALI_LANGUAGE_SV,
		ALI_LANGUAGE_ZU,
		ALI_LANGUAGE_ES,
		ALI_LANGUAGE_SK,
		ALI_LANGUAGE_SL,
		ALI_LANGUAGE_SW,
		ALI_LANGUAGE_SR,
		ALI_LANGUAGE_TH,
		ALI_LANGUAGE_CS,
		ALI_LANGUAGE_DA,
		ALI_LANGUAGE_DE,
		ALI_LANGUAGE_TR,
		ALI_LANGUAGE_NO,
		ALI_LANGUAGE_HU,
		ALI_LANGUAGE_HI,
		ALI_LANGUAGE_FIL,
		ALI_LANGUAGE_FI,
		ALI_LANGUAGE_FR,
		ALI_LANGUAGE_BG,
		ALI_LANGUAGE_PL,
		ALI_LANGUAGE_PT,
		ALI_LANGUAGE_MS,
		ALI_LANGUAGE_LV,
		ALI_LANGUAGE_LT,
		ALI_LANGUAGE_RO,
		ALI_LANGUAGE_RU,
		ALI_LANGUAGE_EN,
		ALI_LANGUAGE_KO,
		ALI_LANGUAGE_ZH1,
		ALI_LANGUAGE_ZH2,
		ALI_LANGUAGE_AR,
		ALI_LANGUAGE_JA = 0,
	}

	// 言語名（言語データファイルの読み込み）
	public static readonly string[] name = {
		"JA",
		"AF",
		"AM",
		"IT",
		"ID_IN",
		"UK",
		"ET",
		"NL",
		"CA",
		"EL",
		"HR",
		"SV",
		"ZU",
		"ES",
		"SK",
		"SL",
		"SW",
		"SR",
		"TH",
		"CS",
		"DA",
		"DE",
		"TR",
		"NO",
		"HU",
		"HI",
		"FIL",
		"FI",
		"FR",
		"BG",
		"PL",
		"PT",
		"MS",
		"LV",
		"LT",
		"RO",
		"RU",
		"EN",
		"KO",
		"ZH1",
		"ZH2",
		"AR" };

	/// <summary>
	/// Set through SetLanguage when the class is first touched; it is a public field, so other code
	/// can reassign it later.
	/// </summary>
	public static ALI_LANGUAGE g_lang = SetLanguage();

	//----------------------
	// 言語取得
	//----------------------
	public static ALI_LANGUAGE SetLanguage()
	{
		try
		{
			// If the Java object cannot be made or called, control drops through to the system
			// language switch.
			AndroidJavaObject language = new AndroidJavaObject( "com.ValtaNor.language.languagelibrary.LanguageClass" );
			if ( language != null )
			{
				int resultLanguage = language.CallStatic<int>( "GetLanguage" );
				{
					// A negative plugin result also falls back to the system language; any
					// non-negative result is cast to the enum directly.
					if ( resultLanguage >= 0 )
					{
						// FIL is remapped to EN here, and the switch below has no case that
						// returns FIL, so SetLanguage never picks FIL.
						if ( resultLanguage == (int)AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_FIL )
						{
							return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_EN );
						}
						return( (AliLanguage.ALI_LANGUAGE)resultLanguage );
					}
				}
			}
		}
		catch( System.Exception )
		{
		}
		// Unity's reported language is mapped case by case; AM, ZU, SW, SR, HI, MS and FIL have no
		// case here.
		switch ( Application.systemLanguage )
		{
		case SystemLanguage.Afrikaans:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_AF );
		case SystemLanguage.Italian:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_IT );
		case SystemLanguage.Indonesian:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_ID_IN );
		case SystemLanguage.Ukrainian:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_UK );
		case SystemLanguage.Estonian:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_ET );
		case SystemLanguage.Dutch:			return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_NL );
		case SystemLanguage.Catalan:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_CA );
		case SystemLanguage.Greek:			return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_EL );
		case SystemLanguage.SerboCroatian:	return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_HR );
		case SystemLanguage.Swedish:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_SV );
		case SystemLanguage.Spanish:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_ES );
		case SystemLanguage.Slovak:			return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_SK );
		case SystemLanguage.Slovenian:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_SL );
		case SystemLanguage.Thai:			return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_TH );
		case SystemLanguage.Czech:			return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_CS );
		case SystemLanguage.Danish:			return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_DA );
		case SystemLanguage.German:			return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_DE );
		case SystemLanguage.Turkish:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_TR );
		case SystemLanguage.Norwegian:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_NO );
		case SystemLanguage.Hungarian:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_HU );
		case SystemLanguage.Finnish:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_FI );
		case SystemLanguage.French:			return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_FR );
		case SystemLanguage.Bulgarian:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_BG );
		case SystemLanguage.Polish:			return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_PL );
		case SystemLanguage.Portuguese:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_PT );
		case SystemLanguage.Latvian:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_LV );
		case SystemLanguage.Lithuanian:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_LT );
		case SystemLanguage.Romanian:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_RO );
		case SystemLanguage.Russian:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_RU );
		case SystemLanguage.English:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_EN );
		case SystemLanguage.Korean:			return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_KO );
		case SystemLanguage.ChineseTraditional:return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_ZH1 );
		// Chinese and ChineseSimplified both give ZH2, while ChineseTraditional gives ZH1.
		case SystemLanguage.Chinese:
		case SystemLanguage.ChineseSimplified:return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_ZH2 );
		case SystemLanguage.Arabic:			return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_AR );
		case SystemLanguage.Japanese:		return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_JA );
		// Any language without a case, such as Vietnamese or Hebrew, falls back to EN.
		default:							return( AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_EN );
		}
	}

	//----------------------
	// 言語取得
	//----------------------
	public static string GetLanguageName()
	{
		// Indexes name by the enum's integer value, which relies on the matching order noted on
		// the enum.
		return( name[ (int)g_lang ] );
	}
}
