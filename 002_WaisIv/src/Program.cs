using System;
using Wais_Iv.Model.Conversion;

namespace Wais_Iv
{
    /// <summary>
    /// 入力されたコマンドで各処理を実行する
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// アプリケーションのメインエントリーポイントです。
        /// </summary>
        /// <returns>成功は0、拒否またはエラーは1</returns>
        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                switch (args.Length == 0 ? string.Empty : args[0])
                {
                    case "encrypt":
                        ConversionLogic.EncryptFiles();
                        Console.WriteLine("変換テーブルを暗号化しました");
                        return 0;
                    default:
                        return Refuse("コマンドが正しくありません");
                }
            }
            catch (Exception e)
            {
                return Refuse(e.Message);
            }
        }

        /// <summary>
        /// 理由を表示して拒否する
        /// </summary>
        private static int Refuse(string message)
        {
            Console.Error.WriteLine(message);
            return 1;
        }
    }
}
