/*
 * Holds the shared lookup results, chit buffers and running totals that the rest of the program
 * reads and writes, and sends most database requests to one of two backends picked by
 * Com.GiCmpCon: 0 calls the DfnP method, any other value the DfnA one. The backends and the
 * helpers here pass data through static state. Lookups leave results in the GcCde/GsCde fields and
 * in Cde.Gds, Cde.Psn and Cde.Trs, while chit code works on the Cht.Mip header and the Cht.Mig
 * line array, indexed 1 to 210. gsReadMipChit reads a chit header, then the client's balance
 * figures, then the goods lines, and joins them into one preview text. The SQL builders turn the
 * current Cht.Mip or Cht.Mig contents into insert, update and delete statements on tables named
 * with a year-month suffix, and the temp load/save pair keeps an unfinished chit as slash- and
 * comma-separated text in three environment values.
 */
using System;

namespace BraveTo
{
    /// <summary>
    /// Global definitions and database functions.
    /// </summary>
    public static class Dfn
    {
        // ---- Global decimal variables ----
        public static decimal GcCdeGdsNo;
        public static decimal GcCdeGdsKey;
        public static decimal GcCdeGdsBoxSu;
        public static decimal GcCdeGdsDanga;
        public static decimal GcCdeGdsMech;
        public static decimal GcCdeGdsMech2;
        /// <summary>
        /// The person number, key and name here, and the client fields from GoCdeTrsNo down, are
        /// read by gtJmnChit_Temp_Load right after goPsKeyToPsNo and goTsKeyToTsNo. That method
        /// depends on those lookups leaving the matched record's key, name and related values in
        /// these fields before they return.
        /// </summary>
        public static int GoCdePsnNo;
        public static decimal GcCdePsnKey;
        public static int GoCdeTrsNo;
        public static decimal GcCdeTrsKey;
        public static int GiCdeTrsIO;
        public static int GiCdeTrsSel1;
        public static int GiCdeTrsSel2;
        public static int GoCdeTrsPsnNo;
        public static decimal GcCdeTrsPsnKey;
        public static decimal GcCdeExtNo;
        public static decimal GcCdeExtKey;
        /// <summary>
        /// The chit year, month and day are set to 0 at the start of gsReadMipChit, and no code in
        /// this file sets them to anything else.
        /// </summary>
        public static int GiChitYear;
        public static int GiChitMon;
        public static int GiChitDay;
        /// <summary>
        /// Set to 1 by gtJmnChit_Temp_Load when the saved temp text splits into at least two
        /// pieces, and to 0 otherwise. It is the only place in this file that writes the flag.
        /// </summary>
        public static int GiJmnChit_Load;
        /// <summary>
        /// All three totals are set to zero at the start of gsReadMipChit and printed in its
        /// closing line as the total quantity, followed by box and each counts in parentheses. No
        /// code in this file adds to them, so any value printed comes from the header or goods
        /// reads made between those two points.
        /// </summary>
        public static decimal GcTotSu;
        public static decimal GcTotBox;
        public static decimal GcTotEa;
        public static decimal GcGdsLtMech01_Su;
        public static decimal GcGdsLtMech02_Su;
        public static decimal GcGdsLtMech03_Su;
        public static decimal GcGdsLtMech04_Su;
        public static decimal GcGdsLtMech05_Su;
        public static decimal GcGdsLtMech01_Danga;
        public static decimal GcGdsLtMech02_Danga;
        public static decimal GcGdsLtMech03_Danga;
        public static decimal GcGdsLtMech04_Danga;
        public static decimal GcGdsLtMech05_Danga;
        /// <summary>
        /// These are the balance figures printed by gsReadMipChit, which reads them straight after
        /// gtGetTrsMeipMiji or gtGetTrsMechMisu returns. For codes 3 and 4 that method also
        /// overwrites GcTrsMechCarry and GcTrsMechNow itself, with Now = Carry + Mech - Dc - Sugum.
        /// </summary>
        public static decimal GcTrsMechCarry;
        public static int GiTrsMechCnt;
        public static decimal GcTrsMechMech;
        public static decimal GcTrsMechDc;
        public static decimal GcTrsMechSugum;
        public static decimal GcTrsMechNow;

        // ---- Global string variables ----
        public static string GsCdeGdsName = "";
        public static string GsCdeGdsKyg = "";
        public static string GsCdeGdsTax = "";
        public static string GsCdeGdsDanwi = "";
        public static string GsCdeGdsDegree = "";
        public static string GsCdePsnName = "";
        public static string GsCdeTrsName = "";
        public static string GsCdeTrsPsn = "";
        public static string GsCdeTrsPsnName = "";
        public static string GsCdeExtName = "";
        /// <summary>
        /// giGetUnionTableName takes the i-th character of each of these four strings to build the
        /// i-th table suffix. After giGetTableName runs, each string must therefore be at least as
        /// long as the count it returned.
        /// </summary>
        public static string GsTableY1 = "";
        public static string GsTableY2 = "";
        public static string GsTableM1 = "";
        public static string GsTableM2 = "";
        /// <summary>
        /// Holds the output of giGetUnionTableName. It is overwritten on every call and is empty
        /// when that call finds no tables, so callers must read it before calling again.
        /// </summary>
        public static string GsGetUnionTableName = "";
        /// <summary>
        /// Reset to empty text at the start of gsReadMipChit together with the totals.
        /// </summary>
        public static string GsGdsNo = "";
        public static string GsPsnNo = "";
        public static string GsTrsNo = "";
        public static string GsGdsLtMech01_Date = "";
        public static string GsGdsLtMech02_Date = "";
        public static string GsGdsLtMech03_Date = "";
        public static string GsGdsLtMech04_Date = "";
        public static string GsGdsLtMech05_Date = "";

        // ================================================================
        //  Database lookup functions - dispatch to PHP or ADO
        // ================================================================

        /// <summary>
        /// Look up goods code by number.
        /// Calls DfnP or DfnA depending on GiCmpCon.
        /// </summary>
        public static void gtReadGdsCode(decimal GdsNo)
        {
            // Only the value 0 selects DfnP, and any other value, not just 1, goes to DfnA. Every
            // dispatcher below repeats this same test, so adding a third backend means changing
            // each of them.
            if (Com.GiCmpCon == 0)
                DfnP.gtReadGdsCode_PHP(GdsNo);
            else
                DfnA.gtReadGdsCode_ADO(GdsNo);
        }

        /// <summary>
        /// Convert goods number to goods key (primary key).
        /// </summary>
        public static decimal gcGsNoToGsKey(decimal GdsNo)
        {
            // The wrapper returns whatever the chosen backend returns and adds no check or
            // fallback, so the not-found result is whatever that backend uses.
            if (Com.GiCmpCon == 0)
                return DfnP.gcGsNoToGsKey_PHP(GdsNo);
            else
                return DfnA.gcGsNoToGsKey_ADO(GdsNo);
        }

        /// <summary>
        /// Convert goods key (primary key) to goods number.
        /// </summary>
        public static decimal gcGsKeyToGsNo(decimal GdsKey)
        {
            if (Com.GiCmpCon == 0)
                return DfnP.gcGsKeyToGsNo_PHP(GdsKey);
            else
                return DfnA.gcGsKeyToGsNo_ADO(GdsKey);
        }

        /// <summary>
        /// Look up person code by number.
        /// </summary>
        public static void gtReadPsnCode(int PsnNo)
        {
            if (Com.GiCmpCon == 0)
                DfnP.gtReadPsnCode_PHP(PsnNo);
            else
                DfnA.gtReadPsnCode_ADO(PsnNo);
        }

        /// <summary>
        /// Convert person number to person key (primary key).
        /// </summary>
        public static decimal gcPsNoToPsKey(int PsnNo)
        {
            if (Com.GiCmpCon == 0)
                return DfnP.gcPsNoToPsKey_PHP(PsnNo);
            else
                return DfnA.gcPsNoToPsKey_ADO(PsnNo);
        }

        /// <summary>
        /// Convert person key (primary key) to person number.
        /// </summary>
        public static int goPsKeyToPsNo(decimal PsnKey)
        {
            // gtJmnChit_Temp_Load treats a return of 0 as "no such person". In that case it clears
            // the person fields of Cht.Mip instead of copying GcCdePsnKey and GsCdePsnName.
            if (Com.GiCmpCon == 0)
                return DfnP.goPsKeyToPsNo_PHP(PsnKey);
            else
                return DfnA.goPsKeyToPsNo_ADO(PsnKey);
        }

        /// <summary>
        /// Look up transaction (client) code by number.
        /// </summary>
        public static void gtReadTrsCode(int TrsNo)
        {
            if (Com.GiCmpCon == 0)
                DfnP.gtReadTrsCode_PHP(TrsNo);
            else
                DfnA.gtReadTrsCode_ADO(TrsNo);
        }

        /// <summary>
        /// Convert transaction number to transaction key (primary key).
        /// </summary>
        public static decimal gcTsNoToTsKey(int TrsNo)
        {
            if (Com.GiCmpCon == 0)
                return DfnP.gcTsNoToTsKey_PHP(TrsNo);
            else
                return DfnA.gcTsNoToTsKey_ADO(TrsNo);
        }

        /// <summary>
        /// Convert transaction key (primary key) to transaction number.
        /// </summary>
        public static int goTsKeyToTsNo(decimal TrsKey)
        {
            // gtJmnChit_Temp_Load treats a return of 0 as "no such client". In that case it blanks
            // every client and client-person field in Cht.Mip instead of copying them from the
            // GcCde/GsCde/GiCde/GoCde client fields.
            if (Com.GiCmpCon == 0)
                return DfnP.goTsKeyToTsNo_PHP(TrsKey);
            else
                return DfnA.goTsKeyToTsNo_ADO(TrsKey);
        }

        /// <summary>
        /// Look up external (Ext) code by number and selection.
        /// </summary>
        public static void gtReadExtCode(decimal ExtNo, int ExtSel)
        {
            // ExtSel is passed unchanged to both backends. This file never interprets it, and the
            // two Ext key conversions below pass it the same way.
            if (Com.GiCmpCon == 0)
                DfnP.gtReadExtCode_PHP(ExtNo, ExtSel);
            else
                DfnA.gtReadExtCode_ADO(ExtNo, ExtSel);
        }

        /// <summary>
        /// Convert Ext number to Ext key.
        /// </summary>
        public static decimal gcEsNoToEsKey(decimal ExtNo, int ExtSel)
        {
            if (Com.GiCmpCon == 0)
                return DfnP.gcEsNoToEsKey_PHP(ExtNo, ExtSel);
            else
                return DfnA.gcEsNoToEsKey_ADO(ExtNo, ExtSel);
        }

        /// <summary>
        /// Convert Ext key to Ext number.
        /// </summary>
        public static decimal gcEsKeyToEsNo(decimal ExtKey, int ExtSel)
        {
            if (Com.GiCmpCon == 0)
                return DfnP.gcEsKeyToEsNo_PHP(ExtKey, ExtSel);
            else
                return DfnA.gcEsKeyToEsNo_ADO(ExtKey, ExtSel);
        }

        // ================================================================
        //  String wrapper functions - dispatch to PHP/ADO
        // ================================================================

