/*
 * Validates text input and returns a message naming the item, or an empty string when the input is
 * valid. A key-press helper says whether a key should be marked as handled, which allows only
 * digits and backspace.
 */
using System;

namespace MelbeNor.utils
{
    public static class InputChecker
    {
        public static string checkRequiredInput(
              string val
            , string itmNm
            )
        {
            string ret = "";
            // A null val throws NullReferenceException at Trim, and a string of only spaces counts
            // as empty.
            if (val.Trim().Equals(""))
            {
                ret = itmNm + "に値が入力されていません。";
            }
            return ret;
        }
        
        public static string checkIntegerInput(
              string val
            , string itmNm
            )
        {
            string ret = "";
            // The message is set first and cleared only after a successful parse, so blank input
            // returns the message.
            ret = itmNm + "に数値を入力してください。\n";
            if (val.Trim().Equals(""))
            {
                return ret;
            }
            int outValue = (-1);
            // Int32.TryParse accepts "12" but rejects "1.5" and "3000000000".
            bool bl = Int32.TryParse(val, out outValue);
            if (bl)
            {
                ret = "";
            }
            
            return ret;
        }
        public static string checkNumericalInput(
              string val
            , string itmNm
            )
        {
            string ret="";
            // Blank input passes here, unlike checkIntegerInput, so checkRequiredInput is needed
            // when a value must be present.
            if (val.Trim().Equals(""))
            {
                return ret;
            }
            double outValue=0;
            if (false == Double.TryParse(val, out outValue))
            {
                ret = itmNm + "に数値を入力してください。\n";
            }
            return ret;
        }

        public static bool getKeyPressNumericalHandled(
            char c
        )
        {
            // A true result marks the key as handled and blocks it. Only the digits 0 through 9
            // and backspace return false.
            bool ret = true;
            if ( ((c >= '0') && (c <= '9'))
                || (c == '\b' ))  // '\'b' ;BS
            {
                ret = false;
            }
            return ret;
        }
    }
}
