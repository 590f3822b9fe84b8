/*
 * Provides decimal and integer arithmetic that catches exceptions from the operation, plus
 * number-to-text formatting and parsing, zero padding and percentage helpers. gcAdd, gcSub, gcMul
 * and gcDiv compute a raw result and then pass it through a string round trip: with iInt 0 they
 * use gsCurToStr122 and gcStrToCur122, which keep two decimals by truncation, and otherwise
 * gsCurToStr140 and gcStrToCur140, which drop the fraction. Both formatters use fsNumToStr140 for
 * thousands commas, and both parsers read at most 12 integer digits. Errors go to the shared
 * Com.GsErrMessage. gcGum, gcPiik1 and gcPiik2 are built on the arithmetic helpers and inherit
 * their truncation.
 */
using System;
using static System.Net.Mime.MediaTypeNames;

namespace BraveTo;

public static class Val
{
    /// <summary>
    /// The sum is normalised with truncation, not rounding. With iInt 0 it keeps two decimals
    /// (1.239 + 1 = 2.239 → "2.23" → 2.23); with any other iInt the fraction is cut off toward zero
    /// (2.9 + 0 → 2, -2.9 + 0 → -2). On a decimal overflow the result is 0 and Com.GsErrMessage
    /// holds the exception text.
    /// </summary>
    public static decimal gcAdd(decimal cVal1, decimal cVal2, int iInt = 0)
    {
        decimal cRes = 0; ; string sTmp;
        // Cleared first so that after the call the message describes only this call; a successful
        // call leaves it empty.
        Com.GsErrMessage = "";
        try
        {
            cRes = cVal1 + cVal2;
        }
        catch (Exception ex)
        {
            cRes = 0;
            Com.GsErrMessage = ex.Message;
        }
        // The text round trip is what applies the precision rule; without it callers would receive
        // full decimal precision instead of two places or whole units.
        if (iInt == 0) // 원 Integer 만 처리 - 122
        {
            sTmp = gsCurToStr122(cRes);
            cRes = gcStrToCur122(sTmp);
        }
        else // 원 Integer 까지 처리 - 140
        {
            sTmp = gsCurToStr140(cRes);
            cRes = gcStrToCur140(sTmp);
        }
        return cRes;
    }

    // 뺄셈 - gcSub(Val 1, Val 2) : Val1 - Val2
    public static decimal gcSub(decimal cVal1, decimal cVal2, int iInt = 0)
    {
        decimal cRes = 0; ; string sTmp;
        Com.GsErrMessage = "";
        try
        {
            cRes = cVal1 - cVal2;
        }
        catch (Exception ex)
        {
            cRes = 0;
            Com.GsErrMessage = ex.Message;
        }
        if (iInt == 0) // 원 Integer 만 처리 - 122
        {
            sTmp = gsCurToStr122(cRes);
            cRes = gcStrToCur122(sTmp);
        }
        else // 원 Integer 까지 처리 - 140
        {
            sTmp = gsCurToStr140(cRes);
            cRes = gcStrToCur140(sTmp);
        }
        return cRes;
    }

    // 곱셈 - gcMul(Val 1, Val 2) : Val1 * Val2
    public static decimal gcMul(decimal cVal1, decimal cVal2, int iInt = 0)
    {
        decimal cRes = 0; ; string sTmp;
        Com.GsErrMessage = "";
        try
        {
            cRes = cVal1 * cVal2;
        }
        catch (Exception ex)
        {
            cRes = 0;
            Com.GsErrMessage = ex.Message;
        }
        if (iInt == 0) // 원 Integer 만 처리 - 122
        {
            sTmp = gsCurToStr122(cRes);
            cRes = gcStrToCur122(sTmp);
        }
        else // 원 Integer 까지 처리 - 140
        {
            sTmp = gsCurToStr140(cRes);
            cRes = gcStrToCur140(sTmp);
        }
        return cRes;
    }

