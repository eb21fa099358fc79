/*
 * Turns command-line arguments into a key/value StringDictionary, whose keys are case-insensitive.
 * Each argument is split by a switch pattern into at most three pieces, and the piece count
 * decides its role: one piece is a plain value, two a switch name, three a switch with an inline
 * value. A pending switch name waits in LastKey until a value arrives. If another switch or the
 * end of input comes first, it is stored as a flag set to "true".
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;

namespace valsaVia.Utility
{
    public class UtilCommandLineParser
    {
        public static StringDictionary SplitArgString(string[] args)
        {
            StringDictionary vRet = new StringDictionary();

            //  regex patterns
            Regex regControl = new Regex(
              @"^-{1,2}|^/|[^['""]?.*]=['""]?$|[^['""]?.*]:['""]?$",
              RegexOptions.Compiled | RegexOptions.IgnoreCase);
            // Strips one optional leading quote and one optional trailing quote from a value, so
            // "a b" in quotes becomes a b.
            Regex regData = new Regex(
              @"^['""]?(.*?)['""]?$",
              RegexOptions.Compiled | RegexOptions.IgnoreCase);

            // parse command line arguments
            string LastKey = null;
            // now process each string from the command line

            foreach (string str in args)
            {
                // Example: "-out" splits into an empty piece and "out", which is two pieces; a
                // following "file.txt" stays one piece and becomes the value of out.
                string[] Splits = regControl.Split(str, 3);

                switch (Splits.Length)
                {
                    case 1:
                        // A value with no pending switch is dropped.
                        if (LastKey != null)
                        {
                            // The first value for a key wins; later duplicates are ignored.
                            if (!vRet.ContainsKey(LastKey))
                                vRet.Add(LastKey,
                                     regData.Replace(Splits[0], "$1"));
                            LastKey = null;
                        }
                        break;
                    case 2:
                        if (LastKey != null)
                        {
                            if (!vRet.ContainsKey(LastKey))
                                vRet.Add(LastKey, "true");
                        }
                        LastKey = Splits[1];
                        break;
                    case 3:
                        if (LastKey != null)
                        {
                            if (!vRet.ContainsKey(LastKey))
                                vRet.Add(LastKey, "true");
                        }
                        LastKey = Splits[1];
                        if (!vRet.ContainsKey(LastKey))
                            vRet.Add(LastKey,
                                regData.Replace(Splits[2], "$1"));
                        LastKey = null;
                        break;
                } 
            }
            // A switch at the very end had no value after it, so it becomes a flag.
            if (LastKey != null)
            {
                if (!vRet.ContainsKey(LastKey))
                    vRet.Add(LastKey, "true");
            }

            return vRet;
        }
    }
}
