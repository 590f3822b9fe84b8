/*
 * Declares three value-type records of public fields, TGdsCode, TPsnCode and TTrsCode, and keeps
 * one static instance of each in Cde.Gds, Cde.Psn and Cde.Trs, so the whole program shares a
 * single current record of every kind. There is no logic here: the fields are assigned and read
 * directly by the code that uses them, and nothing keeps them consistent with each other.
 * Throughout, a Gc prefix marks a decimal field, Gs a string field, and Gi or Go an int field.
 * Some groups of fields repeat the names and types of fields in the other records or in
 * Cht.TMipGods.
 */
using Microsoft.Maui.Controls;

namespace BraveTo;

/// <summary>
/// Static, so it cannot be instantiated, and all of its state lives in the three static fields at
/// the bottom.
/// </summary>
public static class Cde
{
    // 상품코드
    public struct TGdsCode // 상품코드 
    {
        /// <summary>
        /// Because TGdsCode is a struct, copying Cde.Gds into a local copies every field, and edits
        /// to that copy do not reach Cde.Gds unless it is assigned back; writing Cde.Gds.GcGcdKey =
        /// v changes the shared record in place. Keys and code numbers here are decimal, not int.
        /// </summary>
        public decimal GcGcdKey;
        public decimal GcGcdNo;
        public string GsGcdName;
        public string GsGcdKyg;
        public string GsGcdDanwi;
        public decimal GcGcdJung;
        public string GsGcdLabel;
        /// <summary>
        /// Barcodes come in four string pairs, each a code plus a Chk string: one unprefixed pair,
        /// then Box, Mbox and Bbox pairs.
        /// </summary>
        public string GsGcdBarcode;
        public string GsGcdBarcdChk;
        public string GsGcdBoxBarcode;
        public string GsGcdBoxBarcdChk;
        public string GsGcdMboxBarcode;
        public string GsGcdMboxBarcdChk;
        public string GsGcdBboxBarcode;
        public string GsGcdBboxBarcdChk;
        /// <summary>
        /// The Box, Mbox and Bbox split recurs across this record, in the Su counts here, the int
        /// Chk flags, and the BoxDanga, BoxMech and BoxSalega groups below.
        /// </summary>
        public decimal GcGcdBoxSu;
        public decimal GcGcdMboxSu;
        public decimal GcGcdBboxSu;
        public int GiGcdBoxChk;
        public int GiGcdMboxChk;
        public int GiGcdBboxChk;
        public string GsGcdCompNo;
        public string GsGcdPboxNo;
        public int GiGcdPboxSel;
        /// <summary>
        /// Meip and Danga come in three numbered pairs (no suffix, 2 and 3); Mech and SpMech follow
        /// the same three-way numbering.
        /// </summary>
        public decimal GcGcdMeip;
        public decimal GcGcdDanga;
        public decimal GcGcdMeip2;
        public decimal GcGcdDanga2;
        public decimal GcGcdMeip3;
        public decimal GcGcdDanga3;
        public decimal GcGcdBoxDanga;
        public decimal GcGcdMboxDanga;
        public decimal GcGcdBboxDanga;
        public int GiGcdSaleDgSel;
        public decimal GcGcdSaleDanga;
        public int GiGcdTax;
        public int GiGcdZtax;
        public decimal GcGcdYsirt;
        public decimal GcGcdMech;
        public decimal GcGcdMech2;
        public decimal GcGcdMech3;
        public decimal GcGcdBoxMech;
        public decimal GcGcdMboxMech;
        public decimal GcGcdBboxMech;
        public decimal GcGcdSpMech;
        public decimal GcGcdSpMech2;
        public decimal GcGcdSpMech3;
        public decimal GcGcdSome;
        public decimal GcGcdSome2;
        public int GiGcdMulryu;
        public decimal GcGcdAvJego;
        public decimal GcGcdAvBank;
        public decimal GcGcdAvMejang;
        public int GiGcdSel1;
        public int GiGcdSel2;
        public int GiGcdSel3;
        public int GiGcdPsel1;
        public int GiGcdPsel2;
        public int GiGcdPsel3;
        public int GiGcdPsel4;
        public int GiGcdCmsSu;
        public decimal GcGcdMeipKey;
        public decimal GcGcdJejoKey;
        public decimal GcGcdBmn1Key;
        public decimal GcGcdBmn2Key;
        public decimal GcGcdBmn3Key;
        public decimal GcGcdLocateKey;
        public decimal GcGcdManageKey;
        public decimal GcGcdBankKey;
        /// <summary>
        /// Every date and time in this record, such as StDate, EdDate, InDate, UpDate, WrtDate and
        /// WrtTime, is a string rather than a DateTime, so comparing or sorting them uses string
        /// comparison and depends on all writers using one fixed format.
        /// </summary>
        public string GsGcdStDate;
        public string GsGcdEdDate;
        public string GsGcdInDate;
        public string GsGcdUpDate;
        public int GiGcdSaleSel;
        public string GsGcdStDtSale;
        public string GsGcdEdDtSale;
        public int GiGcdSaleGbn1;
        public int GiGcdSaleGbn2;
        /// <summary>
        /// Three sale time windows share one layout: a start and an end time string followed by two
        /// int flags, numbered GbnN1 and GbnN2 for window N = 1, 2 and 3.
        /// </summary>
        public string GsGcdStTmSale1;
        public string GsGcdEdTmSale1;
        public int GiGcdSaleGbn11;
        public int GiGcdSaleGbn12;
        public string GsGcdStTmSale2;
        public string GsGcdEdTmSale2;
        public int GiGcdSaleGbn21;
        public int GiGcdSaleGbn22;
        public string GsGcdStTmSale3;
        public string GsGcdEdTmSale3;
        public int GiGcdSaleGbn31;
        public int GiGcdSaleGbn32;
        public decimal GcGcdSalega;
        public decimal GcGcdBoxSalega;
        public decimal GcGcdMboxSalega;
        public decimal GcGcdBboxSalega;
        public decimal GcGcdGongBng;
        public string GsGcdFirstIn;
        public string GsGcdFirstOut;
        public string GsGcdLastIn;
        public string GsGcdLastOut;
        public string GsGcdLastMichg;
        public string GsGcdLastMcchg;
        public string GsGcdWrtDate;
        public string GsGcdWrtTime;
        public string GsGcdBigo1;
        public string GsGcdBigo2;
        /// <summary>
        /// Ten int slots, GoGcdSss1 to GoGcdSss10, with no further structure; TPsnCode and TTrsCode
        /// carry the same ten-slot pattern.
        /// </summary>
        public int GoGcdSss1;
        public int GoGcdSss2;
        public int GoGcdSss3;
        public int GoGcdSss4;
        public int GoGcdSss5;
        public int GoGcdSss6;
        public int GoGcdSss7;
        public int GoGcdSss8;
        public int GoGcdSss9;
        public int GoGcdSss10;
        public string GsGabDegree;
        /// <summary>
        /// These three fields have the same names and types as GoTcdNo, GcTcdKey and GsTcdName in
        /// TTrsCode; nothing in this file copies them across, so they stay equal to Cde.Trs only if
        /// the code filling them does so.
        /// </summary>
        public int GoTcdNo;
        public decimal GcTcdKey;
        public string GsTcdName;