        /// <summary>
        /// Look up goods code by number (string version).
        /// </summary>
        public static string gsReadGdsCode(string GdsNo, decimal TrsKey, int iSel = 0)
        {
            // gtJmnChit_Temp_Load calls this with the goods key formatted by Str.gsCStr as the
            // GdsNo text and iSel 1. It treats any non-empty return as a hit and then reads the
            // goods details from Cde.Gds, not from the returned string. Callers that leave out
            // iSel pass 0.
            if (Com.GiCmpCon == 0)
                return DfnP.gsReadGdsCode_PHP(GdsNo, TrsKey, iSel);
            else
                return DfnA.gsReadGdsCode_ADO(GdsNo, TrsKey, iSel);
        }

        /// <summary>
        /// Look up goods code by barcode.
        /// </summary>
        public static decimal gcReadGdsCode_Bar(string BarCode, int iSel = 0)
        {
            // Like the other dispatchers, this returns the backend's decimal result unchanged.
            // iSel defaults to 0 when omitted.
            if (Com.GiCmpCon == 0)
                return DfnP.gcReadGdsCode_Bar_PHP(BarCode, iSel);
            else
                return DfnA.gcReadGdsCode_Bar_ADO(BarCode, iSel);
        }

        /// <summary>
        /// Person code lookup (string version): clears Cde.Psn and returns an empty string.
        /// </summary>
        public static string gsReadPsnCode(string PsnNo)
        {
            string Result = "";
            gtClearPsnCode_Psn();
            return Result;
        }

        /// <summary>
        /// Look up transaction code by number (string version).
        /// </summary>
        public static string gsReadTrsCode(string TrsNo)
        {
            if (Com.GiCmpCon == 0)
                return DfnP.gsReadTrsCode_PHP(TrsNo);
            else
                return DfnA.gsReadTrsCode_ADO(TrsNo);
        }

        // ================================================================
        //  Data class clearing functions
        // ================================================================

        /// <summary>
        /// Clear the goods code data class (Cde.Gds).
        /// </summary>
        public static void gtClearGdsCode_Gds()
        {
            // Every field is set back to 0 or empty text so that values from the goods read before
            // stay out of any field the next read leaves unset. A field added to Cde.Gds needs a
            // matching line here.
            Cde.Gds.GcGcdKey = 0;
            Cde.Gds.GcGcdNo = 0;
            Cde.Gds.GsGcdName = "";
            Cde.Gds.GsGcdKyg = "";
            Cde.Gds.GsGcdDanwi = "";
            Cde.Gds.GcGcdJung = 0;
            Cde.Gds.GsGcdLabel = "";
            Cde.Gds.GsGcdBarcode = "";
            Cde.Gds.GsGcdBarcdChk = "";
            Cde.Gds.GsGcdBoxBarcode = "";
            Cde.Gds.GsGcdBoxBarcdChk = "";
            Cde.Gds.GsGcdMboxBarcode = "";
            Cde.Gds.GsGcdMboxBarcdChk = "";
            Cde.Gds.GsGcdBboxBarcode = "";
            Cde.Gds.GsGcdBboxBarcdChk = "";
            Cde.Gds.GcGcdBoxSu = 0;
            Cde.Gds.GcGcdMboxSu = 0;
            Cde.Gds.GcGcdBboxSu = 0;
            Cde.Gds.GiGcdBoxChk = 0;
            Cde.Gds.GiGcdMboxChk = 0;
            Cde.Gds.GiGcdBboxChk = 0;
            Cde.Gds.GsGcdCompNo = "";
            Cde.Gds.GsGcdPboxNo = "";
            Cde.Gds.GiGcdPboxSel = 0;
            Cde.Gds.GcGcdMeip = 0;
            Cde.Gds.GcGcdDanga = 0;
            Cde.Gds.GcGcdMeip2 = 0;
            Cde.Gds.GcGcdDanga2 = 0;
            Cde.Gds.GcGcdMeip3 = 0;
            Cde.Gds.GcGcdDanga3 = 0;
            Cde.Gds.GcGcdBoxDanga = 0;
            Cde.Gds.GcGcdMboxDanga = 0;
            Cde.Gds.GcGcdBboxDanga = 0;
            Cde.Gds.GiGcdSaleDgSel = 0;
            Cde.Gds.GcGcdSaleDanga = 0;
            Cde.Gds.GiGcdTax = 0;
            Cde.Gds.GiGcdZtax = 0;
            Cde.Gds.GcGcdYsirt = 0;
            Cde.Gds.GcGcdMech = 0;
            Cde.Gds.GcGcdMech2 = 0;
            Cde.Gds.GcGcdMech3 = 0;
            Cde.Gds.GcGcdBoxMech = 0;
            Cde.Gds.GcGcdMboxMech = 0;
            Cde.Gds.GcGcdBboxMech = 0;
            Cde.Gds.GcGcdSpMech = 0;
            Cde.Gds.GcGcdSpMech2 = 0;
            Cde.Gds.GcGcdSpMech3 = 0;
            Cde.Gds.GcGcdSome = 0;
            Cde.Gds.GcGcdSome2 = 0;
            Cde.Gds.GiGcdMulryu = 0;
            Cde.Gds.GcGcdAvJego = 0;
            Cde.Gds.GcGcdAvBank = 0;
            Cde.Gds.GcGcdAvMejang = 0;
            Cde.Gds.GiGcdSel1 = 0;
            Cde.Gds.GiGcdSel2 = 0;
            Cde.Gds.GiGcdSel3 = 0;
            Cde.Gds.GiGcdPsel1 = 0;
            Cde.Gds.GiGcdPsel2 = 0;
            Cde.Gds.GiGcdPsel3 = 0;
            Cde.Gds.GiGcdPsel4 = 0;
            Cde.Gds.GiGcdCmsSu = 0;
            Cde.Gds.GcGcdMeipKey = 0;
            Cde.Gds.GcGcdJejoKey = 0;
            Cde.Gds.GcGcdBmn1Key = 0;
            Cde.Gds.GcGcdBmn2Key = 0;
            Cde.Gds.GcGcdBmn3Key = 0;
            Cde.Gds.GcGcdLocateKey = 0;
            Cde.Gds.GcGcdManageKey = 0;
            Cde.Gds.GcGcdBankKey = 0;
            Cde.Gds.GsGcdStDate = "";
            Cde.Gds.GsGcdEdDate = "";
            Cde.Gds.GsGcdInDate = "";
            Cde.Gds.GsGcdUpDate = "";
            Cde.Gds.GiGcdSaleSel = 0;
            Cde.Gds.GsGcdStDtSale = "";
            Cde.Gds.GsGcdEdDtSale = "";
            Cde.Gds.GiGcdSaleGbn1 = 0;
            Cde.Gds.GiGcdSaleGbn2 = 0;
            Cde.Gds.GsGcdStTmSale1 = "";
            Cde.Gds.GsGcdEdTmSale1 = "";
            Cde.Gds.GiGcdSaleGbn11 = 0;
            Cde.Gds.GiGcdSaleGbn12 = 0;
            Cde.Gds.GsGcdStTmSale2 = "";
            Cde.Gds.GsGcdEdTmSale2 = "";
            Cde.Gds.GiGcdSaleGbn21 = 0;
            Cde.Gds.GiGcdSaleGbn22 = 0;
            Cde.Gds.GsGcdStTmSale3 = "";
            Cde.Gds.GsGcdEdTmSale3 = "";
            Cde.Gds.GiGcdSaleGbn31 = 0;
            Cde.Gds.GiGcdSaleGbn32 = 0;
            Cde.Gds.GcGcdSalega = 0;
            Cde.Gds.GcGcdBoxSalega = 0;
            Cde.Gds.GcGcdMboxSalega = 0;
            Cde.Gds.GcGcdBboxSalega = 0;
            Cde.Gds.GcGcdGongBng = 0;
            Cde.Gds.GsGcdFirstIn = "";
            Cde.Gds.GsGcdFirstOut = "";
            Cde.Gds.GsGcdLastIn = "";
            Cde.Gds.GsGcdLastOut = "";
            Cde.Gds.GsGcdLastMichg = "";
            Cde.Gds.GsGcdLastMcchg = "";
            Cde.Gds.GsGcdWrtDate = "";
            Cde.Gds.GsGcdWrtTime = "";
            Cde.Gds.GsGcdBigo1 = "";
            Cde.Gds.GsGcdBigo2 = "";
            Cde.Gds.GoGcdSss1 = 0;
            Cde.Gds.GoGcdSss2 = 0;
            Cde.Gds.GoGcdSss3 = 0;
            Cde.Gds.GoGcdSss4 = 0;
            Cde.Gds.GoGcdSss5 = 0;
            Cde.Gds.GoGcdSss6 = 0;
            Cde.Gds.GoGcdSss7 = 0;
            Cde.Gds.GoGcdSss8 = 0;
            Cde.Gds.GoGcdSss9 = 0;
            Cde.Gds.GoGcdSss10 = 0;

            // This second block clears the values kept alongside the goods record: GsGabDegree,
            // the GoTcd/GcTcd/GsTcd client fields, the four GcTps values, the Lmi and Lmc
            // date/price pairs and the two Tgo selectors. gtJmnChit_Temp_Load copies these same
            // fields into each Cht.Mig line.
            Cde.Gds.GsGabDegree = "";
            Cde.Gds.GoTcdNo = 0;
            Cde.Gds.GcTcdKey = 0;
            Cde.Gds.GsTcdName = "";
            Cde.Gds.GcTpsMeip1 = 0;
            Cde.Gds.GcTpsMeip2 = 0;
            Cde.Gds.GcTpsMech1 = 0;
            Cde.Gds.GcTpsMech2 = 0;
            Cde.Gds.GsLmiDate = "";
            Cde.Gds.GcLmiDanga = 0;
            Cde.Gds.GsLmcDate = "";
            Cde.Gds.GcLmcDanga = 0;
            Cde.Gds.GiTgoMiSelt = 0;
            Cde.Gds.GiTgoMcSelt = 0;
        }