    // 나눗셈 - gcDiv(Val 1, Val 2) : Val1 / Val2
    public static decimal gcDiv(decimal cVal1, decimal cVal2, int iInt = 0)
    {
        decimal cRes = 0; ; string sTmp;
        Com.GsErrMessage = "";
        if (cVal2 != 0)
        {
            try
            {
                cRes = cVal1 / cVal2;
            }
            catch (Exception ex)
            {
                cRes = 0;
                Com.GsErrMessage = ex.Message;
            }
            if (iInt == 0) // 원 Integer 만 처리 - 122
            {
                sTmp = gsCurToStr122(cRes);
                cRes = gcStrToCur122(sTmp);
            }
            else // 원 Integer 까지 처리 - 140
            {
                sTmp = gsCurToStr140(cRes);
                cRes = gcStrToCur140(sTmp);
            }
        }
        return cRes;
    }

    // 나눗셈 - giDiv(Val 1, Val 2) : Val1 / Val2
    public static int giDiv(int iVal1, int iVal2)
    {
        int iRes = 0;
        Com.GsErrMessage = "";
        if (iVal2 != 0)
        {
            try
            {
                iRes = iVal1 / iVal2;
            }
            catch (Exception ex)
            {
                iRes = 0;
                Com.GsErrMessage = ex.Message;
            }
        }
        return iRes;
    }

    // 나머지 - giMod(Val 1, Val 2) : Val1 % Val2
    public static int giMod(int iVal1, int iVal2)
    {
        int iRes = 0;
        Com.GsErrMessage = "";
        if (iVal2 != 0)
        {
            try
            {
                iRes = iVal1 % iVal2;
            }
            catch (Exception ex)
            {
                iRes = 0;
                Com.GsErrMessage = ex.Message;
            }
        }
        return iRes;
    }

    // 부호 변경 - giAbs(Val)
    public static int giAbs(int iVal)
    {
        int iRes = 0;
        if (iVal < 0)
        {
            iRes = iVal * (-1);
        }
        else
        {
            iRes = iVal;
        }
        return iRes;
    }

    // 부호 변경 - gcAbs(Val)
    public static decimal gcAbs(decimal cVal)
    {
        decimal cRes = 0;
        if (cVal < 0)
        {
            cRes = cVal * -1;
        }
        else
        {
            cRes = cVal;
        }
        return cRes;
    }

    /// <summary>
    /// Divides by 1.1 and rounds half up to whole units. gcDiv first truncates the quotient to two
    /// decimals, then gcAdd with iInt 1 adds 0.5 and drops the fraction: 1006 → 914.545... → 914.54
    /// → 915.04 → 915, and 1000 → 909.09 → 909.59 → 909.
    /// </summary>
    public static decimal gcGum(decimal cVal)
    {
        decimal cRes = 0;
        // The explicit double-to-decimal conversion keeps 15 significant digits, so the divisor is
        // exactly 1.1.
        if (cVal >= 0)
            cRes = gcAdd(gcDiv(cVal, (decimal)(1.1), 0), (decimal)(0.5), 1);
        else
        {
            // Working on the magnitude and negating afterwards makes negatives round like
            // positives, so -1006 gives -915; adding 0.5 to the signed quotient -914.54 would give
            // -914.04 and then -914.
            cRes = gcAdd(gcDiv(gcAbs(cVal), (decimal)(1.1), 0), (decimal)(0.5), 1);
            cRes = cRes * (-1);
        }
        return cRes;
    }

    // 형 변환 ---------------------------

    // 실수를 숫자식 문자로 변환 - 122
    public static string gsCurToStr122(decimal cVal, int iDel = 0)
    {
        string sRes = "";

        var sRes1 = Str.gsCStr(cVal); // 숫자를 문자로
        string sNun, sDec;

        // A position of 1 or more counts as a found decimal point: the characters before it are
        // the integer part and the rest after it the fraction.
        int ii = Str.giPos(sRes1, "."); // 소수점
        sNun = "";
        sDec = "";
        if (ii >= 1)
        {
            sNun = Str.gsLeft(sRes1, ii - 1);
            sDec = Str.gsMid(sRes1, ii + 1, 0);
        }
        else
        {
            sNun = sRes1;
        }
        sNun = fsNumToStr140(sNun); // gsNumToStr() 함수의 쉼표형식 문자에 분리해서 쉼표를 찍는 것
        // Appending "00" and then taking two characters both pads a short fraction ("5" → "50")
        // and truncates a long one ("999" → "99").
        sDec = Str.gsLeft(sDec + "00", 2);
        sRes = sNun + "." + sDec;
        if (iDel == 1 && sRes == "0.00")
        {
            sRes = "";
        }

        return sRes;
    }

