using System.Collections.Generic;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// The command line as switches and their values: "-i in.xlsx -o out.xlsx" maps "-i" to
    /// "in.xlsx" and "-o" to "out.xlsx". A switch with no value after it is not kept.
    /// </summary>
    public static class ArgumentMap
    {
        private static Dictionary<string, string> dicOption = new Dictionary<string, string>();

        public static void Init(string[] args)
        {
            dicOption = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].StartsWith("-") && i + 1 < args.Length && !args[i + 1].StartsWith("-"))
                {
                    dicOption[args[i]] = args[i + 1];
                    i++;
                }
            }
        }

        /// <summary>
        /// The value given after the switch, or null when the switch was not given.
        /// </summary>
        public static string GetOption(string name)
        {
            string value;
            return dicOption.TryGetValue(name, out value) ? value : null;
        }
    }
}
