/*
 * Maps the checked radio button in a panel to an integer code for sex or handedness by matching
 * the button's Text.
 */
using System.Windows.Forms;

namespace Wais_Iv.Helper
{
    public sealed class ProfileHelper
    {
        public static int SelectSex(Panel sexPanel) {
            var sex = "未選択";

            // Every child of the panel is cast to RadioButton, so the panel must hold only radio
            // buttons; if several are checked, the last one wins.
            foreach(RadioButton c in sexPanel.Controls) {
                if (c.Checked) {
                    sex = c.Text;
                }
            }

            switch (sex) {
                case "男":
                    return 0;
                case "女":
                    return 1;
                // If no button is checked, or its label is not listed, the result is 2.
                default:
                    return 2;
            }
        }

        public static int SelectHand(Panel handPanel) {
            var hand = "右";

            foreach(RadioButton c in handPanel.Controls) {
                if (c.Checked) {
                    hand = c.Text;
                }
            }

            switch (hand) {
                case "右":
                    return 0;
                case "左":
                    return 1;
                default:
                    // Unlisted labels give 0, the same as the preset right-hand value.
                    return 0;
            }
        }

        public ProfileHelper(){}
    }
}
