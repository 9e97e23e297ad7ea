/*
 * Normalises free-typed ad item and quantity text. FormatAdItemText walks the string once, fixing
 * letter case, collapsing spaces and turning any bracket into round ones. When letters follow a
 * number, it hands the rest of the text to BuildAbbreviationsAndWordsLists, which uses IsWord and
 * CapitalizeFirstLetter to split it into abbreviations and words. That split decides whether the
 * number and unit are bracketed or the words are appended, and the scan stops there.
 * TryParseBinCount reads a count of bins, and AddSpacesToSentence splits joined capitalised words.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DataTableParsingEngine
{
    public static class TextFormat
    {
        public static string FormatAdItemText(this string adItemText, bool preserveAcronyms = false)
        {
            // After trimming, the last character the loops here and in
            // BuildAbbreviationsAndWordsLists see is never whitespace; an empty or all-space input
            // returns "".
            adItemText = adItemText.Trim();
            var resultText = "";
            var parenthesesNeedClosed = false;
            var spaceJustAdded = false;
            // Position in resultText of the first digit written since the last closing bracket, or
            // -1 when there is none; a digit at index 0 goes through the first-character branch
            // and never sets it.
            var lastNumberIndex = -1;
            // Any opener is written as '(' and any closer as ')'; only one level is tracked, so a
            // nested opener is dropped, and so is a closer with nothing open.
            var openParentheses = new[] { '(', '<', '{', '[' };
            var closedParentheses = new[] { ')', '>', '}', ']' };

            for (var index = 0; index < adItemText.Length; index++)
            {
                if (index == 0)
                {
                    // Upper-cases the first character and writes it without any of the checks
                    // below.
                    resultText += char.ToUpperInvariant(adItemText[0]);
                    continue;
                }

                if (char.IsWhiteSpace(adItemText[index]))
                {
                    // spaceJustAdded is true right after a whitespace was kept; further whitespace
                    // is dropped, so "a   b" gives "a b". lastNumberIndex is kept, so a unit after
                    // the space is still bracketed with its number.
                    if (spaceJustAdded)
                        continue;
                    spaceJustAdded = true;
                    resultText += adItemText[index];
                    continue;
                }

                if (openParentheses.Contains(adItemText[index]))
                {
                    if (parenthesesNeedClosed)
                        continue;
                    parenthesesNeedClosed = true;
                    resultText += "(";
                    continue;
                }

                if (closedParentheses.Contains(adItemText[index]))
                {
                    if (!parenthesesNeedClosed)
                        continue;
                    resultText += ")";
                    // Reset so a later number starts a new bracketing position.
                    lastNumberIndex = -1;
                    parenthesesNeedClosed = false;
                    continue;
                }

                if (!char.IsNumber(adItemText[index]) & spaceJustAdded)
                {

                    // resultText[Length - 2] is the character before the kept space; when that is
                    // not a digit, the current character is upper-cased below as the start of a
                    // word.
                    if (char.IsNumber(resultText[resultText.Length - 2]))
                    {
                        // Classifies everything from here to the end; each outcome below ends the
                        // scan with break, so the trailing-bracket check at the bottom of the loop
                        // is not reached.
                        BuildAbbreviationsAndWordsLists(adItemText, index, out var condensedAbbreviations, out var condensedWords);

                        if (condensedAbbreviations.Count > 0 || condensedWords.Count > 0)
                        {
                            // Drops the space between number and unit, so "2 oz" joins to "2oz";
                            // the word cases put a space back before each word.
                            resultText = resultText.Remove(resultText.Length - 1, 1);
                        }

                        // Only abbreviations found: the number and unit are bracketed at
                        // lastNumberIndex, e.g. "Milk 2 oz" becomes "Milk (2oz)".
                        if (condensedAbbreviations.Count >= 1 && condensedWords.Count == 0)
                        {
                            // With no bracket open, ')' is appended and '(' is inserted before the
                            // recorded digit; with no digit recorded, as in "2 oz" where the 2
                            // came first, only ')' is added.
                            if (!parenthesesNeedClosed)
                            {
                                resultText += condensedAbbreviations[0] + ")";
                                if (lastNumberIndex != -1)
                                    resultText = resultText.Insert(lastNumberIndex, "(");
                            }
                            else
                            {
                                resultText += condensedAbbreviations[0] + ")";
                            }


                            break;
                        }

                        // One abbreviation plus one word: "Soda 12 oz can" gives "Soda 12oz Can",
                        // after which every '(' in the result is removed.
                        if (condensedAbbreviations.Count >= 1 && condensedWords.Count == 1)
                        {
                            resultText += condensedAbbreviations[0] + " " + condensedWords[0];
                            resultText = resultText.Replace("(", "");
                            break;
                        }

                        // Words with no abbreviation, or more than one word: only the first
                        // abbreviation is kept and each word follows a space, so "Eggs 12 large"
                        // gives "Eggs 12 Large".
                        if (condensedAbbreviations.Count >= 0 && condensedWords.Count >= 1)
                        {
                            if (condensedAbbreviations.Count != 0)
                                resultText += condensedAbbreviations[0];
                            resultText = condensedWords.Aggregate(resultText, (current, word) => current + " " + word);
                            resultText = resultText.Replace("(", "");
                            break;
                        }

                    }
                    // An apostrophe is added once, below.
                    if (adItemText[index] != '\'')
                        resultText += char.ToUpperInvariant(adItemText[index]);
                }
                else if (!char.IsNumber(adItemText[index]) && char.IsLetter(adItemText[index]))
                {
                    // A letter straight after a digit is treated like a spaced unit, with no space
                    // to remove, so "Milk 2oz" also gives "Milk (2oz)". Otherwise, a letter after
                    // a letter or an apostrophe is lower-cased, which turns "MILK" into "Milk".
                    if (char.IsNumber(resultText[resultText.Length - 1]))
                    {
                        BuildAbbreviationsAndWordsLists(adItemText, index, out var condensedAbbreviations, out var condensedWords);

                        if (condensedAbbreviations.Count >= 1 && condensedWords.Count == 0)
                        {
                            if (!parenthesesNeedClosed)
                            {
                                resultText += condensedAbbreviations[0] + ")";
                                if (lastNumberIndex != -1)
                                    resultText = resultText.Insert(lastNumberIndex, "(");
                            }
                            else
                            {
                                resultText += condensedAbbreviations[0] + ")";
                            }


                            break;
                        }

                        if (condensedAbbreviations.Count >= 1 && condensedWords.Count == 1)
                        {
                            resultText += condensedAbbreviations[0] + " " + condensedWords[0];
                            resultText = resultText.Replace("(", "");
                            break;
                        }

                        if (condensedAbbreviations.Count >= 0 && condensedWords.Count >= 1)
                        {
                            if (condensedAbbreviations.Count != 0)
                                resultText += condensedAbbreviations[0];
                            resultText = condensedWords.Aggregate(resultText, (current, word) => current + " " + word);
                            resultText = resultText.Replace("(", "");
                            break;
                        }
                    }
                    else if (char.IsLetter(adItemText[index - 1]) || (adItemText[index - 1] == '\''))
                        resultText += char.ToLowerInvariant(adItemText[index]);
                    // A letter after a bracket, hyphen or other mark starts a word.
                    else
                        resultText += char.ToUpperInvariant(adItemText[index]);
                }
                // A hyphen inside a word is kept, so "coca-cola" gives "Coca-Cola".
                else if (adItemText[index] == '-' && char.IsLetter(adItemText[index - 1]))
                    resultText += adItemText[index];

                // Digits are copied as they are; the first one since the last close bracket is
                // recorded for bracketing a later unit.
                if (char.IsNumber(adItemText[index]))
                {
                    resultText += adItemText[index];
                    if (lastNumberIndex == -1)
                        lastNumberIndex = resultText.Length - 1;
                }

                // Writes an apostrophe here. Any character that follows an apostrophe in
                // resultText and was not written above, such as a dot, is also copied unchanged.
                if (adItemText[index] == '\'')
                    resultText += adItemText[index];
                else if (resultText[resultText.Length - 1] == '\'')
                    resultText += adItemText[index];

                // Any character that reaches this point ends a run of spaces, so the next
                // whitespace is kept again.
                spaceJustAdded = false;

                // Closes a bracket still open at the last character, so "Milk (large" gives "Milk
                // (Large)".
                if (((index + 1) == adItemText.Length) & parenthesesNeedClosed)
                {
                    resultText += ")";
                }
            }

            return resultText;
        }

        /// <summary>
        /// Splits the text from startingIndex into letter runs separated by whitespace; digits and
        /// other marks are skipped without ending a run, so "o.z" reads as "oz". The run pending at
        /// the last character is classified even if empty, and an empty run counts as an
        /// abbreviation.
        /// </summary>
        private static void BuildAbbreviationsAndWordsLists(string adItemText, int startingIndex, out List<string> abbreviations, out List<string> words, bool preserveAcronyms = false)
        {
            abbreviations = new List<string>();
            words = new List<string>();
            string textPiece = "";
            for (int index = startingIndex; index < adItemText.Length; index++)
            {
                if (char.IsLetter(adItemText[index]))
                {
                    textPiece += adItemText[index];
                }
                else if (char.IsWhiteSpace(adItemText[index]))
                {
                    if (string.IsNullOrEmpty(textPiece))
                        continue;
                    if (IsWord(textPiece))
                    {
                        words.Add(textPiece);
                    }
                    else
                    {
                        abbreviations.Add(textPiece);
                    }

                    textPiece = "";
                }

                if ((index + 1) == adItemText.Length)
                {
                    if (IsWord(textPiece))
                    {
                        words.Add(textPiece);
                    }
                    else
                    {
                        abbreviations.Add(textPiece);
                    }
                }
            }

            // Abbreviations are lower-cased unless preserveAcronyms is set; words are lower-cased
            // and then capitalised, so "LARGE" becomes "Large".
            for (int abbreviationIndex = 0; abbreviationIndex < abbreviations.Count; abbreviationIndex++)
            {
                if (!preserveAcronyms)
                {
                    abbreviations[abbreviationIndex] = abbreviations[abbreviationIndex].ToLowerInvariant();
                }
            }

            for (int wordIndex = 0; wordIndex < words.Count; wordIndex++)
            {
                words[wordIndex] = words[wordIndex].ToLowerInvariant();
                words[wordIndex] = CapitalizeFirstLetter(words[wordIndex]);
            }
        }

        /// <summary>
        /// Text counts as a word at four or more characters, or at exactly three if it has one of
        /// a, e, i, o, u, y. Vowels match in lower case only, so "can" is a word while "lbs" and
        /// "CAN" are not; null, empty and shorter text is not.
        /// </summary>
        public static bool IsWord(string text)
        {
            if (string.IsNullOrEmpty(text))
                return false;
            var isWord = true;
            char[] vowels = { 'a', 'e', 'i', 'o', 'u', 'y' };
            var vowelCount = text.Count(x => vowels.Contains(x));
            if (text.Length == 3 && vowelCount == 0)
            {
                isWord = false;
            }
            else if (text.Length < 3)
            {
                isWord = false;
            }

            return isWord;
        }

        /// <summary>
        /// Succeeds only when the text holds a number and its letters spell bin or bins in any
        /// case, so "2 bins" gives 2 and "2 Bins", and "1bin" gives "1 Bin".
        /// </summary>
        public static bool TryParseBinCount(this string inputText, out double binCount, out string binCountString)
        {
            if (inputText.Length == 0)
            {
                binCountString = string.Empty;
                binCount = 0d;
                return false;
            }

            var success = false;
            binCountString = string.Empty;
            var numberParser = new StringBuilder();
            var unitParser = new StringBuilder();
            var hitFirstLetter = false;

            // Digits count only before the first letter. '-' and '.' join the number wherever they
            // appear, other non-letters are skipped and all letters join the unit, so "bin 2" has
            // no number and fails.
            for (int i = 0; i < inputText.Length; i++)
            {
                if (char.IsNumber(inputText[i]) && !hitFirstLetter)
                {
                    numberParser.Append(inputText[i]);
                    continue;
                }

                if ((inputText[i] == '-' || inputText[i] == '.'))
                {
                    numberParser.Append(inputText[i]);
                    continue;
                }

                if (!char.IsLetter(inputText[i]))
                    continue;
                unitParser.Append(inputText[i]);
                hitFirstLetter = true;
            }

            // binCountString is left empty on every failure path.
            if (numberParser.ToString() == string.Empty)
            {
                binCount = 0d;
                return false;
            }

            if (double.TryParse(numberParser.ToString(), out binCount))
            {
                if (unitParser.ToString().Equals("bin", StringComparison.InvariantCultureIgnoreCase) ||
                    unitParser.ToString().Equals("bins", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Only exactly 1 takes the singular, so 0.5 gives "0.5 Bins".
                    if (binCount < 1 || binCount > 1)
                    {
                        binCountString = binCount + " Bins";
                    }
                    else
                    {
                        binCountString = "1 Bin";
                    }

                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// Upper-cases only the first character and leaves the rest as is; null or empty gives an
        /// empty string.
        /// </summary>
        public static string CapitalizeFirstLetter(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            return text.First().ToString().ToUpperInvariant() + string.Join("", text.Skip(1));
        }

        /// <summary>
        /// Inserts a space before a capital that follows a character that is neither a space nor a
        /// capital, so "adSpecial" gives "ad Special"; null or whitespace-only text gives an empty
        /// string.
        /// </summary>
        public static string AddSpacesToSentence(string text, bool preserveAcronyms)
        {
            if (string.IsNullOrWhiteSpace(text))
                return string.Empty;

            var newText = new StringBuilder(text.Length * 2);

            newText.Append(text[0]);

            for (int i = 1; i < text.Length; i++)
            {
                // With preserveAcronyms, a space also goes before the last capital of a run when a
                // non-capital follows it, so "ABCDef" gives "ABC Def"; without the flag, that text
                // is unchanged.
                if (char.IsUpper(text[i]))
                    if ((text[i - 1] != ' ' && !char.IsUpper(text[i - 1])) ||
                        (preserveAcronyms && char.IsUpper(text[i - 1]) &&
                         i < text.Length - 1 && !char.IsUpper(text[i + 1])))
                        newText.Append(' ');

                newText.Append(text[i]);
            }
            return newText.ToString();
        }

    }
}
