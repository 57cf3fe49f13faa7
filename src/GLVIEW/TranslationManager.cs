using System;
using System.Collections.Generic;
using System.IO;

namespace GLVIEW
{
    /// <summary>
    /// The string table, Localizable.strings in the working folder (the program's folder), read once. Each line
    /// holding a double quote is a numbered string: the text between its first pair of quotes, id 99 + its
    /// position among those lines. A line "Key" = "Text"; is also a named entry.
    /// </summary>
    public class TranslationManager
    {
        private static readonly Lazy<TranslationManager> _Instance = new Lazy<TranslationManager>(() => new TranslationManager());

        private TranslationManager()
        {
            List<string> numbered = new List<string>();
            Dictionary<string, string> named = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines("Localizable.strings"))
            {
                string[] v = line.Split('"');
                if (v.Length > 1)
                    numbered.Add(v[1]);
                if (v.Length == 5 && v[0].Trim() == "" && v[2].Trim() == "=" && v[4].Trim() == ";")
                    named[v[1]] = v[3];
            }
            db = new TranslationDb(numbered, named);
            Strings = named;
        }

        public static TranslationManager Instance
        {
            get { return _Instance.Value; }
        }

        public TranslationDb db { get; private set; }

        /// <summary>The named entries.</summary>
        public Dictionary<string, string> Strings { get; private set; }
    }

    public class TranslationDb
    {
        private readonly List<string> myNumbered;
        private readonly Dictionary<string, string> myNamed;

        internal TranslationDb(List<string> numbered, Dictionary<string, string> named)
        {
            myNumbered = numbered;
            myNamed = named;
        }

        /// <summary>
        /// useBased: the numbered string index (from 99); otherwise the named entry whose key is the number.
        /// "" when there is none.
        /// </summary>
        public string GetString(int index, bool useBased)
        {
            if (useBased)
                return index >= 99 && index - 99 < myNumbered.Count ? myNumbered[index - 99] : "";

            string text;
            return myNamed.TryGetValue(index.ToString(), out text) ? text : "";
        }
    }
}
