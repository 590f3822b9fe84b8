/*
 * Declares two value-type records, TMipChit and TMipGods, and holds one shared TMipChit in Cht.Mip
 * and a fixed array of 211 TMipGods in Cht.Mig. Both records repeat the date, IO and number fields
 * in the same types, spelled Mct in TMipChit and Mcg in TMipGods, and both carry fields copied in
 * name and type from the records in Cde. A separate block of static Mig_ fields mirrors TMipGods
 * field for field, with the same names prefixed by Mig_, the same types and the same order, but
 * with explicit starting values of 0 or an empty string. Nothing here fills, clears or links any
 * of these values.
 */
using static System.Net.Mime.MediaTypeNames;
using Microsoft.Maui.Controls;

namespace BraveTo;
public static class Cht
{
    public struct TMipChit // 계산서
    {
        /// <summary>
        /// The date is held twice, as int year, month and day and as the string GsMctDate; nothing
        /// here keeps the two forms in agreement.
        /// </summary>
        public int GiMctYear;
        public int GiMctMon;
        public int GiMctDay;
        public string GsMctDate;
        /// <summary>
        /// GiMctIO and GoMctChtNo have the same types as GiMcgIO and GoMcgChtNo in TMipGods.
        /// </summary>
        public int GiMctIO;
        public int GoMctChtNo;
        public int GiMctGubun;
        public int GiMctTax;
        public int GiMctCarBank;
        public decimal GcMctPsnKey;
        public decimal GcMctTrsKey;
        public decimal GcMctBankKey;
        /// <summary>
        /// Every amount field is decimal, and none is computed in this file, so totals such as
        /// GcMctHab agree with each other only if the assigning code makes them agree.
        /// </summary>
        public decimal GcMctHab;
        public decimal GcMctGum;
        public decimal GcMctBuga;
        public decimal GcMctNtx;
        public decimal GcMctZtax;
        public decimal GcMctDc;
        public decimal GcMctJikup;
        public decimal GcMctMiji;
        public decimal GcMctBanpum;
        public decimal GcMctPason;
        public decimal GcMctIik;
        public decimal GcMctIrt1;
        public decimal GcMctIrt2;
        public decimal GcMctChaek;
        public decimal GcMctUnban;
        public decimal GcMctSangha;
        public decimal GcMctBillKey;
        public decimal GcMctBill;
        public string GsMctJikupDt;
        public string GsMctBigo1;
        public string GsMctBigo2;
        public string GsMctWrtDate;
        public string GsMctWrtTime;
        public int GoMctSss1;
        public int GoMctSss2;
        public int GoMctSss3;
        public int GoMctSss4;
        public int GoMctSss5;
        public int GoMctSss6;
        public int GoMctSss7;
        public int GoMctSss8;
        public int GoMctSss9;
        public int GoMctSss10;
        /// <summary>
        /// From here on, the fields repeat names and types from Cde.TPsnCode (GoPcdNo, GcPcdKey,
        /// GsPcdName) and Cde.TTrsCode (GoTcdNo through GiTcdSel2); GoPsnNo, GcPsnKey and GsPsnName
        /// follow the same int, decimal and string pattern under another name.
        /// </summary>
        public int GoPcdNo;
        public decimal GcPcdKey;
        public string GsPcdName;
        public int GoTcdNo;
        public decimal GcTcdKey;
        public int GiTcdIO;
        public string GsTcdName;
        public string GsTcdPsn;
        public int GiTcdSel1;
        public int GiTcdSel2;
        public int GoPsnNo;
        public decimal GcPsnKey;
        public string GsPsnName;
    };

    public struct TMipGods // 계산서 내역
    {
        /// <summary>
        /// Each element repeats the date, IO and number fields of TMipChit with Mcg in place of
        /// Mct, and adds its own GiMcgSeq.
        /// </summary>
        public int GiMcgYear;
        public int GiMcgMon;
        public int GiMcgDay;
        public string GsMcgDate;
        public int GiMcgIO;
        public int GoMcgChtNo;
        public int GiMcgSeq;
        public decimal GcMcgGdsKey;
        public decimal GcMcgSu;
        public decimal GcMcgSu2;
        public decimal GcMcgDanga;
        public decimal GcMcgGDanga;
        public decimal GcMcgHab;
        public decimal GcMcgGum;
        public decimal GcMcgBuga;
        public decimal GcMcgNtx;
        public decimal GcMcgZtax;
        public int GiMcgPasonChk;
        public decimal GcMcgPDanga;
        public decimal GcMcgIik;
        public decimal GcMcgChaek;
        public int GiMcgChaChk;
        public int GoMcgSss1;
        public int GoMcgSss2;
        public int GoMcgSss3;
        public int GoMcgSss4;
        public int GoMcgSss5;
        /// <summary>
        /// From GcGcdNo on, the fields repeat names and types from Cde.TGdsCode; GoTrsNo through
        /// GsTrsPsn match the Tcd fields of Cde.TTrsCode with Trs in place of Tcd.
        /// </summary>
        public decimal GcGcdNo;
        public decimal GcGcdKey;
        public string GsGcdName;
        public string GsGcdKyg;
        public string GsGcdBarcode;
        public int GiGcdTax;
        public int GiGcdZtax;
        public decimal GcGcdBoxSu;
        public string GsGcdDanwi;
        public string GsGcdCompNo;
        public decimal GcGcdDanga;
        public decimal GcGcdDanga2;
        public decimal GcGcdDanga3;
        public decimal GcGcdMech;
        public decimal GcGcdMech2;
        public decimal GcGcdMech3;
        public decimal GcGcdSpMech;
        public decimal GcGcdSpMech2;
        public decimal GcGcdSpMech3;
        public decimal GcGcdSome;
        public decimal GcGcdSome2;
        public int GoTrsNo;
        public decimal GcTrsKey;
        public int GiTrsIO;
        public string GsTrsName;
        public string GsTrsPsn;
        public decimal GcTpsMeip1;
        public decimal GcTpsMeip2;
        public decimal GcTpsMech1;
        public decimal GcTpsMech2;
        public string GsLmiDate;
        public decimal GcLmiDanga;
        public string GsLmcDate;
        public decimal GcLmcDanga;
        public int GiTgoMiSelt;
        public int GiTgoMcSelt;
    };

