/*
 * Lists nineteen bar editor kinds, from text through spin, combo, date, color and lookup editors.
 * Values are implicit, so enumBarEditStyleText is 0 and enumBarEditStyleLookUp is 18, and
 * inserting a member renumbers every later one.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public enum enumBarEditStyle
    {
        enumBarEditStyleText,
        enumBarEditStyleButton,
        enumBarEditStyleSpin,
        enumBarEditStyleTime,
        enumBarEditStyleComboBox,
        enumBarEditStyleImageComboBox,
        enumBarEditStyleCheck,
        enumBarEditStylePicture,
        enumBarEditStyleMemo,
        enumBarEditStyleRadioGroup,
        enumBarEditStyleHyperLink,
        enumBarEditStylePopupContainer,
        enumBarEditStyleImage,
        enumBarEditStyleMemoEx,
        enumBarEditStyleProgressBar,
        enumBarEditStyleDate,
        enumBarEditStyleCalc,
        enumBarEditStyleColor,
        enumBarEditStyleLookUp
    }
}
