/*
 * Stores user accounts and checks sign-ins, keeping passwords as salted PBKDF2 hashes marked by a
 * prefix. Create and ChangePassword always write the hashed form. Search accepts both hashed
 * values and older plain-text values, so a plain-text password is replaced with a hash once it is
 * changed.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using Wais_Iv.Model.Entity;

namespace Wais_Iv.Model
{
    public class UserMapper
    {
        /// <summary>
        /// （MOD）条件をユーザーIDのみの検索に変更
        /// </summary>
        public static int SearchwithId(string userId)
        {
            using (var context = new ExamDbContext())
            {
                // Loads every user into memory and compares there, so the ID match is exact and
                // case-sensitive. Returns 0 or more matching users.
                return context.Users.ToList().Where(user =>
                    user.user_id == userId
                ).Count();
            }
        }

        /// <summary>
        /// 指定したID＆パスワードに対応したユーザを検索
        /// </summary>
        public static int Search(string userId, string password)
        {
            using (var context = new ExamDbContext())
            {
                // ToList is needed here because MatchPassword is C# code that the database query
                // cannot translate. A result of 1 means a user was found whose password matched.
                return context.Users.ToList().Where(user =>
                    user.user_id == userId &&
                    MatchPassword(user.user_password, password)
                ).Count();
            }
        }
        public static void ChangePassword(string userId, string newPassword)
        {
            using (var context = new ExamDbContext())
            {
                // Single throws if the user ID does not exist.
                context.Users.Single(x => x.user_id == userId).user_password = HashPassword(newPassword);
                context.SaveChanges();
            }
        }
        //ユーザー追加
        public static void Create(string userId, string password)
        {
            using (var context = new ExamDbContext())
            {
                // The new user gets a freshly salted hash, never the plain password.
                var entity = new User
                {
                    user_id = userId,
                    user_password = HashPassword(password)
                };
                context.Users.Add(entity);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// ハッシュ化したパスワードの先頭に付ける印
        /// </summary>
        private const string HashPrefix = "pbkdf2$";

        /// <summary>
        /// パスワードを新しいソルトでハッシュ化し、「印ソルト$ハッシュ」の形で返す
        /// </summary>
        private static string HashPassword(string password)
        {
            // Each call draws a new random 16-byte salt, so the same password hashes to a
            // different string every time.
            var salt = new byte[16];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            return HashPassword(password, salt);
        }

        private static string HashPassword(string password, byte[] salt)
        {
            // Uses 10000 iterations with SHA-256 and takes a 32-byte output.
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, 10000, HashAlgorithmName.SHA256))
            {
                // A stored value has 76 characters: the 7-character prefix, 24 Base64 characters
                // for the salt, a dollar sign, and 44 for the hash.
                return HashPrefix + Convert.ToBase64String(salt) + "$" + Convert.ToBase64String(pbkdf2.GetBytes(32));
            }
        }

        /// <summary>
        /// 保存されたパスワードと照合する（ハッシュ化より前に登録された平文のパスワードはそのまま比べる）
        /// </summary>
        private static bool MatchPassword(string stored, string password)
        {
            // Values without the prefix are treated as plain text and compared exactly.
            if (!stored.StartsWith(HashPrefix))
                return stored == password;
            // Base64 text never contains a dollar sign, so the part before the first one after the
            // prefix is the salt.
            var salt = Convert.FromBase64String(stored.Substring(HashPrefix.Length).Split('$')[0]);
            // Hashes the entered password with the stored salt and compares the whole rebuilt
            // string with the stored one.
            return HashPassword(password, salt) == stored;
        }
    }
}
