using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;

namespace BraveTo
{
    /// <summary>
    /// Dfn 의 PHP 경로: 웹 API 로 회사 데이터베이스를 읽고 쓴다.
    /// 모든 조회는 giSelect (mdoadr_select.php), 모든 변경은 gbExecute (mdoadr_execute.php) 를 거친다.
    /// </summary>
    public static class DfnP
    {
        // ================================================================
        //  조회 / 실행 (Reg.gsGetRegistry_PHP 와 같은 방식으로 읽는다)
        // ================================================================

        /// <summary>
        /// SQL 조회: 값은 @p1, @p2 ... 로 넘긴다. 행은 Str.GsSplitStr[1..n] 에 (필드는 chr(9) 구분) 남고,
        /// giSelectRow(i) 가 i 번째 행의 필드를 Str.GsSplitStr1[1..] 에 나눈다. 행 수를 돌려준다 (오류 0).
        /// </summary>
        public static int giSelect(string sSql, params object[] oPrm)
        {
            // The request is the connection prefix Com.GsConnect followed by "&hq=" and the
            // encoded SQL, then one "&pN=" pair per value, in the order the values were passed.
            return giSelectPhp("mdoadr_select.php", Com.GsConnect + gsSqlQuery(sSql, oPrm));
        }

        /// <summary>
        /// Parses a reply that gsRequest has already cut to start at its first "~&gt;". "&lt;P&gt;"
        /// marks line breaks and a single quote separates fields. Lines starting with "~~" carry
        /// the expected row count, read from the sixth character on. Lines starting with "~&gt;"
        /// are rows; each loses its first two characters and is packed into GsSplitStr[1..RCnt].
        /// </summary>
        public static int giSelectPhp(string sPhp, string sQuery)
        {
            int Cnt, tCnt, RCnt;
            string ST = gsRequest(sPhp, sQuery);

            tCnt = 0;
            RCnt = 0;
            // An empty string means gsRequest has already shown an error. A reply that starts with
            // "~><P>" is treated as zero rows with no error.
            if (ST != "" && Str.gsLeft(ST, 5) != "~><P>")
            {
                // After these two replacements, chr(10) separates rows and chr(9) separates
                // fields, the separators that giSelectRow relies on.
                ST = Str.gsReplace(ST, "<P>", Str.gsChr(10));
                ST = Str.gsReplace(ST, "'", Str.gsChr(9));
                Cnt = Str.giSplitString(ST, Str.gsChr(10), 0);
                for (int i = 1; i <= Cnt; i++)
                {
                    // The two prefix tests are separate, so a count line and row lines can come in
                    // any order within the reply.
                    if (Str.gsLeft(Str.GsSplitStr[i], 2) == "~~")
                    {
                        tCnt = Str.giValue(Str.gsMid(Str.GsSplitStr[i], 6, 0));
                    }
                    if (Str.gsLeft(Str.GsSplitStr[i], 2) == "~>")
                    {
                        RCnt += 1;
                        // Packing in place works because RCnt never exceeds i, so a row is never
                        // written over a line that has not been read yet. For example, the lines
                        // "~~…", "~>a" and "~>b" give Cnt 3 and RCnt 2, with "a" in slot 1 and "b"
                        // in slot 2.
                        Str.GsSplitStr[RCnt] = Str.gsMid(Str.GsSplitStr[i], 3, 0);
                    }
                }
                // A count of 0 skips the check. Otherwise a mismatch, such as 3 announced but 2
                // received, shows an error and returns 0 rows, so callers never see part of a
                // result.
                if ((tCnt != 0) && (tCnt != RCnt))
                {
                    gtHttpError("통신오류[" + sPhp + "] !");
                    RCnt = 0;
                }
            }
            return RCnt;
        }

        public static int giSelectRow(int i)
        {
            return Str.giSplitString(Str.GsSplitStr[i], Str.gsChr(9), 1);
        }

        /// <summary>
        /// SQL 실행 (여러 문장은 한 트랜잭션): 성공 true, 실패 false (Com.GsHttpErrMessage 에 오류).
        /// </summary>
        public static bool gbExecute(string sSql, params object[] oPrm)
        {
            // Success means only that the reply contained "~>". Callers join several statements
            // with "; " into one sSql, and on failure they can read the message from
            // Com.GsHttpErrMessage.
            return gsRequest("mdoadr_execute.php", Com.GsConnect + gsSqlQuery(sSql, oPrm)) != "";
        }

        static string gsSqlQuery(string sSql, object[] oPrm)
        {
            // Uri.EscapeDataString encodes '&', '=' and spaces, so text inside the SQL or a value
            // cannot split the query string.
            string sQuery = "&hq=" + Uri.EscapeDataString(sSql);
            for (int i = 0; i < oPrm.Length; i++)
            {
                // Value i, counted from 0, is sent as p(i+1) to match @p1, @p2 and so on.
                // InvariantCulture makes a decimal such as 1234.5 go out with a '.' on any machine
                // culture, and a null value is sent as empty.
                sQuery = sQuery + "&p" + Str.gsIStr(i + 1, 0, 0) + "=" + Uri.EscapeDataString(Convert.ToString(oPrm[i], CultureInfo.InvariantCulture) ?? "");
            }
            return sQuery;
        }

        // 응답의 첫 "~>" 부터를 돌려준다; 없으면 오류를 보이고 "".
        static string gsRequest(string sPhp, string sQuery)
        {
            string InStr, InpStr;
            HttpClient httpClient;
            int SP;

            // The message is cleared first so that a successful call does not leave the error from
            // an earlier call behind.
            Com.GsHttpErrMessage = "";
            httpClient = new HttpClient();
            InpStr = "http://api.example/" + sPhp + "?" + sQuery;
            // A new HttpClient is made for every request. The bytes are turned into text by
            // Tec.gtByteToKsString before the marker search.
            byte[] bytes = Tec.gtHttpGetBytes(httpClient, InpStr);
            InStr = Tec.gtByteToKsString(bytes);

            // giPos is 1-based, so a result below 1 means no "~>". In that case the raw reply is
            // shown with the error, and "" tells every caller the request failed.
            SP = Str.giPos(InStr, "~>");
            if (SP < 1)
            {
                gtHttpError("수신오류[" + sPhp + "] ! " + InStr);
                return "";
            }
            // Any text before the first marker is dropped, so giSelectPhp always starts at a "~>"
            // line.
            return Str.gsMid(InStr, SP, 0);
        }

        static void gtHttpError(string sMsg)
        {
            // Stores the message before the alert so that callers can still read it after the
            // alert is closed.
            Com.GsHttpErrMessage = sMsg;
            Msg.gtDisplayAlert(Com.GsHttpErrMessage);
        }

        static string F(int n) { return Str.gsTrim(Str.GsSplitStr1[n] ?? ""); }
        static decimal C(int n) { return Str.gcValue(F(n)); }
        static int I(int n) { return Str.giValue(F(n)); }

        /// <summary>
        /// 전표 테이블 이름: 월별 테이블을 쓰면 기간의 UNION, 아니면 그 이름 그대로 (yyyyMMdd 두 날짜).
        /// </summary>
        public static string gsChitTable(string sName, string sStDate, string sEdDate)
        {
            // Only a value of 1 switches to monthly tables; any other value uses the name
            // unchanged for every date range.
            if (Com.GiWelderixMultiTable != 1) return sName;
            // The year comes from characters 1–4 and the month from characters 5–6 of each
            // yyyyMMdd date. The table expression is left in Dfn.GsGetUnionTableName, which is
            // read right after the call.
            Dfn.giGetUnionTableName(sName, Str.giValue(Str.gsMid(sStDate, 1, 4)), Str.giValue(Str.gsMid(sStDate, 5, 2)),
                                           Str.giValue(Str.gsMid(sEdDate, 1, 4)), Str.giValue(Str.gsMid(sEdDate, 5, 2)));
            return Dfn.GsGetUnionTableName;
        }