        /// <summary>
        /// These ten fields, from GcTpsMeip1 to GiTgoMcSelt, repeat in name and type the last ten
        /// fields of Cht.TMipGods and the matching Cht.Mig_ statics.
        /// </summary>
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

    // 담당자코드
    public struct TPsnCode // 담당자코드 
    {
        /// <summary>
        /// Same value semantics as TGdsCode: Cde.Psn = default (or new TPsnCode()) resets the
        /// record, leaving decimals and ints at 0 and strings at null rather than empty, so string
        /// fields read after a reset return null.
        /// </summary>
        public decimal GcPcdKey;
        public int GoPcdNo;
        public string GsPcdName;
        public string GsPcdHanja;
        /// <summary>
        /// Identifiers such as GsPcdJumin, GsPcdTele1 and GsPcdBankNo are strings, so leading zeros
        /// and separators are kept exactly as stored.
        /// </summary>
        public string GsPcdJumin;
        public string GsPcdJuminChk;
        public string GsPcdEmail;
        public string GsPcdBirthSel;
        public string GsPcdBirth;
        public string GsPcdWife;
        public string GsPcdWifeBirthSel;
        public string GsPcdWifeBirth;
        public string GsPcdMarryDate;
        public string GsPcdBuseo;
        public string GsPcdJickCheck;
        public string GsPcdPost;
        public string GsPcdJuso;
        public string GsPcdOrgJuso;
        public string GsPcdTele1;
        public string GsPcdTele2;
        public string GsPcdMbTele;
        public string GsPcdYcomp;
        public string GsPcdHakryuk;
        public string GsPcdJungong;
        public string GsPcdMyonho;
        public string GsPcdBlood;
        public string GsPcdLive;
        public int GiPcdFamily;
        public string GsPcdCarNumber;
        public int GiPcdSangcha;
        public string GsPcdBank;
        public string GsPcdBankNo;
        public string GsPcdBankPsn;
        public int GiPcdSel1;
        public int GiPcdSel2;
        public int GiPcdSel3;
        /// <summary>
        /// GcPcdGrubKey and the three Buru keys are decimal, matching the type of GcPcdKey and of
        /// the Key fields in the other records.
        /// </summary>
        public decimal GcPcdGrubKey;
        public decimal GcPcdBuru1Key;
        public decimal GcPcdBuru2Key;
        public decimal GcPcdBuru3Key;
        public string GsPcdStDate;
        public string GsPcdEdDate;
        public string GsPcdOutBigo;
        public string GsPcdInDate;
        public string GsPcdUpDate;
        public string GsPcdBigo1;
        public string GsPcdBigo2;
        public string GsPcdWrtDate;
        public string GsPcdWrtTime;
        public int GoPcdSss1;
        public int GoPcdSss2;
        public int GoPcdSss3;
        public int GoPcdSss4;
        public int GoPcdSss5;
        public int GoPcdSss6;
        public int GoPcdSss7;
        public int GoPcdSss8;
        public int GoPcdSss9;
        public int GoPcdSss10;
    };

