/*
 * Static helpers in the style of 1-based string functions, where counts and positions start at 1
 * and bad input yields 0 or an empty string instead of an exception. The Str conversions clear
 * Com.GsErrMessage on entry and store the exception text there when parsing fails, so a caller
 * reads it right after the call. Width-aware "H" variants count characters outside ' '..'~' as two
 * columns. giSplitString and gsHttpEncode work through shared static arrays, which the caller
 * reads or fills around the call. Tec converts between strings and code page 949 bytes and
 * performs a blocking HTTP GET, and Tos shows toasts.
 */
using CommunityToolkit.Maui.Core;
using System;
using System.Threading;

namespace BraveTo
{
    public static class Str
    {
        /// <summary>
        /// Not read by any member of this file.
        /// </summary>
        const int fiSpliteOn = 1;
        /// <summary>
        /// Capacity of GsSplitStr when giSplitString is called with iSel 0.
        /// </summary>
        const int fiSpliteSize = 5000;
        /// <summary>
        /// Capacity of GsSplitStr1 when giSplitString is called with a nonzero iSel.
        /// </summary>
        const int fiSpliteSize1 = 200;

        /// <summary>
        /// Count of pieces from the most recent giSplitString call, already clamped to the capacity
        /// used for iSel 0 or 1.
        /// </summary>
        public static int GiSplitStr = 0;
        /// <summary>
        /// 1-based: the +1 lets index fiSpliteSize be valid, and index 0 is never written by
        /// giSplitString.
        /// </summary>
        public static string[] GsSplitStr = new string[fiSpliteSize + 1];
        public static string[] GsSplitStr1 = new string[fiSpliteSize1 + 1];
        /// <summary>
        /// Parallel 1-based tables read by fsKscHanCode: the character at GsKscHanCodeN[j] encodes
        /// as GsKscHanCodeH[j], which gsHttpEncode splits into two %XX pairs. Both tables must be
        /// filled in at indexes 1 to 2393 before gsHttpEncode runs, or every non-ASCII character
        /// misses.
        /// </summary>
        public static string[] GsKscHanCodeN = new string[2393 + 1];
        public static string[] GsKscHanCodeH = new string[2393 + 1];
        /// <summary>
        /// Collects characters that fsKscHanCode could not find. gsHttpEncode clears it at the
        /// start and reports it at the end.
        /// </summary>
        public static string GsKscHanCodeX = "";

        /// <summary>
        /// Padding happens only for iSize 2, 3, 4, 6, 8 or 10; any other size returns the plain
        /// digits. gsRight also cuts longer values, so iVal 12345 with iSize 4 gives "0000"+"12345"
        /// and keeps "2345". With iDel 1, zero becomes "" even after padding.
        /// </summary>
        public static string gsIStr(int iVal, int iDel = 0, int iSize = 0)
        {
            string sStr = "";
            Com.GsErrMessage = "";
            try
            {
                sStr = iVal.ToString();
            }
            catch (Exception oEr)
            {
                sStr = "0";
                Com.GsErrMessage = oEr.Message;
            }
            if (iSize == 2) sStr = gsRight("00" + sStr, iSize);
            if (iSize == 3) sStr = gsRight("000" + sStr, iSize);
            if (iSize == 4) sStr = gsRight("0000" + sStr, iSize);
            if (iSize == 6) sStr = gsRight("000000" + sStr, iSize);
            if (iSize == 8) sStr = gsRight("00000000" + sStr, iSize);
            if (iSize == 10) sStr = gsRight("0000000000" + sStr, iSize);

            if (iDel == 1 && iVal == 0) sStr = "";
            return sStr;
        }

        /// <summary>
        /// Returns the same result as gsIStr for the same arguments.
        /// </summary>
        public static string gsOStr(int iVal, int iDel = 0, int iSize = 0)
        {
            string sStr = "";
            Com.GsErrMessage = "";
            try
            {
                sStr = iVal.ToString();
            }
            catch (Exception oEr)
            {
                sStr = "0";
                Com.GsErrMessage = oEr.Message;
            }
            if (iSize == 2) sStr = gsRight("00" + sStr, iSize);
            if (iSize == 3) sStr = gsRight("000" + sStr, iSize);
            if (iSize == 4) sStr = gsRight("0000" + sStr, iSize);
            if (iSize == 6) sStr = gsRight("000000" + sStr, iSize);
            if (iSize == 8) sStr = gsRight("00000000" + sStr, iSize);
            if (iSize == 10) sStr = gsRight("0000000000" + sStr, iSize);

            if (iDel == 1 && iVal == 0) sStr = "";
            return sStr;
        }

        /// <summary>
        /// Pads and truncates the decimal text the same way as gsIStr, counting the point as a
        /// character: 1.5 with iSize 4 becomes "00001.5" and then "01.5".
        /// </summary>
        public static string gsCStr(decimal cVal, int iDel = 0, int iSize = 0)
        {
            string sStr = "";
            Com.GsErrMessage = "";
            try
            {
                sStr = cVal.ToString();
            }
            catch (Exception oEr)
            {
                sStr = "0";
                Com.GsErrMessage = oEr.Message;
            }
            if (iSize == 2) sStr = gsRight("00" + sStr, iSize);
            if (iSize == 3) sStr = gsRight("000" + sStr, iSize);
            if (iSize == 4) sStr = gsRight("0000" + sStr, iSize);
            if (iSize == 6) sStr = gsRight("000000" + sStr, iSize);
            if (iSize == 8) sStr = gsRight("00000000" + sStr, iSize);
            if (iSize == 10) sStr = gsRight("0000000000" + sStr, iSize);

            if (iDel == 1 && cVal == 0) sStr = "";
            return sStr;
        }

