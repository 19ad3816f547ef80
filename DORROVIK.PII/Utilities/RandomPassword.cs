using System;
using System.Security.Cryptography;

namespace DORROVIK.PII.Utilities
{
    public abstract partial class Utilities
    {
        public partial class RandomPassword
        {
            // A password of a length picked at random between the two bounds; its first four
            // characters come one from each group, the rest from any group, then all are shuffled.
            public static string Generate(int minLength, int maxLength)
            {
                string[] groups = { PASSWORD_CHARS_LCASE, PASSWORD_CHARS_UCASE, PASSWORD_CHARS_NUMERIC, PASSWORD_CHARS_SPECIAL };
                byte[] seed = new byte[4];
                new RNGCryptoServiceProvider().GetBytes(seed);
                Random random = new Random(BitConverter.ToInt32(seed, 0));

                char[] password = new char[random.Next(minLength, maxLength + 1)];
                for (int i = 0; i < password.Length; i++)
                {
                    string group = groups[i < groups.Length ? i : random.Next(groups.Length)];
                    password[i] = group[random.Next(group.Length)];
                }
                for (int i = password.Length - 1; i > 0; i--)
                {
                    int j = random.Next(i + 1);
                    char c = password[i];
                    password[i] = password[j];
                    password[j] = c;
                }
                return new string(password);
            }
        }
    }
}
