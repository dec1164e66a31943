// Stand-in for the maker's resource framework (CALBEREL.Atlas.Resource), which can't be had: it
// reads a named table from the .resources embedded in the loaded assemblies.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;

namespace CALBEREL.Atlas.Resource
{
    /// <summary>
    /// A message kept as table, key and arguments; the text is made when ToString is called, with
    /// placeholders that no argument fills left empty.
    /// </summary>
    public class ATResourceString
    {
        private readonly string   m_table;
        private readonly string   m_key;
        private readonly object[] m_args;

        public ATResourceString(string a_table, string a_key, object[] a_args = null)
        {
            m_table = a_table;
            m_key   = a_key;
            m_args  = a_args;
        }

        public override string ToString()
        {
            return ATResourceServices.Format(m_table, m_key, m_args);
        }
    }

    public static class ATResourceServices
    {
        private static readonly ConcurrentDictionary<string, ResourceManager> s_tables =
            new ConcurrentDictionary<string, ResourceManager>();

        /// <summary>
        /// The text of the key, or the key itself when the table or the key is missing.
        /// </summary>
        public static string GetString(string a_table, string a_key)
        {
            ResourceManager table = FindTable(a_table);
            return table?.GetString(a_key, CultureInfo.InvariantCulture) ?? a_key;
        }

        /// <summary>
        /// Placeholders beyond the arguments given are filled with empty text instead of throwing.
        /// </summary>
        public static string Format(string a_table, string a_key, object[] a_args)
        {
            string text = GetString(a_table, a_key);
            object[] args = a_args ?? new object[0];
            int needed = Regex.Matches(text, @"\{(\d+)[^{}]*\}")
                              .Select(a_match => int.Parse(a_match.Groups[1].Value) + 1)
                              .DefaultIfEmpty(0).Max();
            if (needed > args.Length)
            {
                int given = args.Length;
                Array.Resize(ref args, needed);
                for (int i = given; i < needed; i++)
                    args[i] = string.Empty;
            }
            return string.Format(CultureInfo.InvariantCulture, text, args);
        }

        private static ResourceManager FindTable(string a_table)
        {
            if (s_tables.TryGetValue(a_table, out ResourceManager found))
                return found;
            string suffix = "." + a_table + ".resources";
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a_asm => !a_asm.IsDynamic))
            {
                string name = assembly.GetManifestResourceNames()
                                      .FirstOrDefault(a_name => a_name.EndsWith(suffix, StringComparison.Ordinal));
                if (name != null)
                    return s_tables.GetOrAdd(a_table, new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly));
            }
            return null;
        }
    }
}