    // 거래처코드
    public struct TTrsCode // 거래처코드 
    {
        /// <summary>
        /// As in TPsnCode, the record's key is decimal (GcTcdKey) while its number is int
        /// (GoTcdNo); Cht.TMipChit repeats both with GiTcdIO in the same types.
        /// </summary>
        public decimal GcTcdKey;
        public int GiTcdIO;
        public int GoTcdNo;
        public string GsTcdName;
        public string GsTcdPsn;
        public string GsTcdHanja;
        public string GsTcdJumin;
        public string GsTcdJuminChk;
        public string GsTcdDepyo;
        public string GsTcdHomePage;
        public string GsTcdEmail;
        public string GsTcdUpjong;
        public int GiTcdTax;
        public string GsTcdBirthSel;
        public string GsTcdBirth;
        public string GsTcdSaupNo;
        public string GsTcdSaupChk;
        public string GsTcdUpte;
        public string GsTcdJongmok;
        public string GsTcdPost;
        public string GsTcdJuso;
        public string GsTcdTele1;
        public string GsTcdTele2;
        public string GsTcdMbtele;
        public string GsTcdFax;
        public string GsTcdHpost;
        public string GsTcdHjuso;
        public string GsTcdHtele1;
        public string GsTcdHtele2;
        public string GsTcdDamdang;
        public string GsTcdDamTele;
        public string GsTcdCompNo;
        public string GsTcdJangbi;
        public int GiTcdDegree;
        public decimal GcTcdPanme;
        public decimal GcTcdBonusKey;
        public decimal GcTcdPrisKey;
        public decimal GcTcdKyoljeKey;
        public string GsTcdBank;
        public string GsTcdBankNo;
        public string GsTcdBankPsn;
        public string GsTcdKyolsel;
        public string GsTcdJangryo;
        /// <summary>
        /// GiTcdSugumDay and GiTcdSugumDcGbn are ints, but GcTcdSugumDc is decimal and can hold
        /// fractional values.
        /// </summary>
        public int GiTcdSugumDay;
        public int GiTcdSugumDcGbn;
        public decimal GcTcdSugumDc;
        public int GiTcdSel1;
        public int GiTcdSel2;
        public int GiTcdSel3;
        public decimal GcTcdPsnKey;
        public decimal GcTcdGrubKey;
        public decimal GcTcdJiyokKey;
        public decimal GcTcdUpjongKey;
        public decimal GcTcdBuru1Key;
        public decimal GcTcdBuru2Key;
        public decimal GcTcdBuru3Key;
        public string GsTcdStDate;
        public string GsTcdEdDate;
        public string GsTcdFirst;
        public string GsTcdLast;
        public string GsTcdInDate;
        public string GsTcdUpDate;
        public string GsTcdBigo1;
        public string GsTcdBigo2;
        public string GsTcdWrtDate;
        public string GsTcdWrtTime;
        public int GoTcdSss1;
        public int GoTcdSss2;
        public int GoTcdSss3;
        public int GoTcdSss4;
        public int GoTcdSss5;
        public int GoTcdSss6;
        public int GoTcdSss7;
        public int GoTcdSss8;
        public int GoTcdSss9;
        public int GoTcdSss10;

        /// <summary>
        /// These four fields repeat names and types from TPsnCode (GcPcdKey, GoPcdNo, GsPcdName,
        /// GsPcdMbTele); nothing in this file keeps them in step with Cde.Psn.
        /// </summary>
        public decimal GcPcdKey;
        public int GoPcdNo;
        public string GsPcdName;
        public string GsPcdMbTele;
    }

    /// <summary>
    /// Shared current records. As static struct fields they start with every field at its default
    /// (0 or null) and are changed in place by member assignment such as Cde.Gds.GsGcdName = s.
    /// </summary>
    public static TGdsCode Gds;
    public static TPsnCode Psn;
    public static TTrsCode Trs;
}