        /// <summary>
        /// (char)V keeps only the low 16 bits in C#'s default unchecked context. For example, 65
        /// gives "A".
        /// </summary>
        public static string gsChr(int V)
        {
            return Convert.ToString((char)V);
        }

        /// <summary>
        /// Convert.ToChar throws unless S is exactly one character, so every caller, including
        /// gbBetweenChr, must pass single-character strings.
        /// </summary>
        public static int giAsc(string S)
        {
            return Convert.ToChar(S);
        }
        /// <summary>
        /// int형으로 변환(TRUE -> 1, FALSE -> 0)
        /// </summary>
        public static int giValue(string sStr)
        {
            int iVal = 0;
            Com.GsErrMessage = "";
            sStr = gsTrim(sStr);
            if (sStr == "")
                iVal = 0;
            else if (gsUpperCase(sStr) == "FALSE")
                iVal = 0;
            else if (gsUpperCase(sStr) == "TRUE")
                iVal = 1;
            else
            {
                // An overflowing value such as "99999999999" throws OverflowException here, which
                // the catch turns into 0.
                sStr = gsGetNumeric(sStr, 1);
                try
                {
                    iVal = Convert.ToInt32(sStr);
                }
                catch (Exception oEr)
                {
                    iVal = 0;
                    Com.GsErrMessage = oEr.Message;
                }
            }
            return iVal;
        }
        /// <summary>
        /// int형으로 변환(0 ~ 99)
        /// </summary>
        public static int giValue02(string sStr)
        {
            int iVal = 0;
            Com.GsErrMessage = "";
            sStr = gsTrim(sStr);
            if (sStr == "")
                iVal = 0;
            else if (gsUpperCase(sStr) == "FALSE")
                iVal = 0;
            else if (gsUpperCase(sStr) == "TRUE")
                iVal = 1;
            else
            {
                sStr = gsGetNumeric(sStr, 1);
                try
                {
                    iVal = Convert.ToInt32(sStr);
                }
                catch (Exception oEr)
                {
                    iVal = 0;
                    Com.GsErrMessage = oEr.Message;
                }
                // The range check sits inside the else branch, but TRUE's 1 is already in range.
                if (iVal < 0 || iVal > 99)
                {
                    iVal = 0;
                }
            }
            return iVal;
        }
        /// <summary>
        /// int형으로 변환(0 ~ 999)
        /// </summary>
        public static int giValue03(string sStr)
        {
            int iVal = 0;
            Com.GsErrMessage = "";
            sStr = gsTrim(sStr);
            if (sStr == "")
                iVal = 0;
            else if (gsUpperCase(sStr) == "FALSE")
                iVal = 0;
            else if (gsUpperCase(sStr) == "TRUE")
                iVal = 1;
            else
            {
                sStr = gsGetNumeric(sStr, 1);
                try
                {
                    iVal = Convert.ToInt32(sStr);
                }
                catch (Exception oEr)
                {
                    iVal = 0;
                    Com.GsErrMessage = oEr.Message;
                }
                if (iVal < 0 || iVal > 999)
                {
                    iVal = 0;
                }
            }
            return iVal;
        }
        /// <summary>
        /// int형으로 변환(0 ~ 9999)
        /// </summary>
        public static int giValue04(string sStr)
        {
            int iVal = 0;
            Com.GsErrMessage = "";
            sStr = gsTrim(sStr);
            if (sStr == "")
                iVal = 0;
            else if (gsUpperCase(sStr) == "FALSE")
                iVal = 0;
            else if (gsUpperCase(sStr) == "TRUE")
                iVal = 1;
            else
            {
                sStr = gsGetNumeric(sStr, 1);
                try
                {
                    iVal = Convert.ToInt32(sStr);
                }
                catch (Exception oEr)
                {
                    iVal = 0;
                    Com.GsErrMessage = oEr.Message;
                }
                if (iVal < 0 || iVal > 9999)
                {
                    iVal = 0;
                }
            }
            return iVal;
        }
        /// <summary>
        /// int형으로 변환(TRUE -> 1, FALSE -> 0)
        /// </summary>
        public static int goValue(string sStr)
        {
            int iVal = 0;
            Com.GsErrMessage = "";
            sStr = gsTrim(sStr);
            if (sStr == "")
                iVal = 0;
            else if (gsUpperCase(sStr) == "FALSE")
                iVal = 0;
            else if (gsUpperCase(sStr) == "TRUE")
                iVal = 1;
            else
            {
                sStr = gsGetNumeric(sStr, 1);
                try
                {
                    iVal = Convert.ToInt32(sStr);
                }
                catch (Exception oEr)
                {
                    iVal = 0;
                    Com.GsErrMessage = oEr.Message;
                }
            }
            return iVal;
        }
        /// <summary>
        /// int형으로 변환(0 ~ 999999)
        /// </summary>
        public static int goValue06(string sStr)
        {
            int iVal = 0;
            Com.GsErrMessage = "";
            sStr = gsTrim(sStr);
            if (sStr == "")
                iVal = 0;
            else if (gsUpperCase(sStr) == "FALSE")
                iVal = 0;
            else if (gsUpperCase(sStr) == "TRUE")
                iVal = 1;
            else
            {
                sStr = gsGetNumeric(sStr, 1);
                try
                {
                    iVal = Convert.ToInt32(sStr);
                }
                catch (Exception oEr)
                {
                    iVal = 0;
                    Com.GsErrMessage = oEr.Message;
                }
                if (iVal < 0 || iVal > 999999)
                {
                    iVal = 0;
                }
            }
            return iVal;
        }
        /// <summary>
        /// decimal형으로 변환(TRUE -> 1, FALSE -> 0)
        /// </summary>
        public static decimal gcValue(string sStr)
        {
            decimal cVal;
            cVal = 0; 
            Com.GsErrMessage = "";
            sStr = gsTrim(sStr);
            if (sStr == "")
                cVal = 0;
            else if (gsUpperCase(sStr) == "FALSE")
                cVal = 0;
            else if (gsUpperCase(sStr) == "TRUE")
                cVal = 1;
            else
            {
                sStr = gsGetNumeric(sStr);
                try
                {
                    cVal = Convert.ToDecimal(sStr);
                }
                catch (Exception oEr)
                {
                    cVal = 0;
                    Com.GsErrMessage = oEr.Message;
                }
            }
            return cVal;
        }