    // 실수를 숫자식 문자로 변환 - 122
    public static string gsCurToStr122Int(decimal cVal, int iDel = 0)
    {
        string sRes = "";

        var sRes1 = Str.gsCStr(cVal); // 숫자를 문자로
        string sNun, sDec;

        int ii = Str.giPos(sRes1, "."); // 소수점
        sNun = "";
        sDec = "";
        if (ii >= 1)
        {
            sNun = Str.gsLeft(sRes1, ii - 1);
            sDec = Str.gsMid(sRes1, ii + 1, 0);
        }
        else
        {
            sNun = sRes1;
        }
        sNun = fsNumToStr140(sNun); // gsNumToStr() 함수의 쉼표형식 문자에 분리해서 쉼표를 찍는 것
        sDec = Str.gsLeft(sDec + "00", 2);
        if (sDec == "00")
        {
            sDec = "";
        }
        sRes = sNun;
        if (sDec != "")
        {
            sRes = sRes + "." + sDec;
        }

        if (iDel == 1)
        {
            if (sRes == "0" || sRes == "0.00")
            {
                sRes = "";
            }
        }

        return sRes;
    }

    // 실수를 숫자식 문자로 변환 - 140
    public static string gsCurToStr140(decimal cVal, int iDel = 0)
    {
        string sRes = "";

        var sRes1 = Str.gsCStr(cVal); // 숫자를 문자로
        string sNun, sDec;

        int ii = Str.giPos(sRes1, "."); // 소수점
        sNun = "";
        sDec = "";
        if (ii >= 1)
        {
            sNun = Str.gsLeft(sRes1, ii - 1);
            sDec = Str.gsMid(sRes1, ii + 1, 0);
        }
        else
        {
            sNun = sRes1;
        }
        sNun = fsNumToStr140(sNun);
        sRes = sNun;
        if (iDel == 1 && sRes == "0")
        {
            sRes = "";
        }

        return sRes;
    }

    // 숫자식 문자를 소숫점을 가진 실수로 변환 - 122
    public static decimal gcStrToCur122(string sStr)
    {
        string sNun;
        decimal cRes = 0;

        var cRes1 = Str.gsGetNumeric(sStr); // 문자열에 문자를 제거해서 숫자만 남기기 
        string sDec;

        int ii = Str.giPos(cRes1, "."); // 정수부분과 실수 부분
        sNun = "";
        sDec = "";
        if (ii >= 1)
        {
            sNun = Str.gsLeft(cRes1, ii - 1);
            sDec = Str.gsMid(cRes1, ii + 1, 0);
        }
        else
        {
            sNun = cRes1;
        }
        // A leading minus widens the window to 13 characters, so a negative number keeps the same
        // 12 digits as a positive one.
        if (Str.gsLeft(sNun, 1) == "-")
        {
            cRes = Str.gcValue(Str.gsRight(sNun, 13) + "." + Str.gsLeft(sDec, 2));
        }
        else
        {
            cRes = Str.gcValue(Str.gsRight(sNun, 12) + "." + Str.gsLeft(sDec, 2));
        }

        return cRes;
    }

    // 숫자식 문자를 정수로 변환 - 140
    public static decimal gcStrToCur140(string sStr)
    {
        string sNun;
        decimal cRes = 0;

        var cRes1 = Str.gsGetNumeric(sStr); // 문자열에 문자를 제거해서 숫자만 남기기 
        string sDec;

        int ii = Str.giPos(cRes1, "."); // 정수부분과 실수 부분
        sNun = "";
        sDec = ""; 
        if (ii >= 1)
        {
            sNun = Str.gsLeft(cRes1, ii - 1);
            sDec = Str.gsMid(cRes1, ii + 1, 0);
        }
        else
        {
            sNun = cRes1;
        }
        if (Str.gsLeft(sNun, 1) == "-")
        {
            cRes = Str.gcValue(Str.gsRight(sNun, 13));
        }
        else
        {
            cRes = Str.gcValue(Str.gsRight(sNun, 12));
        }

        return cRes;
    }