        /// <summary>
        /// Clear the person code data class (Cde.Psn).
        /// </summary>
        public static void gtClearPsnCode_Psn()
        {
            // gsReadPsnCode calls this, so Cde.Psn is empty after that call.
            Cde.Psn.GcPcdKey = 0;
            Cde.Psn.GoPcdNo = 0;
            Cde.Psn.GsPcdName = "";
            Cde.Psn.GsPcdHanja = "";
            Cde.Psn.GsPcdJumin = "";
            Cde.Psn.GsPcdJuminChk = "";
            Cde.Psn.GsPcdEmail = "";
            Cde.Psn.GsPcdBirthSel = "";
            Cde.Psn.GsPcdBirth = "";
            Cde.Psn.GsPcdWife = "";
            Cde.Psn.GsPcdWifeBirthSel = "";
            Cde.Psn.GsPcdWifeBirth = "";
            Cde.Psn.GsPcdMarryDate = "";
            Cde.Psn.GsPcdBuseo = "";
            Cde.Psn.GsPcdJickCheck = "";
            Cde.Psn.GsPcdPost = "";
            Cde.Psn.GsPcdJuso = "";
            Cde.Psn.GsPcdOrgJuso = "";
            Cde.Psn.GsPcdTele1 = "";
            Cde.Psn.GsPcdTele2 = "";
            Cde.Psn.GsPcdMbTele = "";
            Cde.Psn.GsPcdYcomp = "";
            Cde.Psn.GsPcdHakryuk = "";
            Cde.Psn.GsPcdJungong = "";
            Cde.Psn.GsPcdMyonho = "";
            Cde.Psn.GsPcdBlood = "";
            Cde.Psn.GsPcdLive = "";
            Cde.Psn.GiPcdFamily = 0;
            Cde.Psn.GsPcdCarNumber = "";
            Cde.Psn.GiPcdSangcha = 0;
            Cde.Psn.GsPcdBank = "";
            Cde.Psn.GsPcdBankNo = "";
            Cde.Psn.GsPcdBankPsn = "";
            Cde.Psn.GiPcdSel1 = 0;
            Cde.Psn.GiPcdSel2 = 0;
            Cde.Psn.GiPcdSel3 = 0;
            Cde.Psn.GcPcdGrubKey = 0;
            Cde.Psn.GcPcdBuru1Key = 0;
            Cde.Psn.GcPcdBuru2Key = 0;
            Cde.Psn.GcPcdBuru3Key = 0;
            Cde.Psn.GsPcdStDate = "";
            Cde.Psn.GsPcdEdDate = "";
            Cde.Psn.GsPcdOutBigo = "";
            Cde.Psn.GsPcdInDate = "";
            Cde.Psn.GsPcdUpDate = "";
            Cde.Psn.GsPcdBigo1 = "";
            Cde.Psn.GsPcdBigo2 = "";
            Cde.Psn.GsPcdWrtDate = "";
            Cde.Psn.GsPcdWrtTime = "";
            Cde.Psn.GoPcdSss1 = 0;
            Cde.Psn.GoPcdSss2 = 0;
            Cde.Psn.GoPcdSss3 = 0;
            Cde.Psn.GoPcdSss4 = 0;
            Cde.Psn.GoPcdSss5 = 0;
            Cde.Psn.GoPcdSss6 = 0;
            Cde.Psn.GoPcdSss7 = 0;
            Cde.Psn.GoPcdSss8 = 0;
            Cde.Psn.GoPcdSss9 = 0;
            Cde.Psn.GoPcdSss10 = 0;
        }

        /// <summary>
        /// Clear the transaction code data class (Cde.Trs).
        /// </summary>
        public static void gtClearTrsCode_Trs()
        {
            // Cleared in full for the same reason as the goods record: a later read would
            // otherwise leave old client values in any field it does not set.
            Cde.Trs.GcTcdKey = 0;
            Cde.Trs.GiTcdIO = 0;
            Cde.Trs.GoTcdNo = 0;
            Cde.Trs.GsTcdName = "";
            Cde.Trs.GsTcdPsn = "";
            Cde.Trs.GsTcdHanja = "";
            Cde.Trs.GsTcdJumin = "";
            Cde.Trs.GsTcdJuminChk = "";
            Cde.Trs.GsTcdDepyo = "";
            Cde.Trs.GsTcdHomePage = "";
            Cde.Trs.GsTcdEmail = "";
            Cde.Trs.GsTcdUpjong = "";
            Cde.Trs.GiTcdTax = 0;
            Cde.Trs.GsTcdBirthSel = "";
            Cde.Trs.GsTcdBirth = "";
            Cde.Trs.GsTcdSaupNo = "";
            Cde.Trs.GsTcdSaupChk = "";
            Cde.Trs.GsTcdUpte = "";
            Cde.Trs.GsTcdJongmok = "";
            Cde.Trs.GsTcdPost = "";
            Cde.Trs.GsTcdJuso = "";
            Cde.Trs.GsTcdTele1 = "";
            Cde.Trs.GsTcdTele2 = "";
            Cde.Trs.GsTcdMbtele = "";
            Cde.Trs.GsTcdFax = "";
            Cde.Trs.GsTcdHpost = "";
            Cde.Trs.GsTcdHjuso = "";
            Cde.Trs.GsTcdHtele1 = "";
            Cde.Trs.GsTcdHtele2 = "";
            Cde.Trs.GsTcdDamdang = "";
            Cde.Trs.GsTcdDamTele = "";
            Cde.Trs.GsTcdCompNo = "";
            Cde.Trs.GsTcdJangbi = "";
            Cde.Trs.GiTcdDegree = 0;
            Cde.Trs.GcTcdPanme = 0;
            Cde.Trs.GcTcdBonusKey = 0;
            Cde.Trs.GcTcdPrisKey = 0;
            Cde.Trs.GcTcdKyoljeKey = 0;
            Cde.Trs.GsTcdBank = "";
            Cde.Trs.GsTcdBankNo = "";
            Cde.Trs.GsTcdBankPsn = "";
            Cde.Trs.GsTcdKyolsel = "";
            Cde.Trs.GsTcdJangryo = "";
            Cde.Trs.GiTcdSugumDay = 0;
            Cde.Trs.GiTcdSugumDcGbn = 0;
            Cde.Trs.GcTcdSugumDc = 0;
            Cde.Trs.GiTcdSel1 = 0;
            Cde.Trs.GiTcdSel2 = 0;
            Cde.Trs.GiTcdSel3 = 0;
            Cde.Trs.GcTcdPsnKey = 0;
            Cde.Trs.GcTcdGrubKey = 0;
            Cde.Trs.GcTcdJiyokKey = 0;
            Cde.Trs.GcTcdUpjongKey = 0;
            Cde.Trs.GcTcdBuru1Key = 0;
            Cde.Trs.GcTcdBuru2Key = 0;
            Cde.Trs.GcTcdBuru3Key = 0;
            Cde.Trs.GsTcdStDate = "";
            Cde.Trs.GsTcdEdDate = "";
            Cde.Trs.GsTcdFirst = "";
            Cde.Trs.GsTcdLast = "";
            Cde.Trs.GsTcdInDate = "";
            Cde.Trs.GsTcdUpDate = "";
            Cde.Trs.GsTcdBigo1 = "";
            Cde.Trs.GsTcdBigo2 = "";
            Cde.Trs.GsTcdWrtDate = "";
            Cde.Trs.GsTcdWrtTime = "";
            Cde.Trs.GoTcdSss1 = 0;
            Cde.Trs.GoTcdSss2 = 0;
            Cde.Trs.GoTcdSss3 = 0;
            Cde.Trs.GoTcdSss4 = 0;
            Cde.Trs.GoTcdSss5 = 0;
            Cde.Trs.GoTcdSss6 = 0;
            Cde.Trs.GoTcdSss7 = 0;
            Cde.Trs.GoTcdSss8 = 0;
            Cde.Trs.GoTcdSss9 = 0;
            Cde.Trs.GoTcdSss10 = 0;

            // Cde.Trs also holds a person number, key, name and GsPcdMbTele value, and they are
            // cleared with the client fields.
            Cde.Trs.GcPcdKey = 0;
            Cde.Trs.GoPcdNo = 0;
            Cde.Trs.GsPcdName = "";
            Cde.Trs.GsPcdMbTele = "";
        }

        // ================================================================
        //  Chit (voucher) functions
        // ================================================================

