/*
 * Builds a random string of a given length from a pool made of up to five fixed character sets.
 */
using System;
using System.Text;

namespace ClassLibrary2.Services
{
    public static class PasswordGenerator
    {
        private const string lowerCaseChars = "abcdefghijklmnopqrstuvwxyz";
        private const string upperCaseChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const string digitChars = "0123456789";
        private const string specialChars = "!#$%&*+-=?@_";
        private const string spaceChars = " ";

        /// <summary>
        /// Random is not thread-safe, so all use of this shared instance goes through the lock
        /// below.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>
        /// Draws length random characters from the chosen sets: lower-case letters, upper-case
        /// letters, digits, special characters and space.
        /// </summary>
        public static string GeneratePassword(bool lowerCase, bool upperCase, bool digits, bool special, bool space, int length)
        {
            string chars = (lowerCase ? lowerCaseChars : "") + (upperCase ? upperCaseChars : "")
                + (digits ? digitChars : "") + (special ? specialChars : "") + (space ? spaceChars : "");

            StringBuilder password = new StringBuilder();
            lock (random)
            {
                // Length zero or less gives an empty string; with no set chosen and length above
                // zero, Next(0) gives 0 and indexing the empty pool throws.
                for (int i = 0; i < length; i++)
                {
                    password.Append(chars[random.Next(chars.Length)]);
                }
            }

            return password.ToString();
        }
    }
}
