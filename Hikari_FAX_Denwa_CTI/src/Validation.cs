/*
 * Reports whether a string parses as a double with double.TryParse under the current culture,
 * discarding the parsed value; for example "12.5" gives true, while "abc", null or an empty string
 * give false.
 */
using System;

namespace Hikari_FAX_Denwa_CTI
{
    //=============================================================================
    //
    //  クラス名    Class Validation
    //  機能概要    入力値チェック
    //
    public static class Validation
    {
        //************************************************************************
        //
        // 数値かどうか
        //
        public static bool IsNumeric(string stTarget)
        {
            double dNullable;

            return double.TryParse(stTarget, out dNullable);
        }
    }
}
