using System.ComponentModel;
using System.Windows.Forms;
using Wais_Iv.Common;
using Wais_Iv.Helper;
using Xunit;

namespace WaisIv.Tests
{
    /// <summary>
    /// 入力画面が使う入力チェックと選択の変換
    /// </summary>
    public class InputHelperTests
    {
        private static TextBox Box(string text) => new TextBox { Text = text };

        private static bool KeyCancelled(char key)
        {
            var e = new KeyPressEventArgs(key);
            Validation.OnlyNumber(e);
            return e.Handled;
        }

        [Fact]
        public void OnlyNumberCancelsEveryKeyButDigitsAndBackspace()
        {
            Assert.False(KeyCancelled('7'));
            Assert.False(KeyCancelled((char)8));
            Assert.True(KeyCancelled('a'));
            Assert.True(KeyCancelled('-'));
        }

        [Fact]
        public void JustLengthNeedsANumberOfExactlyThatLength()
        {
            Assert.False(Validation.CheckNumberAndJustLength(Box("007"), 3, new CancelEventArgs(true)).Cancel);
            Assert.True(Validation.CheckNumberAndJustLength(Box("7"), 3, new CancelEventArgs()).Cancel);
            Assert.True(Validation.CheckNumberAndJustLength(Box("abc"), 3, new CancelEventArgs()).Cancel);
        }

        [Fact]
        public void MaxLengthNeedsANumberNoLongerThanTheLimit()
        {
            Assert.False(Validation.CheckNumberAndMaxLength(Box("05"), 2, new CancelEventArgs(true)).Cancel);
            Assert.True(Validation.CheckNumberAndMaxLength(Box("123"), 2, new CancelEventArgs()).Cancel);
            Assert.True(Validation.CheckNumberAndMaxLength(Box(""), 2, new CancelEventArgs()).Cancel);
            Assert.True(Validation.IsNumberAndOverMaxLength(Box("123"), 2));
            Assert.False(Validation.IsNumberAndOverMaxLength(Box("5"), 2));
        }

        [Fact]
        public void CheckScoreCancelsTextThatIsNotAScoreUpToTheCeiling()
        {
            var label = new Label();
            Assert.False(Validation.CheckScore(Box("20"), 20, label, new CancelEventArgs(true)).Cancel);
            Assert.True(Validation.CheckScore(Box("21"), 20, label, new CancelEventArgs()).Cancel);
            Assert.True(Validation.CheckScore(Box("abc"), 20, label, new CancelEventArgs()).Cancel);
            Assert.True(Validation.CheckScore(Box(""), 20, label, new CancelEventArgs()).Cancel);
        }

        [Fact]
        public void OverLongTextColoursTheBoxAndTextWithinTheLimitLeavesIt()
        {
            var within = Box("abc");
            var colour = within.BackColor;
            Assert.False(Validation.IsOverMaxLength(within, 3));
            Assert.Equal(colour, within.BackColor);

            var over = Box("abcd");
            Assert.True(Validation.IsOverMaxLength(over, 3));
            Assert.Equal(Const.AttentionColor, over.BackColor);
        }

        private static Panel Choices(string checkedText, params string[] texts)
        {
            var panel = new Panel();
            foreach (var text in texts)
            {
                panel.Controls.Add(new RadioButton { Text = text, Checked = text == checkedText });
            }
            return panel;
        }

        [Fact]
        public void SelectSexGivesTheCodeOfTheCheckedButtonOrUnselected()
        {
            Assert.Equal(0, ProfileHelper.SelectSex(Choices("男", "男", "女")));
            Assert.Equal(1, ProfileHelper.SelectSex(Choices("女", "男", "女")));
            Assert.Equal(2, ProfileHelper.SelectSex(Choices(null, "男", "女")));
        }

        [Fact]
        public void SelectHandDefaultsToRightWhenNothingIsChecked()
        {
            Assert.Equal(1, ProfileHelper.SelectHand(Choices("左", "右", "左")));
            Assert.Equal(0, ProfileHelper.SelectHand(Choices(null, "右", "左")));
        }
    }
}
