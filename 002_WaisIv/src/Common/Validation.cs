using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Wais_Iv.Common
{
    public sealed class Validation 
    {
        /// <summary>
        /// 数字のみ入力可能
        /// </summary>
        /// <param name="e"></param>
        public static void OnlyNumber(KeyPressEventArgs e) {
            try {
                // Backspace is let through so digits can still be deleted; every other non-digit
                // key is cancelled, including minus signs and decimal points.
                if (e.KeyChar == (char)8) { //BackSpace KeyCode 8
                    return;
                }
                if (
                    (e.KeyChar < '0') ||
                    (e.KeyChar > '9')
                )
                {
                    e.Handled = true; // 入力をキャンセル
                }
            }
            catch (Exception e1) {
                Console.Error.WriteLine(e1);
            }
        }
        
        /// <summary>
        /// テキストボックスが数値、かつ指定の桁数になっているかをチェック
        /// </summary>
        /// <param name="box">チェックしたいテキストボックス</param>
        /// <param name="length">桁数</param>
        /// <param name="e"></param>
        /// <returns></returns>
        public static CancelEventArgs CheckNumberAndJustLength(TextBox box, int length, CancelEventArgs e) {
            int number;
            // Both the parse and the exact length must hold, so leading zeros count: with length
            // 3, "007" passes and "7" fails. Empty text and values beyond the int range fail the
            // parse.
            if (int.TryParse(box.Text, out number) && box.Text.Length == length) {
                e.Cancel = false; // 検証に合格
                return e;
            }
            e.Cancel = true;
            return e;
        }

        /// <summary>
        /// テキストボックスが数値、かつ指定の桁数に入っているかをチェック ※指定桁数以下
        /// </summary>
        /// <param name="box">チェックしたいテキストボックス</param>
        /// <param name="length">桁数</param>
        /// <param name="e"></param>
        /// <returns></returns>
        public static CancelEventArgs CheckNumberAndMaxLength(TextBox box, int length, CancelEventArgs e) {
            int number;
            // Empty text fails because it does not parse. With length 2, "5" and "05" pass and
            // "123" fails.
            if (int.TryParse(box.Text, out number) && box.Text.Length <= length) {
                e.Cancel = false; // 検証に合格
                return e;
            }
            e.Cancel = true;
            return e;
        }
        

        /// <summary>
        /// テキストボックスが数値、かつ指定の桁数に入っていないをチェック ※指定桁数以下
        /// </summary>
        /// <param name="box">チェックしたいテキストボックス</param>
        /// <param name="length">桁数</param>
        /// <returns></returns>
        public static bool IsNumberAndOverMaxLength(TextBox box, int length) {
            int number;
            // This is the negation of CheckNumberAndMaxLength's test: true when the text is empty,
            // not an int, or longer than length.
            return !(int.TryParse(box.Text, out number) && box.Text.Length <= length);
        }


        /// <summary>
        /// テキストボックスが数値かつスコアの最大値を超えてないかをチェック
        /// </summary>
        /// <param name="box">チェックしたいテキストボックス</param>
        /// <param name="maxScore">項目ごとのスコアの最大値</param>
        /// <param name="scoreName">各項目の名前</param>
        /// <param name="e"></param>
        /// <returns></returns>
        public static CancelEventArgs CheckScore(TextBox box, int maxScore, Control scoreName, CancelEventArgs e) {
            int score;
            // On success Cancel is set to false; otherwise it is set to true, as in the other
            // checks. Only the ceiling is tested, so a negative value such as "-1" passes.
            if (!string.IsNullOrEmpty(box.Text) && int.TryParse(box.Text, out score) && score <= maxScore) {
                e.Cancel = false; // 検証に合格
                return e;
            }
            e.Cancel = true;
            return e;
        }

        /// <summary>
        /// 入力が最大文字数を超せたら警告を出す
        /// </summary>
        /// <param name="box">チェックしたいテキストボックス</param>
        /// <param name="maxLength">最大文字数</param>
        /// <param name="boxName">表示したい項目名</param>
        public static void CheckMaxLength(TextBoxBase box, int maxLength, string boxName) {
            // The box is coloured before the message appears, so the highlight is visible while
            // the warning is shown.
            if (IsOverMaxLength(box, maxLength)) {
                Messages.Show($"{boxName}は{maxLength}文字までです");
            }
        }

        /// <summary>
        /// 入力が最大文字数を超せたら色を変更する
        /// </summary>
        /// <param name="box">チェックしたいテキストボックス</param>
        /// <param name="maxLength">最大文字数</param>
        /// <returns></returns>
        public static bool IsOverMaxLength(TextBoxBase box, int maxLength) {
            // At or under the limit the colour is left unchanged; this method never resets it.
            if (box.Text.Length <= maxLength) return false;
            box.BackColor = Const.AttentionColor;
            return true;
        }

        public Validation() { }
    }
}
