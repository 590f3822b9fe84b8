/*
 * Gives ADO-named counterparts of Dfn's code lookups, key and number conversions, chit and price
 * reads, balances and chit writes. Every method has an empty body: the void ones change nothing,
 * the number ones return 0, and the string ones return "".
 */
using System;

namespace BraveTo
{
    /// <summary>
    /// Dfn 의 ADO 경로 (Com.GiCmpCon == 1): Reg 의 _ADO 와 같이 비어 있다. 프로그램은 PHP 경로만 쓴다.
    /// </summary>
    public static class DfnA
    {
        public static void gtReadGdsCode_ADO(decimal GdsNo)
        {
        }

        public static decimal gcGsNoToGsKey_ADO(decimal GdsNo)
        {
            return 0;
        }

        public static decimal gcGsKeyToGsNo_ADO(decimal GdsKey)
        {
            return 0;
        }

        public static void gtReadPsnCode_ADO(int PsnNo)
        {
        }

        public static decimal gcPsNoToPsKey_ADO(int PsnNo)
        {
            return 0;
        }

        public static int goPsKeyToPsNo_ADO(decimal PsnKey)
        {
            return 0;
        }

        public static void gtReadTrsCode_ADO(int TrsNo)
        {
        }

        public static decimal gcTsNoToTsKey_ADO(int TrsNo)
        {
            return 0;
        }

        public static int goTsKeyToTsNo_ADO(decimal TrsKey)
        {
            return 0;
        }

        public static void gtReadExtCode_ADO(decimal ExtNo, int ExtSel)
        {
        }

        public static decimal gcEsNoToEsKey_ADO(decimal ExtNo, int ExtSel)
        {
            return 0;
        }

        public static decimal gcEsKeyToEsNo_ADO(decimal ExtKey, int ExtSel)
        {
            return 0;
        }

        /// <summary>
        /// Returns "" for any code; BarScan treats an empty product read as not found.
        /// </summary>
        public static string gsReadGdsCode_ADO(string GdsNo, decimal TrsKey, int iSel)
        {
            return "";
        }

        /// <summary>
        /// Returns 0 for any barcode; BarScan treats a 0 from Dfn.gcReadGdsCode_Bar as no product.
        /// </summary>
        public static decimal gcReadGdsCode_Bar_ADO(string BarCode, int iSel)
        {
            return 0;
        }

        public static string gsReadTrsCode_ADO(string TrsNo)
        {
            return "";
        }

        public static string gsReadMipChit_Cht_ADO(string NowDate, string sIO, string ChitNo)
        {
            return "";
        }

        public static string gsReadMipChit_Gds_ADO(string NowDate, string sIO, string ChitNo, decimal TrsKey)
        {
            return "";
        }

        /// <summary>
        /// Sets none of the recent-price fields BarScan's price list reads.
        /// </summary>
        public static void gtReadGdsPrice_Trs_ADO(decimal GdsKey, decimal TrsKey, int JmnBal)
        {
        }

        public static decimal gcGetCarryTrsMast_ADO(int iIO, int iWjg, decimal TrsKey, string NowDate)
        {
            return 0;
        }

        public static void gtGetTrsMeipMiji_ADO(decimal TrsKey, string NowDate)
        {
        }

        public static void gtGetTrsMechMisu_ADO(decimal TrsKey, string NowDate)
        {
        }

        public static void gtGetTrsExtcMisu_ADO(decimal TrsKey, string NowDate, string sIO)
        {
        }

        public static decimal gcGetCarJego_ADO(decimal PsnKey, decimal GdsKey, int iYear, int iMon, int iDay)
        {
            return 0;
        }

        public static decimal gcGetJmnGods_ADO(decimal PsnKey, decimal GdsKey, int iYear, int iMon, int iDay)
        {
            return 0;
        }

        public static string gsGetWelderixMemo_ADO(int idx)
        {
            return "";
        }

        public static int giGetTableName_ADO(string TBname, int iStYear, int iStMon, int iEdYear, int iEdMon)
        {
            return 0;
        }

        /// <summary>
        /// Returns chit number 0 for every day and IO.
        /// </summary>
        public static int goGetJmnChit_ChtNo_ADO(int iYear, int iMon, int iDay, int iIO)
        {
            return 0;
        }

        /// <summary>
        /// Leaves Com.GiJmnChitWrite as the caller set it; BarScan counts only a 1 there as a
        /// failed write.
        /// </summary>
        public static void gtWriteJmnChit_ADO()
        {
        }

        public static void gtUpdateJmnChit_ADO()
        {
        }

        public static void gtDeleteJmnChit_ADO()
        {
        }
    }
}
