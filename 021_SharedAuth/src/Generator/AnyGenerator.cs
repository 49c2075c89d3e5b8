using System;
using System.Text;

namespace Shared.Generator
{
    /// <summary>
    /// Makes words from a seeded sequence: the same seed gives the same word on every run, so a
    /// generated word can name a file that is found again (the licence's key file).
    /// </summary>
    public static class AnyGenerator
    {
        private const string strConsonants = "bcdfghjklmnprstvwz";
        private const string strVowels = "aeiou";

        /// <summary>
        /// A pronounceable word of iLength letters, consonants and vowels in turn.
        /// </summary>
        public static string GenerateWord(int iLength = 8, int iSeed = 4711)
        {
            var random = new Random(iSeed);
            var sb = new StringBuilder(iLength);
            for (var i = 0; i < iLength; i++)
            {
                var strLetters = i % 2 == 0 ? strConsonants : strVowels;
                sb.Append(strLetters[random.Next(strLetters.Length)]);
            }

            return sb.ToString();
        }
    }
}