        /// <summary>
        /// Look up mip-chit goods data. Reads the chit header and line-item goods.
        /// Returns the preview text.
        /// </summary>
        public static string gsReadMipChit(string NowDate, string sIO, string ChitNo)
        {
            // The result is built by appending lines in three sections: header text, balance
            // block, then goods text and totals. It stays empty when the direction code works out
            // to 0.
            string Result = "";

            // Set to zero first so the totals and codes printed later reflect only what this
            // call's reads set, not a previous chit.
            GcTotSu = 0;
            GcTotBox = 0;
            GcTotEa = 0;
            GsGdsNo = "";
            GsPsnNo = "";
            GsTrsNo = "";
            GiChitYear = 0;
            GiChitMon = 0;
            GiChitDay = 0;

            // The four Korean labels become the codes "1" to "4". A caller may also pass the digit
            // itself, which is left as is. Any other text that Str.giValue turns into 0 skips
            // every read and returns an empty string.
            if (sIO == "매입") sIO = "1";
            if (sIO == "매출") sIO = "2";
            if (sIO == "주문") sIO = "3";
            if (sIO == "발주") sIO = "4";

            if (Str.giValue(sIO) != 0)
            {
                // Read mip chit line
                Result = Result + gsReadMipChit_Cht(NowDate, sIO, ChitNo);
                Result = Result + " " + Str.gsChr(10);

                // The balance routines below use Cht.Mip.GcMctTrsKey, which is read after
                // gsReadMipChit_Cht has run. Keeping the header read first means those routines
                // get the key of this chit and not one left over from before.
                if (Str.giValue(sIO) == 1)
                {
                    // Code 1 uses the purchase balance routine. The block prints opening balance,
                    // chit count, day total, discount (only when not zero), payments and closing
                    // balance, each as one line ending in a space and Str.gsChr(10).
                    gtGetTrsMeipMiji(Cht.Mip.GcMctTrsKey, NowDate);
                    Result = Result + "전일잔액 : " + Val.gsCurToStr140(GcTrsMechCarry, 0) + " " + Str.gsChr(10);
                    Result = Result + "전표수량 : " + Str.gsIStr(GiTrsMechCnt, 0, 0) + " " + Str.gsChr(10);
                    Result = Result + "매입일계 : " + Val.gsCurToStr140(GcTrsMechMech, 0) + " " + Str.gsChr(10);
                    // The discount line is left out when the day's discount is zero, so that block
                    // is one line shorter.
                    if (GcTrsMechDc != 0)
                        Result = Result + "할인일계 : " + Val.gsCurToStr140(GcTrsMechDc, 0) + " " + Str.gsChr(10);
                    Result = Result + "지급일계 : " + Val.gsCurToStr140(GcTrsMechSugum, 0) + " " + Str.gsChr(10);
                    Result = Result + "금일잔액 : " + Val.gsCurToStr140(GcTrsMechNow, 0) + " " + Str.gsChr(10);
                    Result = Result + " " + Str.gsChr(10);
                }
                if (Str.giValue(sIO) == 2)
                {
                    // Code 2 prints the same layout from the sales balance routine, with labels
                    // for sales and collections in place of purchases and payments.
                    gtGetTrsMechMisu(Cht.Mip.GcMctTrsKey, NowDate);
                    Result = Result + "전일잔액 : " + Val.gsCurToStr140(GcTrsMechCarry, 0) + " " + Str.gsChr(10);
                    Result = Result + "전표수량 : " + Str.gsIStr(GiTrsMechCnt, 0, 0) + " " + Str.gsChr(10);
                    Result = Result + "매출일계 : " + Val.gsCurToStr140(GcTrsMechMech, 0) + " " + Str.gsChr(10);
                    if (GcTrsMechDc != 0)
                        Result = Result + "할인일계 : " + Val.gsCurToStr140(GcTrsMechDc, 0) + " " + Str.gsChr(10);
                    Result = Result + "수금일계 : " + Val.gsCurToStr140(GcTrsMechSugum, 0) + " " + Str.gsChr(10);
                    Result = Result + "금일잔액 : " + Val.gsCurToStr140(GcTrsMechNow, 0) + " " + Str.gsChr(10);
                    Result = Result + " " + Str.gsChr(10);
                }
                if (Str.giValue(sIO) == 3)
                {
                    // Code 3 needs two routines. The sales balance gives the opening balance, and
                    // gtGetTrsExtcMisu then gives the order-day figures.
                    gtGetTrsMechMisu(Cht.Mip.GcMctTrsKey, NowDate);
                    // GcTrsMechNow is saved before gtGetTrsExtcMisu runs because that call's
                    // results replace the shared figures. Whatever it leaves in GcTrsMechCarry is
                    // then replaced by this saved balance.
                    var Temp = GcTrsMechNow;
                    gtGetTrsExtcMisu(Cht.Mip.GcMctTrsKey, NowDate, sIO);
                    GcTrsMechCarry = Temp;
                    Result = Result + "이전잔액 : " + Val.gsCurToStr140(GcTrsMechCarry, 0) + " " + Str.gsChr(10);
                    Result = Result + "전표수량 : " + Str.gsIStr(GiTrsMechCnt, 0, 0) + " " + Str.gsChr(10);
                    Result = Result + "주문일계 : " + Val.gsCurToStr140(GcTrsMechMech, 0) + " " + Str.gsChr(10);
                    if (GcTrsMechDc != 0)
                        Result = Result + "할인일계 : " + Val.gsCurToStr140(GcTrsMechDc, 0) + " " + Str.gsChr(10);
                    Result = Result + "수금일계 : " + Val.gsCurToStr140(GcTrsMechSugum, 0) + " " + Str.gsChr(10);
                    // The closing balance is computed here from the restored opening balance, not
                    // taken from gtGetTrsExtcMisu. For example: opening 100000, day total 30000,
                    // discount 1000 and collected 5000 give 100000 + 30000 - 1000 - 5000 = 124000.
                    GcTrsMechNow = GcTrsMechCarry + GcTrsMechMech - GcTrsMechDc - GcTrsMechSugum;
                    Result = Result + "금일잔액 : " + Val.gsCurToStr140(GcTrsMechNow, 0) + " " + Str.gsChr(10);
                    Result = Result + " " + Str.gsChr(10);
                }
                if (Str.giValue(sIO) == 4)
                {
                    // Code 4 follows the same two-step pattern as code 3, but takes the opening
                    // balance from the purchase balance routine.
                    gtGetTrsMeipMiji(Cht.Mip.GcMctTrsKey, NowDate);
                    var Temp = GcTrsMechNow;
                    gtGetTrsExtcMisu(Cht.Mip.GcMctTrsKey, NowDate, sIO);
                    GcTrsMechCarry = Temp;
                    Result = Result + "이전잔액 : " + Val.gsCurToStr140(GcTrsMechCarry, 0) + " " + Str.gsChr(10);
                    Result = Result + "전표수량 : " + Str.gsIStr(GiTrsMechCnt, 0, 0) + " " + Str.gsChr(10);
                    Result = Result + "발주일계 : " + Val.gsCurToStr140(GcTrsMechMech, 0) + " " + Str.gsChr(10);
                    if (GcTrsMechDc != 0)
                        Result = Result + "할인일계 : " + Val.gsCurToStr140(GcTrsMechDc, 0) + " " + Str.gsChr(10);
                    Result = Result + "지급일계 : " + Val.gsCurToStr140(GcTrsMechSugum, 0) + " " + Str.gsChr(10);
                    // Same formula as in code 3. With opening 50000, day total 20000, discount 0
                    // and paid 10000, the closing balance is 60000, and no discount line is
                    // printed.
                    GcTrsMechNow = GcTrsMechCarry + GcTrsMechMech - GcTrsMechDc - GcTrsMechSugum;
                    Result = Result + "금일잔액 : " + Val.gsCurToStr140(GcTrsMechNow, 0) + " " + Str.gsChr(10);
                    Result = Result + " " + Str.gsChr(10);
                }

                // Read mip chit goods
                string Temp2 = gsReadMipChit_Gds(NowDate, sIO, ChitNo, Cht.Mip.GcMctTrsKey);
                // When the Com flag tested here is nonzero, purchase chits (code 1) show a fixed
                // notice in place of their goods lines. The goods read above still runs first, so
                // any shared values it sets stay in place for the total line below.
                if (Str.giValue(sIO) == 1 && Com.GiWelderixGdsDangaNot != 0)
                    Temp2 = "매입전표상품조회불가" + Str.gsChr(10);
                Result = Result + Temp2;
                Result = Result + " " + Str.gsChr(10);

                // Total quantity
                Result = Result + "<끝>" + Str.gsChr(10) + "총수량: " + Val.gsCurToStr122Int(GcTotSu, 0);
                // The closing block puts an end marker and the total quantity on one line, then
                // the box and each counts inside parentheses separated by "/". All three go
                // through Val.gsCurToStr122Int with 0 as the second argument.
                Result = Result + "  (" + Val.gsCurToStr122Int(GcTotBox, 0) + "/" + Val.gsCurToStr122Int(GcTotEa, 0) + ") " + Str.gsChr(10);
            }

            // Returns empty text when the direction code is 0. Otherwise it returns header text,
            // balance block (only for codes 1 to 4), goods text and totals, in that order.
            return Result;
        }

        /// <summary>
        /// Read mip chit header from database. Returns chit info.
        /// Populates Cht.Mip.
        /// </summary>
        public static string gsReadMipChit_Cht(string NowDate, string sIO, string ChitNo)
        {
            // The text returned here becomes the first section of the gsReadMipChit preview.
            // gsReadMipChit reads Cht.Mip.GcMctTrsKey only after this call.
            if (Com.GiCmpCon == 0)
                return DfnP.gsReadMipChit_Cht_PHP(NowDate, sIO, ChitNo);
            else
                return DfnA.gsReadMipChit_Cht_ADO(NowDate, sIO, ChitNo);
        }

        /// <summary>
        /// Read mip chit goods lines from database. Returns goods preview text.
        /// </summary>
        public static string gsReadMipChit_Gds(string NowDate, string sIO, string ChitNo, decimal TrsKey)
        {
            // gsReadMipChit passes the chit header's client key as TrsKey, together with the same
            // date, direction code and chit number it used for the header read.
            if (Com.GiCmpCon == 0)
                return DfnP.gsReadMipChit_Gds_PHP(NowDate, sIO, ChitNo, TrsKey);
            else
                return DfnA.gsReadMipChit_Gds_ADO(NowDate, sIO, ChitNo, TrsKey);
        }

        /// <summary>
        /// Clear the MipChit data class (Cht.Mip).
        /// </summary>
        public static void gtClearMipChit_Mip()
        {
            // Clears the header columns written by the SQL builders, in the same order as the
            // insert column list. This lets the next chit start without values from the last one.
            Cht.Mip.GiMctYear = 0;
            Cht.Mip.GiMctMon = 0;
            Cht.Mip.GiMctDay = 0;
            Cht.Mip.GsMctDate = "";
            Cht.Mip.GiMctIO = 0;
            Cht.Mip.GoMctChtNo = 0;
            Cht.Mip.GiMctGubun = 0;
            Cht.Mip.GiMctTax = 0;
            Cht.Mip.GiMctCarBank = 0;
            Cht.Mip.GcMctPsnKey = 0;
            Cht.Mip.GcMctTrsKey = 0;
            Cht.Mip.GcMctBankKey = 0;
            Cht.Mip.GcMctHab = 0;
            Cht.Mip.GcMctGum = 0;
            Cht.Mip.GcMctBuga = 0;
            Cht.Mip.GcMctNtx = 0;
            Cht.Mip.GcMctZtax = 0;
            Cht.Mip.GcMctDc = 0;
            Cht.Mip.GcMctJikup = 0;
            Cht.Mip.GcMctMiji = 0;
            Cht.Mip.GcMctBanpum = 0;
            Cht.Mip.GcMctPason = 0;
            Cht.Mip.GcMctIik = 0;
            Cht.Mip.GcMctIrt1 = 0;
            Cht.Mip.GcMctIrt2 = 0;
            Cht.Mip.GcMctChaek = 0;
            Cht.Mip.GcMctUnban = 0;
            Cht.Mip.GcMctSangha = 0;
            Cht.Mip.GcMctBillKey = 0;
            Cht.Mip.GcMctBill = 0;
            Cht.Mip.GsMctJikupDt = "";
            Cht.Mip.GsMctBigo1 = "";
            Cht.Mip.GsMctBigo2 = "";
            Cht.Mip.GsMctWrtDate = "";
            Cht.Mip.GsMctWrtTime = "";
            Cht.Mip.GoMctSss1 = 0;
            Cht.Mip.GoMctSss2 = 0;
            Cht.Mip.GoMctSss3 = 0;
            Cht.Mip.GoMctSss4 = 0;
            Cht.Mip.GoMctSss5 = 0;
            Cht.Mip.GoMctSss6 = 0;
            Cht.Mip.GoMctSss7 = 0;
            Cht.Mip.GoMctSss8 = 0;
            Cht.Mip.GoMctSss9 = 0;
            Cht.Mip.GoMctSss10 = 0;

            // Person, transaction, and person/transaction information
            Cht.Mip.GoPcdNo = 0;
            // Besides the stored chit columns, Cht.Mip holds the looked-up person and client
            // details that gtJmnChit_Temp_Load fills in. They are cleared too so that display
            // values never outlive the keys they came from.
            Cht.Mip.GcPcdKey = 0;
            Cht.Mip.GsPcdName = "";
            Cht.Mip.GoTcdNo = 0;
            Cht.Mip.GcTcdKey = 0;
            Cht.Mip.GiTcdIO = 0;
            Cht.Mip.GsTcdName = "";
            Cht.Mip.GsTcdPsn = "";
            Cht.Mip.GiTcdSel1 = 0;
            Cht.Mip.GiTcdSel2 = 0;
            Cht.Mip.GoPsnNo = 0;
            Cht.Mip.GcPsnKey = 0;
            Cht.Mip.GsPsnName = "";
        }