    // 숫자를 쉼표가 표시된 '-' 기호에 붙여진 문자로 변환 
    public static string fsNumToStr140(string sStr)
    {
        string sTmp;

        string sNun = "";
        string sRes = "";
        string sVal = Str.gsRight(Str.gsString(" ", 21) + sStr, 21);

        sTmp = Str.gsTrim(Str.gsMid(sVal, 19, 3));
        if (sTmp != "")
        {
            sNun = sTmp + sNun;
        }

        sTmp = Str.gsTrim(Str.gsMid(sVal, 16, 3));
        if (sTmp != "")
        {
            sNun = sTmp + "," + sNun;
        }

        sTmp = Str.gsTrim(Str.gsMid(sVal, 13, 3));
        if (sTmp != "")
        {
            sNun = sTmp + "," + sNun;
        }

        sTmp = Str.gsTrim(Str.gsMid(sVal, 10, 3));
        if (sTmp != "")
        {
            sNun = sTmp + "," + sNun;
        }

        sTmp = Str.gsTrim(Str.gsMid(sVal, 7, 3));
        if (sTmp != "")
        {
            sNun = sTmp + "," + sNun;
        }

        sTmp = Str.gsTrim(Str.gsMid(sVal, 4, 3));
        if (sTmp != "")
        {
            sNun = sTmp + "," + sNun;
        }

        sTmp = Str.gsTrim(Str.gsMid(sVal, 1, 3));
        if (sTmp != "")
        {
            sNun = sTmp + "," + sNun;
        }

        if (sNun != "")
        {
            sRes = sNun + sRes;
        }

        // A minus sign alone in its group produces "-,", and this replacement joins it to the
        // digits: "-123" gives the groups "  -" and "123", so "-,123" becomes "-123". With "-1234"
        // the sign shares a group ("-1,234") and nothing is replaced.
        sRes = Str.gsReplace(sRes, "-,", "-");

        return sRes;
    }

    // 문자형 - 정수형 숫자를 2자리수 문자로 변환 - 앞에 "0"
    public static string gsNos02i(int iVal, int iDel = 0)
    {
        string sRes = Str.gsRight("00" + Str.gsIStr(iVal), 2);
        if (iDel == 1 && sRes == "00")
        {
            sRes = "";
        }
        return sRes;
    }

    // 문자형 - 정수형 숫자를 3자리수 문자로 변환 - 앞에 "0"
    public static string gsNos03i(int iVal, int iDel = 0)
    {
        string sRes = Str.gsRight("000" + Str.gsIStr(iVal), 3);
        if (iDel == 1 && sRes == "000")
        {
            sRes = "";
        }
        return sRes;
    }

    // 문자형 - 정수형 숫자를 4자리수 문자로 변환 - 앞에 "0"
    public static string gsNos04i(int iVal, int iDel = 0)
    {
        string sRes = Str.gsRight("0000" + Str.gsIStr(iVal), 4);
        if (iDel == 1 && sRes == "0000")
        {
            sRes = "";
        }
        return sRes;
    }

    // 문자형 - 정수형 숫자를 6자리수 문자로 변환 - 앞에 "0"
    public static string gsNos06o(int iVal, int iDel = 0)
    {
        string sRes = Str.gsRight("000000" + Str.gsOStr(iVal), 6);
        if (iDel == 1 && sRes == "000000")
        {
            sRes = "";
        }
        return sRes;
    }

    // 문자형 - 실수형 숫자를 6자리수 문자로 변환 - 앞에 "0"
    public static string gsNos06c(decimal cVal, int iDel = 0)
    {
        string sRes = Str.gsRight("000000" + Str.gsCStr(cVal), 6);
        if (iDel == 1 && sRes == "000000")
        {
            sRes = "";
        }
        return sRes;
    }

    // 문자형 - 숫자문자를 6자리수 문자로 변환 - 앞에 "0"
    public static string gsNos06s(string sStr, int iDel = 0)
    {
        string sRes = Str.gsRight("000000" + Str.gsTrim(sStr), 6);
        if (iDel == 1 && sRes == "000000")
        {
            sRes = "";
        }
        return sRes;
    }