        // 전표 머리와 내역을 잇는 조건 (A = MipChit, B = MipGods)
        public const string ChitJoin = " B.McgYear=A.MctYear And B.McgMon=A.MctMon And B.McgDay=A.MctDay And B.McgIO=A.MctIO And B.McgChtNo=A.MctChtNo ";

        // ================================================================
        //  상품 / 담당자 / 거래처 / 기타 코드
        // ================================================================

        static void gtReadGdsCode_Where(string sCol, decimal cVal)
        {
            // Every output is reset first, so a number that is not found leaves zeros and empty
            // text instead of the previous product's values. sCol is placed into the SQL text,
            // while the value goes as @p1.
            Dfn.GcCdeGdsKey = 0; Dfn.GcCdeGdsNo = 0; Dfn.GcCdeGdsBoxSu = 0; Dfn.GcCdeGdsDanga = 0;
            Dfn.GcCdeGdsMech = 0; Dfn.GcCdeGdsMech2 = 0;
            Dfn.GsCdeGdsName = ""; Dfn.GsCdeGdsKyg = ""; Dfn.GsCdeGdsTax = ""; Dfn.GsCdeGdsDanwi = ""; Dfn.GsCdeGdsDegree = "";
            if (giSelect("Select GcdKey, GcdNo, GcdName, GcdKyg, GcdTax, GcdDanwi, GcdBoxSu, GcdDanga, GcdMech, GcdMech2 " +
                         " From GdsCode Where " + sCol + "=@p1", cVal) >= 1)
            {
                // Only the first row is used if several products match.
                giSelectRow(1);
                Dfn.GcCdeGdsKey = C(1); Dfn.GcCdeGdsNo = C(2); Dfn.GsCdeGdsName = F(3); Dfn.GsCdeGdsKyg = F(4);
                Dfn.GsCdeGdsTax = F(5); Dfn.GsCdeGdsDanwi = F(6); Dfn.GcCdeGdsBoxSu = C(7); Dfn.GcCdeGdsDanga = C(8);
                Dfn.GcCdeGdsMech = C(9); Dfn.GcCdeGdsMech2 = C(10);
            }
        }

        public static void gtReadGdsCode_PHP(decimal GdsNo)
        {
            gtReadGdsCode_Where("GcdNo", GdsNo);
        }

        /// <summary>
        /// Returns 0 when no product has this number, because of the reset in the shared reader.
        /// </summary>
        public static decimal gcGsNoToGsKey_PHP(decimal GdsNo)
        {
            gtReadGdsCode_Where("GcdNo", GdsNo);
            return Dfn.GcCdeGdsKey;
        }

        /// <summary>
        /// Works in the opposite direction: it finds the product by key and returns its number, or
        /// 0 when there is none.
        /// </summary>
        public static decimal gcGsKeyToGsNo_PHP(decimal GdsKey)
        {
            gtReadGdsCode_Where("GcdKey", GdsKey);
            return Dfn.GcCdeGdsNo;
        }

        static void gtReadPsnCode_Where(string sCol, decimal cVal)
        {
            Dfn.GcCdePsnKey = 0; Dfn.GoCdePsnNo = 0; Dfn.GsCdePsnName = "";
            // A value of 0 skips the query entirely and leaves the cleared fields. The product
            // reader, by contrast, queries even for 0.
            if (cVal != 0 && giSelect("Select PcdKey, PcdNo, PcdName From PsnCode Where " + sCol + "=@p1", cVal) >= 1)
            {
                giSelectRow(1);
                Dfn.GcCdePsnKey = C(1); Dfn.GoCdePsnNo = I(2); Dfn.GsCdePsnName = F(3);
            }
        }

        public static void gtReadPsnCode_PHP(int PsnNo)
        {
            gtReadPsnCode_Where("PcdNo", PsnNo);
        }

        public static decimal gcPsNoToPsKey_PHP(int PsnNo)
        {
            gtReadPsnCode_Where("PcdNo", PsnNo);
            return Dfn.GcCdePsnKey;
        }

        public static int goPsKeyToPsNo_PHP(decimal PsnKey)
        {
            gtReadPsnCode_Where("PcdKey", PsnKey);
            return Dfn.GoCdePsnNo;
        }

        static void gtReadTrsCode_Where(string sCol, decimal cVal)
        {
            Dfn.GcCdeTrsKey = 0; Dfn.GoCdeTrsNo = 0; Dfn.GiCdeTrsIO = 0; Dfn.GsCdeTrsName = ""; Dfn.GsCdeTrsPsn = "";
            Dfn.GiCdeTrsSel1 = 0; Dfn.GiCdeTrsSel2 = 0; Dfn.GoCdeTrsPsnNo = 0; Dfn.GcCdeTrsPsnKey = 0; Dfn.GsCdeTrsPsnName = "";
            // The left join keeps traders that have no person. The person fields then come back as
            // 0 or as the IsNull default. The trader is matched by number or by key through sCol.
            if (cVal != 0 && giSelect("Select A.TcdKey, A.TcdNo, A.TcdIO, A.TcdName, A.TcdPsn, A.TcdSel1, A.TcdSel2, " +
                         " IsNull(B.PcdNo,0), A.TcdPsnKey, IsNull(B.PcdName,『』) " +
                         " From TrsCode A Left Join PsnCode B On B.PcdKey=A.TcdPsnKey Where A." + sCol + "=@p1", cVal) >= 1)
            {
                giSelectRow(1);
                Dfn.GcCdeTrsKey = C(1); Dfn.GoCdeTrsNo = I(2); Dfn.GiCdeTrsIO = I(3); Dfn.GsCdeTrsName = F(4);
                Dfn.GsCdeTrsPsn = F(5); Dfn.GiCdeTrsSel1 = I(6); Dfn.GiCdeTrsSel2 = I(7);
                Dfn.GoCdeTrsPsnNo = I(8); Dfn.GcCdeTrsPsnKey = C(9); Dfn.GsCdeTrsPsnName = F(10);
            }
        }

        public static void gtReadTrsCode_PHP(int TrsNo)
        {
            gtReadTrsCode_Where("TcdNo", TrsNo);
        }

        public static decimal gcTsNoToTsKey_PHP(int TrsNo)
        {
            gtReadTrsCode_Where("TcdNo", TrsNo);
            return Dfn.GcCdeTrsKey;
        }

        public static int goTsKeyToTsNo_PHP(decimal TrsKey)
        {
            gtReadTrsCode_Where("TcdKey", TrsKey);
            return Dfn.GoCdeTrsNo;
        }

        static void gtReadExtCode_Where(string sCol, decimal cVal, int ExtSel)
        {
            Dfn.GcCdeExtKey = 0; Dfn.GcCdeExtNo = 0; Dfn.GsCdeExtName = "";
            // The code is looked up within the EcdSel group, with ExtSel as @p1 and the number or
            // key as @p2, so the same number can exist in different groups.
            if (giSelect("Select EcdKey, EcdNo, EcdName From ExtCode Where EcdSel=@p1 And " + sCol + "=@p2", ExtSel, cVal) >= 1)
            {
                giSelectRow(1);
                Dfn.GcCdeExtKey = C(1); Dfn.GcCdeExtNo = C(2); Dfn.GsCdeExtName = F(3);
            }
        }