        /// <summary>
        /// Clear the MipGods data class array (Cht.Mig[1..210]).
        /// </summary>
        public static void gtClearMipChit_Mig()
        {
            // Slots 1 to 210 are cleared and slot 0 is never touched, so Cht.Mig must have at
            // least 211 entries. gtJmnChit_Temp_Save scans the same 1 to 210 range.
            for (int i = 1; i <= 210; i++)
            {
                Cht.Mig[i].GiMcgYear = 0;
                Cht.Mig[i].GiMcgMon = 0;
                Cht.Mig[i].GiMcgDay = 0;
                Cht.Mig[i].GsMcgDate = "";
                Cht.Mig[i].GiMcgIO = 0;
                Cht.Mig[i].GoMcgChtNo = 0;
                Cht.Mig[i].GiMcgSeq = 0;
                Cht.Mig[i].GcMcgGdsKey = 0;
                Cht.Mig[i].GcMcgSu = 0;
                Cht.Mig[i].GcMcgSu2 = 0;
                Cht.Mig[i].GcMcgDanga = 0;
                Cht.Mig[i].GcMcgGDanga = 0;
                Cht.Mig[i].GcMcgHab = 0;
                Cht.Mig[i].GcMcgGum = 0;
                Cht.Mig[i].GcMcgBuga = 0;
                Cht.Mig[i].GcMcgNtx = 0;
                Cht.Mig[i].GcMcgZtax = 0;
                Cht.Mig[i].GiMcgPasonChk = 0;
                Cht.Mig[i].GcMcgPDanga = 0;
                Cht.Mig[i].GcMcgIik = 0;
                Cht.Mig[i].GcMcgChaek = 0;
                Cht.Mig[i].GiMcgChaChk = 0;
                Cht.Mig[i].GoMcgSss1 = 0;
                Cht.Mig[i].GoMcgSss2 = 0;
                Cht.Mig[i].GoMcgSss3 = 0;
                Cht.Mig[i].GoMcgSss4 = 0;
                Cht.Mig[i].GoMcgSss5 = 0;

                // Goods, transaction, and goods/transaction information
                Cht.Mig[i].GcGcdNo = 0;
                // This second block clears the goods and client details that gtJmnChit_Temp_Load
                // copies from Cde.Gds after a successful goods lookup.
                Cht.Mig[i].GcGcdKey = 0;
                Cht.Mig[i].GsGcdName = "";
                Cht.Mig[i].GsGcdKyg = "";
                Cht.Mig[i].GsGcdBarcode = "";
                Cht.Mig[i].GiGcdTax = 0;
                Cht.Mig[i].GiGcdZtax = 0;
                Cht.Mig[i].GcGcdBoxSu = 0;
                Cht.Mig[i].GsGcdDanwi = "";
                Cht.Mig[i].GsGcdCompNo = "";
                Cht.Mig[i].GcGcdDanga = 0;
                Cht.Mig[i].GcGcdDanga2 = 0;
                Cht.Mig[i].GcGcdDanga3 = 0;
                Cht.Mig[i].GcGcdMech = 0;
                Cht.Mig[i].GcGcdMech2 = 0;
                Cht.Mig[i].GcGcdMech3 = 0;
                Cht.Mig[i].GcGcdSpMech = 0;
                Cht.Mig[i].GcGcdSpMech2 = 0;
                Cht.Mig[i].GcGcdSpMech3 = 0;
                Cht.Mig[i].GcGcdSome = 0;
                Cht.Mig[i].GcGcdSome2 = 0;
                Cht.Mig[i].GoTrsNo = 0;
                Cht.Mig[i].GcTrsKey = 0;
                Cht.Mig[i].GiTrsIO = 0;
                Cht.Mig[i].GsTrsName = "";
                Cht.Mig[i].GsTrsPsn = "";
                Cht.Mig[i].GcTpsMeip1 = 0;
                Cht.Mig[i].GcTpsMeip2 = 0;
                Cht.Mig[i].GcTpsMech1 = 0;
                Cht.Mig[i].GcTpsMech2 = 0;
                Cht.Mig[i].GsLmiDate = "";
                Cht.Mig[i].GcLmiDanga = 0;
                Cht.Mig[i].GsLmcDate = "";
                Cht.Mig[i].GcLmcDanga = 0;
                Cht.Mig[i].GiTgoMiSelt = 0;
                Cht.Mig[i].GiTgoMcSelt = 0;
            }
        }

        // ================================================================
        //  Misc functions - dispatch wrappers
        // ================================================================

        /// <summary>
        /// Read goods price for a transaction.
        /// </summary>
        public static void gtReadGdsPrice_Trs(decimal GdsKey, decimal TrsKey, int JmnBal)
        {
            // The goods key, client key and JmnBal are passed unchanged. The method returns
            // nothing, so any result reaches callers only through shared state.
            if (Com.GiCmpCon == 0)
                DfnP.gtReadGdsPrice_Trs_PHP(GdsKey, TrsKey, JmnBal);
            else
                DfnA.gtReadGdsPrice_Trs_ADO(GdsKey, TrsKey, JmnBal);
        }

        /// <summary>
        /// Get the carried-over amount of a client (TrsMast).
        /// </summary>
        public static decimal gcGetCarryTrsMast(int iIO, int iWjg, decimal TrsKey, string NowDate)
        {
            // iIO and iWjg are passed through untouched. The date is the same NowDate string form
            // used by the balance routines below.
            if (Com.GiCmpCon == 0)
                return DfnP.gcGetCarryTrsMast_PHP(iIO, iWjg, TrsKey, NowDate);
            else
                return DfnA.gcGetCarryTrsMast_ADO(iIO, iWjg, TrsKey, NowDate);
        }

        /// <summary>
        /// Calculate a client's purchase balance figures.
        /// </summary>
        public static void gtGetTrsMeipMiji(decimal TrsKey, string NowDate)
        {
            // Returns nothing. gsReadMipChit reads the figures from GcTrsMechCarry, GiTrsMechCnt,
            // GcTrsMechMech, GcTrsMechDc, GcTrsMechSugum and GcTrsMechNow right after this call,
            // for codes 1 and 4.
            if (Com.GiCmpCon == 0)
                DfnP.gtGetTrsMeipMiji_PHP(TrsKey, NowDate);
            else
                DfnA.gtGetTrsMeipMiji_ADO(TrsKey, NowDate);
        }

        /// <summary>
        /// Calculate a client's sales balance figures.
        /// </summary>
        public static void gtGetTrsMechMisu(decimal TrsKey, string NowDate)
        {
            // gsReadMipChit calls this for codes 2 and 3. For code 3 only the closing balance it
            // leaves in GcTrsMechNow is kept; the other figures are replaced by gtGetTrsExtcMisu.
            if (Com.GiCmpCon == 0)
                DfnP.gtGetTrsMechMisu_PHP(TrsKey, NowDate);
            else
                DfnA.gtGetTrsMechMisu_ADO(TrsKey, NowDate);
        }

        /// <summary>
        /// Calculate a client's order figures.
        /// </summary>
        public static void gtGetTrsExtcMisu(decimal TrsKey, string NowDate, string sIO)
        {
            // sIO arrives as the text code "3" or "4" from gsReadMipChit. This call's figures
            // overwrite the ones left by the sales or purchase balance routine.
            if (Com.GiCmpCon == 0)
                DfnP.gtGetTrsExtcMisu_PHP(TrsKey, NowDate, sIO);
            else
                DfnA.gtGetTrsExtcMisu_ADO(TrsKey, NowDate, sIO);
        }

        /// <summary>
        /// Get carried-over goods stock.
        /// </summary>
        public static decimal gcGetCarJego(decimal PsnKey, decimal GdsKey, int iYear, int iMon, int iDay)
        {
            // The date here is passed as separate year, month and day integers, unlike the NowDate
            // strings used by the balance routines.
            if (Com.GiCmpCon == 0)
                return DfnP.gcGetCarJego_PHP(PsnKey, GdsKey, iYear, iMon, iDay);
            else
                return DfnA.gcGetCarJego_ADO(PsnKey, GdsKey, iYear, iMon, iDay);
        }

        /// <summary>
        /// Get goods stock for a date.
        /// </summary>
        public static decimal gcGetJmnGods(decimal PsnKey, decimal GdsKey, int iYear, int iMon, int iDay)
        {
            // Takes the same arguments as gcGetCarJego, as separate year, month and day integers,
            // and returns the backend's decimal unchanged.
            if (Com.GiCmpCon == 0)
                return DfnP.gcGetJmnGods_PHP(PsnKey, GdsKey, iYear, iMon, iDay);
            else
                return DfnA.gcGetJmnGods_ADO(PsnKey, GdsKey, iYear, iMon, iDay);
        }

        /// <summary>
        /// Read a mobile setting memo.
        /// </summary>
        public static string gsGetWelderixMemo(int idx)
        {
            // idx is passed through unchanged; the returned text comes straight from the backend.
            if (Com.GiCmpCon == 0)
                return DfnP.gsGetWelderixMemo_PHP(idx);
            else
                return DfnA.gsGetWelderixMemo_ADO(idx);
        }

        /// <summary>
        /// Get date-based table name. Returns count of tables in range.
        /// </summary>
        public static int giGetTableName(string TBname, int iStYear, int iStMon, int iEdYear, int iEdMon)
        {
            // Besides the count, giGetUnionTableName relies on this call to fill GsTableY1,
            // GsTableY2, GsTableM1 and GsTableM2 with one character per table found.
            if (Com.GiCmpCon == 0)
                return DfnP.giGetTableName_PHP(TBname, iStYear, iStMon, iEdYear, iEdMon);
            else
                return DfnA.giGetTableName_ADO(TBname, iStYear, iStMon, iEdYear, iEdMon);
        }

        /// <summary>
        /// Get union table names for fsName. Returns count and sets GsGetUnionTableName.
        /// </summary>
        public static int giGetUnionTableName(string fsName, int iStYear, int iStMon, int iEdYear, int iEdMon)
        {
            // Builds a parenthesised union of full-table selects, one per table in the range. The
            // list of tables comes from giGetTableName, which must also leave the suffix
            // characters in the GsTable strings.
            int iCnt = giGetTableName(fsName, iStYear, iStMon, iEdYear, iEdMon);
            string sTemp = "";
            // With a count of 0 no parentheses are added, GsGetUnionTableName becomes empty and 0
            // is returned. Callers should check the count before using the text in a From clause.
            if (iCnt > 0)
            {
                sTemp = sTemp + "(";
                for (int i = 1; i <= iCnt; i++)
                {
                    // A separator goes in front of every select except the first, so two tables
                    // give exactly one separator.
                    if (i > 1)
                    {
                        // Com.GiCmpCon 0 uses the marker string shown here, while 1 uses SQL
                        // "Union All". Whatever text the DfnP path needs in its place is handled
                        // outside this method.
                        if (Com.GiCmpCon == 0)
                            sTemp = sTemp + " <<UNI/ALL>> ";
                        if (Com.GiCmpCon == 1)
                            sTemp = sTemp + " Union All ";
                    }
                    // The i-th suffix joins the i-th character of each of the four GsTable
                    // strings. For example, with the strings "12", "34", "56" and "78" and fsName
                    // MipChit, the text is "( Select * From MipChit1357  Union All  Select * From
                    // MipChit2468 )".
                    sTemp = sTemp + " Select * From " + fsName
                        + Str.gsMid(GsTableY1, i, 1) + Str.gsMid(GsTableY2, i, 1)
                        + Str.gsMid(GsTableM1, i, 1) + Str.gsMid(GsTableM2, i, 1) + " ";
                }
                sTemp = sTemp + ")";
            }
            // The shared field is replaced even when the count is 0, so no text from an earlier
            // call is left behind.
            GsGetUnionTableName = sTemp;
            return iCnt;
        }

        /// <summary>
        /// Get the chit number for a date and direction.
        /// </summary>
        public static int goGetJmnChit_ChtNo(int iYear, int iMon, int iDay, int iIO)
        {
            // Takes the date as three integers plus the direction code, passes them through and
            // returns the backend's number unchanged.
            if (Com.GiCmpCon == 0)
                return DfnP.goGetJmnChit_ChtNo_PHP(iYear, iMon, iDay, iIO);
            else
                return DfnA.goGetJmnChit_ChtNo_ADO(iYear, iMon, iDay, iIO);
        }

        /// <summary>
        /// Write the chit.
        /// </summary>
        public static void gtWriteJmnChit()
        {
            // Has no parameters, so everything the backend writes must already be in state set
            // before this call. The same holds for gtUpdateJmnChit and gtDeleteJmnChit.
            if (Com.GiCmpCon == 0)
                DfnP.gtWriteJmnChit_PHP();
            else
                DfnA.gtWriteJmnChit_ADO();
        }

        /// <summary>
        /// Update the chit.
        /// </summary>
        public static void gtUpdateJmnChit()
        {
            if (Com.GiCmpCon == 0)
                DfnP.gtUpdateJmnChit_PHP();
            else
                DfnA.gtUpdateJmnChit_ADO();
        }

        /// <summary>
        /// Delete the chit.
        /// </summary>
        public static void gtDeleteJmnChit()
        {
            if (Com.GiCmpCon == 0)
                DfnP.gtDeleteJmnChit_PHP();
            else
                DfnA.gtDeleteJmnChit_ADO();
        }

