/*
 * Provides static UI helpers: one maps a world point into canvas coordinates, and two format large
 * doubles as short text with a magnitude suffix. Both formatters fill gAnnotationArray on first
 * use. They then divide the value by 1000 until it is under 1000 and take the division count minus
 * 2 as the suffix index, so one million lands on index 0. Below one million no suffix is added:
 * convertCash2Digit shows up to two rounded decimals and convertCash shows a whole number. The
 * long names in gAnnotationCompleteArray are filled only when insertCompleteAnnotation is called.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// All members are static, so the lists are shared by every caller for the life of the app.
/// </summary>
public class VALVONIXGameUtil : MonoBehaviour
{

    /// <summary>
    /// Short suffixes shared by every caller. Once filled it holds 101 entries, which both
    /// formatters read by index.
    /// </summary>
    public static List<string> gAnnotationArray = new List<string>();
    /// <summary>
    /// Long names at the same indexes as the short suffixes. The list stays empty until
    /// insertCompleteAnnotation runs.
    /// </summary>
    public static List<string> gAnnotationCompleteArray = new List<string>();
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Returns a position relative to the canvas pivot, in canvas units. The viewport point (0 to 1
    /// across the camera view) is scaled by the canvas size and then shifted by size times pivot.
    /// For a 1080 by 1920 canvas with pivot (0.5, 0.5), the view center (0.5, 0.5) gives (540, 960)
    /// minus (540, 960), which is (0, 0).
    /// </summary>
    public static Vector2 WorldToCanvasPosition(RectTransform canvas, Camera camera, Vector3 position)
    {
        // Storing the viewport point in a Vector2 keeps x and y and drops the distance from the
        // camera.
        Vector2 temp = camera.WorldToViewportPoint(position);
        temp.x *= canvas.sizeDelta.x;
        temp.y *= canvas.sizeDelta.y;
        temp.x -= canvas.sizeDelta.x * canvas.pivot.x;
        temp.y -= canvas.sizeDelta.y * canvas.pivot.y;
        return temp;
    }

    // For Pengali Skor
    public static string convertCash2Digit(double value)
    {
        // Lazy fill: nothing in this class clears the list, so the table is built on the first
        // call only.
        if (gAnnotationArray.Count == 0)
        {
            insertAnnotation();
        }

        // Only reached for double.MaxValue or infinity, and it clamps to MaxValue. Dividing by
        // 1000 until below 1000 gives 102 steps, so the suffix is position - 2 as below: index
        // 100, "UC".
        if (value >= double.MaxValue)
        {
            value = double.MaxValue;
            int position = 0;
            while (value >= 1000)
            {
                position++;
                value /= 1000;
            }
            // After the 102 divisions about 179.77 remains, so the text reads 179.77 UC. The
            // format 0.#.# acts as 0.## because .NET treats only the first period as the decimal
            // point, so this branch rounds rather than truncates.
            return string.Format("{0} {1}", string.Format("{0:0.#.#}", value), gAnnotationArray[position - 2]);
        }
        // One million divides twice to reach 1, so position is 2 and index 0 is used. For example,
        // 2,500,000 becomes 2500, then 2.5, and is shown as 2.5 M.
        if (value >= 1000000) // Million to above
        {
            string strTemp = string.Empty;
            int position = 0;
            while (value >= 1000)
            {
                position++;
                value /= 1000;
            }
            // The value is cut to at most two decimal places, not rounded. For example, 1.2345
            // becomes "1.23" and 12.5 stays "12.5", with the culture's decimal separator.
            string separator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            // IndexOf gives -1 when the scaled value is whole, which sends it to the plain
            // ToString branch.
            int index = value.ToString().IndexOf(separator);
            if (index >= 0)
            {
                // A three-character string with a separator is one digit, the mark and one
                // decimal, such as 2.5, and it is kept whole.
                if (value.ToString().Length == 3)
                {
                    strTemp = value.ToString().Substring(0, index + 2);
                }
                else
                {
                    // Counts the digits after the mark: 3.75 gives 2 and 12.345 gives 3.
                    int charaSum = value.ToString().Substring(index, value.ToString().Length - index).Length - 1;
                    if (charaSum <= 1)
                    {
                        strTemp = value.ToString().Substring(0, index + 2);
                    }
                    else
                    {
                        strTemp = value.ToString().Substring(0, index + 3);
                    }
                    // Drops a pair of zeros together with everything after the mark. 1.001 is cut
                    // to 1.00 and then shown as 1, while 1.104 becomes 1.10 and keeps its zero.
                    if (strTemp.Contains(separator + "00"))
                    {
                        index = value.ToString().IndexOf(separator);
                        strTemp = strTemp.Substring(0, index);
                    }
                }

            }
            else
            {
                // No decimal mark means the scaled value is whole, so 2,000,000 is shown as 2 M.
                strTemp = value.ToString();
            }

            // position is at least 2 here because the value was at least one million, so the index
            // is never negative.
            return string.Format("{0} {1}", strTemp, gAnnotationArray[position - 2]);
        }
        // Low Level dont use Annotation
        return string.Format("{0:0.#.#}", value);
    }

    /// <summary>
    /// Gives the same text as convertCash2Digit for one million and up, including the cut to two
    /// decimals. The two differ only below one million, where this one rounds to a whole number, so
    /// 999,999.6 shows as 1000000 with no suffix.
    /// </summary>
    public static string convertCash(double value)
    {
        if (gAnnotationArray.Count == 0)
        {
            insertAnnotation();
        }

        // Infinity is clamped here too, giving the same 179.77 UC text as convertCash2Digit.
        if (value >= double.MaxValue)
        {
            value = double.MaxValue;
            int position = 0;
            while (value >= 1000)
            {
                position++;
                value /= 1000;
            }
            return string.Format("{0} {1}", string.Format("{0:0.#.#}", value), gAnnotationArray[position - 2]);
        }
        // A billion divides three times, giving index 1, so 1,500,000,000 shows as 1.5 B.
        if (value >= 1000000) // Million to above
        {
            string strTemp = string.Empty;
            int position = 0;
            while (value >= 1000)
            {
                position++;
                value /= 1000;
            }
            // value.ToString and this separator both follow the current culture, so the search
            // finds the decimal mark whether it is a point or a comma.
            string separator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            // A value scaled to between 1 and 1000 prints as plain digits without exponent
            // notation, so the search runs on an ordinary decimal string.
            int index = value.ToString().IndexOf(separator);
            if (index >= 0)
            {
                if (value.ToString().Length == 3)
                {
                    strTemp = value.ToString().Substring(0, index + 2);
                }
                else
                {
                    // The digits after the mark decide the cut: one digit is kept as is, and more
                    // are cut to two, so 3.14159 becomes 3.14.
                    int charaSum = value.ToString().Substring(index, value.ToString().Length - index).Length - 1;
                    if (charaSum <= 1)
                    {
                        strTemp = value.ToString().Substring(0, index + 2);
                    }
                    else
                    {
                        strTemp = value.ToString().Substring(0, index + 3);
                    }
                    // 3,000,040 scales to 3.00004, is cut to 3.00, then loses the zeros and shows
                    // as 3 M.
                    if (strTemp.Contains(separator + "00"))
                    {
                        index = value.ToString().IndexOf(separator);
                        strTemp = strTemp.Substring(0, index);
                    }
                }

            }
            else
            {
                strTemp = value.ToString();
            }

            return string.Format("{0} {1}", strTemp, gAnnotationArray[position - 2]);
        }
        // Low Level dont use Annotation
        return string.Format("{0:0}", value);
    }

    /// <summary>
    /// Index 0 is million, and each next entry is 1000 times larger. Both formatters index this
    /// list directly, so reordering, inserting or removing entries changes every suffix shown. The
    /// double.MaxValue branch uses index 100, the last entry.
    /// </summary>
    public static void insertAnnotation()
    {
        // The numbered markers below count entries from 1: VG is the 20th entry, at index 19, and
        // C is the 100th, at index 99.
        gAnnotationArray.Add("M");
        gAnnotationArray.Add("B");
        gAnnotationArray.Add("T");
        gAnnotationArray.Add("QA");
        gAnnotationArray.Add("QI");
        gAnnotationArray.Add("SX");
        gAnnotationArray.Add("SP");
        gAnnotationArray.Add("OC");
        gAnnotationArray.Add("NO");
        gAnnotationArray.Add("DC");
        gAnnotationArray.Add("UD");
        gAnnotationArray.Add("DD");
        gAnnotationArray.Add("TD");
        gAnnotationArray.Add("QAD");
        gAnnotationArray.Add("QID");
        gAnnotationArray.Add("SXD");
        gAnnotationArray.Add("SPD");
        gAnnotationArray.Add("OCD");
        gAnnotationArray.Add("NOD");
        // 20
        gAnnotationArray.Add("VG");
        gAnnotationArray.Add("UVG");
        gAnnotationArray.Add("DVG");
        gAnnotationArray.Add("TVG");
        gAnnotationArray.Add("QAVG");
        gAnnotationArray.Add("QIVG");
        gAnnotationArray.Add("SXVG");
        gAnnotationArray.Add("SPVG");
        gAnnotationArray.Add("OCVG");
        gAnnotationArray.Add("NOVG");

        // 30
        gAnnotationArray.Add("TG");
        gAnnotationArray.Add("UTG");
        gAnnotationArray.Add("DTG");
        gAnnotationArray.Add("TTG");
        gAnnotationArray.Add("QATG");
        gAnnotationArray.Add("QITG");
        gAnnotationArray.Add("SXTG");
        gAnnotationArray.Add("SPTG");
        gAnnotationArray.Add("OCTG");
        gAnnotationArray.Add("NOTG");

        // 40
        gAnnotationArray.Add("QAG");
        gAnnotationArray.Add("UQAG");
        gAnnotationArray.Add("DQAG");
        gAnnotationArray.Add("TQAG");
        gAnnotationArray.Add("QAQAG");
        gAnnotationArray.Add("QIAG");
        gAnnotationArray.Add("SXQAG");
        gAnnotationArray.Add("SPQAG");
        gAnnotationArray.Add("OCQAG");
        gAnnotationArray.Add("NOQAG");

        // 50
        gAnnotationArray.Add("QIG");
        gAnnotationArray.Add("UQIG");
        gAnnotationArray.Add("DQIG");
        gAnnotationArray.Add("TQIG");
        gAnnotationArray.Add("QAQIG");
        gAnnotationArray.Add("QIQIG");
        gAnnotationArray.Add("SXQIG");
        gAnnotationArray.Add("SPQIG");
        gAnnotationArray.Add("OCQIG");
        gAnnotationArray.Add("NOQIG");

        // 60
        gAnnotationArray.Add("SXG");
        gAnnotationArray.Add("USXG");
        gAnnotationArray.Add("DSXG");
        gAnnotationArray.Add("TSXG");
        gAnnotationArray.Add("QASXG");
        gAnnotationArray.Add("QISXG");
        gAnnotationArray.Add("SXSXG");
        gAnnotationArray.Add("SPSXG");
        gAnnotationArray.Add("OCSXG");
        gAnnotationArray.Add("NOSXG");

        // 70
        gAnnotationArray.Add("SPG");
        gAnnotationArray.Add("USPG");
        gAnnotationArray.Add("DSPG");
        gAnnotationArray.Add("TSPG");
        gAnnotationArray.Add("QASPG");
        gAnnotationArray.Add("QISPG");
        gAnnotationArray.Add("SXSPG");
        gAnnotationArray.Add("SPSPG");
        gAnnotationArray.Add("OCSPG");
        gAnnotationArray.Add("NOSPG");

        // 80
        gAnnotationArray.Add("OCG");
        gAnnotationArray.Add("UOCG");
        gAnnotationArray.Add("DOCG");
        gAnnotationArray.Add("TOCG");
        gAnnotationArray.Add("QAOCG");
        gAnnotationArray.Add("QIOCG");
        gAnnotationArray.Add("SXOCG");
        gAnnotationArray.Add("SPOCG");
        gAnnotationArray.Add("OCOCG");
        gAnnotationArray.Add("NOOCG");

        // 90
        gAnnotationArray.Add("NOG");
        gAnnotationArray.Add("UNOG");
        gAnnotationArray.Add("DNOG");
        gAnnotationArray.Add("TNOG");
        gAnnotationArray.Add("QANOG");
        gAnnotationArray.Add("QINOG");
        gAnnotationArray.Add("SXNOG");
        gAnnotationArray.Add("SPNOG");
        gAnnotationArray.Add("OCNOG");
        gAnnotationArray.Add("NONOG");

        // 100
        gAnnotationArray.Add("C");
        gAnnotationArray.Add("UC");

    }


    /// <summary>
    /// Appends 101 long names without checking the list first, so a second call repeats them from
    /// index 101 on. Each name sits at the same index as its short suffix, from Million beside M at
    /// 0 to Uncentillion beside UC at 100, so an index from the formatters works in either list.
    /// </summary>
    public static void insertCompleteAnnotation()
    {
        gAnnotationCompleteArray.Add("Million");
        gAnnotationCompleteArray.Add("Billion");
        gAnnotationCompleteArray.Add("Trillion");
        gAnnotationCompleteArray.Add("Quadrillion");
        gAnnotationCompleteArray.Add("Quintillion");
        gAnnotationCompleteArray.Add("Sextillion");
        gAnnotationCompleteArray.Add("Septillion");
        gAnnotationCompleteArray.Add("Octillion");
        gAnnotationCompleteArray.Add("Nonillion");
        gAnnotationCompleteArray.Add("Decillion");
        gAnnotationCompleteArray.Add("Undecillion");
        gAnnotationCompleteArray.Add("Duodecillion");
        gAnnotationCompleteArray.Add("Tredecillion");
        gAnnotationCompleteArray.Add("Quattuordecillion");
        gAnnotationCompleteArray.Add("Quindecillion");
        gAnnotationCompleteArray.Add("Sexdecillion");
        gAnnotationCompleteArray.Add("Septendecillion");
        gAnnotationCompleteArray.Add("Octodecillion");
        gAnnotationCompleteArray.Add("Novemdecillion");
        gAnnotationCompleteArray.Add("Vigintillion");
        gAnnotationCompleteArray.Add("Unvigintillion");
        gAnnotationCompleteArray.Add("Duovigintillion");
        gAnnotationCompleteArray.Add("Trevigintillion");
        gAnnotationCompleteArray.Add("Quattuorvigintillion");
        gAnnotationCompleteArray.Add("Quinvigintillion");
        gAnnotationCompleteArray.Add("Sexvigintillion");
        gAnnotationCompleteArray.Add("Septenvigintillion");
        gAnnotationCompleteArray.Add("Octovigintillion");
        gAnnotationCompleteArray.Add("Novemvigintillion");
        gAnnotationCompleteArray.Add("Trigintillion");
        gAnnotationCompleteArray.Add("Untrigintillion");
        gAnnotationCompleteArray.Add("Duotrigintillion");
        gAnnotationCompleteArray.Add("Trestrigintillion");
        gAnnotationCompleteArray.Add("Quattuortrigintillion");
        gAnnotationCompleteArray.Add("Quinquatrigintillion");
        gAnnotationCompleteArray.Add("Sextrigintillion");
        gAnnotationCompleteArray.Add("Septentrigintillion");
        gAnnotationCompleteArray.Add("Octotrigintillion");
        gAnnotationCompleteArray.Add("Noventrigintillion");
        gAnnotationCompleteArray.Add("Quadragintillion");
        gAnnotationCompleteArray.Add("Unquadragintillion");
        gAnnotationCompleteArray.Add("Duoquadragintillion");
        gAnnotationCompleteArray.Add("Tresquadragintillion");
        gAnnotationCompleteArray.Add("Quattuorquadragintillion");
        gAnnotationCompleteArray.Add("Quinquaquadragintillion");
        gAnnotationCompleteArray.Add("Sexquadragintillion");
        gAnnotationCompleteArray.Add("Septenquadragintillion");
        gAnnotationCompleteArray.Add("Octoquadragintillion");
        gAnnotationCompleteArray.Add("Novemquadragintillion");
        gAnnotationCompleteArray.Add("Quinquagintillion");
        gAnnotationCompleteArray.Add("Unquinquagintillion");
        gAnnotationCompleteArray.Add("Duoquinquagintillion");
        gAnnotationCompleteArray.Add("Trequinquagintillion");
        gAnnotationCompleteArray.Add("Quattuorquinquagintillion");
        gAnnotationCompleteArray.Add("Quinquinquagintillion");
        gAnnotationCompleteArray.Add("Sexquinquagintillion");
        gAnnotationCompleteArray.Add("Septenquinquagintillion");
        gAnnotationCompleteArray.Add("Octoquinquagintillion");
        gAnnotationCompleteArray.Add("Novemquinquagintillion");
        gAnnotationCompleteArray.Add("Sexagintillion");
        gAnnotationCompleteArray.Add("Unsexagintillion");
        gAnnotationCompleteArray.Add("Duosexagintillion");
        gAnnotationCompleteArray.Add("Tresexagintillion");
        gAnnotationCompleteArray.Add("Quattuorsexagintillion");
        gAnnotationCompleteArray.Add("Quinsexagintillion");
        gAnnotationCompleteArray.Add("Sexsexagintillion");
        gAnnotationCompleteArray.Add("Septensexagintillion");
        gAnnotationCompleteArray.Add("Octosexagintillion");
        gAnnotationCompleteArray.Add("Novemsexagintillion");
        gAnnotationCompleteArray.Add("Septuagintillion");
        gAnnotationCompleteArray.Add("Unseptuagintillion");
        gAnnotationCompleteArray.Add("Duoseptuagintillion");
        gAnnotationCompleteArray.Add("Treseptuagintillion");
        gAnnotationCompleteArray.Add("Quattuorseptuagintillion");
        gAnnotationCompleteArray.Add("Quinseptuagintillion");
        gAnnotationCompleteArray.Add("Sexseptuagintillion");
        gAnnotationCompleteArray.Add("Septenseptuagintillion");
        gAnnotationCompleteArray.Add("Octoseptuagintillion");
        gAnnotationCompleteArray.Add("Novemseptuagintillion");
        gAnnotationCompleteArray.Add("Octogintillion");
        gAnnotationCompleteArray.Add("Unoctogintillion");
        gAnnotationCompleteArray.Add("Duooctogintillion");
        gAnnotationCompleteArray.Add("Treoctogintillion");
        gAnnotationCompleteArray.Add("Quattuoroctogintillion");
        gAnnotationCompleteArray.Add("Quinoctogintillion");
        gAnnotationCompleteArray.Add("Sexoctogintillion");
        gAnnotationCompleteArray.Add("Septenoctogintillion");
        gAnnotationCompleteArray.Add("Octooctogintillion");
        gAnnotationCompleteArray.Add("Novemoctogintillion");
        gAnnotationCompleteArray.Add("Nonagintillion");
        gAnnotationCompleteArray.Add("Unnonagintillion");
        gAnnotationCompleteArray.Add("Duononagintillion");
        gAnnotationCompleteArray.Add("Trenonagintillion");
        gAnnotationCompleteArray.Add("Quattuornonagintillion");
        gAnnotationCompleteArray.Add("Quinnonagintillion");
        gAnnotationCompleteArray.Add("Sexnonagintillion");
        gAnnotationCompleteArray.Add("Septennonagintillion");
        gAnnotationCompleteArray.Add("Octononagintillion");
        gAnnotationCompleteArray.Add("Novemnonagintillion");
        gAnnotationCompleteArray.Add("Centillion");
        gAnnotationCompleteArray.Add("Uncentillion");
    }

}
