// Stand-in for Microsoft.AspNet.Identity (not served by any registry here): the user name of a
// signed-in identity, and the check of a password against an ASP.NET Identity 2 password hash.
using System;
using System.Security.Cryptography;
using System.Security.Principal;

namespace Microsoft.AspNet.Identity
{
    public static class IdentityExtensions
    {
        /// <summary>The name the sign-in gave the identity (the user's e-mail here), or null.</summary>
        public static string GetUserName(this IIdentity identity)
        {
            if (identity == null)
                throw new ArgumentNullException("identity");
            return identity.IsAuthenticated ? identity.Name : null;
        }
    }

    public enum PasswordVerificationResult
    {
        Failed,
        Success
    }

    /// <summary>
    /// Identity 2 stores a password as base64 of: a 0x00 marker, a 16-byte salt and the 32-byte
    /// PBKDF2 (HMAC-SHA1, 1000 rounds) key of the password.
    /// </summary>
    public class PasswordHasher
    {
        const int SaltSize = 16, KeySize = 32, Iterations = 1000;

        public virtual PasswordVerificationResult VerifyHashedPassword(string hashedPassword, string providedPassword)
        {
            if (string.IsNullOrEmpty(hashedPassword) || providedPassword == null)
                return PasswordVerificationResult.Failed;
            byte[] stored;
            try { stored = Convert.FromBase64String(hashedPassword); }
            catch (FormatException) { return PasswordVerificationResult.Failed; }
            if (stored.Length != 1 + SaltSize + KeySize || stored[0] != 0)
                return PasswordVerificationResult.Failed;
            var salt = new byte[SaltSize];
            Buffer.BlockCopy(stored, 1, salt, 0, SaltSize);
            byte[] key;
            using (var pbkdf2 = new Rfc2898DeriveBytes(providedPassword, salt, Iterations))
                key = pbkdf2.GetBytes(KeySize);
            int diff = 0;
            for (int i = 0; i < KeySize; i++)
                diff |= key[i] ^ stored[1 + SaltSize + i];
            return diff == 0 ? PasswordVerificationResult.Success : PasswordVerificationResult.Failed;
        }
    }
}
