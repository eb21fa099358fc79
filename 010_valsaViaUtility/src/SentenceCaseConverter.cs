/*
 * Converts text to sentence case. The first character of each sentence is upper-cased when it is a
 * letter. A capital inside a word that follows a letter which is not upper-case is lowered, but
 * runs of capitals and a few name prefixes are kept. ToSentenceCase alternates between copying
 * leading spaces, quotes and line breaks and processing one sentence up to and including its
 * ending punctuation. Characters are only recased, never added or removed.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace valsaVia.Utility
{
    public static class SentenceCaseConverter
    {
        /// <summary>
        /// Characters copied unchanged before a sentence starts.
        /// </summary>
        private static SortedSet<char> s_sentenceBeginSeparator;
        /// <summary>
        /// A sentence ends after any of these. The double quote is also a sentence starter, so a
        /// quote met inside a sentence ends it and a quote at the start is simply copied.
        /// </summary>
        private static SortedSet<char> s_sentenceSeparator;
        /// <summary>
        /// Letter runs after which a capital is kept, as in "McDonald" or "LeBlanc"; the whole run
        /// before the capital must match.
        /// </summary>
        private static SortedSet<string> s_capitalPrefix;

        static SentenceCaseConverter()
        {
            s_sentenceBeginSeparator = new SortedSet<char>();

            s_sentenceSeparator = new SortedSet<char>();

            s_capitalPrefix = new SortedSet<string>();

            s_sentenceSeparator.Add('.');
            s_sentenceSeparator.Add(':');
            s_sentenceSeparator.Add('\r');
            s_sentenceSeparator.Add('\n');
            s_sentenceSeparator.Add('!');
            s_sentenceSeparator.Add('?');
            s_sentenceSeparator.Add('"');


            s_sentenceBeginSeparator.Add(' ');
            s_sentenceBeginSeparator.Add('"');
            s_sentenceBeginSeparator.Add('\r');
            s_sentenceBeginSeparator.Add('\n');

            s_capitalPrefix.Add("Mc");
            s_capitalPrefix.Add("Le");
            s_capitalPrefix.Add("La");
            s_capitalPrefix.Add("De");           
        }

        /// <summary>
        /// Null, empty or whitespace-only input is returned as is. Example: "the dOg. NBA rules"
        /// becomes "The dog. NBA rules".
        /// </summary>
        public static string ToSentenceCase(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            var inputChars = text.ToCharArray();

            if (inputChars == null)
            {
                return text;
            }

            var outputString = new StringBuilder();

            var length = inputChars.Length;

            var index = 0;

            while (index < length)
            {
                SkipSentenceStarter(inputChars, outputString, ref index);

                if (index < length)
                {
                    ProcessSentence(inputChars, outputString, ref index);
                }
            }

            return outputString.ToString();
        }
        #region Private Methods

        private static bool IsEndOfSentence(char c)
        {
            return s_sentenceSeparator.Contains(c);
        }

        private static bool IsStartOfParagraph(char c)
        {
            return s_sentenceBeginSeparator.Contains(c);
        }


        /// <summary>
        /// Moves index past the run of starter characters, copying them to the output. An
        /// out-of-range index or a null builder leaves index unchanged.
        /// </summary>
        private static void SkipSentenceStarter(char[] inputChars, 
            StringBuilder outputStr, ref int index)
        {
            var length = inputChars == null ? 0 : inputChars.Length;

            if (index < 0 ||
                index >= length || outputStr == null)
            {
                return;
            }

            var j = 0;

            for (j = index; j < length; j++)
            {
                if (IsStartOfParagraph(inputChars[j]))
                {
                    outputStr.Append(inputChars[j]);
                    continue;
                }

                break;
            }

            index = j;
        }
        /// <summary>
        /// Consumes one sentence, stopping just after a separator or at the end of the input. The
        /// flag covers only the first character: a leading digit or symbol is copied and clears it,
        /// so "3 apples" keeps its lower-case a.
        /// </summary>
        private static void ProcessSentence(char[] inputChars, StringBuilder outputString, ref int index)
        {
            bool hasFirstWord = true;

            var length = inputChars.Length;

            while (index < length)
            {
                var c = inputChars[index];

                var lowerC = c;

                if (IsEndOfSentence(c))
                {
                    outputString.Append(c);

                    index++;

                    break;
                }

                if (hasFirstWord)
                {
                    if (char.IsLetter(c))
                    {
                        lowerC = char.ToUpper(c);
                    }

                    hasFirstWord = false;
                }

                else if (ShouldBeLowerCase(inputChars, index))
                {
                    lowerC = char.ToLower(c);
                }

                outputString.Append(lowerC);

                index++;
            }
        }

        /// <summary>
        /// Decides from the original input, not from the converted output. It lowers only a capital
        /// at position 2 or later whose previous character is a letter that is not upper-case,
        /// unless the letters before it form one of the prefixes.
        /// </summary>
        private static bool ShouldBeLowerCase(char[] inputChars,
            int index)
        {
            var max = inputChars.Length;

            var c = inputChars[index];

            // Positions 0 and 1 are never lowered.
            if (index <= 1 || index >= max)
            {
                return false;
            }

            if (!char.IsLetter(c) || char.IsLower(c))
            {
                return false;
            }

            //this is common of with acronym of upper cases
            //e.g. NBA will not be altered;
            if (char.IsUpper(inputChars[index - 1]))
            {
                return false;
            }

            var preWordchs = new List<char>();

            var word = string.Empty;

            // Collects the letters of the current word back to the nearest non-letter. A capital
            // right after a space or punctuation finds none and keeps its case.
            for (var i = (index - 1); i >= 0; i--)
            {
                var ch = inputChars[i];

                if (!char.IsLetter(ch))
                {
                    break;
                }

                preWordchs.Add(ch);
            }

            if (preWordchs.Count <= 0)
            {
                return false;
            }

            preWordchs.Reverse();

            word = new string(preWordchs.ToArray());

            if (s_capitalPrefix.Contains(word))
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
