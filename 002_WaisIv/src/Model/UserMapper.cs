using System;
using System.Linq;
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
                return context.Users.ToList().Where(user =>
                    user.user_id == userId &&
                    user.user_password == password
                ).Count();
            }
        }
        public static void ChangePassword(string userId, string newPassword)
        {
            using (var context = new ExamDbContext())
            {
                context.Users.Single(x => x.user_id == userId).user_password = newPassword;
                context.SaveChanges();
            }
        }
        //ユーザー追加
        public static void Create(string userId, string password)
        {
            using (var context = new ExamDbContext())
            {
                var entity = new User
                {
                    user_id = userId,
                    user_password = password
                };
                context.Users.Add(entity);
                context.SaveChanges();
            }
        }
    }
}