        public static void gtReadExtCode_PHP(decimal ExtNo, int ExtSel)
        {
            gtReadExtCode_Where("EcdNo", ExtNo, ExtSel);
        }

        public static decimal gcEsNoToEsKey_PHP(decimal ExtNo, int ExtSel)
        {
            gtReadExtCode_Where("EcdNo", ExtNo, ExtSel);
            return Dfn.GcCdeExtKey;
        }

        public static decimal gcEsKeyToEsNo_PHP(decimal ExtKey, int ExtSel)
        {
            gtReadExtCode_Where("EcdKey", ExtKey, ExtSel);
            return Dfn.GcCdeExtNo;
        }

        /// <summary>
        /// 상품 조회 (iSel 0 = 상품번호, 1 = 상품키): Cde.Gds 를 채우고 보기용 글을 돌려준다 (없으면 "").
        /// 거래처 (TrsKey) 별 단가, 최종 매입 / 매출일과 단가도 채운다.
        /// </summary>
        public static string gsReadGdsCode_PHP(string GdsNo, decimal TrsKey, int iSel)
        {
            // GdsNo is parsed as a number and used as the product key when iSel is 1, or as the
            // product number otherwise. TrsKey is @p2, and both per-trader joins use it. If no row
            // is found, Cde.Gds stays cleared and "" is returned.
            string r = "";
            Dfn.gtClearGdsCode_Gds();
            // Join B is the product's purchase trader, taken from GcdMeipKey. Joins C and D are
            // price and setting rows for the trader passed in. The field numbers below follow this
            // column order, so adding a column shifts every later index.
            if (giSelect("Select A.GcdKey, A.GcdNo, A.GcdName, A.GcdKyg, A.GcdBarcode, A.GcdTax, A.GcdZtax, A.GcdBoxSu, A.GcdDanwi, A.GcdCompNo, " +
                         " A.GcdDanga, A.GcdDanga2, A.GcdDanga3, A.GcdMech, A.GcdMech2, A.GcdMech3, A.GcdSpMech, A.GcdSpMech2, A.GcdSpMech3, " +
                         " A.GcdSome, A.GcdSome2, IsNull(B.TcdNo,0), IsNull(B.TcdKey,0), IsNull(B.TcdName,『』), " +
                         " IsNull(C.TpsMeip1,0), IsNull(C.TpsMeip2,0), IsNull(C.TpsMech1,0), IsNull(C.TpsMech2,0), " +
                         " IsNull(D.TgoMiSelt,0), IsNull(D.TgoMcSelt,0) " +
                         " From GdsCode A Left Join TrsCode B On B.TcdKey=A.GcdMeipKey " +
                         " Left Join TrsPrice C On C.TpsTrsKey=@p2 And C.TpsGdsKey=A.GcdKey " +
                         " Left Join TrsGods D On D.TgoTrsKey=@p2 And D.TgoGdsKey=A.GcdKey " +
                         " Where A." + (iSel == 1 ? "GcdKey" : "GcdNo") + "=@p1", Str.gcValue(GdsNo), TrsKey) < 1)
            {
                return r;
            }
            giSelectRow(1);
            Cde.Gds.GcGcdKey = C(1); Cde.Gds.GcGcdNo = C(2); Cde.Gds.GsGcdName = F(3); Cde.Gds.GsGcdKyg = F(4);
            Cde.Gds.GsGcdBarcode = F(5); Cde.Gds.GiGcdTax = I(6); Cde.Gds.GiGcdZtax = I(7); Cde.Gds.GcGcdBoxSu = C(8);
            Cde.Gds.GsGcdDanwi = F(9); Cde.Gds.GsGcdCompNo = F(10);
            Cde.Gds.GcGcdDanga = C(11); Cde.Gds.GcGcdDanga2 = C(12); Cde.Gds.GcGcdDanga3 = C(13);
            Cde.Gds.GcGcdMech = C(14); Cde.Gds.GcGcdMech2 = C(15); Cde.Gds.GcGcdMech3 = C(16);
            Cde.Gds.GcGcdSpMech = C(17); Cde.Gds.GcGcdSpMech2 = C(18); Cde.Gds.GcGcdSpMech3 = C(19);
            Cde.Gds.GcGcdSome = C(20); Cde.Gds.GcGcdSome2 = C(21);
            Cde.Gds.GoTcdNo = I(22); Cde.Gds.GcTcdKey = C(23); Cde.Gds.GsTcdName = F(24);
            Cde.Gds.GcTpsMeip1 = C(25); Cde.Gds.GcTpsMeip2 = C(26); Cde.Gds.GcTpsMech1 = C(27); Cde.Gds.GcTpsMech2 = C(28);
            Cde.Gds.GiTgoMiSelt = I(29); Cde.Gds.GiTgoMcSelt = I(30);

            // 이 거래처와의 최종 매입 / 매출 일자와 단가
            int Cnt = giSelectLastPrice("B.McgIO, B.McgDate, B.McgDanga", TrsKey, Cde.Gds.GcGcdKey, giLastPriceIO(1), giLastPriceIO(0));
            // Rows arrive newest first, so looping from the last row to the first lets the newest
            // row of each type be written last. For example, rows [newest sale, purchase, older
            // sale] set the older sale at i=3, the purchase at i=2, and the newest sale at i=1.
            for (int i = Cnt; i >= 1; i--)
            {
                giSelectRow(i);
                if (I(1) == giLastPriceIO(1)) { Cde.Gds.GsLmiDate = F(2); Cde.Gds.GcLmiDanga = C(3); }
                if (I(1) == giLastPriceIO(0)) { Cde.Gds.GsLmcDate = F(2); Cde.Gds.GcLmcDanga = C(3); }
            }

            r = r + "상품번호 : " + Val.gsNos334(Val.gsNos10c(Cde.Gds.GcGcdNo, 0), 1) + Str.gsChr(10);
            r = r + "상 품 명 : " + Cde.Gds.GsGcdName + Str.gsChr(10);
            r = r + "규    격 : " + Cde.Gds.GsGcdKyg + Str.gsChr(10);
            r = r + "단    위 : " + Cde.Gds.GsGcdDanwi + Str.gsChr(10);
            r = r + "입    수 : " + Val.gsCurToStr122Int(Cde.Gds.GcGcdBoxSu, 0) + Str.gsChr(10);
            r = r + "바 코 드 : " + Cde.Gds.GsGcdBarcode + Str.gsChr(10);
            // A tax flag of 0 means taxed. Otherwise a zero-rate flag of 0 means tax-exempt, and
            // any other value means zero-rated.
            r = r + "과세구분 : " + (Cde.Gds.GiGcdTax == 0 ? "과세" : (Cde.Gds.GiGcdZtax == 0 ? "면세" : "영세")) + Str.gsChr(10);
            r = r + "매 출 가 : " + Val.gsCurToStr140(Cde.Gds.GcGcdMech, 0) + " / " + Val.gsCurToStr140(Cde.Gds.GcGcdMech2, 0) + " / " + Val.gsCurToStr140(Cde.Gds.GcGcdMech3, 0) + Str.gsChr(10);
            // The purchase price and purchase trader lines are added only when
            // GiWelderixGdsDangaNot is 0.
            if (Com.GiWelderixGdsDangaNot == 0)
            {
                r = r + "매 입 가 : " + Val.gsCurToStr140(Cde.Gds.GcGcdDanga, 0) + Str.gsChr(10);
                r = r + "매 입 처 : " + Cde.Gds.GsTcdName + Str.gsChr(10);
            }
            return r;
        }

