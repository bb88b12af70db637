/*
 * Formats a money amount for display, in a way that depends on the active scene. Scene 1
 * abbreviates from six digits up with a k, m, b, t, q, Q or s suffix. Scene 2 doubles the amount
 * and starts its suffixes at m, and any other scene returns the plain digits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MoneyCut : MonoBehaviour {

    public static string MoneyCutter(ulong x)
    {
        string finalString;
        string inString;
        string leadingDigits;
        int numOfSymbols;
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            inString = x.ToString();
            numOfSymbols = inString.Length;
            // Below six digits scene 1 shows the full number. Otherwise the first three digits are
            // kept and a dot is placed after (digit count mod 3) of them: 1234567 has seven
            // digits, 7 mod 3 is 1, so 123 becomes 1.23 and gets m.
            if (numOfSymbols >= 6)
            {
                leadingDigits = inString.Substring(0, 3);
                if (numOfSymbols % 3 == 1)
                {
                    leadingDigits = leadingDigits.Substring(0, 1) + "." + leadingDigits.Substring(1);
                }
                else if (numOfSymbols % 3 == 2)
                {
                    leadingDigits = leadingDigits.Substring(0, 2) + "." + leadingDigits.Substring(2);
                }

                // The suffix comes from the total digit count, each letter covering three counts:
                // 7 to 9 digits give m, 10 to 12 give b.
                switch (numOfSymbols)
                {
                    // Six digits is a multiple of three, so no dot is added: 123456 becomes 123k.
                    case 6:
                        finalString = leadingDigits + "k";
                        break;
                    case 7:
                    case 8:
                    case 9:
                        finalString = leadingDigits + "m";
                        break;
                    case 10:
                    case 11:
                    case 12:
                        finalString = leadingDigits + "b";
                        break;
                    case 13:
                    case 14:
                    case 15:
                        finalString = leadingDigits + "t";
                        break;
                    case 16:
                    case 17:
                    case 18:
                        finalString = leadingDigits + "q";
                        break;
                    case 19:
                    case 20:
                    case 21:
                        finalString = leadingDigits + "Q";
                        break;
                    case 22:
                    case 23:
                    case 24:
                        finalString = leadingDigits + "s";
                        break;
                    // Counts not listed fall back to the unshortened digits.
                    default:
                        finalString = inString;
                        break;
                }
            }
            else
            {
                finalString = inString;
            }
        }
        else if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            // Scene 2 scales the amount by two before formatting, so the shown text is twice the
            // stored value.
            x *= 2;
            inString = x.ToString();
            numOfSymbols = inString.Length;
            if (numOfSymbols >= 0)
            {
                // With fewer than three digits the whole string is the leading part, so 5 doubles
                // to 10 and reads 10m, and 0 reads 0m.
                if (numOfSymbols >=3)
                {
                    leadingDigits = inString.Substring(0, 3);
                    if (numOfSymbols % 3 == 1)
                    {
                        leadingDigits = leadingDigits.Substring(0, 1) + "." + leadingDigits.Substring(1);
                    }
                    else if (numOfSymbols % 3 == 2)
                    {
                        leadingDigits = leadingDigits.Substring(0, 2) + "." + leadingDigits.Substring(2);
                    }
                }
                else
                {
                    leadingDigits = inString;
                }

                // Suffixes advance every three digits, starting with m at one to three digits: 600
                // doubles to 1200, which has four digits, so 120 becomes 1.20 and the result is
                // 1.20b.
                switch (numOfSymbols)
                {
                    case 1:
                    case 2:
                    case 3:
                        finalString = leadingDigits + "m";
                        break;
                    case 4:
                    case 5:
                    case 6:
                        finalString = leadingDigits + "b";
                        break;
                    case 7:
                    case 8:
                    case 9:
                        finalString = leadingDigits + "t";
                        break;
                    case 10:
                    case 11:
                    case 12:
                        finalString = leadingDigits + "q";
                        break;
                    case 13:
                    case 14:
                    case 15:
                        finalString = leadingDigits + "Q";
                        break;
                    case 16:
                    case 17:
                    case 18:
                        finalString = leadingDigits + "s";
                        break;
                    case 19:
                    case 20:
                    case 21:
                        finalString = leadingDigits + "S";
                        break;
                    case 22:
                    case 23:
                    case 24:
                        finalString = leadingDigits + "o";
                        break;
                    default:
                        finalString = inString;
                        break;
                }
            }
            else
            {
                finalString = inString;
            }

        }
        else
        {
            inString = x.ToString();
            numOfSymbols = inString.Length;
            finalString = inString;
        }
        return finalString;
    }
}