        // ================================================================
        //  SQL generation helpers
        // ================================================================

        /// <summary>
        /// Generate Insert SQL for MipChit.
        /// </summary>
        public static string gsMipChitInsSql()
        {
            string sSql;
            // The table name suffix comes from Com.gsYyMm applied to the header's year and month.
            // Both must be set before building, or the statement names the table for whatever
            // values they hold, such as 0 after gtClearMipChit_Mip.
            var sTable = Com.gsYyMm(Cht.Mip.GiMctYear, Cht.Mip.GiMctMon);

            // The column list and value list both follow the same line grouping, 45 entries each,
            // so a column added to one needs its value at the same place in the other. Int fields
            // are formatted by gsIStr, decimals by gsCStr and Go fields by gsOStr. Text values are
            // wrapped in 『 and 』 rather than SQL quotes and are inserted as they are.
            sSql = " Insert into MipChit" + sTable + " (         MctYear,MctMon,MctDay,MctDate,MctIO,MctChtNo, " +
                "        MctGubun,MctTax,MctCarBank,MctPsnKey,MctTrsKey,MctBankKey, " +
                "        MctHab,MctGum,MctBuga,MctNtx,MctZtax, " +
                "        MctDc,MctJikup,MctMiji,MctBanpum,MctPason, " +
                "        MctIik,MctIrt1,MctIrt2, " +
                "        MctChaek,MctUnban,MctSangha, " +
                "        MctBillKey,MctBill,MctJikupDt, " +
                "        MctBigo1,MctBigo2, " +
                "        MctWrtDate,MctWrtTime, " +
                "        MctSss1,MctSss2,MctSss3,MctSss4,MctSss5, " +
                "        MctSss6,MctSss7,MctSss8,MctSss9,MctSss10  )  Values ( " +
                "        " + Str.gsIStr(Cht.Mip.GiMctYear, 0, 0) + "," + Str.gsIStr(Cht.Mip.GiMctMon, 0, 0) + "," + Str.gsIStr(Cht.Mip.GiMctDay, 0, 0) + ",『" + Cht.Mip.GsMctDate + "』," + Str.gsIStr(Cht.Mip.GiMctIO, 0, 0) + "," + Str.gsOStr(Cht.Mip.GoMctChtNo, 0, 0) + ", " +
                "        " + Str.gsIStr(Cht.Mip.GiMctGubun, 0, 0) + "," + Str.gsIStr(Cht.Mip.GiMctTax, 0, 0) + "," + Str.gsIStr(Cht.Mip.GiMctCarBank, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctPsnKey, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctTrsKey, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctBankKey, 0, 0) + ", " +
                "        " + Str.gsCStr(Cht.Mip.GcMctHab, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctGum, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctBuga, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctNtx, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctZtax, 0, 0) + ", " +
                "        " + Str.gsCStr(Cht.Mip.GcMctDc, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctJikup, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctMiji, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctBanpum, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctPason, 0, 0) + ", " +
                "        " + Str.gsCStr(Cht.Mip.GcMctIik, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctIrt1, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctIrt2, 0, 0) + ", " +
                "        " + Str.gsCStr(Cht.Mip.GcMctChaek, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctUnban, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctSangha, 0, 0) + ", " +
                "        " + Str.gsCStr(Cht.Mip.GcMctBillKey, 0, 0) + "," + Str.gsCStr(Cht.Mip.GcMctBill, 0, 0) + ",『" + Cht.Mip.GsMctJikupDt + "』, " +
                "        『" + Cht.Mip.GsMctBigo1 + "』,『" + Cht.Mip.GsMctBigo2 + "』, " +
                "        『" + Cht.Mip.GsMctWrtDate + "』,『" + Cht.Mip.GsMctWrtTime + "』, " +
                "        " + Str.gsOStr(Cht.Mip.GoMctSss1, 0, 0) + "," + Str.gsOStr(Cht.Mip.GoMctSss2, 0, 0) + "," + Str.gsOStr(Cht.Mip.GoMctSss3, 0, 0) + "," + Str.gsOStr(Cht.Mip.GoMctSss4, 0, 0) + "," + Str.gsOStr(Cht.Mip.GoMctSss5, 0, 0) + ", " +
                "        " + Str.gsOStr(Cht.Mip.GoMctSss6, 0, 0) + "," + Str.gsOStr(Cht.Mip.GoMctSss7, 0, 0) + "," + Str.gsOStr(Cht.Mip.GoMctSss8, 0, 0) + "," + Str.gsOStr(Cht.Mip.GoMctSss9, 0, 0) + "," + Str.gsOStr(Cht.Mip.GoMctSss10, 0, 0) + "        ) ";
            return sSql;
        }

        /// <summary>
        /// Generate Update SQL for MipChit.
        /// </summary>
        public static string gsMipChitUdtSql()
        {
            string sSql;
            // The suffix is taken from the header's current year and month, so it must match the
            // table where the chit was inserted.
            var sTable = Com.gsYyMm(Cht.Mip.GiMctYear, Cht.Mip.GiMctMon);

            // Year, month, day, IO and chit number appear only in the Where clause and MctDate is
            // not set at all. An update can therefore never move a chit to another date, direction
            // or number; that takes a delete followed by an insert.
            sSql = " Update MipChit" + sTable + " Set " +
                "        MctGubun=" + Str.gsIStr(Cht.Mip.GiMctGubun, 0, 0) + ",MctTax=" + Str.gsIStr(Cht.Mip.GiMctTax, 0, 0) + ",MctCarBank=" + Str.gsIStr(Cht.Mip.GiMctCarBank, 0, 0) + ",MctPsnKey=" + Str.gsCStr(Cht.Mip.GcMctPsnKey, 0, 0) + ",MctTrsKey=" + Str.gsCStr(Cht.Mip.GcMctTrsKey, 0, 0) + ",MctBankKey=" + Str.gsCStr(Cht.Mip.GcMctBankKey, 0, 0) + ", " +
                "        MctHab=" + Str.gsCStr(Cht.Mip.GcMctHab, 0, 0) + ",MctGum=" + Str.gsCStr(Cht.Mip.GcMctGum, 0, 0) + ",MctBuga=" + Str.gsCStr(Cht.Mip.GcMctBuga, 0, 0) + ",MctNtx=" + Str.gsCStr(Cht.Mip.GcMctNtx, 0, 0) + ",MctZtax=" + Str.gsCStr(Cht.Mip.GcMctZtax, 0, 0) + ", " +
                "        MctDc=" + Str.gsCStr(Cht.Mip.GcMctDc, 0, 0) + ",MctJikup=" + Str.gsCStr(Cht.Mip.GcMctJikup, 0, 0) + ",MctMiji=" + Str.gsCStr(Cht.Mip.GcMctMiji, 0, 0) + ",MctBanpum=" + Str.gsCStr(Cht.Mip.GcMctBanpum, 0, 0) + ",MctPason=" + Str.gsCStr(Cht.Mip.GcMctPason, 0, 0) + ", " +
                "        MctIik=" + Str.gsCStr(Cht.Mip.GcMctIik, 0, 0) + ",MctIrt1=" + Str.gsCStr(Cht.Mip.GcMctIrt1, 0, 0) + ",MctIrt2=" + Str.gsCStr(Cht.Mip.GcMctIrt2, 0, 0) + ", " +
                "        MctChaek=" + Str.gsCStr(Cht.Mip.GcMctChaek, 0, 0) + ",MctUnban=" + Str.gsCStr(Cht.Mip.GcMctUnban, 0, 0) + ",MctSangha=" + Str.gsCStr(Cht.Mip.GcMctSangha, 0, 0) + ", " +
                "        MctBillKey=" + Str.gsCStr(Cht.Mip.GcMctBillKey, 0, 0) + ",MctBill=" + Str.gsCStr(Cht.Mip.GcMctBill, 0, 0) + ",MctJikupdt=『" + Cht.Mip.GsMctJikupDt + "』, " +
                "        MctBigo1=『" + Cht.Mip.GsMctBigo1 + "』,MctBigo2=『" + Cht.Mip.GsMctBigo2 + "』, " +
                "        MctWrtDate=『" + Cht.Mip.GsMctWrtDate + "』,MctWrtTime=『" + Cht.Mip.GsMctWrtTime + "』, " +
                "        MctSss1=" + Str.gsOStr(Cht.Mip.GoMctSss1, 0, 0) + ",MctSss2=" + Str.gsOStr(Cht.Mip.GoMctSss2, 0, 0) + ",MctSss3=" + Str.gsOStr(Cht.Mip.GoMctSss3, 0, 0) + ",MctSss4=" + Str.gsOStr(Cht.Mip.GoMctSss4, 0, 0) + ",MctSss5=" + Str.gsOStr(Cht.Mip.GoMctSss5, 0, 0) + ", " +
                "        MctSss6=" + Str.gsOStr(Cht.Mip.GoMctSss6, 0, 0) + ",MctSss7=" + Str.gsOStr(Cht.Mip.GoMctSss7, 0, 0) + ",MctSss8=" + Str.gsOStr(Cht.Mip.GoMctSss8, 0, 0) + ",MctSss9=" + Str.gsOStr(Cht.Mip.GoMctSss9, 0, 0) + ",MctSss10=" + Str.gsOStr(Cht.Mip.GoMctSss10, 0, 0) + "  Where  MctYear=" + Str.gsIStr(Cht.Mip.GiMctYear, 0, 0) + "    And  MctMon=" + Str.gsIStr(Cht.Mip.GiMctMon, 0, 0) + "    And  MctIO=" + Str.gsIStr(Cht.Mip.GiMctIO, 0, 0) + "    And  MctDay=" + Str.gsIStr(Cht.Mip.GiMctDay, 0, 0) + "    And  MctChtNo=" + Str.gsOStr(Cht.Mip.GoMctChtNo, 0, 0) + " ";
            return sSql;
        }

        /// <summary>
        /// Generate Delete SQL for MipChit.
        /// </summary>
        public static string gsMipChitDelSql()
        {
            string sSql;
            var sTable = Com.gsYyMm(Cht.Mip.GiMctYear, Cht.Mip.GiMctMon);
            // The row is found by the same five key fields the update uses. The order of the
            // conditions differs but selects the same row.
            sSql = " Delete   From    MipChit" + sTable + "  Where   MctYear=" + Str.gsIStr(Cht.Mip.GiMctYear, 0, 0) + "    And   MctMon=" + Str.gsIStr(Cht.Mip.GiMctMon, 0, 0) + "    And   MctDay=" + Str.gsIStr(Cht.Mip.GiMctDay, 0, 0) + "    And   MctIO=" + Str.gsIStr(Cht.Mip.GiMctIO, 0, 0) + "    And   MctChtNo=" + Str.gsOStr(Cht.Mip.GoMctChtNo, 0, 0) + " ";
            return sSql;
        }