    /// <summary>
    /// Single shared TMipChit: Cht.Mip.X = v writes it in place, while copying it into a local and
    /// editing the copy leaves Cht.Mip unchanged.
    /// </summary>
    public static TMipChit Mip;
    /// <summary>
    /// Fixed array of 211 elements, valid indices 0 to 210, so index 211 or above throws
    /// IndexOutOfRangeException. Cht.Mig[i].X = v updates an element in place because array
    /// elements are variables; every element starts with numbers at 0 and strings at null.
    /// </summary>
    public static TMipGods[] Mig = new TMipGods[211];
    /// <summary>
    /// One static per TMipGods field, in the same order and type and prefixed Mig_. Unlike the
    /// array elements, the strings here start as an empty string rather than null.
    /// </summary>
    public static int Mig_GiMcgYear = 0;
    public static int Mig_GiMcgMon = 0;
    public static int Mig_GiMcgDay = 0;
    public static string Mig_GsMcgDate = "";
    public static int Mig_GiMcgIO = 0;
    public static int Mig_GoMcgChtNo = 0;
    public static int Mig_GiMcgSeq = 0;
    public static decimal Mig_GcMcgGdsKey = 0;
    public static decimal Mig_GcMcgSu = 0;
    public static decimal Mig_GcMcgSu2 = 0;
    public static decimal Mig_GcMcgDanga = 0;
    public static decimal Mig_GcMcgGDanga = 0;
    public static decimal Mig_GcMcgHab = 0;
    public static decimal Mig_GcMcgGum = 0;
    public static decimal Mig_GcMcgBuga = 0;
    public static decimal Mig_GcMcgNtx = 0;
    public static decimal Mig_GcMcgZtax = 0;
    public static int Mig_GiMcgPasonChk = 0;
    public static decimal Mig_GcMcgPDanga = 0;
    public static decimal Mig_GcMcgIik = 0;
    public static decimal Mig_GcMcgChaek = 0;
    public static int Mig_GiMcgChaChk = 0;
    public static int Mig_GoMcgSss1 = 0;
    public static int Mig_GoMcgSss2 = 0;
    public static int Mig_GoMcgSss3 = 0;
    public static int Mig_GoMcgSss4 = 0;
    public static int Mig_GoMcgSss5 = 0;
    /// <summary>
    /// From here the statics mirror the part of TMipGods copied from Cde.TGdsCode and Cde.TTrsCode.
    /// </summary>
    public static decimal Mig_GcGcdNo = 0;
    public static decimal Mig_GcGcdKey = 0;
    public static string Mig_GsGcdName = "";
    public static string Mig_GsGcdKyg = "";
    public static string Mig_GsGcdBarcode = "";
    public static int Mig_GiGcdTax = 0;
    public static int Mig_GiGcdZtax = 0;
    public static decimal Mig_GcGcdBoxSu = 0;
    public static string Mig_GsGcdDanwi = "";
    public static string Mig_GsGcdCompNo = "";
    public static decimal Mig_GcGcdDanga = 0;
    public static decimal Mig_GcGcdDanga2 = 0;
    public static decimal Mig_GcGcdDanga3 = 0;
    public static decimal Mig_GcGcdMech = 0;
    public static decimal Mig_GcGcdMech2 = 0;
    public static decimal Mig_GcGcdMech3 = 0;
    public static decimal Mig_GcGcdSpMech = 0;
    public static decimal Mig_GcGcdSpMech2 = 0;
    public static decimal Mig_GcGcdSpMech3 = 0;
    public static decimal Mig_GcGcdSome = 0;
    public static decimal Mig_GcGcdSome2 = 0;
    public static int Mig_GoTrsNo = 0;
    public static decimal Mig_GcTrsKey = 0;
    public static int Mig_GiTrsIO = 0;
    public static string Mig_GsTrsName = "";
    public static string Mig_GsTrsPsn = "";
    public static decimal Mig_GcTpsMeip1 = 0;
    public static decimal Mig_GcTpsMeip2 = 0;
    public static decimal Mig_GcTpsMech1 = 0;
    public static decimal Mig_GcTpsMech2 = 0;
    public static string Mig_GsLmiDate = "";
    public static decimal Mig_GcLmiDanga = 0;
    public static string Mig_GsLmcDate = "";
    public static decimal Mig_GcLmcDanga = 0;
    public static int Mig_GiTgoMiSelt = 0;
    public static int Mig_GiTgoMcSelt = 0;
}
