using System.Windows.Forms;

namespace Wais_Iv.Common
{
    /// <summary>
    /// 利用者へのメッセージ表示
    /// </summary>
    public sealed class Messages
    {
        /// <summary>
        /// メッセージボックスにテキストを表示する
        /// </summary>
        /// <param name="message">表示するテキスト</param>
        public static void Show(string message)
        {
            MessageBox.Show(message);
        }

        public Messages() { }
    }
}