        /// <summary>
        /// Generate Insert SQL for MipGods.
        /// </summary>
        public static string gsMipGodsInsSql(int idx)
        {
            string sSql, sTable;
            int i = idx;

            // The table comes from this line's own year and month, not the header's. Each Cht.Mig
            // entry therefore needs its date fields set before its insert is built. idx selects
            // the slot, and the other code here uses slots 1 to 210.
            sTable = Com.gsYyMm(Cht.Mig[i].GiMcgYear, Cht.Mig[i].GiMcgMon);
            // The column and value lists hold 27 entries each in matching order. Text values use
            // the same 『 』 wrapping as the header insert.
            sSql = " Insert into MipGods" + sTable + " (         McgYear,McgMon,McgDay,McgDate,McgIO,McgChtNo,McgSeq, " +
                "        McgGdsKey,McgSu,McgSu2,McgDanga,McgGDanga,McgHab, " +
                "        McgGum,McgBuga,McgNtx,McgZtax, " +
                "        McgPasonChk,McgPDanga,McgIik,McgChaek,McgChaChk, " +
                "        McgSss1,McgSss2,McgSss3,McgSss4,McgSss5  )  Values ( " +
                "        " + Str.gsIStr(Cht.Mig[i].GiMcgYear, 0, 0) + "," + Str.gsIStr(Cht.Mig[i].GiMcgMon, 0, 0) + "," + Str.gsIStr(Cht.Mig[i].GiMcgDay, 0, 0) + ",『" + Cht.Mig[i].GsMcgDate + "』," + Str.gsIStr(Cht.Mig[i].GiMcgIO, 0, 0) + "," + Str.gsOStr(Cht.Mig[i].GoMcgChtNo, 0, 0) + "," + Str.gsIStr(Cht.Mig[i].GiMcgSeq, 0, 0) + ", " +
                "        " + Str.gsCStr(Cht.Mig[i].GcMcgGdsKey, 0, 0) + "," + Str.gsCStr(Cht.Mig[i].GcMcgSu, 0, 0) + "," + Str.gsCStr(Cht.Mig[i].GcMcgSu2, 0, 0) + "," + Str.gsCStr(Cht.Mig[i].GcMcgDanga, 0, 0) + "," + Str.gsCStr(Cht.Mig[i].GcMcgGDanga, 0, 0) + "," + Str.gsCStr(Cht.Mig[i].GcMcgHab, 0, 0) + ", " +
                "        " + Str.gsCStr(Cht.Mig[i].GcMcgGum, 0, 0) + "," + Str.gsCStr(Cht.Mig[i].GcMcgBuga, 0, 0) + "," + Str.gsCStr(Cht.Mig[i].GcMcgNtx, 0, 0) + "," + Str.gsCStr(Cht.Mig[i].GcMcgZtax, 0, 0) + ", " +
                "        " + Str.gsIStr(Cht.Mig[i].GiMcgPasonChk, 0, 0) + "," + Str.gsCStr(Cht.Mig[i].GcMcgPDanga, 0, 0) + "," + Str.gsCStr(Cht.Mig[i].GcMcgIik, 0, 0) + "," + Str.gsCStr(Cht.Mig[i].GcMcgChaek, 0, 0) + "," + Str.gsIStr(Cht.Mig[i].GiMcgChaChk, 0, 0) + ", " +
                "        " + Str.gsOStr(Cht.Mig[i].GoMcgSss1, 0, 0) + "," + Str.gsOStr(Cht.Mig[i].GoMcgSss2, 0, 0) + "," + Str.gsOStr(Cht.Mig[i].GoMcgSss3, 0, 0) + "," + Str.gsOStr(Cht.Mig[i].GoMcgSss4, 0, 0) + "," + Str.gsOStr(Cht.Mig[i].GoMcgSss5, 0, 0) + "        ) ";
            return sSql;
        }

        /// <summary>
        /// Generate Delete SQL for MipGods.
        /// </summary>
        public static string gsMipGodsDelSql()
        {
            string sSql;
            // Unlike the goods insert, this delete takes its table and keys from the Cht.Mip
            // header, so one statement removes every goods line of the chit. For lines to be
            // removed with their chit, each line's year, month, day, IO and chit number must equal
            // the header's.
            var sTable = Com.gsYyMm(Cht.Mip.GiMctYear, Cht.Mip.GiMctMon);
            sSql = " Delete   From    MipGods" + sTable + "  Where   McgYear=" + Str.gsIStr(Cht.Mip.GiMctYear, 0, 0) + "    And   McgMon=" + Str.gsIStr(Cht.Mip.GiMctMon, 0, 0) + "    And   McgDay=" + Str.gsIStr(Cht.Mip.GiMctDay, 0, 0) + "    And   McgIO=" + Str.gsIStr(Cht.Mip.GiMctIO, 0, 0) + "    And   McgChtNo=" + Str.gsOStr(Cht.Mip.GoMctChtNo, 0, 0) + " ";
            return sSql;
        }

        // ================================================================
        //  Temporary chit load/save functions
        // ================================================================