        /// <summary>
        /// 바코드 (낱개, 박스, 중박스, 대박스) 로 상품을 찾아 상품번호를 돌려준다 (없으면 0).
        /// </summary>
        public static decimal gcReadGdsCode_Bar_PHP(string BarCode, int iSel)
        {
            // An empty barcode returns 0 with no query. The single value @p1 is compared with all
            // four barcode columns, and the first matching row's product number is returned.
            if (BarCode == "") return 0;
            if (giSelect("Select GcdNo From GdsCode Where GcdBarcode=@p1 Or GcdBoxBarcode=@p1 Or GcdMboxBarcode=@p1 Or GcdBboxBarcode=@p1", BarCode) < 1)
            {
                return 0;
            }
            giSelectRow(1);
            return C(1);
        }

        /// <summary>
        /// 거래처 조회 (거래처번호): Cde.Trs 를 채우고 보기용 글을 돌려준다 (없으면 "").
        /// </summary>
        public static string gsReadTrsCode_PHP(string TrsNo)
        {
            // The trader is found by its number, parsed with giValue. If nothing is found, Cde.Trs
            // stays cleared and "" is returned.
            string r = "";
            Dfn.gtClearTrsCode_Trs();
            if (giSelect("Select A.TcdKey, A.TcdIO, A.TcdNo, A.TcdName, A.TcdPsn, A.TcdSaupNo, A.TcdUpte, A.TcdJongmok, A.TcdJuso, " +
                         " A.TcdTele1, A.TcdMbtele, A.TcdFax, A.TcdDegree, A.TcdSel1, A.TcdSel2, A.TcdPsnKey, " +
                         " IsNull(B.PcdKey,0), IsNull(B.PcdNo,0), IsNull(B.PcdName,『』), IsNull(B.PcdMbTele,『』) " +
                         " From TrsCode A Left Join PsnCode B On B.PcdKey=A.TcdPsnKey Where A.TcdNo=@p1", Str.giValue(TrsNo)) < 1)
            {
                return r;
            }
            giSelectRow(1);
            Cde.Trs.GcTcdKey = C(1); Cde.Trs.GiTcdIO = I(2); Cde.Trs.GoTcdNo = I(3); Cde.Trs.GsTcdName = F(4);
            Cde.Trs.GsTcdPsn = F(5); Cde.Trs.GsTcdSaupNo = F(6); Cde.Trs.GsTcdUpte = F(7); Cde.Trs.GsTcdJongmok = F(8);
            Cde.Trs.GsTcdJuso = F(9); Cde.Trs.GsTcdTele1 = F(10); Cde.Trs.GsTcdMbtele = F(11); Cde.Trs.GsTcdFax = F(12);
            Cde.Trs.GiTcdDegree = I(13); Cde.Trs.GiTcdSel1 = I(14); Cde.Trs.GiTcdSel2 = I(15); Cde.Trs.GcTcdPsnKey = C(16);
            Cde.Trs.GcPcdKey = C(17); Cde.Trs.GoPcdNo = I(18); Cde.Trs.GsPcdName = F(19); Cde.Trs.GsPcdMbTele = F(20);

            r = r + "거래처번호 : " + Str.gsIStr(Cde.Trs.GoTcdNo, 0, 0) + Str.gsChr(10);
            r = r + "거래처명 : " + Cde.Trs.GsTcdName + Str.gsChr(10);
            r = r + "대 표 자 : " + Cde.Trs.GsTcdPsn + Str.gsChr(10);
            r = r + "사업자번호 : " + Cde.Trs.GsTcdSaupNo + Str.gsChr(10);
            r = r + "업태/종목 : " + Cde.Trs.GsTcdUpte + " / " + Cde.Trs.GsTcdJongmok + Str.gsChr(10);
            r = r + "주    소 : " + Cde.Trs.GsTcdJuso + Str.gsChr(10);
            r = r + "전    화 : " + Cde.Trs.GsTcdTele1 + Str.gsChr(10);
            r = r + "휴 대 폰 : " + Cde.Trs.GsTcdMbtele + Str.gsChr(10);
            r = r + "팩    스 : " + Cde.Trs.GsTcdFax + Str.gsChr(10);
            r = r + "담 당 자 : " + Cde.Trs.GsPcdName + " " + Cde.Trs.GsPcdMbTele + Str.gsChr(10);
            return r;
        }

        // ================================================================
        //  전표
        // ================================================================

        const string MctCols = " A.MctYear, A.MctMon, A.MctDay, A.MctDate, A.MctIO, A.MctChtNo, A.MctGubun, A.MctTax, A.MctCarBank, " +
            " A.MctPsnKey, A.MctTrsKey, A.MctBankKey, A.MctHab, A.MctGum, A.MctBuga, A.MctNtx, A.MctZtax, A.MctDc, A.MctJikup, A.MctMiji, " +
            " A.MctBanpum, A.MctPason, A.MctIik, A.MctIrt1, A.MctIrt2, A.MctChaek, A.MctUnban, A.MctSangha, A.MctBillKey, A.MctBill, " +
            " A.MctJikupDt, A.MctBigo1, A.MctBigo2, A.MctWrtDate, A.MctWrtTime, A.MctSss1, A.MctSss2, A.MctSss3, A.MctSss4, A.MctSss5, " +
            " A.MctSss6, A.MctSss7, A.MctSss8, A.MctSss9, A.MctSss10 ";

