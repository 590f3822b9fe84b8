using System;

namespace BraveTo
{
    public static class Ksc
    {
        /// <summary>
        /// 한글 코드표: Str.GsKscHanCodeN[1..2393] 에 글자, GsKscHanCodeH 에 그 KS X 1001 코드 (예 "가" = "B0A1").
        /// 코드 페이지 949 로 완성형 음절 (B0A1..C8FE) 을 먼저, 다음에 자모 (A4A1..) 를 표가 찰 때까지 채운다.
        /// </summary>
        public static void gtReadKscHanCode()
        {
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            System.Text.Encoding e = System.Text.Encoding.GetEncoding(949);
            int iCnt = 0;
            for (int iHi = 0xB0; iHi <= 0xC8; iHi++)
            {
                for (int iLo = 0xA1; iLo <= 0xFE; iLo++)
                {
                    ftAddKscHanCode(e, iHi, iLo, ref iCnt);
                }
            }
            for (int iLo = 0xA1; iLo <= 0xFE && iCnt < 2393; iLo++)
            {
                ftAddKscHanCode(e, 0xA4, iLo, ref iCnt);
            }
        }

        static void ftAddKscHanCode(System.Text.Encoding e, int iHi, int iLo, ref int iCnt)
        {
            iCnt++;
            Str.GsKscHanCodeN[iCnt] = e.GetString(new byte[] { (byte)iHi, (byte)iLo });
            Str.GsKscHanCodeH[iCnt] = iHi.ToString("X2") + iLo.ToString("X2");
        }
    }
}