        /// <summary>
        /// Load and analyze the temporary chit (temp1+temp2+temp3 from Environment).
        /// </summary>
        public static void gtJmnChit_Temp_Load()
        {
            // Rebuilds Cht.Mip and Cht.Mig from the text gtJmnChit_Temp_Save wrote. The header
            // fields come first, then each goods record; the person, client and goods details are
            // looked up again by key.
            string GsTemp = "";
            string GsTemp1 = "";
            string GsTemp2 = "";
            string GsTemp3 = "";
            int iCnt;

            GsTemp1 = Reg.gtGetEnvironment(Com.GsCmpID, "WelderixAndroid_JmnChit_Temp1");
            GsTemp2 = Reg.gtGetEnvironment(Com.GsCmpID, "WelderixAndroid_JmnChit_Temp2");
            GsTemp3 = Reg.gtGetEnvironment(Com.GsCmpID, "WelderixAndroid_JmnChit_Temp3");

            // The three saved parts are joined in order. Only the first part holds the header, and
            // every record ends with "/", so joining them gives back one slash-separated list. For
            // example, "H/R1/" + "R2/" + "" gives "H/R1/R2/".
            GsTemp = GsTemp1 + GsTemp2 + GsTemp3;

            // Index 0 is unused. Indices 1 to 212 cover the header, up to 210 goods records and
            // the piece after the final "/".
            string[] GsRec = new string[213];
            iCnt = Str.giSplitString(GsTemp, "/", 0);
            // Fewer than two pieces sets the flag to 0 and leaves Cht.Mip and Cht.Mig exactly as
            // they were.
            if (iCnt >= 2)
            {
                GiJmnChit_Load = 1;
                // The pieces are copied out because the next Str.giSplitString call, on the header
                // with ",", refills Str.GsSplitStr and would overwrite them.
                for (int i = 1; i <= iCnt; i++)
                    GsRec[i] = Str.GsSplitStr[i];

                // The header is used only when it has exactly the 16 comma-separated values that
                // gtJmnChit_Temp_Save writes, in the same order. A header with any other count
                // leaves Cht.Mip unchanged, but the goods lines are still loaded.
                if (Str.giSplitString(GsRec[1], ",", 0) == 16)
                {
                    Cht.Mip.GcMctPsnKey = Str.gcValue(Str.GsSplitStr[1]);
                    Cht.Mip.GcMctTrsKey = Str.gcValue(Str.GsSplitStr[2]);
                    Cht.Mip.GcMctHab = Str.gcValue(Str.GsSplitStr[3]);
                    Cht.Mip.GcMctGum = Str.gcValue(Str.GsSplitStr[4]);
                    Cht.Mip.GcMctBuga = Str.gcValue(Str.GsSplitStr[5]);
                    Cht.Mip.GcMctNtx = Str.gcValue(Str.GsSplitStr[6]);
                    Cht.Mip.GcMctZtax = Str.gcValue(Str.GsSplitStr[7]);
                    Cht.Mip.GcMctDc = Str.gcValue(Str.GsSplitStr[8]);
                    Cht.Mip.GcMctJikup = Str.gcValue(Str.GsSplitStr[9]);
                    Cht.Mip.GcMctMiji = Str.gcValue(Str.GsSplitStr[10]);
                    Cht.Mip.GcMctBanpum = Str.gcValue(Str.GsSplitStr[11]);
                    Cht.Mip.GcMctPason = Str.gcValue(Str.GsSplitStr[12]);
                    Cht.Mip.GcMctIik = Str.gcValue(Str.GsSplitStr[13]);
                    Cht.Mip.GcMctIrt1 = Str.gcValue(Str.GsSplitStr[14]);
                    Cht.Mip.GcMctIrt2 = Str.gcValue(Str.GsSplitStr[15]);
                    Cht.Mip.GcMctChaek = Str.gcValue(Str.GsSplitStr[16]);

                    // The person number is looked up from the saved key. A nonzero result means
                    // the lookup found the person, and the key and name it left in GcCdePsnKey and
                    // GsCdePsnName are copied.
                    Cht.Mip.GoPcdNo = goPsKeyToPsNo(Cht.Mip.GcMctPsnKey);
                    if (Cht.Mip.GoPcdNo != 0)
                    {
                        Cht.Mip.GcPcdKey = GcCdePsnKey;
                        Cht.Mip.GsPcdName = GsCdePsnName;
                    }
                    else
                    {
                        Cht.Mip.GcPcdKey = 0;
                        Cht.Mip.GsPcdName = "";
                    }

                    // Same pattern for the client. A nonzero client number brings along the
                    // client's direction, name, selectors and the person attached to the client,
                    // all taken from the shared GcCde/GsCde/GiCde/GoCde client fields.
                    Cht.Mip.GoTcdNo = goTsKeyToTsNo(Cht.Mip.GcMctTrsKey);
                    if (Cht.Mip.GoTcdNo != 0)
                    {
                        Cht.Mip.GcTcdKey = GcCdeTrsKey;
                        Cht.Mip.GiTcdIO = GiCdeTrsIO;
                        Cht.Mip.GsTcdName = GsCdeTrsName;
                        Cht.Mip.GsTcdPsn = GsCdeTrsPsn;
                        Cht.Mip.GiTcdSel1 = GiCdeTrsSel1;
                        Cht.Mip.GiTcdSel2 = GiCdeTrsSel2;
                        Cht.Mip.GoPsnNo = GoCdeTrsPsnNo;
                        Cht.Mip.GcPsnKey = GcCdeTrsPsnKey;
                        Cht.Mip.GsPsnName = GsCdeTrsPsnName;
                    }
                    else
                    {
                        Cht.Mip.GcTcdKey = 0;
                        Cht.Mip.GiTcdIO = 0;
                        Cht.Mip.GsTcdName = "";
                        Cht.Mip.GsTcdPsn = "";
                        Cht.Mip.GiTcdSel1 = 0;
                        Cht.Mip.GiTcdSel2 = 0;
                        Cht.Mip.GoPsnNo = 0;
                        Cht.Mip.GcPsnKey = 0;
                        Cht.Mip.GsPsnName = "";
                    }
                }

                // All 210 line slots are cleared before records are applied. Any slot not filled
                // below ends up zero, even when the header was malformed.
                gtClearMipChit_Mig();

                // A third piece exists only when at least one goods record was saved, because the
                // last piece is the one after the final "/".
                if (iCnt >= 3)
                {
                    // Records run from piece 2 to iCnt-1. Every record ends with "/", so the last
                    // piece follows the final separator and is not read as a goods line. For
                    // example, "H/R1/R2/" gives iCnt 4 and reads pieces 2 and 3.
                    for (int i = 2; i <= iCnt - 1; i++)
                    {
                        // Piece 2 fills Cht.Mig[1], piece 3 fills Cht.Mig[2], and so on. Lines are
                        // loaded in the order they were saved.
                        int j = i - 1;
                        // Only a record with exactly 15 comma-separated values is applied. A
                        // record with another count leaves its slot cleared, and later records
                        // keep their own positions, so a gap remains.
                        if (Str.giSplitString(GsRec[i], ",", 0) == 15)
                        {
                            Cht.Mig[j].GcMcgGdsKey = Str.gcValue(Str.GsSplitStr[1]);
                            Cht.Mig[j].GcMcgSu = Str.gcValue(Str.GsSplitStr[2]);
                            Cht.Mig[j].GcMcgDanga = Str.gcValue(Str.GsSplitStr[3]);
                            Cht.Mig[j].GcMcgGDanga = Str.gcValue(Str.GsSplitStr[4]);
                            Cht.Mig[j].GcMcgHab = Str.gcValue(Str.GsSplitStr[5]);
                            Cht.Mig[j].GcMcgGum = Str.gcValue(Str.GsSplitStr[6]);
                            Cht.Mig[j].GcMcgBuga = Str.gcValue(Str.GsSplitStr[7]);
                            Cht.Mig[j].GcMcgNtx = Str.gcValue(Str.GsSplitStr[8]);
                            Cht.Mig[j].GcMcgZtax = Str.gcValue(Str.GsSplitStr[9]);
                            Cht.Mig[j].GiMcgPasonChk = Str.giValue(Str.GsSplitStr[10]);
                            Cht.Mig[j].GcMcgPDanga = Str.gcValue(Str.GsSplitStr[11]);
                            Cht.Mig[j].GcMcgIik = Str.gcValue(Str.GsSplitStr[12]);
                            Cht.Mig[j].GcMcgChaek = Str.gcValue(Str.GsSplitStr[13]);
                            Cht.Mig[j].GiMcgChaChk = Str.giValue(Str.GsSplitStr[14]);
                            // The 15th value goes back into GoMcgSss1 through Str.goValue,
                            // matching the gsOStr formatting used when saving.
                            Cht.Mig[j].GoMcgSss1 = Str.goValue(Str.GsSplitStr[15]);

                            // A zero goods key skips the lookup, leaving only the saved quantities
                            // and amounts in the slot.
                            if (Cht.Mig[j].GcMcgGdsKey != 0)
                            {
                                // The goods record is read with the saved goods key and the
                                // header's client key. That client key is only set when the header
                                // passed its field-count check above.
                                var GdsKey = gsReadGdsCode(Str.gsCStr(Cht.Mig[j].GcMcgGdsKey, 0, 0), Cht.Mip.GcMctTrsKey, 1);
                                // On a hit, the code and client values gsReadGdsCode left in
                                // Cde.Gds are copied into the line. On empty text the line keeps
                                // just its saved values, and the detail fields stay as cleared.
                                if (GdsKey != "")
                                {
                                    Cht.Mig[j].GcGcdNo = Cde.Gds.GcGcdNo;
                                    Cht.Mig[j].GcGcdKey = Cde.Gds.GcGcdKey;
                                    Cht.Mig[j].GsGcdName = Cde.Gds.GsGcdName;
                                    Cht.Mig[j].GsGcdKyg = Cde.Gds.GsGcdKyg;
                                    Cht.Mig[j].GsGcdBarcode = Cde.Gds.GsGcdBarcode;
                                    Cht.Mig[j].GiGcdTax = Cde.Gds.GiGcdTax;
                                    Cht.Mig[j].GiGcdZtax = Cde.Gds.GiGcdZtax;
                                    Cht.Mig[j].GcGcdBoxSu = Cde.Gds.GcGcdBoxSu;
                                    Cht.Mig[j].GsGcdDanwi = Cde.Gds.GsGcdDanwi;
                                    Cht.Mig[j].GsGcdCompNo = Cde.Gds.GsGcdCompNo;
                                    Cht.Mig[j].GcGcdDanga = Cde.Gds.GcGcdDanga;
                                    Cht.Mig[j].GcGcdDanga2 = Cde.Gds.GcGcdDanga2;
                                    Cht.Mig[j].GcGcdDanga3 = Cde.Gds.GcGcdDanga3;
                                    Cht.Mig[j].GcGcdMech = Cde.Gds.GcGcdMech;
                                    Cht.Mig[j].GcGcdMech2 = Cde.Gds.GcGcdMech2;
                                    Cht.Mig[j].GcGcdMech3 = Cde.Gds.GcGcdMech3;
                                    Cht.Mig[j].GcGcdSpMech = Cde.Gds.GcGcdSpMech;
                                    Cht.Mig[j].GcGcdSpMech2 = Cde.Gds.GcGcdSpMech2;
                                    Cht.Mig[j].GcGcdSpMech3 = Cde.Gds.GcGcdSpMech3;
                                    Cht.Mig[j].GcGcdSome = Cde.Gds.GcGcdSome;
                                    Cht.Mig[j].GcGcdSome2 = Cde.Gds.GcGcdSome2;
                                    Cht.Mig[j].GoTrsNo = Cde.Gds.GoTcdNo;
                                    Cht.Mig[j].GcTrsKey = Cde.Gds.GcTcdKey;
                                    Cht.Mig[j].GsTrsName = Cde.Gds.GsTcdName;
                                    Cht.Mig[j].GcTpsMeip1 = Cde.Gds.GcTpsMeip1;
                                    Cht.Mig[j].GcTpsMeip2 = Cde.Gds.GcTpsMeip2;
                                    Cht.Mig[j].GcTpsMech1 = Cde.Gds.GcTpsMech1;
                                    Cht.Mig[j].GcTpsMech2 = Cde.Gds.GcTpsMech2;
                                    Cht.Mig[j].GsLmiDate = Cde.Gds.GsLmiDate;
                                    Cht.Mig[j].GcLmiDanga = Cde.Gds.GcLmiDanga;
                                    Cht.Mig[j].GsLmcDate = Cde.Gds.GsLmcDate;
                                    Cht.Mig[j].GcLmcDanga = Cde.Gds.GcLmcDanga;
                                    Cht.Mig[j].GiTgoMiSelt = Cde.Gds.GiTgoMiSelt;
                                    Cht.Mig[j].GiTgoMcSelt = Cde.Gds.GiTgoMcSelt;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                GiJmnChit_Load = 0;
            }
        }

        /// <summary>
        /// Save the chit header and line items from Cht.Mip/Cht.Mig to Environment temp.
        /// </summary>
        public static void gtJmnChit_Temp_Save()
        {
            // Writes the current Cht.Mip header totals and the filled Cht.Mig lines to three
            // environment values, in the format gtJmnChit_Temp_Load reads back.
            string GsTemp1 = "";
            string GsTemp2 = "";
            string GsTemp3 = "";
            string GsRec;
            int iCnt;

            // The header keeps only the person key, client key and fourteen amounts: 16 values in
            // the order the loader expects. Date, direction, chit number and the other header
            // columns are not saved, so a reload does not restore them.
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctPsnKey, 0, 0) + ",";
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctTrsKey, 0, 0) + ",";
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctHab, 0, 0) + ",";
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctGum, 0, 0) + ",";
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctBuga, 0, 0) + ",";
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctNtx, 0, 0) + ",";
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctZtax, 0, 0) + ",";
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctDc, 0, 0) + ",";
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctJikup, 0, 0) + ",";
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctMiji, 0, 0) + ",";
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctBanpum, 0, 0) + ",";
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctPason, 0, 0) + ",";
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctIik, 0, 0) + ",";
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctIrt1, 0, 0) + ",";
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctIrt2, 0, 0) + ",";
            // The last header value ends with "/" instead of ",". This marks the end of the header
            // piece, which the loader splits off first.
            GsTemp1 = GsTemp1 + Str.gsCStr(Cht.Mip.GcMctChaek, 0, 0) + "/";

            // iCnt counts only slots with a nonzero goods key, and empty slots are skipped.
            // Records are therefore packed on reload: filled slots 1, 4 and 9 come back as
            // Cht.Mig[1], [2] and [3].
            iCnt = 0;
            for (int i = 1; i <= 210; i++)
            {
                // A slot with goods key 0 writes nothing, so quantities or amounts left in such a
                // slot are not kept.
                if (Cht.Mig[i].GcMcgGdsKey != 0)
                {
                    iCnt++;
                    GsRec = "";
                    GsRec = GsRec + Str.gsCStr(Cht.Mig[i].GcMcgGdsKey, 0, 0) + ",";
                    GsRec = GsRec + Str.gsCStr(Cht.Mig[i].GcMcgSu, 0, 0) + ",";
                    GsRec = GsRec + Str.gsCStr(Cht.Mig[i].GcMcgDanga, 0, 0) + ",";
                    GsRec = GsRec + Str.gsCStr(Cht.Mig[i].GcMcgGDanga, 0, 0) + ",";
                    GsRec = GsRec + Str.gsCStr(Cht.Mig[i].GcMcgHab, 0, 0) + ",";
                    GsRec = GsRec + Str.gsCStr(Cht.Mig[i].GcMcgGum, 0, 0) + ",";
                    GsRec = GsRec + Str.gsCStr(Cht.Mig[i].GcMcgBuga, 0, 0) + ",";
                    GsRec = GsRec + Str.gsCStr(Cht.Mig[i].GcMcgNtx, 0, 0) + ",";
                    GsRec = GsRec + Str.gsCStr(Cht.Mig[i].GcMcgZtax, 0, 0) + ",";
                    GsRec = GsRec + Str.gsIStr(Cht.Mig[i].GiMcgPasonChk, 0, 0) + ",";
                    GsRec = GsRec + Str.gsCStr(Cht.Mig[i].GcMcgPDanga, 0, 0) + ",";
                    GsRec = GsRec + Str.gsCStr(Cht.Mig[i].GcMcgIik, 0, 0) + ",";
                    GsRec = GsRec + Str.gsCStr(Cht.Mig[i].GcMcgChaek, 0, 0) + ",";
                    GsRec = GsRec + Str.gsIStr(Cht.Mig[i].GiMcgChaChk, 0, 0) + ",";
                    // Each record has 15 values in the order the loader reads them and ends with
                    // "/". Fields such as GcMcgSu2 and the line date and chit number are not part
                    // of it.
                    GsRec = GsRec + Str.gsOStr(Cht.Mig[i].GoMcgSss1, 0, 0) + "/";

                    // Records are split into blocks of 70 per environment value, and only the
                    // first block follows the header. With 75 records, 1 to 70 go after the header
                    // in the first part, 71 to 75 go in the second, and the third stays empty.
                    if (iCnt >= 1 && iCnt <= 70)
                        GsTemp1 = GsTemp1 + GsRec;
                    if (iCnt >= 71 && iCnt <= 140)
                        GsTemp2 = GsTemp2 + GsRec;
                    if (iCnt >= 141 && iCnt <= 210)
                        GsTemp3 = GsTemp3 + GsRec;
                }
            }

            // All three values are written every time, so a shorter chit replaces the extra parts
            // left by a longer one with empty text. This stops the loader from joining stale
            // records onto the new list.
            Reg.gtUpdateEnvironment(Com.GsCmpID, "WelderixAndroid_JmnChit_Temp1", GsTemp1);
            Reg.gtUpdateEnvironment(Com.GsCmpID, "WelderixAndroid_JmnChit_Temp2", GsTemp2);
            Reg.gtUpdateEnvironment(Com.GsCmpID, "WelderixAndroid_JmnChit_Temp3", GsTemp3);
        }
    }
}