        /// <summary>
        /// 전표 머리 (일자 yyyyMMdd, IO 1..4, 전표번호): Cht.Mip 과 Dfn.GiChitYear/Mon/Day, GsTrsNo, GsPsnNo 를 채우고
        /// 머리 글을 돌려준다. 없으면 Cht.Mip 을 비운다.
        /// </summary>
        public static string gsReadMipChit_Cht_PHP(string NowDate, string sIO, string ChitNo)
        {
            // The select returns 58 fields: the 45 columns of MctCols, then 3 for the chit's
            // person (B), 7 for the trader (C) and 3 for the trader's person (D). The field
            // indices below depend on that order.
            string r = "";
            Dfn.gtClearMipChit_Mip();
            if (giSelect("Select " + MctCols + ", IsNull(B.PcdNo,0), IsNull(B.PcdKey,0), IsNull(B.PcdName,『』), " +
                         " IsNull(C.TcdNo,0), IsNull(C.TcdKey,0), IsNull(C.TcdIO,0), IsNull(C.TcdName,『』), IsNull(C.TcdPsn,『』), " +
                         " IsNull(C.TcdSel1,0), IsNull(C.TcdSel2,0), IsNull(D.PcdNo,0), IsNull(D.PcdKey,0), IsNull(D.PcdName,『』) " +
                         " From " + gsChitTable("MipChit", NowDate, NowDate) + " A Left Join PsnCode B On B.PcdKey=A.MctPsnKey " +
                         " Left Join TrsCode C On C.TcdKey=A.MctTrsKey Left Join PsnCode D On D.PcdKey=C.TcdPsnKey " +
                         " Where A.MctDate=@p1 And A.MctIO=@p2 And A.MctChtNo=@p3", NowDate, Str.giValue(sIO), Str.giValue(ChitNo)) < 1)
            {
                return r;
            }
            giSelectRow(1);
            Cht.Mip.GiMctYear = I(1); Cht.Mip.GiMctMon = I(2); Cht.Mip.GiMctDay = I(3); Cht.Mip.GsMctDate = F(4);
            Cht.Mip.GiMctIO = I(5); Cht.Mip.GoMctChtNo = I(6); Cht.Mip.GiMctGubun = I(7); Cht.Mip.GiMctTax = I(8);
            Cht.Mip.GiMctCarBank = I(9); Cht.Mip.GcMctPsnKey = C(10); Cht.Mip.GcMctTrsKey = C(11); Cht.Mip.GcMctBankKey = C(12);
            Cht.Mip.GcMctHab = C(13); Cht.Mip.GcMctGum = C(14); Cht.Mip.GcMctBuga = C(15); Cht.Mip.GcMctNtx = C(16);
            Cht.Mip.GcMctZtax = C(17); Cht.Mip.GcMctDc = C(18); Cht.Mip.GcMctJikup = C(19); Cht.Mip.GcMctMiji = C(20);
            Cht.Mip.GcMctBanpum = C(21); Cht.Mip.GcMctPason = C(22); Cht.Mip.GcMctIik = C(23); Cht.Mip.GcMctIrt1 = C(24);
            Cht.Mip.GcMctIrt2 = C(25); Cht.Mip.GcMctChaek = C(26); Cht.Mip.GcMctUnban = C(27); Cht.Mip.GcMctSangha = C(28);
            Cht.Mip.GcMctBillKey = C(29); Cht.Mip.GcMctBill = C(30); Cht.Mip.GsMctJikupDt = F(31); Cht.Mip.GsMctBigo1 = F(32);
            Cht.Mip.GsMctBigo2 = F(33); Cht.Mip.GsMctWrtDate = F(34); Cht.Mip.GsMctWrtTime = F(35);
            Cht.Mip.GoMctSss1 = I(36); Cht.Mip.GoMctSss2 = I(37); Cht.Mip.GoMctSss3 = I(38); Cht.Mip.GoMctSss4 = I(39);
            Cht.Mip.GoMctSss5 = I(40); Cht.Mip.GoMctSss6 = I(41); Cht.Mip.GoMctSss7 = I(42); Cht.Mip.GoMctSss8 = I(43);
            Cht.Mip.GoMctSss9 = I(44); Cht.Mip.GoMctSss10 = I(45);
            Cht.Mip.GoPcdNo = I(46); Cht.Mip.GcPcdKey = C(47); Cht.Mip.GsPcdName = F(48);
            Cht.Mip.GoTcdNo = I(49); Cht.Mip.GcTcdKey = C(50); Cht.Mip.GiTcdIO = I(51); Cht.Mip.GsTcdName = F(52);
            Cht.Mip.GsTcdPsn = F(53); Cht.Mip.GiTcdSel1 = I(54); Cht.Mip.GiTcdSel2 = I(55);
            Cht.Mip.GoPsnNo = I(56); Cht.Mip.GcPsnKey = C(57); Cht.Mip.GsPsnName = F(58);

            // The Dfn date and number fields are updated only when the chit is found. On a miss
            // they keep their old values.
            Dfn.GiChitYear = Cht.Mip.GiMctYear;
            Dfn.GiChitMon = Cht.Mip.GiMctMon;
            Dfn.GiChitDay = Cht.Mip.GiMctDay;
            Dfn.GsTrsNo = Str.gsOStr(Cht.Mip.GoTcdNo, 0, 0);
            Dfn.GsPsnNo = Str.gsOStr(Cht.Mip.GoPcdNo, 0, 0);

            r = r + "전표일자 : " + Com.gsDate8To_Fm(Cht.Mip.GsMctDate) + Str.gsChr(10);
            r = r + "전표번호 : " + Str.gsOStr(Cht.Mip.GoMctChtNo, 0, 0) + Str.gsChr(10);
            r = r + "담 당 자 : " + Str.gsOStr(Cht.Mip.GoPcdNo, 0, 0) + " " + Cht.Mip.GsPcdName + Str.gsChr(10);
            r = r + "거 래 처 : " + Str.gsOStr(Cht.Mip.GoTcdNo, 0, 0) + " " + Cht.Mip.GsTcdName + Str.gsChr(10);
            r = r + "합계금액 : " + Val.gsCurToStr140(Cht.Mip.GcMctHab, 0) + Str.gsChr(10);
            // The discount line appears only when the discount is not zero.
            if (Cht.Mip.GcMctDc != 0)
                r = r + "할인금액 : " + Val.gsCurToStr140(Cht.Mip.GcMctDc, 0) + Str.gsChr(10);
            // Types 1 and 4 are labelled as payments; every other type is labelled as collections.
            r = r + (Cht.Mip.GiMctIO == 1 || Cht.Mip.GiMctIO == 4 ? "지급금액 : " : "수금금액 : ") + Val.gsCurToStr140(Cht.Mip.GcMctJikup, 0) + Str.gsChr(10);
            return r;
        }

        const string McgCols = " B.McgYear, B.McgMon, B.McgDay, B.McgDate, B.McgIO, B.McgChtNo, B.McgSeq, B.McgGdsKey, B.McgSu, B.McgSu2, " +
            " B.McgDanga, B.McgGDanga, B.McgHab, B.McgGum, B.McgBuga, B.McgNtx, B.McgZtax, B.McgPasonChk, B.McgPDanga, B.McgIik, " +
            " B.McgChaek, B.McgChaChk, B.McgSss1, B.McgSss2, B.McgSss3, B.McgSss4, B.McgSss5 ";

