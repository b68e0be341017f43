// Stand-in for the SmartLocalization plug-in: a language's texts come from its table,
// Resources/Language.<code>.csv, a header "KEY,Text" and a "key,text" row a key.
namespace SmartLocalization
{
	public class LanguageManager
	{
		static LanguageManager m_instance = new LanguageManager();
		System.Collections.Generic.Dictionary<string, string> m_texts;

		public static LanguageManager Instance { get { return m_instance; } }

		public void ChangeLanguage(string languageCode)
		{
			m_texts = Tables.Read("Language." + languageCode + ".csv");
		}

		public string GetTextValue(string key)
		{
			string text;
			m_texts.TryGetValue(key, out text);
			return text;
		}
	}
}