        public static int giLen(string sStr)
        {
            return sStr.Length;
        }

        /// <summary>
        /// Width where characters in ' '..'~' count as 1 and all others count as 2. For example,
        /// "a가" gives 3. An empty string gives 0.
        /// </summary>
        public static int giLenH(string sStr)  // 한글길이(한글 2바이트)
        {
            int iVal = 0;
            if (sStr != "")
            {
                string sChar;
                for (int jj = 1; jj <= giLen(sStr); jj++)
                {
                    sChar = gsMid(sStr, jj, 1);
                    if (gbBetweenChr(sChar, " ", "~"))
                        iVal = iVal + 1;
                    else
                        iVal = iVal + 2;
                }
            }
            return iVal;
        }

        public static string gsTrim(string sStr)
        {
            return sStr.Trim();
        }

        /// <summary>
        /// Returns "" for an empty string or an iLen below 1, and clamps iLen to the length. For
        /// example, gsLeft("abc", 5) gives "abc".
        /// </summary>
        public static string gsLeft(string sStr, int iLen)
        {
            string sVal = "";
            if (sStr != "" && iLen >= 1)
            {
                int iLenVal = giLen(sStr);
                if (iLen > iLenVal)
                    iLen = iLenVal;
                sVal = sStr.Substring(0, iLen);
            }
            return sVal;
        }

        /// <summary>
        /// Walks forward, adding 1 or 2 per character, and keeps only the characters whose running
        /// width stays within iLen. A wide character that would cross the limit is dropped, so the
        /// result can be one column short: "가나a" with iLen 3 keeps only "가" (width 2). Once the
        /// width passes iLen, later characters are never appended, because the total only grows.
        /// </summary>
        public static string gsLeftH(string sStr, int iLen)  // 한글자리
        {
            string sVal = "";
            if (sStr != "" && iLen > 0)
            {
                int iLenVal = 0;
                string sChar;
                for (int jj = 1; jj <= giLen(sStr); jj++)
                {
                    sChar = gsMid(sStr, jj, 1);
                    if (gbBetweenChr(sChar, " ", "~"))
                    {
                        iLenVal++;
                        if (iLenVal <= iLen)
                            sVal = sVal + sChar;
                    }
                    else
                    {
                        iLenVal = iLenVal + 2;
                        if (iLenVal <= iLen)
                            sVal = sVal + sChar;
                    }
                }
            }
            return sVal;
        }

        /// <summary>
        /// Same clamping as gsLeft, taken from the end: gsRight("abcde", 2) gives "de".
        /// </summary>
        public static string gsRight(string sStr, int iLen)
        {
            string sVal = "";
            if (sStr != "" && iLen >= 1)
            {
                int iLenVal = giLen(sStr);
                if (iLen > iLenVal)
                    iLen = iLenVal;
                sVal = sStr.Substring(sStr.Length - iLen, iLen);
            }
            return sVal;
        }

        /// <summary>
        /// Mirror of gsLeftH, walking backward and prepending. "a가나" with iLen 3 keeps "나" only.
        /// </summary>
        public static string gsRightH(string sStr, int iLen)  // 한글자리
        {
            string sVal = "";
            if (sStr != "" && iLen > 0)
            {
                int iLenVal = 0;
                string sChar;
                for (int jj = giLen(sStr); jj >= 1; jj--)
                {
                    sChar = gsMid(sStr, jj, 1);
                    if (gbBetweenChr(sChar, " ", "~"))
                    {
                        iLenVal++;
                        if (iLenVal <= iLen)
                            sVal = sChar + sVal;
                    }
                    else
                    {
                        iLenVal = iLenVal + 2;
                        if (iLenVal <= iLen)
                            sVal = sChar + sVal;
                    }
                }
            }
            return sVal;
        }