        /// <summary>
        /// 전표 내역: Cht.Mig[McgSeq] 를 채우고 (상품정보 포함) Dfn.GcTotSu/Box/Ea 를 더하고 내역 글을 돌려준다.
        /// </summary>
        public static string gsReadMipChit_Gds_PHP(string NowDate, string sIO, string ChitNo, decimal TrsKey)
        {
            // The display text always starts with a header line, even when the chit has no lines.
            string r = "<처음>" + Str.gsChr(10);
            int Cnt, j;
            // Lines are placed by their McgSeq value, not by row order. A seq outside 1..210 is
            // skipped, and if two rows share a seq, the later row overwrites the earlier one.
            Dfn.gtClearMipChit_Mig();
            Cnt = giSelect("Select " + McgCols + " From " + gsChitTable("MipGods", NowDate, NowDate) + " B " +
                           " Where B.McgDate=@p1 And B.McgIO=@p2 And B.McgChtNo=@p3 Order By B.McgSeq", NowDate, Str.giValue(sIO), Str.giValue(ChitNo));
            for (int i = 1; i <= Cnt; i++)
            {
                giSelectRow(i);
                j = I(7);
                if (j < 1 || j > 210) continue;
                Cht.Mig[j].GiMcgYear = I(1); Cht.Mig[j].GiMcgMon = I(2); Cht.Mig[j].GiMcgDay = I(3); Cht.Mig[j].GsMcgDate = F(4);
                Cht.Mig[j].GiMcgIO = I(5); Cht.Mig[j].GoMcgChtNo = I(6); Cht.Mig[j].GiMcgSeq = j; Cht.Mig[j].GcMcgGdsKey = C(8);
                Cht.Mig[j].GcMcgSu = C(9); Cht.Mig[j].GcMcgSu2 = C(10); Cht.Mig[j].GcMcgDanga = C(11); Cht.Mig[j].GcMcgGDanga = C(12);
                Cht.Mig[j].GcMcgHab = C(13); Cht.Mig[j].GcMcgGum = C(14); Cht.Mig[j].GcMcgBuga = C(15); Cht.Mig[j].GcMcgNtx = C(16);
                Cht.Mig[j].GcMcgZtax = C(17); Cht.Mig[j].GiMcgPasonChk = I(18); Cht.Mig[j].GcMcgPDanga = C(19); Cht.Mig[j].GcMcgIik = C(20);
                Cht.Mig[j].GcMcgChaek = C(21); Cht.Mig[j].GiMcgChaChk = I(22); Cht.Mig[j].GoMcgSss1 = I(23); Cht.Mig[j].GoMcgSss2 = I(24);
                Cht.Mig[j].GoMcgSss3 = I(25); Cht.Mig[j].GoMcgSss4 = I(26); Cht.Mig[j].GoMcgSss5 = I(27);
            }
            // 상품정보는 행을 다 옮긴 뒤에 읽는다 (조회가 Str.GsSplitStr 를 덮어쓰므로).
            for (j = 1; j <= 210; j++)
            {
                // Empty slots (product key 0) are skipped, so the totals and text cover only
                // filled slots, in seq order.
                if (Cht.Mig[j].GcMcgGdsKey == 0) continue;
                // Each product is looked up by key (iSel 1). The call runs two queries and
                // overwrites Cde.Gds, which is why it has to wait until all rows are copied. If
                // the product is not found, the slot's product fields are left as they were.
                if (gsReadGdsCode_PHP(Str.gsCStr(Cht.Mig[j].GcMcgGdsKey, 0, 0), TrsKey, 1) != "")
                {
                    Cht.Mig[j].GcGcdNo = Cde.Gds.GcGcdNo; Cht.Mig[j].GcGcdKey = Cde.Gds.GcGcdKey;
                    Cht.Mig[j].GsGcdName = Cde.Gds.GsGcdName; Cht.Mig[j].GsGcdKyg = Cde.Gds.GsGcdKyg;
                    Cht.Mig[j].GsGcdBarcode = Cde.Gds.GsGcdBarcode; Cht.Mig[j].GiGcdTax = Cde.Gds.GiGcdTax;
                    Cht.Mig[j].GiGcdZtax = Cde.Gds.GiGcdZtax; Cht.Mig[j].GcGcdBoxSu = Cde.Gds.GcGcdBoxSu;
                    Cht.Mig[j].GsGcdDanwi = Cde.Gds.GsGcdDanwi; Cht.Mig[j].GsGcdCompNo = Cde.Gds.GsGcdCompNo;
                    Cht.Mig[j].GcGcdDanga = Cde.Gds.GcGcdDanga; Cht.Mig[j].GcGcdDanga2 = Cde.Gds.GcGcdDanga2;
                    Cht.Mig[j].GcGcdDanga3 = Cde.Gds.GcGcdDanga3; Cht.Mig[j].GcGcdMech = Cde.Gds.GcGcdMech;
                    Cht.Mig[j].GcGcdMech2 = Cde.Gds.GcGcdMech2; Cht.Mig[j].GcGcdMech3 = Cde.Gds.GcGcdMech3;
                    Cht.Mig[j].GcGcdSpMech = Cde.Gds.GcGcdSpMech; Cht.Mig[j].GcGcdSpMech2 = Cde.Gds.GcGcdSpMech2;
                    Cht.Mig[j].GcGcdSpMech3 = Cde.Gds.GcGcdSpMech3; Cht.Mig[j].GcGcdSome = Cde.Gds.GcGcdSome;
                    Cht.Mig[j].GcGcdSome2 = Cde.Gds.GcGcdSome2; Cht.Mig[j].GoTrsNo = Cde.Gds.GoTcdNo;
                    Cht.Mig[j].GcTrsKey = Cde.Gds.GcTcdKey; Cht.Mig[j].GsTrsName = Cde.Gds.GsTcdName;
                    Cht.Mig[j].GcTpsMeip1 = Cde.Gds.GcTpsMeip1; Cht.Mig[j].GcTpsMeip2 = Cde.Gds.GcTpsMeip2;
                    Cht.Mig[j].GcTpsMech1 = Cde.Gds.GcTpsMech1; Cht.Mig[j].GcTpsMech2 = Cde.Gds.GcTpsMech2;
                    Cht.Mig[j].GsLmiDate = Cde.Gds.GsLmiDate; Cht.Mig[j].GcLmiDanga = Cde.Gds.GcLmiDanga;
                    Cht.Mig[j].GsLmcDate = Cde.Gds.GsLmcDate; Cht.Mig[j].GcLmcDanga = Cde.Gds.GcLmcDanga;
                    Cht.Mig[j].GiTgoMiSelt = Cde.Gds.GiTgoMiSelt; Cht.Mig[j].GiTgoMcSelt = Cde.Gds.GiTgoMcSelt;
                }
                // This call is made for its side effect of setting Com.GcGdsSuBox and
                // Com.GcGdsSuEa, which the next lines add up. The three Dfn totals are added to
                // their current values and are not reset in this method.
                Com.gsGdsSuToBoxEa(Cht.Mig[j].GcMcgSu, Cht.Mig[j].GcGcdBoxSu);
                Dfn.GcTotSu = Dfn.GcTotSu + Cht.Mig[j].GcMcgSu;
                Dfn.GcTotBox = Dfn.GcTotBox + Com.GcGdsSuBox;
                Dfn.GcTotEa = Dfn.GcTotEa + Com.GcGdsSuEa;

                r = r + Val.gsNos03i(j, 0) + " : " + Cht.Mig[j].GsGcdName + " " + Cht.Mig[j].GsGcdKyg + Str.gsChr(10);
                // The quantity is converted again, this time for its returned box/each text shown
                // in parentheses.
                r = r + "      " + Val.gsCurToStr122Int(Cht.Mig[j].GcMcgSu, 0) + " (" + Com.gsGdsSuToBoxEa(Cht.Mig[j].GcMcgSu, Cht.Mig[j].GcGcdBoxSu) + ")"
                      + " x " + Val.gsCurToStr140(Cht.Mig[j].GcMcgDanga, 0) + " = " + Val.gsCurToStr140(Cht.Mig[j].GcMcgHab, 0) + Str.gsChr(10);
            }
            return r;
        }

        /// <summary>
        /// 상품의 이 거래처 최종 5 건 (JmnBal 0 = 매출, 1 = 매입): Dfn.GsGdsLtMech0n_Date / _Su / _Danga.
        /// </summary>
        public static void gtReadGdsPrice_Trs_PHP(decimal GdsKey, decimal TrsKey, int JmnBal)
        {
            // The arrays have six slots so that slots 1..5 match the _01.._05 fields. Slot 0 is
            // unused, and slots with no data stay "" or 0.
            string[] sDate = { "", "", "", "", "", "" };
            decimal[] cSu = new decimal[6];
            decimal[] cDanga = new decimal[6];
            // The same chit type is passed twice, so only one side (sales or purchase) is read.
            int Cnt = giSelectLastPrice("B.McgDate, B.McgSu, B.McgDanga", TrsKey, GdsKey, giLastPriceIO(JmnBal), giLastPriceIO(JmnBal));
            // At most the 5 newest rows are used, because the rows come newest first.
            for (int i = 1; i <= Cnt && i <= 5; i++)
            {
                giSelectRow(i);
                sDate[i] = Com.gsDate8To_Fm(F(1));
                cSu[i] = C(2);
                cDanga[i] = C(3);
            }
            Dfn.GsGdsLtMech01_Date = sDate[1]; Dfn.GcGdsLtMech01_Su = cSu[1]; Dfn.GcGdsLtMech01_Danga = cDanga[1];
            Dfn.GsGdsLtMech02_Date = sDate[2]; Dfn.GcGdsLtMech02_Su = cSu[2]; Dfn.GcGdsLtMech02_Danga = cDanga[2];
            Dfn.GsGdsLtMech03_Date = sDate[3]; Dfn.GcGdsLtMech03_Su = cSu[3]; Dfn.GcGdsLtMech03_Danga = cDanga[3];
            Dfn.GsGdsLtMech04_Date = sDate[4]; Dfn.GcGdsLtMech04_Su = cSu[4]; Dfn.GcGdsLtMech04_Danga = cDanga[4];
            Dfn.GsGdsLtMech05_Date = sDate[5]; Dfn.GcGdsLtMech05_Su = cSu[5]; Dfn.GcGdsLtMech05_Danga = cDanga[5];
        }

