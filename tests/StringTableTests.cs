using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The shipped string table (src/Resources/string.json) as GlobalData and AliJsonFile read it.
/// </summary>
public class StringTableTests
{
	[Fact]
	public void ShippedTableLoadsAndHasJapaneseForEveryId()
	{
		Engine.Reset();
		// GlobalData keeps the first table it loads for the whole process: empty it so this reads the shipped one.
		foreach (string name in new string[] { "g_stringData", "g_helpStringData" }) {
			((IList)typeof(GlobalData).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		}
		GlobalData.Init();
		for (int i = 0; i < 300 && !GlobalData.IsLoad(); i++) {
			Engine.Step();
		}
		Assert.True(GlobalData.IsLoad());

		AliJsonFile file = new AliJsonFile("string");
		for (int i = 0; i < 300 && !file.IsReadEnd(); i++) {
			Engine.Step();
		}
		Assert.True(file.IsReadEnd());
		Assert.Equal(new string[] { "JA", "EN" }, file.GetKeyArray());

		// A title text, a menu text and a hint text, in the run's language.
		string lang = AliLanguage.GetLanguageName();
		string[,] texts = {
			{ GlobalData.GetStringData("ST_TITLE004"), file.GetDataOne(lang, "ST_TITLE004") },
			{ GlobalData.GetStringData("ST_MENU016"), file.GetDataOne(lang, "ST_MENU016") },
			{ GlobalData.GetHelpStringData(12), file.GetDataOne(lang, "ST_HELP012") },
		};
		for (int i = 0; i < texts.GetLength(0); i++) {
			Assert.False(string.IsNullOrEmpty(texts[i, 0]));
			Assert.Equal(texts[i, 1], texts[i, 0]);
		}

		// Every id has Japanese, and every hint number 1 to 35 has a row.
		string[] ids = file.GetIdArray();
		string[] ja = file.GetDataArray("JA");
		for (int i = 0; i < ids.Length; i++) {
			Assert.False(string.IsNullOrEmpty(ja[i]), ids[i]);
		}
		for (int no = 1; no <= 35; no++) {
			Assert.Contains("ST_HELP" + no.ToString("000"), ids);
		}

		// The language's column name, as a Dutch device gives it.
		AliLanguage.ALI_LANGUAGE run = AliLanguage.g_lang;
		AliLanguage.g_lang = AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_NL;
		Assert.Equal("NL", AliLanguage.GetLanguageName());
		AliLanguage.g_lang = run;
	}
}