        /// <summary>
        /// iPos is 1-based and iLen 0 means "to the end". The index is converted to 0-based first.
        /// A span that runs past the end returns the rest, so ("abcde", 4, 5) gives "de" and
        /// ("abcde", 2, 3) gives "bcd". An iPos one past the end gives "", and an iPos below 1
        /// returns "".
        /// </summary>
        public static string gsMid(string sStr, int iPos, int iLen = 0)
        {
            string sVal = "";
            if (sStr != "" && iPos >= 1)
            {
                iPos--;
                int iLenVal = giLen(sStr);
                if (iLen == 0)
                    iLen = iLenVal;
                if (iPos <= iLenVal)
                {
                    if ((iPos + iLen) <= iLenVal)
                        sVal = sStr.Substring(iPos, iLen);
                    else
                        sVal = sStr.Substring(iPos);
                }
                else
                    sVal = string.Empty;
            }
            return sVal;
        }

        /// <summary>
        /// Unlike gsMid, iPos here is a 0-based byte offset into the "korean" encoding of sStr, and
        /// iLen counts bytes. Both can split a two-byte character. On .NET this encoding name
        /// resolves only once CodePagesEncodingProvider is registered, as the Tec methods below do.
        /// </summary>
        public static string gsMidH(string sStr, int iPos, int iLen = 0)
        {
            byte[] TestBytes = System.Text.Encoding.GetEncoding("korean").GetBytes(sStr);
            // Clamps iLen to the bytes left after iPos. An iLen of 0, whether passed or produced
            // by this clamp, decodes from iPos to the end.
            if (TestBytes.Length - iPos < iLen)
                iLen = TestBytes.Length - iPos;
            if (iLen == 0)
                return System.Text.Encoding.GetEncoding("korean").GetString(TestBytes, iPos, TestBytes.Length - iPos);
            return System.Text.Encoding.GetEncoding("korean").GetString(TestBytes, iPos, iLen);
        }

        public static string gsCopy(string sStr, int iPos, int iLen)
        {
            return gsMid(sStr, iPos, iLen);
        }

        /// <summary>
        /// Returns a 1-based position: IndexOf's -1 for "not found" becomes 0, and a match at the
        /// start becomes 1. It also returns 0 when either string is empty.
        /// </summary>
        public static int giPos(string sStr, string sStr2)
        {
            int iVal = 0;
            if (sStr != "" && sStr2 != "")
                iVal = sStr.IndexOf(sStr2) + 1;
            return iVal;
        }

        public static string gsUpperCase(string sStr)
        {
            return sStr.ToUpper();
        }

        public static string gsLowerCase(string sStr)
        {
            return sStr.ToLower();
        }

        /// <summary>
        /// When sStr2 is empty the result is "", not sStr, because the guard skips Replace.
        /// </summary>
        public static string gsReplace(string sStr, string sStr2, string sStr3)
        {
            string sVal = "";
            if (sStr != "" && sStr2 != "")
                sVal = sStr.Replace(sStr2, sStr3);
            return sVal;
        }

        /// <summary>
        /// Repeats the whole of sChr, so ("ab", 3) gives "ababab". An empty sChr or an iLen of 0 or
        /// less gives "".
        /// </summary>
        public static string gsString(string sChr, int iLen)
        {
            string sStr = "";
            if (sChr != "" && iLen > 0)
                for (int jj = 1; jj <= iLen; jj++)
                    sStr = sStr + sChr;
            return sStr;
        }

        /// <summary>
        /// Keeps only ASCII digits and stops once iLen of them are collected. For example,
        /// ("a1b2c3", 2) gives "12", and iLen 0 collects all of them.
        /// </summary>
        public static string gsGetNumber(string sStr, int iLen = 0)  // iLen 빠져나가기
        {
            string sChar;
            string sStrVal = "";
            if (sStr != "")
                for (int ii = 1; ii <= giLen(sStr); ii++)
                {
                    sChar = gsCopy(sStr, ii, 1);
                    if (gbBetweenChr(sChar, "0", "9"))
                        sStrVal = sStrVal + sChar;
                    if (iLen > 0)
                        if (giLen(sStrVal) >= iLen)
                            break;
                }
            return sStrVal;
        }

        /// <summary>
        /// Keeps digits, a sign only in the first position, and the first point only when iInt is
        /// 0; iCheck starts at iInt, so any nonzero iInt blocks points entirely. Tracing
        /// "-1,234.5.6" with iInt 0: '-' is kept, the comma is dropped, the first '.' is kept and
        /// the second is dropped, giving "-1234.56".
        /// </summary>
        public static string gsGetNumeric(string sStr, int iInt = 0)
        {
            string sChar;
            string sStrVal = "";
            if (sStr != "")
            {
                int iCheck = iInt;
                for (int ii = 1; ii <= giLen(sStr); ii++)
                {
                    sChar = gsCopy(sStr, ii, 1);
                    if (ii == 1 && sChar == "+")
                        sStrVal += sChar;
                    if (ii == 1 && sChar == "-")
                        sStrVal += sChar;
                    if (gbBetweenChr(sChar, "0", "9"))
                        sStrVal += sChar;
                    if (iCheck == 0 && sChar == ".")
                    {
                        sStrVal += sChar;
                        iCheck++;
                    }
                }
                // A result that starts with a point gets a leading zero, so ".5" becomes "0.5". A
                // signed value such as "-.5" starts with '-', so it is not changed.
                if (gsLeft(sStrVal, 1) == ".") sStrVal = "0" + sStrVal;
            }
            return sStrVal;
        }