        // 최종 단가의 전표 구분 (JmnBal 0 = 매출 쪽, 1 = 매입 쪽): 매출 2 / 매입 1, 주문전표 상품가 조회면 주문 3 / 발주 4
        static int giLastPriceIO(int JmnBal)
        {
            // With GiWelderixJmnGods equal to 1, JmnBal 0 gives 3 and JmnBal 1 gives 4. Otherwise
            // JmnBal 0 gives 2 and JmnBal 1 gives 1.
            return Com.GiWelderixJmnGods == 1 ? 3 + JmnBal : 2 - JmnBal;
        }

        // 이 거래처와의 상품 거래 (전표 구분 iIO1, iIO2), 최근 것부터: 작업일자에서 가격조회 개월 수 (1/3/6/9/12) 전의
        // 1 일부터. 가격조회 안함이면 읽지 않는다 (0 행).
        static int giSelectLastPrice(string sCols, decimal TrsKey, decimal GdsKey, int iIO1, int iIO2)
        {
            // GiWelderixTrsPriceMon indexes this table, so it must be 0..4.
            int[] iMon = { 1, 3, 6, 9, 12 };
            if (Com.GiWelderixGdsPNot == 1) return 0;
            // The end of the period is the working date held in Com.GiYear, GiMon and GiDay.
            DateTime dEdDate = new DateTime(Com.GiYear, Com.GiMon, Com.GiDay);
            string sEdDate = dEdDate.ToString("yyyyMMdd");
            // The start is the first day of the month N months back. For example, index 1 means 3
            // months, so a working date in month 5 starts on day 01 of month 2. AddMonths moves
            // the date to a valid day when needed.
            string sStDate = dEdDate.AddMonths(-iMon[Com.GiWelderixTrsPriceMon]).ToString("yyyyMM") + "01";
            // The header and line tables cover the same month range, and @p1..@p5 follow the value
            // order. Rows are sorted by date and chit number, newest first, and by seq within a
            // chit.
            return giSelect("Select " + sCols + " From " + gsChitTable("MipChit", sStDate, sEdDate) + " A, " +
                            gsChitTable("MipGods", sStDate, sEdDate) + " B Where " + ChitJoin +
                            " And A.MctTrsKey=@p1 And B.McgGdsKey=@p2 And A.MctIO In (@p3,@p4) And B.McgDate>=@p5" +
                            " Order By B.McgDate Desc, B.McgChtNo Desc, B.McgSeq", TrsKey, GdsKey, iIO1, iIO2, sStDate);
        }

        /// <summary>
        /// 다중 선택 검색: 빈칸으로 나눈 낱말마다 sCols 의 어느 하나에 들어 있어야 한다는 조건 (" And (... Like @pN Or ...) ...").
        /// 낱말 값 ("%낱말%") 은 oPrm 뒤에 더하고, @p 번호는 그 자리를 따른다.
        /// </summary>
        public static string gsSeekWords(string sSeek, List<object> oPrm, params string[] sCols)
        {
            string r = "";
            // Words are split on spaces, and empty pieces are removed, so an empty or blank sSeek
            // returns "" and adds no values.
            foreach (string sWord in sSeek.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                // Each value is added before its clause is built, so its parameter number equals
                // oPrm.Count. For example, if oPrm already holds 1 value, "ab cd" with columns X
                // and Y gives " And (X Like @p2 Or Y Like @p2) And (X Like @p3 Or Y Like @p3)".
                // The caller must pass oPrm to giSelect in that same order.
                oPrm.Add("%" + sWord + "%");
                r = r + " And (" + string.Join(" Or ", Array.ConvertAll(sCols, sCol => sCol + " Like @p" + Str.gsIStr(oPrm.Count, 0, 0))) + ")";
            }
            return r;
        }

        // ================================================================
        //  잔액
        // ================================================================

        /// <summary>
        /// 거래처의 이월잔액 (iIO 1 매입, 2 매출): TrsMast 의 기초잔액 + NowDate (yyyyMMdd) 전날까지의
        /// 전표 (합계 - 할인 - 수금/지급).
        /// </summary>
        public static decimal gcGetCarryTrsMast_PHP(int iIO, int iWjg, decimal TrsKey, string NowDate)
        {
            // The result is the sum of the opening balances for this trader and type, plus the net
            // of every earlier chit. For example, opening 1000 and earlier chits netting 500 give
            // 1500. It stays 0 when both queries fail.
            decimal cCarry = 0;
            if (giSelect("Select IsNull(Sum(TmsCarry),0) From TrsMast Where TmsTrsKey=@p1 And TmsIO=@p2", TrsKey, iIO) >= 1)
            {
                giSelectRow(1);
                cCarry = C(1);
            }
            // The "<" excludes NowDate itself; gtGetTrsDay reads that day's chits separately. The
            // table range runs from a fixed early month up to NowDate's month.
            if (giSelect("Select IsNull(Sum(A.MctHab-A.MctDc-A.MctJikup),0) From " + gsChitTable("MipChit", "20000101", NowDate) + " A " +
                         " Where A.MctTrsKey=@p1 And A.MctIO=@p2 And A.MctDate<@p3", TrsKey, iIO, NowDate) >= 1)
            {
                giSelectRow(1);
                cCarry = cCarry + C(1);
            }
            return cCarry;
        }

        // 그날 (NowDate) 그 IO 전표의 수, 합계, 할인, 수금/지급
        static void gtGetTrsDay(decimal TrsKey, string NowDate, int iIO)
        {
            // The fields are reset first so that a failed query leaves zeros instead of another
            // trader's figures.
            Dfn.GiTrsMechCnt = 0; Dfn.GcTrsMechMech = 0; Dfn.GcTrsMechDc = 0; Dfn.GcTrsMechSugum = 0;
            // An aggregate with no matching chits still returns one row, giving a count of 0 and
            // sums of 0.
            if (giSelect("Select Count(*), IsNull(Sum(A.MctHab),0), IsNull(Sum(A.MctDc),0), IsNull(Sum(A.MctJikup),0) From " +
                         gsChitTable("MipChit", NowDate, NowDate) + " A Where A.MctTrsKey=@p1 And A.MctIO=@p2 And A.MctDate=@p3",
                         TrsKey, iIO, NowDate) >= 1)
            {
                giSelectRow(1);
                Dfn.GiTrsMechCnt = I(1); Dfn.GcTrsMechMech = C(2); Dfn.GcTrsMechDc = C(3); Dfn.GcTrsMechSugum = C(4);
            }
        }

        static void gtGetTrsBalance(decimal TrsKey, string NowDate, int iIO)
        {
            Dfn.GcTrsMechCarry = gcGetCarryTrsMast_PHP(iIO, 0, TrsKey, NowDate);
            gtGetTrsDay(TrsKey, NowDate, iIO);
            // For example, a carry of 1500, a day total of 300, a discount of 20 and a collection
            // of 100 give 1680.
            Dfn.GcTrsMechNow = Dfn.GcTrsMechCarry + Dfn.GcTrsMechMech - Dfn.GcTrsMechDc - Dfn.GcTrsMechSugum;
        }