    // 문자형 - 정수형 숫자를 8자리수 문자로 변환 - 앞에 "0"
    public static string gsNos08o(int iVal, int iDel = 0)
    {
        string sRes = Str.gsRight("00000000" + Str.gsOStr(iVal), 8);
        if (iDel == 1 && sRes == "00000000")
        {
            sRes = "";
        }
        return sRes;
    }

    // 문자형 - 실수형 숫자를 8자리수 문자로 변환 - 앞에 "0"
    public static string gsNos08c(decimal cVal, int iDel = 0)
    {
        string sRes = Str.gsRight("00000000" + Str.gsCStr(cVal), 8);
        if (iDel == 1 && sRes == "00000000")
        {
            sRes = "";
        }
        return sRes;
    }

    // 문자형 - 숫자문자를 8자리수 문자로 변환 - 앞에 "0"
    public static string gsNos08s(string sStr, int iDel = 0)
    {
        string sRes = Str.gsRight("00000000" + Str.gsTrim(sStr), 8);
        if (iDel == 1 && sRes == "00000000")
        {
            sRes = "";
        }
        return sRes;
    }

    // 문자형 - 실수형 숫자를 10자리수 문자로 변환 - 앞에 "0"
    public static string gsNos10c(decimal cVal, int iDel = 0)
    {
        string sRes = Str.gsRight("0000000000" + Str.gsCStr(cVal), 10);
        if (iDel == 1 && sRes == "0000000000")
        {
            sRes = "";
        }
        return sRes;
    }

    // 문자형 - 숫자문자를 10자리수 문자로 변환 - 앞에 "0"
    public static string gsNos10s(string sStr, int iDel = 0)
    {
        string sRes = Str.gsRight("0000000000" + Str.gsTrim(sStr), 10);
        if (iDel == 1 && sRes == "0000000000")
        {
            sRes = "";
        }
        return sRes;
    }

    /// <summary>
    /// Packs three numbers into one decimal by joining 3, 3 and 4 zero-padded digits: (10, 2, 345)
    /// → "010" + "002" + "0345" → 100020345. A part wider than its slot loses its leading digits,
    /// so 1234 in the first slot contributes "234".
    /// </summary>
    public static decimal gcNos10T3(int iVal0, int iVal1, int iVal2)
    {
        decimal cRes = Str.gcValue(gsNos03i(iVal0) + gsNos03i(iVal1) + gsNos04i(iVal2));
        return cRes;
    }

    // 숫자 10자리 표시 - 3자리, 3자리, 4자리 [3, 3, 4]
    public static string gsNos10T3(int iVal0, int iVal1, int iVal2, int iDel = 0)
    {
        string sRes = gsNos10c(gcNos10T3(iVal0, iVal1, iVal2), iDel);
        return sRes;
    }

    // 숫자 10자리 표시 - '-' 표시
    // 전화번호 = gsNos334(MBTele); ===>  010-1234-5678
    public static string gsNos334(string sStr, int iSel = 0)
    {
        string sRes1 = Str.gsRight(Str.gsString("0", 10) + sStr, 10);

        string sRes11 = Str.gsMid(sRes1, 1, 3);
        string sRes12 = Str.gsMid(sRes1, 4, 3);
        string sRes13 = Str.gsMid(sRes1, 7, 4);

        if (iSel == 1)
        {
            sRes11 = Str.gsIStr(Str.giValue(Str.gsMid(sRes1, 1, 3)));
            sRes12 = Str.gsIStr(Str.giValue(Str.gsMid(sRes1, 4, 3)));
            sRes13 = Str.gsIStr(Str.giValue(Str.gsMid(sRes1, 7, 4)));
        }

        string sRes = sRes11 + "-" + sRes12 + "-" + sRes13;

        return sRes;
    }

    // 퍼센트 계산 1, 2
    public static decimal gcPiik1(decimal Iik, decimal Panme)
    {
        return gcMul(gcDiv(Iik, Panme, 0), 100, 0);
    }

    // 퍼센트 계산 2
    public static decimal gcPiik2(decimal Iik, decimal Panme)
    {
        return gcMul(gcDiv(Iik, gcSub(Panme, Iik, 0), 0), 100, 0);
    }
}