        /// <summary>
        /// Returns the trimmed text only if it contains at least one non-digit character. For
        /// example, " 12a " gives "12a", while "123" and "" give "".
        /// </summary>
        public static string gsGetAlphaTrim(string sStr)
        {
            string sChar;
            string sStrVal = "";
            string sChk = gsTrim(sStr);
            if (sChk != "")
            {
                int iCheck = 0;
                for (int ii = 1; ii <= giLen(sChk); ii++)
                {
                    sChar = gsCopy(sChk, ii, 1);
                    if (gbBetweenChr(sChar, "0", "9"))
                        iCheck = iCheck;
                    else
                        iCheck++;
                }
                if (iCheck >= 1) sStrVal = sChk;
            }
            return sStrVal;
        }

        /// <summary>
        /// Fixes the result to exactly iLen characters: it cuts to iLen, then pads spaces on the
        /// right. For example, ("abc", 5) gives "abc  " and ("abcdef", 3) gives "abc". An iLen of 0
        /// returns sStr unchanged.
        /// </summary>
        public static string gsLeftSpace(string sStr, int iLen)
        {
            string sChar1 = sStr;
            if (iLen != 0)
            {
                sChar1 = gsLeft(sChar1, iLen);
                if (giLen(sChar1) < iLen)
                {
                    string sChar2 = gsSpc(iLen - giLen(sChar1));
                    sChar1 = sChar1 + sChar2;
                }
            }
            return sChar1;
        }

        /// <summary>
        /// Same as gsLeftSpace but measured in display width. The padding also fills any column
        /// lost to gsLeftH dropping a wide character: "가나" with iLen 3 becomes "가" plus one space.
        /// </summary>
        public static string gsLeftSpaceH(string sStr, int iLen) // 한글자리
        {
            string sChar1 = sStr;
            if (iLen != 0)
            {
                sChar1 = gsLeftH(sChar1, iLen);
                string sChar2 = gsSpc(iLen - giLenH(sChar1));
                sChar1 = sChar1 + sChar2;
            }
            return sChar1;
        }

        /// <summary>
        /// Keeps the last iLen characters and pads spaces on the left. For example, ("42", 5) gives
        /// "   42".
        /// </summary>
        public static string gsRightSpace(string sStr, int iLen)
        {
            string sChar1 = sStr;
            if (iLen != 0)
            {
                sChar1 = gsRight(sChar1, iLen);
                if (giLen(sChar1) < iLen)
                {
                    string sChar2 = gsSpc(iLen - giLen(sChar1));
                    sChar1 = sChar2 + sChar1;
                }
            }
            return sChar1;
        }

        /// <summary>
        /// Width-based version of gsRightSpace, padding on the left after gsRightH.
        /// </summary>
        public static string gsRightSpaceH(string sStr, int iLen) // 한글자리
        {
            string sChar1 = sStr;
            if (iLen != 0)
            {
                sChar1 = gsRightH(sChar1, iLen);
                string sChar2 = gsSpc(iLen - giLenH(sChar1));
                sChar1 = sChar2 + sChar1;
            }
            return sChar1;
        }

        /// <summary>
        /// Replaces both single and double quotes with a backtick. Through gsReplace, an empty
        /// input returns "".
        /// </summary>
        public static string gsDelete(string sStr)  // 특수문자 삭제
        {
            string sStr1 = sStr;
            sStr1 = Str.gsReplace(sStr1, "'", "`");
            sStr1 = Str.gsReplace(sStr1, "\"", "`");
            return sStr1;
        }

        /// <summary>
        /// The quotes are replaced before the cut, so the length limit applies to the
        /// already-replaced text.
        /// </summary>
        public static string gsGetString(string sStr, int iLen = 0)  // iLen 빠져나가기, 특수문자 제거
        {
            string sChar2 = "";
            sChar2 = sStr;
            sChar2 = gsDelete(sChar2);  // ' 특수문자 변환
            if (iLen > 0)
                sChar2 = gsLeft(sChar2, iLen);
            return sChar2;
        }

        /// <summary>
        /// Cuts to iLen characters, then to iLen columns. Since width is never less than the
        /// character count, the second cut decides the result.
        /// </summary>
        public static string gsGetStringH(string sStr, int iLen)
        {
            string sChar1 = gsGetString(sStr, iLen);
            sChar1 = gsLeftH(sChar1, iLen);
            return sChar1;
        }

        /// <summary>
        /// Trims again after the cut because gsLeft can end on a space. For example, ("ab  cd", 3)
        /// gives "ab " and then "ab".
        /// </summary>
        public static string gsGetTrim(string sStr, int iLen = 0)  // iLen 빠져나가기(앞뒤 공백 지우기)
        {
            string sChar2 = "";
            sChar2 = sStr;
            sChar2 = gsDelete(sChar2);  // ' 특수문자 변환
            sChar2 = gsTrim(sChar2);
            if (iLen > 0)
            {
                sChar2 = gsLeft(sChar2, iLen);
                sChar2 = gsTrim(sChar2);
            }
            return sChar2;
        }