        public static void gtGetTrsMeipMiji_PHP(decimal TrsKey, string NowDate)
        {
            // Type 1 is the purchase side, so this fills the carried and current amounts still
            // owed to the trader.
            gtGetTrsBalance(TrsKey, NowDate, 1);
        }

        public static void gtGetTrsMechMisu_PHP(decimal TrsKey, string NowDate)
        {
            // Type 2 is the sales side, so this fills the carried and current amounts still
            // receivable from the trader.
            gtGetTrsBalance(TrsKey, NowDate, 2);
        }

        public static void gtGetTrsExtcMisu_PHP(decimal TrsKey, string NowDate, string sIO)
        {
            // Only the day figures are filled. GcTrsMechCarry and GcTrsMechNow keep whatever
            // values they had.
            gtGetTrsDay(TrsKey, NowDate, Str.giValue(sIO));
        }

        // ================================================================
        //  재고, 메모, 테이블, 전표번호
        // ================================================================

        /// <summary>
        /// 담당자 차량의 상품 재고: 그날까지의 마지막 재고.
        /// </summary>
        public static decimal gcGetCarJego_PHP(decimal PsnKey, decimal GdsKey, int iYear, int iMon, int iDay)
        {
            // Returns the quantity of the newest stock row on or before the given day, built from
            // the year, month and day as one date string, or 0 when there is none.
            if (giSelect("Select CjgSu From CarJego Where CjgPsnKey=@p1 And CjgGdsKey=@p2 And CjgDate<=@p3 Order By CjgDate Desc",
                         PsnKey, GdsKey, Val.gsNos04i(iYear, 0) + Val.gsNos02i(iMon, 0) + Val.gsNos02i(iDay, 0)) < 1)
            {
                return 0;
            }
            giSelectRow(1);
            return C(1);
        }

        /// <summary>
        /// 그날 담당자의 주문 (IO 3) 에 들어간 상품 수량.
        /// </summary>
        public static decimal gcGetJmnGods_PHP(decimal PsnKey, decimal GdsKey, int iYear, int iMon, int iDay)
        {
            string sDate = Val.gsNos04i(iYear, 0) + Val.gsNos02i(iMon, 0) + Val.gsNos02i(iDay, 0);
            // Only chit type 3 on that single day is summed, and the sum is 0 when there are no
            // such lines.
            if (giSelect("Select IsNull(Sum(B.McgSu),0) From " + gsChitTable("MipChit", sDate, sDate) + " A, " + gsChitTable("MipGods", sDate, sDate) +
                         " B Where " + ChitJoin + " And A.MctPsnKey=@p1 And B.McgGdsKey=@p2 And A.MctIO=3 And A.MctDate=@p3",
                         PsnKey, GdsKey, sDate) < 1)
            {
                return 0;
            }
            giSelectRow(1);
            return C(1);
        }

        public static string gsGetWelderixMemo_PHP(int idx)
        {
            // The entry is per company, with the index appended to the name; for example, idx 2
            // reads "WelderixAndroid_Memo2".
            return Reg.gtGetEnvironment(Com.GsCmpID, "WelderixAndroid_Memo" + Str.gsIStr(idx, 0, 0));
        }

        /// <summary>
        /// 기간의 월별 테이블: 월별 테이블을 쓰면 달마다 한 자리씩 Dfn.GsTableY1/Y2/M1/M2 (YYMM) 를 채우고
        /// 달 수를, 아니면 빈 글자로 1 을 돌려준다.
        /// </summary>
        public static int giGetTableName_PHP(string TBname, int iStYear, int iStMon, int iEdYear, int iEdMon)
        {
            string sYm;
            int iCnt = 0;
            Dfn.GsTableY1 = ""; Dfn.GsTableY2 = ""; Dfn.GsTableM1 = ""; Dfn.GsTableM2 = "";
            // Without monthly tables, the four strings stay empty and 1 is returned.
            if (Com.GiWelderixMultiTable != 1) return 1;
            // Months are compared as year*12+month, so the loop works across year ends. When the
            // start is after the end, the loop never runs and the result is 0.
            for (int y = iStYear, m = iStMon; y * 12 + m <= iEdYear * 12 + iEdMon; m++)
            {
                if (m > 12) { m = 1; y++; }
                // The check is repeated after the wrap, since moving from month 13 to month 1 of
                // the next year can pass the end. For example, month 11 of one year to month 2 of
                // the next gives 4 months: 11, 12, 1 and 2.
                if (y * 12 + m > iEdYear * 12 + iEdMon) break;
                sYm = Val.gsNos02i(y, 0) + Val.gsNos02i(m, 0);
                // Each month's four characters are spread over the four strings, so character k of
                // each string belongs to month k.
                Dfn.GsTableY1 += Str.gsMid(sYm, 1, 1); Dfn.GsTableY2 += Str.gsMid(sYm, 2, 1);
                Dfn.GsTableM1 += Str.gsMid(sYm, 3, 1); Dfn.GsTableM2 += Str.gsMid(sYm, 4, 1);
                iCnt++;
            }
            return iCnt;
        }

        /// <summary>
        /// 그날 그 IO 의 새 전표번호 (마지막 번호 + 1).
        /// </summary>
        public static int goGetJmnChit_ChtNo_PHP(int iYear, int iMon, int iDay, int iIO)
        {
            // The table name is built directly from the year and month, not through gsChitTable.
            // The method returns 0 if the query fails, and 1 when that day has no chits of this
            // type yet.
            if (giSelect("Select IsNull(Max(MctChtNo),0) From MipChit" + Com.gsYyMm(iYear, iMon) +
                         " Where MctYear=@p1 And MctMon=@p2 And MctDay=@p3 And MctIO=@p4", iYear, iMon, iDay, iIO) < 1)
            {
                return 0;
            }
            giSelectRow(1);
            return I(1) + 1;
        }

        // 비어 있지 않은 내역의 입력 SQL
        static string gsMipGodsInsSqlAll()
        {
            string sSql = "";
            for (int i = 1; i <= 210; i++)
            {
                // Each filled slot adds "; " before its statement, so the result is either "" or
                // starts with "; ", ready to append to the header SQL.
                if (Cht.Mig[i].GcMcgGdsKey != 0) sSql = sSql + "; " + Dfn.gsMipGodsInsSql(i);
            }
            return sSql;
        }

        public static void gtWriteJmnChit_PHP()
        {
            // The header insert and all line inserts go in one call. On failure,
            // Com.GiJmnChitWrite is set to 1; nothing in this class resets it.
            if (!gbExecute(Dfn.gsMipChitInsSql() + gsMipGodsInsSqlAll())) Com.GiJmnChitWrite = 1;
        }

        public static void gtUpdateJmnChit_PHP()
        {
            // The header is updated, all lines are deleted, and the filled slots are inserted
            // again, all in a single call.
            if (!gbExecute(Dfn.gsMipChitUdtSql() + "; " + Dfn.gsMipGodsDelSql() + gsMipGodsInsSqlAll())) Com.GiJmnChitWrite = 1;
        }

        public static void gtDeleteJmnChit_PHP()
        {
            // The header and its lines are deleted together in one call, with the same failure
            // flag as the write methods.
            if (!gbExecute(Dfn.gsMipChitDelSql() + "; " + Dfn.gsMipGodsDelSql())) Com.GiJmnChitWrite = 1;
        }
    }
}
