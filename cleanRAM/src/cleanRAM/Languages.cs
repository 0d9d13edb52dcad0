using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.Win32;

namespace cleanRAM
{
    /// <summary>
    /// Translations live in the Languages folder beside the program, one file &lt;Name&gt;.txt a
    /// language, UTF-8, one Key=Value a line with the keys of Texts.TextUpdate.
    /// </summary>
    class Languages
    {
        private static string langFolder = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Languages");

        /// <summary>
        /// The names of the translations found, or null when the folder is missing.
        /// </summary>
        internal static List<string> ReadLangFolder()
        {
            if (!Directory.Exists(langFolder))
            {
                return null;
            }
            List<string> languages = new List<string>();
            foreach (string file in Directory.GetFiles(langFolder, "*.txt"))
            {
                languages.Add(Path.GetFileNameWithoutExtension(file));
            }
            languages.Sort();
            return languages;
        }

        /// <summary>
        /// Applies the file of the given language; a language without a file, English included,
        /// leaves the texts as they are.
        /// </summary>
        internal static void TextUpdate(string language)
        {
            string file = Path.Combine(langFolder, language + ".txt");
            if (!File.Exists(file))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    Texts.TextUpdate(line.Substring(0, split), line.Substring(split + 1));
                }
            }
        }

        /// <summary>
        /// Applies the language stored by the settings dialog.
        /// </summary>
        internal static void UpdateLanguageTextValues()
        {
            RegistryKey reg = Registry.CurrentUser.CreateSubKey(@"Software\SelraTec\cleanRAM");
            object language = reg.GetValue("language");
            if (language != null)
            {
                TextUpdate(language.ToString());
            }
        }
    }
}