        /// <summary>
        /// Applies the width cut after gsGetTrim's character cut and trims the result once more.
        /// </summary>
        public static string gsGetTrimH(string sStr, int iLen)
        {
            string sChar1 = gsGetTrim(sStr, iLen);
            sChar1 = gsTrim(gsLeftH(sChar1, iLen));
            return sChar1;
        }

        public static string gsGetNullString(string sStr)
        {
            if (sStr != null)
                return sStr;
            else
                return "";
        }

        public static string gsGetNullTrim(string sStr)
        {
            if (sStr != null)
                return Str.gsTrim(sStr);
            else
                return "";
        }

        /// <summary>
        /// Null, or the text "NULL" in any case with surrounding blanks, gives 0. Everything else
        /// goes through giValue.
        /// </summary>
        public static int giGetNullValue(string sStr)
        {
            int iVal;
            if (sStr != null)
            {
                if (Str.gsUpperCase(Str.gsTrim(sStr)) != "NULL")
                    iVal = Str.giValue(sStr);
                else
                    iVal = 0;
            }
            else
                iVal = 0;
            return iVal;
        }

        /// <summary>
        /// Same null and "NULL" handling, delegating to goValue.
        /// </summary>
        public static int goGetNullValue(string sStr)
        {
            int iVal;
            if (sStr != null)
            {
                if (Str.gsUpperCase(Str.gsTrim(sStr)) != "NULL")
                    iVal = Str.goValue(sStr);
                else
                    iVal = 0;
            }
            else
                iVal = 0;
            return iVal;
        }

        /// <summary>
        /// Same null and "NULL" handling, delegating to gcValue for a decimal.
        /// </summary>
        public static decimal gcGetNullValue(string sStr)
        {
            decimal cVal;
            if (sStr != null)
            {
                if (Str.gsUpperCase(Str.gsTrim(sStr)) != "NULL")
                    cVal = Str.gcValue(sStr);
                else
                    cVal = 0;
            }
            else
                cVal = 0;
            return cVal;
        }

        public static string gsSpc(int iLen)
        {
            string sStr = "";
            if (iLen > 0)
                for (int ii = 1; ii <= iLen; ii++)
                    sStr = sStr + " ";
            return sStr;
        }

        public static bool gbIsNullString(string sStr)
        {
            return string.IsNullOrEmpty(sStr);
        }

        /// <summary>
        /// Empty input passes only when iSel is 1. Otherwise the text may hold only digits, '.',
        /// ',' and '-', where '-' is allowed only first and at most one '.' appears. Commas may
        /// appear any number of times and anywhere, so "1,2,3" passes, "1-2" fails, and "-" or "."
        /// alone pass. giLen throws on null.
        /// </summary>
        public static bool gbStrIsNumeric(string sStr, int iSel = 0)
        {
            bool bVal = false;
            int jj;
            string sChar;
            int iDot = 0;
            int iMy = 0;
            int iStrLen = giLen(sStr);
            if (iStrLen == 0) // 자료길이가 없을 경우
            {
                if (iSel == 1)  // 자료길이가 없을 경우에는 iSel이 1 일때만 통과(true)
                    bVal = true;
            }
            else
            {
                for (jj = 1; jj <= iStrLen; jj++)
                {
                    sChar = gsMid(sStr, jj, 1);
                    if (!gbBetweenChr(sChar, "0", "9") && sChar != "." && sChar != "," && sChar != "-")
                        return bVal;
                    if (sChar == ".") iDot++;
                    if (sChar == "-")
                    {
                        iMy++;
                        if (jj > 1)
                            return bVal;
                    }
                }
                if (iDot <= 1 && iMy <= 1)
                    bVal = true;
            }
            return bVal;
        }

        public static int giSplitString(string sStr, string sChar, int iSel = 0)
        {
            GiSplitStr = 0;
            if (giLen(sStr) != 0)
            {
                // Only the first character of sChar is used as the separator, and an empty sChar
                // throws here.
                string[] sStrVal = sStr.Split(sChar[0]);
                // Pieces are stored from index 1 up. GiSplitStr keeps counting past capacity,
                // extra pieces are discarded, and the count is clamped afterwards. Entries beyond
                // the returned count keep values from earlier calls, and the next call overwrites
                // these shared arrays. For example, "a,b,,c" on "," gives 4, with GsSplitStr[3]
                // equal to "".
                if (iSel == 0)
                {
                    foreach (string sItem in sStrVal)
                    {
                        GiSplitStr++;
                        if (GiSplitStr <= fiSpliteSize)
                            GsSplitStr[GiSplitStr] = sItem;
                    }
                }
                else
                {
                    foreach (string sItem in sStrVal)
                    {
                        GiSplitStr++;
                        if (GiSplitStr <= fiSpliteSize1)
                            GsSplitStr1[GiSplitStr] = sItem;
                    }
                }
            }
            if (iSel == 0 && GiSplitStr > fiSpliteSize) GiSplitStr = fiSpliteSize;
            // The clamp covers iSel 0 and 1 only. Another nonzero iSel stores into GsSplitStr1 but
            // returns the unclamped count.
            if (iSel == 1 && GiSplitStr > fiSpliteSize1) GiSplitStr = fiSpliteSize1;
            return GiSplitStr;
        }
        /// <summary>
        /// 해당 문자안에 있는지(A ~ ~Z)
        /// </summary>
        public static bool gbBetweenChr(string sStr, string sStrA, string sStrZ)
        {
            bool bVal = false;
            if (giAsc(sStr) >= giAsc(sStrA) && giAsc(sStr) <= giAsc(sStrZ))
                bVal = true;
            else
                bVal = false;
            return bVal;
        }

        /// <summary>
        /// bChk is string.Compare's ignoreCase flag, so the default comparison ignores case. The
        /// comparison follows the current culture.
        /// </summary>
        public static int giStrCompare(string sStrA, string sStrB, bool bChk = true)
        {
            return string.Compare(sStrA, sStrB, bChk);
        }

        /// <summary>
        /// 해당 선택문자안에 있는지(가 ~ ~각)
        /// </summary>
        public static bool gbBetweenStr(string sStr, string sStrA, string sStrZ, bool bChk = true)
        {
            bool bVal = false;
            int iA = string.Compare(sStr, sStrA, bChk);
            int iZ = string.Compare(sStr, sStrZ, bChk);
            if (iA >= 0 && iZ <= 0)
                bVal = true;
            else
                bVal = false;
            return bVal;
        }

        /// <summary>
        /// True for any character outside ' '..'~', not only Hangul, so a tab or an accented letter
        /// also counts.
        /// </summary>
        public static bool gbIsHan(string C)
        {
            if (gbBetweenChr(C, " ", "~"))
                return false;
            else
                return true;
        }

        public static bool gbIsNotHan(string C)
        {
            if (gbBetweenChr(C, " ", "~"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns 1 when the first non-blank character is one of the 19 listed consonant jamo, and
        /// 0 otherwise, including for empty or all-blank input.
        /// </summary>
        public static int giHanHelp(string sStr)
        {
            int iVal = 0;
            string sStr1 = gsTrim(sStr);
            if (sStr1 != "")
            {
                sStr1 = gsLeft(sStr1, 1);
                if (sStr1 == "ㄱ" || sStr1 == "ㄴ" || sStr1 == "ㄷ" || sStr1 == "ㄹ" ||
                    sStr1 == "ㅁ" || sStr1 == "ㅂ" || sStr1 == "ㅅ" || sStr1 == "ㅇ" ||
                    sStr1 == "ㅈ" || sStr1 == "ㅊ" || sStr1 == "ㅋ" || sStr1 == "ㅌ" ||
                    sStr1 == "ㅍ" || sStr1 == "ㅎ" || sStr1 == "ㄲ" || sStr1 == "ㄸ" ||
                    sStr1 == "ㅃ" || sStr1 == "ㅆ" || sStr1 == "ㅉ")
                {
                    iVal = 1;
                }
            }
            return iVal;
        }

        /// <summary>
        /// ASCII letters and digits pass through unchanged. Every other character from ' ' to '~'
        /// becomes '%' plus its two-digit hex code, for example ' ' as "%20". Any other character
        /// is looked up in the code tables and written as two %XX pairs taken from the first and
        /// last two characters of its hex text. Characters with no entry are left out of the result
        /// and shown together in one alert after the loop.
        /// </summary>
        public static string gsHttpEncode(string sStr)
        {
            string sStrVal = "";

            // Cleared here so that only misses from this call reach the alert. fsKscHanCode
            // appends to it.
            GsKscHanCodeX = "";
            if (sStr != "")
            {
                string sChar;
                string sChar1;
                for (int ii = 1; ii <= giLen(sStr); ii++)
                {
                    sChar1 = "";
                    sChar = gsMid(sStr, ii, 1);
                    if (gbBetweenChr(sChar, "0", "9"))
                        sChar1 = sChar;
                    if (gbBetweenChr(sChar, "A", "Z"))
                        sChar1 = sChar;
                    if (gbBetweenChr(sChar, "a", "z"))
                        sChar1 = sChar;

                    if (sChar == " ")
                        sChar1 = "%20";
                    if (sChar == "!")
                        sChar1 = "%21";
                    if (sChar == "\"")
                        sChar1 = "%22";
                    if (sChar == "#")
                        sChar1 = "%23";
                    if (sChar == "$")
                        sChar1 = "%24";
                    if (sChar == "%")
                        sChar1 = "%25";
                    if (sChar == "&")
                        sChar1 = "%26";
                    if (sChar == "'")
                        sChar1 = "%27";
                    if (sChar == "(")
                        sChar1 = "%28";
                    if (sChar == ")")
                        sChar1 = "%29";
                    if (sChar == "*")
                        sChar1 = "%2A";
                    if (sChar == "+")
                        sChar1 = "%2B";
                    if (sChar == ",")
                        sChar1 = "%2C";
                    if (sChar == "-")
                        sChar1 = "%2D";
                    if (sChar == ".")
                        sChar1 = "%2E";
                    if (sChar == "/")
                        sChar1 = "%2F";
                    if (sChar == ":")
                        sChar1 = "%3A";
                    if (sChar == ";")
                        sChar1 = "%3B";
                    if (sChar == "<")
                        sChar1 = "%3C";
                    if (sChar == "=")
                        sChar1 = "%3D";
                    if (sChar == ">")
                        sChar1 = "%3E";
                    if (sChar == "?")
                        sChar1 = "%3F";
                    if (sChar == "@")
                        sChar1 = "%40";
                    if (sChar == "[")
                        sChar1 = "%5B";
                    if (sChar == "\\")
                        sChar1 = "%5C";
                    if (sChar == "]")
                        sChar1 = "%5D";
                    if (sChar == "^")
                        sChar1 = "%5E";
                    if (sChar == "_")
                        sChar1 = "%5F";
                    if (sChar == "`")
                        sChar1 = "%60";
                    if (sChar == "{")
                        sChar1 = "%7B";
                    if (sChar == "|")
                        sChar1 = "%7C";
                    if (sChar == "}")
                        sChar1 = "%7D";
                    if (sChar == "~")
                        sChar1 = "%7E";
                    // An empty sChar1 means no ASCII rule matched, so the character goes to the
                    // table lookup.
                    if (sChar1 == "")
                    {
                        string sHex = fsKscHanCode(sChar);
                        if (sHex != "")
                        {
                            sChar1 = sChar1 + "%" + gsLeft(sHex, 2);
                            sChar1 = sChar1 + "%" + gsRight(sHex, 2);
                        }
                    }
                    sStrVal = sStrVal + sChar1;
                }
                if (GsKscHanCodeX != "")
                {
                    Msg.gtDisplayAlert("검색문자오류 [" + GsKscHanCodeX + "] !");
                }
            }
            return sStrVal;
        }

        /// <summary>
        /// Linear scan of indexes 1 to 2393, returning the first match. Unfilled entries are null
        /// and never match. A miss appends sStr to GsKscHanCodeX and returns "".
        /// </summary>
        public static string fsKscHanCode(string sStr)
        {
            string sStrVal = "";
            for (int jj = 1; jj <= 2393; jj++)
            {
                if (sStr == GsKscHanCodeN[jj])
                {
                    sStrVal = GsKscHanCodeH[jj];
                    return sStrVal;
                }
            }
            GsKscHanCodeX = GsKscHanCodeX + sStr;
            return sStrVal;
        }
    }
    public static class Tec
    {
        public const int GiAndroid_Debug = 1;

        /// <summary>
        /// Decodes the whole array with code page 949. The provider registration is needed because
        /// .NET does not include that code page by default.
        /// </summary>
        public static string gtByteToKsString(byte[] sText)
        {
            // byte[]을 한글로 변환
            string sStrVal;
            int WIN949 = 949;
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            System.Text.Encoding e = System.Text.Encoding.GetEncoding(WIN949);
            sStrVal = e.GetString(sText, 0, sText.Length);
            return sStrVal;
        }

        /// <summary>
        /// Encodes with code page 949, registering the provider first for the same reason as
        /// gtByteToKsString.
        /// </summary>
        public static byte[] gtStringToKsByte(string sText)
        {
            // 한글을 byte[]로 변환
            byte[] sStrVal;
            int WIN949 = 949;
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            System.Text.Encoding e = System.Text.Encoding.GetEncoding(WIN949);
            sStrVal = e.GetBytes(sText);
            return sStrVal;
        }

        /// <summary>
        /// Blocks on .Result instead of awaiting, so the calling thread waits for the whole
        /// response. GetAsync does not throw on an error status, so an error page's body is
        /// returned as well. Failures, including the AggregateException from .Result, leave the
        /// message in Com.GsErrMessage.
        /// </summary>
        public static byte[] gtHttpGetBytes(System.Net.Http.HttpClient httpClient, string InpStr)
        {
            // 응답을 byte[]로 받고 httpClient 를 닫는다. 서버에 닿지 않으면 빈 byte[]: 부르는 쪽이
            // "~>" 가 없는 응답으로 보고 수신오류 / 전송오류를 알린다.
            byte[] bytes = [];
            try
            {
                using System.Net.Http.HttpResponseMessage GetWebResponse = httpClient.GetAsync(InpStr).Result;
                bytes = GetWebResponse.Content.ReadAsByteArrayAsync().Result;
            }
            catch (Exception oEr)
            {
                Com.GsErrMessage = oEr.Message;
            }
            // The client is disposed on every path, so each call needs a new HttpClient.
            httpClient.Dispose();
            return bytes;
        }
    }

    public static class Tos
    {
        /// <summary>
        /// Always uses the short duration.
        /// </summary>
        public static void gtToastMessage(string sMsg)
        {
            gtToastShortMessage(sMsg);
        }
        /// <summary>
        /// Being async void, this returns to the caller at the first await, so any exception from
        /// Show cannot be caught by the caller. The token source is never cancelled, so the toast
        /// runs its full duration.
        /// </summary>
        public static async void gtToastShortMessage(string sMsg)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            var toastDuration = ToastDuration.Short;
            double fontSize = 14;
            var toast = CommunityToolkit.Maui.Alerts.Toast.Make(sMsg, toastDuration, fontSize);
            await toast.Show(cancellationTokenSource.Token);
        }
        /// <summary>
        /// Same as gtToastShortMessage but with ToastDuration.Long.
        /// </summary>
        public static async void gtToastLongMessage(string sMsg)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            var toastDuration = ToastDuration.Long;
            double fontSize = 14;
            var toast = CommunityToolkit.Maui.Alerts.Toast.Make(sMsg, toastDuration, fontSize);
            await toast.Show(cancellationTokenSource.Token);
        }
    }
}
