/*
 * Holds the program's shared state as static fields and supplies helpers for dates, check digits,
 * identity-number checks, text masking, box and piece quantities, and SQL text. Login and company
 * values, per-form open flags and menu permission rows sit in fields that any screen can read or
 * set. gtFirstRunExecute resets the session part of that state. gtFirstRunExecute_Read reads
 * GsSqlGods and keys every environment setting by GsCmpID, so both must be filled before it runs.
 * Dates travel as 8-digit yyyyMMdd strings or yyyy-MM-dd text and are parsed back with 1-based
 * Str.gsMid positions. Some helpers report through fields instead of return values, notably
 * gsGdsSuToBoxEa and gtGetMenuFrmAuthority.
 */
using System;

namespace BraveTo
{
    /// <summary>
    /// Static class, so each field is one process-wide value shared by every screen that uses it.
    /// </summary>
    public static class Com
    {
        public const int GiChtMaxRows = 210;

        public const int GiDebug = 0;
        public static int GiLogOn;

        public static int GiFirstRun = 0;

        //==============================================================================
        // Phone 전화번호
        //==============================================================================
        public static string GsMyPhoneNumber = "";

        //==============================================================================
        // Http
        //==============================================================================
        public static string GsHttpGetResult = "";
        public static string GsHttpErrMessage = "";

        public static string GsErrMessage = "";
        //==============================================================================
        // Width Height My phone
        //==============================================================================
        public static int GiWidth = 0;
        public static int GiHeight = 0;
        public static double GdbWx = 0;
        public static double GdbHx = 0;
        public static float GfDensity = 0;

        //==============================================================================
        // Date Time
        //==============================================================================
        public static int GiYear;
        public static int GiMon;
        public static int GiDay;
        public static int GiNowYear;
        public static int GiNowMon;
        public static int GiNowDay;

        /// <summary>
        /// Written by gtGetNowDate as yyyy-MM-dd. gtGetNowDate_Fm parses it back into GiYear, GiMon
        /// and GiDay from positions 1, 6 and 9, so any value placed here by hand must keep that
        /// layout.
        /// </summary>
        public static string GsDateFm = "";

        public static int GiHour;
        public static int GiMin;
        public static int GiSec;
        /// <summary>
        /// Same scheme for time: HH:mm:ss, split at positions 1, 4 and 7 into GiHour, GiMin and
        /// GiSec.
        /// </summary>
        public static string GsTimeFm = "";

        //==============================================================================
        // goods trs psn
        //==============================================================================
        public static int GoPsnNo;
        /// <summary>
        /// The person number, key and name are cleared together by gtFirstRunExecute, as is the trs
        /// group below.
        /// </summary>
        public static decimal GcPsnKey;
        public static string GsPsnName = "";

        public static int GoTrsNo;
        public static decimal GcTrsKey;
        public static string GsTrsName = "";

        //==============================================================================
        // Login
        //==============================================================================
        public static string GsLogID = "";
        public static string GsLogPass = "";
        public static string GsLogName = "";
        public static string GsLogHp = "";
        public static int GiLogPay = 0;
        public static int GiLogPweb = 0;

        public static string GsCmpNo = "";
        public static string GsCmpHp = "";
        public static int GiCmpSel = 0;
        public static int GiCmpCon = 0;

        /// <summary>
        /// GsCmpID is the first argument of every Reg environment read and write in this class, so
        /// settings are stored per company and can only be loaded correctly after it is set.
        /// </summary>
        public static string GsCmpID = "";
        public static string GsCmpPass = "";
        public static string GsCmpDB = "";

        public static string GsSqlServer = "";
        public static string GsSqlDB = "";
        public static string GsSqlID = "";
        public static string GsSqlPass = "";
        public static string GsSqlPort = "";
        /// <summary>
        /// Read through Str.giValue in gtFirstRunExecute_Read, where any nonzero value forces
        /// GiWelderixGdsDangaNot to 1 whatever the registry holds.
        /// </summary>
        public static string GsSqlGods = "";
        public static string GsSqlPay = "";
        public static string GsSqlPweb = "";

        public static string GsUserID = "";
        /// <summary>
        /// The user key is held both as a decimal here and as text in GsUserKey; gtFirstRunExecute
        /// clears both.
        /// </summary>
        public static decimal GcUserKey = 0;
        public static string GsUserKey = "";
        public static string GsUserName = "";
        public static string GsUserHp = "";

        public static int GiJmnChitWrite = 0;

        public static string GsComName = "";
        public static string GsComPrtName = "";
        public static string GsComPsn = "";
        public static string GsComSaupNo = "";
        public static string GsComUpte = "";
        public static string GsComJongmok = "";
        public static string GsComPost = "";
        public static string GsComJuso = "";
        public static string GsComTele = "";
        public static string GsComHp = "";
        public static string GsComFax = "";
        public static string GsComEmail = "";
        public static string GsComBank = "";
        public static string GsComBankNo = "";
        public static string GsComBankPsn = "";

        //==============================================================================
        // Date Found
        //==============================================================================
        public static int GiWelderixMultiTable = 0;
        /// <summary>
        /// Normalized to 0 or 1 by gtFirstRunExecute_Read. The other GiWelderix fields in this
        /// group take whatever integer the environment store returns, with no normalization.
        /// </summary>
        public static int GiWelderixGdsDangaNot = 0;
        public static int GiWelderixTrsViewNot = 0;
        public static int GiWelderixTrsPriceMon = 0;
        public static int GiWelderixDispSizeSel = 0;
        public static int GiWelderixTrsSeek = 0;
        public static int GiWelderixGdsSeek = 0;
        public static int GiWelderixGdsComp = 0;
        public static int GiWelderixPsnTrss = 0;
        public static int GiWelderixJmnGods = 0;
        public static int GiWelderixCarJego = 0;
        public static int GiWelderixGdsPNot = 0;
        public static int GiWelderixGdsLtDate = 0;
        public static int GiWelderixGdsBar14 = 0;
        public static int GiWelderixGdsPc = 0;
        public static int GiWelderixChtPrint = 0;

        public static int GiGalaxyPlayer = 0;
        public static int GiTrsPriceSet = 0;
        public static int GiGdsPriceSet = 0;

        //==============================================================================
        // Printer
        //==============================================================================
        public static string GsBtPrtName = "";
        /// <summary>
        /// Loaded together with GsBtPrtName from the company environment in gtFirstRunExecute_Read;
        /// no method in this class writes either of them back.
        /// </summary>
        public static string GsBtPrtMacAddr = "";

        //==============================================================================
        // Connect
        //==============================================================================
        public static string GsConnect = "";

        //==============================================================================
        // 접근권한
        //==============================================================================
        public static string GsMenuFrmID = "";
        /// <summary>
        /// Together with GsMenuFrmID, these hold the one permission row copied out by
        /// gtGetMenuFrmAuthority. They are blanked before each lookup, so an unmatched menu ID
        /// leaves all of them empty.
        /// </summary>
        public static string GsMenuFrmAll = "";
        public static string GsMenuFrmView = "";
        public static string GsMenuFrmViewPrt = "";
        public static string GsMenuFrmKyolje = "";
        public static string GsMenuFrmPrtNot = "";

        /// <summary>
        /// Parallel arrays of 101 slots, where slot i of each array describes the same menu. The
        /// reset and lookup loops use indices 1 to 100 only, so slot 0 is never written or read in
        /// this class.
        /// </summary>
        public static string[] GsMenuID = new string[101];
        public static string[] GsMenuAll = new string[101];
        public static string[] GsMenuView = new string[101];
        public static string[] GsMenuViewPrt = new string[101];
        public static string[] GsMenuKyolje = new string[101];
        public static string[] GsMenuPrtNot = new string[101];

        //==============================================================================
        // FrmDspMessage
        //==============================================================================
        public static string GsFrmDspMessage = "";
        /// <summary>
        /// Cleared by gtFirstRunExecute but not by gtFormClearFlg, so clearing the form flags
        /// leaves the login state in place.
        /// </summary>
        public static int GiFrmLogOn = 0;
        public static int GiFrmMenuSelt = 0;
        public static int GoFrmMainPsnNo;
        public static decimal GcFrmMainPsnKey;
        public static int GoFrmMainTrsNo;
        public static decimal GcFrmMainTrsKey;

        public static int GiFrmJumunBalju = 0;
        public static int GiFrmDspMessage = 0;
        public static int GiFrmDspListBox = 0;
        public static string GsFrmDspListBox = "";
        public static int GiFrmChtView = 0;

        public static string GsFrmChtView_Date = "";
        public static string GsFrmChtView_IO = "";
        public static string GsFrmChtView_Chit = "";

        public static int GiFrmMainSets = 0;

        public static int GiFrmDateChg = 0;
        public static int GiFrmDateEdit = 0;

        public static int GiFrmBarScan = 0;
        public static int GiFrmWelderixKeyboard = 0;

        public static int GiFrmGdsList = 0;
        public static int GiFrmTrsList = 0;

        public static int GiFrmJmnChit = 0;
        public static int GiFrmJmnEdit = 0;
        public static int GiFrmJmnList = 0;
        public static int GiFrmJmnGlst = 0;

        public static int GiFrmMchMisu = 0;
        public static int GiFrmMchWnjg = 0;
        public static int GiFrmMchList = 0;
        public static int GiFrmMchGlst = 0;

        public static int GiFrmGdsSeek = 0;
        public static int GiFrmGdsHelp = 0;
        public static int GiFrmGdsPrice = 0;

        public static int GiFrmPsnHelp = 0;
        public static int GiFrmTrsHelp = 0;

        public static int GiFrmGdsSelt = 0;
        public static int GiFrmTrsSelt = 0;
        
        public static int GiFrmPrinter = 0;
        public static int GiFrmPrtSets = 0;

        public static int GiFrmMipList = 0;
        public static int GiFrmMipGlst = 0;

        public static int GiFrmMipMiji = 0;
        public static int GiFrmMipWnjg = 0;

        public static int GiFrmPanTime = 0;
        public static int GiFrmPanBumn = 0;
        public static int GiFrmPanIlbo = 0;
        public static int GiFrmMipIlbo = 0;
        public static int GiFrmMchIlbo = 0;
        public static int GiFrmPsnMech = 0;

        public static int GiFrmScanBarcode = 0;
        /// <summary>
        /// Cleared by gtFormClearFlg together with GiFrmScanBarcode and GsScanBarcode.
        /// </summary>
        public static string GsScanBarcodeCall = "";
        public static string GsScanBarcode = "";

        /// <summary>
        /// The _Run, date, IO, chit and TrsNo fields from here down are reset by neither
        /// gtFormClearFlg nor gtFirstRunExecute, so they keep their values across either reset.
        /// </summary>
        public static int GiFrmJmnChit_Run = 0;
        public static string GsFrmJmnChit_Date = "";
        public static string GsFrmJmnChit_IO = "";
        public static string GsFrmJmnChit_Chit = "";

        public static int GiFrmMipWnjg_Run = 0;
        public static int GiFrmMipWnjg_StYear = 0;
        public static int GiFrmMipWnjg_StMon = 0;
        public static int GiFrmMipWnjg_StDay = 0;
        public static int GiFrmMipWnjg_EdYear = 0;
        public static int GiFrmMipWnjg_EdMon = 0;
        public static int GiFrmMipWnjg_EdDay = 0;
        public static string GsFrmMipWnjg_TrsNo = "";
        
        public static int GiFrmMchWnjg_Run = 0;
        public static int GiFrmMchWnjg_StYear = 0;
        public static int GiFrmMchWnjg_StMon = 0;
        public static int GiFrmMchWnjg_StDay = 0;
        public static int GiFrmMchWnjg_EdYear = 0;
        public static int GiFrmMchWnjg_EdMon = 0;
        public static int GiFrmMchWnjg_EdDay = 0;
        public static string GsFrmMchWnjg_TrsNo = "";

        //---------------------------------------------------------------------------
        public static void gtFirstRunExecute()
        {
            // Returns the session to a logged-out state: form flags via gtFormClearFlg, user and
            // company details, the menu permission tables, and the selected person and trs.
            // GsCmpID, the GsSql fields and the loaded GiWelderix settings are left as they are.
            GiFrmLogOn = 0;

            gtFormClearFlg();

            GsUserID = "";
            GcUserKey = 0;
            GsUserKey = "";
            GsUserName = "";
            GsUserHp = "";

            GsComName = "";
            GsComPrtName = "";
            GsComPsn = "";
            GsComSaupNo = "";
            GsComUpte = "";
            GsComJongmok = "";
            GsComPost = "";
            GsComJuso = "";
            GsComTele = "";
            GsComHp = "";
            GsComFax = "";
            GsComEmail = "";
            GsComBank = "";
            GsComBankNo = "";
            GsComBankPsn = "";

            GsMenuFrmID = "";
            GsMenuFrmAll = "";
            GsMenuFrmView = "";
            GsMenuFrmViewPrt = "";
            GsMenuFrmKyolje = "";
            GsMenuFrmPrtNot = "";
            // Starts at 1 to match the range gtGetMenuFrmAuthority scans. After this loop every
            // used slot holds "", so a later lookup for an empty ID matches slot 1.
            for (int i = 1; i <= 100; i++)
            {
                GsMenuID[i] = "";
                GsMenuAll[i] = "";
                GsMenuView[i] = "";
                GsMenuViewPrt[i] = "";
                GsMenuKyolje[i] = "";
                GsMenuPrtNot[i] = "";
            }

            GoPsnNo = 0;
            GcPsnKey = 0;
            GsPsnName = "";

            GoTrsNo = 0;
            GcTrsKey = 0;
            GsTrsName = "";

            GiGalaxyPlayer = 0;
        }

        //---------------------------------------------------------------------------
        public static void gtFormClearFlg()
        {
            // Zeroes the open flag of each form, the selection strings and each paired call name
            // and flag in Sel, so no form still appears open or holds a pending caller.
            GiFrmDspMessage = 0;
            GiFrmDspListBox = 0;
            GiFrmChtView = 0;
            GiFrmMainSets = 0;
            GiFrmDateChg = 0;
            GiFrmDateEdit = 0;
            GiFrmBarScan = 0;
            GiFrmWelderixKeyboard = 0;

            GiFrmGdsList = 0;
            GiFrmTrsList = 0;

            GiFrmJmnChit = 0;
            GiFrmJmnEdit = 0;
            GiFrmJmnList = 0;
            GiFrmJmnGlst = 0;

            GiFrmMchMisu = 0;
            GiFrmMchWnjg = 0;
            GiFrmMchList = 0;
            GiFrmMchGlst = 0;

            GiFrmGdsSeek = 0;
            GiFrmGdsHelp = 0;
            GiFrmGdsPrice = 0;
            GiFrmPsnHelp = 0;
            GiFrmTrsHelp = 0;
            GiFrmGdsSelt = 0;
            // Selection text is emptied together with its flag, so a form opened later starts with
            // no selection carried over.
            Sel.GsGdsSeltString = "";
            GiFrmTrsSelt = 0;
            Sel.GsTrsSeltString = "";

            GiFrmPrinter = 0;
            GiFrmPrtSets = 0;

            GiFrmMipList = 0;
            GiFrmMipGlst = 0;

            GiFrmMipMiji = 0;
            GiFrmMipWnjg = 0;

            GiFrmPanTime = 0;
            GiFrmPanBumn = 0;
            GiFrmPanIlbo = 0;
            GiFrmMipIlbo = 0;
            GiFrmMchIlbo = 0;
            GiFrmPsnMech = 0;
            GiFrmDateChg = 0;
            GiFrmDateEdit = 0;

            // Each Sel call string and its flag are reset as a pair.
            Sel.GsDateChgCall = "";
            Sel.GiDateChgFlg = 0;

            Sel.GsDateEditCall = "";
            Sel.GiDateEditFlg = 0;

            Sel.GsGdsHelpCall = "";
            Sel.GiGdsHelpFlg = 0;

            Sel.GsGdsPriceCall = "";
            Sel.GiGdsPriceFlg = 0;

            Sel.GsPsnHelpCall = "";
            Sel.GiPsnHelpFlg = 0;

            Sel.GsTrsHelpCall = "";
            Sel.GiTrsHelpFlg = 0;

            Sel.GsJmnEditCall = "";
            Sel.GiJmnEditFlg = 0;

            // Barcode scan state is cleared last: the flag, the caller name and any scanned value.
            GiFrmScanBarcode = 0;
            GsScanBarcodeCall = "";
            GsScanBarcode = "";
        }

        //---------------------------------------------------------------------------
        public static void gtFirstRunExecute_Read()
        {
            // The GsSqlGods check must come after GiWelderixGdsDangaNot is normalized to 0/1. The
            // TrsViewNot override must come last, because it depends on the final DangaNot value.
            GiWelderixMultiTable = Reg.goGetRegistry("WelderixMultiTable", 0);
            // The registry default here is 1, so a missing entry counts as on. The next line
            // collapses any nonzero stored value to 1, for example a stored 7 becomes 1.
            GiWelderixGdsDangaNot = Reg.goGetRegistry("WelderixAndroidGdsDangaNot", 1);
            if (GiWelderixGdsDangaNot != 0) GiWelderixGdsDangaNot = 1;
            // This overrides the registry choice. If Str.giValue of GsSqlGods gives 0, the
            // registry value stands; any other value forces 1.
            if (Str.giValue(GsSqlGods) != 0) GiWelderixGdsDangaNot = 1;
            // Same default of 1 and the same collapse to 1 as the setting above.
            GiWelderixTrsViewNot = Reg.goGetRegistry("WelderixAndroidTrsViewNot", 1);
            if (GiWelderixTrsViewNot != 0) GiWelderixTrsViewNot = 1;
            // Trace: a stored TrsViewNot of 1 with a final DangaNot of 0 gives a TrsViewNot of 0.
            // A DangaNot of 1 leaves TrsViewNot as read.
            if (GiWelderixGdsDangaNot == 0) GiWelderixTrsViewNot = 0;

            // The form settings and printer settings read below are keyed by GsCmpID, so it must
            // name the current company before this method runs.
            gtReadEnvironment_Form();

            // The printer choice goes into Sel rather than into this class, next to the print
            // settings that gtReadEnvironment_Prt loads.
            Sel.GiPrinterSelect = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_Printer");

            gtReadEnvironment_Prt();

            GsBtPrtName = Reg.gsGetEnvironment(GsCmpID, "WelderixAndroid_X_BtPrtName");
            GsBtPrtMacAddr = Reg.gsGetEnvironment(GsCmpID, "WelderixAndroid_X_BtPrtMacAddr");

            // Read only here; gtWriteEnvironment_Form does not save these two price settings.
            GiTrsPriceSet = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_TrsPriceSet");
            GiGdsPriceSet = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_GdsPriceSet");
        }

        //---------------------------------------------------------------------------
        public static void gtReadEnvironment_Form()
        {
            // Loads the per-company form settings. The key strings must match
            // gtWriteEnvironment_Form exactly, the _X suffix on the GdsPc key included, or saved
            // values are not read back.
            GiWelderixTrsPriceMon = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_TpsMon");
            GiWelderixDispSizeSel = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_DspSize");
            GiWelderixTrsSeek = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_TrsSeek");
            GiWelderixGdsSeek = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_GdsSeek");
            GiWelderixGdsComp = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_GdsComp");
            GiWelderixPsnTrss = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_PsnTrss");
            GiWelderixJmnGods = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_JmnGods");
            GiWelderixCarJego = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_CarJego");
            GiWelderixGdsPNot = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_GdsPNot");
            GiWelderixGdsLtDate = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_GdsLtDate");
            GiWelderixGdsBar14 = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_GdsBar14");
            GiWelderixGdsPc = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_GdsPc_X");
        }

        //---------------------------------------------------------------------------
        public static void gtWriteEnvironment_Form()
        {
            // Mirror of gtReadEnvironment_Form: the same twelve keys and fields in the same order.
            // Changing a key in one method and not the other breaks the save-and-load round trip.
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_TpsMon", GiWelderixTrsPriceMon);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_DspSize", GiWelderixDispSizeSel);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_TrsSeek", GiWelderixTrsSeek);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_GdsSeek", GiWelderixGdsSeek);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_GdsComp", GiWelderixGdsComp);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_PsnTrss", GiWelderixPsnTrss);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_JmnGods", GiWelderixJmnGods);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_CarJego", GiWelderixCarJego);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_GdsPNot", GiWelderixGdsPNot);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_GdsLtDate", GiWelderixGdsLtDate);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_GdsBar14", GiWelderixGdsBar14);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_GdsPc_X", GiWelderixGdsPc);
        }

        //---------------------------------------------------------------------------
        public static void gtReadEnvironment_Prt()
        {
            // Only A01 to A09 and B01 to B03 come from storage. The remaining A and B slots are
            // forced to 0 on every load, so any value set in them is lost when this runs again.
            Sel.GiPrtSetsA01 = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_PrtA01");
            Sel.GiPrtSetsA02 = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_PrtA02");
            Sel.GiPrtSetsA03 = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_PrtA03");
            Sel.GiPrtSetsA04 = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_PrtA04");
            Sel.GiPrtSetsA05 = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_PrtA05");
            Sel.GiPrtSetsA06 = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_PrtA06");
            Sel.GiPrtSetsA07 = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_PrtA07");
            Sel.GiPrtSetsA08 = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_PrtA08");
            Sel.GiPrtSetsA09 = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_PrtA09");
            // Zeroed rather than read; gtWriteEnvironment_Prt does not save these slots either.
            Sel.GiPrtSetsA10 = 0;
            Sel.GiPrtSetsA11 = 0;
            Sel.GiPrtSetsA12 = 0;
            Sel.GiPrtSetsA13 = 0;
            Sel.GiPrtSetsA14 = 0;
            Sel.GiPrtSetsA15 = 0;
            Sel.GiPrtSetsA16 = 0;
            Sel.GiPrtSetsA17 = 0;

            Sel.GiPrtSetsB01 = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_PrtB01");
            Sel.GiPrtSetsB02 = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_PrtB02");
            Sel.GiPrtSetsB03 = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_PrtB03");
            Sel.GiPrtSetsB04 = 0;
            Sel.GiPrtSetsB05 = 0;
            Sel.GiPrtSetsB06 = 0;
            Sel.GiPrtSetsB07 = 0;
            Sel.GiPrtSetsB08 = 0;
            Sel.GiPrtSetsB09 = 0;
            Sel.GiPrtSetsB10 = 0;
            Sel.GiPrtSetsB11 = 0;
            Sel.GiPrtSetsB12 = 0;
            Sel.GiPrtSetsB13 = 0;
            Sel.GiPrtSetsB14 = 0;
            Sel.GiPrtSetsB15 = 0;
            Sel.GiPrtSetsB16 = 0;
            Sel.GiPrtSetsB17 = 0;
        }

        //---------------------------------------------------------------------------
        public static void gtWriteEnvironment_Prt()
        {
            // Saves exactly the twelve slots that gtReadEnvironment_Prt reads, A01 to A09 and B01
            // to B03; the zeroed slots are not stored.
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_PrtA01", Sel.GiPrtSetsA01);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_PrtA02", Sel.GiPrtSetsA02);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_PrtA03", Sel.GiPrtSetsA03);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_PrtA04", Sel.GiPrtSetsA04);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_PrtA05", Sel.GiPrtSetsA05);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_PrtA06", Sel.GiPrtSetsA06);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_PrtA07", Sel.GiPrtSetsA07);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_PrtA08", Sel.GiPrtSetsA08);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_PrtA09", Sel.GiPrtSetsA09);

            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_PrtB01", Sel.GiPrtSetsB01);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_PrtB02", Sel.GiPrtSetsB02);
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_PrtB03", Sel.GiPrtSetsB03);
        }

        //---------------------------------------------------------------------------
        public static void gtReadEnvironment_Cpt()
        {
            // Kept as its own read and write pair, so gtReadEnvironment_Form and
            // gtWriteEnvironment_Form do not touch this value.
            GiWelderixChtPrint = Reg.goGetEnvironment(GsCmpID, "WelderixAndroid_ChtPrint");
        }

        //---------------------------------------------------------------------------
        public static void gtWriteEnvironment_Cpt()
        {
            Reg.goUpdateEnvironment(GsCmpID, "WelderixAndroid_ChtPrint", GiWelderixChtPrint);
        }

        //---------------------------------------------------------------------------
        public static string gsYyMm(int iYear, int iMon)
        {
            // Returns "" unless GiWelderixMultiTable is exactly 1, so a caller that appends the
            // result gets nothing added when the setting is off. That field is read with default 0
            // and not normalized, so a stored 2 also gives "".
            string r = "";
            if (GiWelderixMultiTable == 1)
            {
                // When enabled, the result is Val.gsNos02i of the year followed by Val.gsNos02i of
                // the month.
                r = Val.gsNos02i(iYear, 0) + Val.gsNos02i(iMon, 0);
            }

            return r;
        }

        //---------------------------------------------------------------------------
        public static void gtGetNowDate()
        {
            // Formats today's date and reads the parts back out of that string, so GsDateFm and
            // GiYear, GiMon and GiDay agree after this call. The gsMid positions are 1-based:
            // "2024-03-05" gives 2024, 3 and 5.
            GsDateFm = DateTime.Today.ToString("yyyy-MM-dd");
            GiYear = Str.giValue(Str.gsMid(GsDateFm, 1, 4));
            GiMon = Str.giValue(Str.gsMid(GsDateFm, 6, 2));
            GiDay = Str.giValue(Str.gsMid(GsDateFm, 9, 2));
        }

        //---------------------------------------------------------------------------
        public static void gtGetNowDate_Fm()
        {
            // Does not read the clock. It reparses whatever GsDateFm holds, so set GsDateFm first
            // in the yyyy-MM-dd layout.
            GiYear = Str.giValue(Str.gsMid(GsDateFm, 1, 4));
            GiMon = Str.giValue(Str.gsMid(GsDateFm, 6, 2));
            GiDay = Str.giValue(Str.gsMid(GsDateFm, 9, 2));
        }

        //---------------------------------------------------------------------------
        public static void gtGetNowTime()
        {
            // Same pattern as gtGetNowDate but from DateTime.Now with a 24-hour HH, so "14:07:09"
            // yields 14, 7 and 9.
            GsTimeFm = DateTime.Now.ToString("HH:mm:ss");
            GiHour = Str.giValue(Str.gsMid(GsTimeFm, 1, 2));
            GiMin = Str.giValue(Str.gsMid(GsTimeFm, 4, 2));
            GiSec = Str.giValue(Str.gsMid(GsTimeFm, 7, 2));
        }

        //---------------------------------------------------------------------------
        public static void gtGetNowTime_Fm()
        {
            // Reparses GsTimeFm without reading the clock, so set GsTimeFm first in the HH:mm:ss
            // layout.
            GiHour = Str.giValue(Str.gsMid(GsTimeFm, 1, 2));
            GiMin = Str.giValue(Str.gsMid(GsTimeFm, 4, 2));
            GiSec = Str.giValue(Str.gsMid(GsTimeFm, 7, 2));
        }

        //---------------------------------------------------------------------------
        public static string gsGetNowDate8()
        {
            // Uses DateTime.Today, so only the date matters: 8 digits with no separators, for
            // example "20240305".
            return DateTime.Today.ToString("yyyyMMdd");
        }

        //---------------------------------------------------------------------------
        public static string gsGetNowDate8_Fm()
        {
            // Despite the 8 in its name, this returns 10 characters with dashes, the same layout
            // gtGetNowDate stores in GsDateFm.
            return DateTime.Today.ToString("yyyy-MM-dd");
        }

        //---------------------------------------------------------------------------
        public static string gsGetNowTime6()
        {
            // Six digits with hours in 24-hour form, for example "140709".
            return DateTime.Now.ToString("HHmmss");
        }

        //---------------------------------------------------------------------------
        public static string gsGetNowTime6_Fm()
        {
            return DateTime.Now.ToString("HH:mm:ss");
        }

        //---------------------------------------------------------------------------
        public static string gsDate8To_Fm(string sDate)
        {
            // Inserts dashes into an 8-digit date by slicing at 1-based positions 1, 5 and 7, so
            // "20240305" becomes "2024-03-05". The input is not checked.
            return Str.gsMid(sDate, 1, 4) + "-" + Str.gsMid(sDate, 5, 2) + "-" + Str.gsMid(sDate, 7, 2);
        }

        //---------------------------------------------------------------------------
        public static string gsTime6To_Fm(string sTime)
        {
            // Slices at positions 1, 3 and 5 and joins the parts with colons, so "140709" becomes
            // "14:07:09".
            return Str.gsMid(sTime, 1, 2) + ":" + Str.gsMid(sTime, 3, 2) + ":" + Str.gsMid(sTime, 5, 2);
        }

        //---------------------------------------------------------------------------
        public static string gsGetDate(int iYear, int iMon, int iDay)
        {
            // Builds the 8-digit yyyyMMdd form from numeric parts with Val.gsNos04i and
            // Val.gsNos02i. gsDateAdd returns its result through this method.
            return Val.gsNos04i(iYear, 0) + Val.gsNos02i(iMon, 0) + Val.gsNos02i(iDay, 0);
        }

        //---------------------------------------------------------------------------
        public static string gsGetDate_Fm(int iYear, int iMon, int iDay)
        {
            // Same parts joined with dashes, which is the layout gtGetNowDate_Fm can parse.
            return Val.gsNos04i(iYear, 0) + "-" + Val.gsNos02i(iMon, 0) + "-" + Val.gsNos02i(iDay, 0);
        }

        //---------------------------------------------------------------------------
        public static string gsGetTime(int iHour, int iMin, int iSec)
        {
            // Time counterpart of gsGetDate: hour, minute and second joined with no separator.
            return Val.gsNos02i(iHour, 0) + Val.gsNos02i(iMin, 0) + Val.gsNos02i(iSec, 0);
        }

        //---------------------------------------------------------------------------
        public static string gsGetTime_Fm(int iHour, int iMin, int iSec)
        {
            // Time parts joined with colons, the layout gtGetNowTime_Fm parses.
            return Val.gsNos02i(iHour, 0) + ":" + Val.gsNos02i(iMin, 0) + ":" + Val.gsNos02i(iSec, 0);
        }

        //---------------------------------------------------------------------------
        public static DateTime gdtEncodeDate(string sDate)
        {
            // Convert.ToDateTime parses using the current culture. Text it cannot parse throws
            // FormatException, and a null string gives DateTime.MinValue.
            return Convert.ToDateTime(sDate);
        }

        //---------------------------------------------------------------------------
        public static string gsGetDateToDate8(DateTime DT)
        {
            // Opposite direction to gdtEncodeDate for the 8-digit form, using the same format
            // string as gsGetNowDate8.
            return DT.ToString("yyyyMMdd");
        }

        //---------------------------------------------------------------------------
        public static string gsGetDateToDate8_Fm(DateTime DT)
        {
            return DT.ToString("yyyy-MM-dd");
        }

        //---------------------------------------------------------------------------
        public static string gsGetDateToTime6(DateTime DT)
        {
            return DT.ToString("HHmmss");
        }

        //---------------------------------------------------------------------------
        public static string gsGetDateToTime6_Fm(DateTime DT)
        {
            return DT.ToString("HH:mm:ss");
        }

        //---------------------------------------------------------------------------
        public static int giGetLastDay(int iYear, int iMon)
        {
            // Returns 0 for a month outside 1 to 12. For February the two leap-year lines at the
            // end decide the result and override the 28 set earlier.
            int r = 0;
            if (iMon == 01) r = 31;
            if (iMon == 02) r = 28;
            if (iMon == 03) r = 31;
            if (iMon == 04) r = 30;
            if (iMon == 05) r = 31;
            if (iMon == 06) r = 30;
            if (iMon == 07) r = 31;
            if (iMon == 08) r = 31;
            if (iMon == 09) r = 30;
            if (iMon == 10) r = 31;
            if (iMon == 11) r = 30;
            if (iMon == 12) r = 31;
            // Leap rule: divisible by 4, except centuries not divisible by 400. So 2000 gives 29,
            // 1900 gives 28, 2024 gives 29 and 2023 gives 28.
            if (iMon == 02 && (iYear % 4 != 0 || ((iYear % 100 == 0) && (iYear % 400 != 0)))) r = 28;
            if (iMon == 02 && !(iYear % 4 != 0 || ((iYear % 100 == 0) && (iYear % 400 != 0)))) r = 29;
            return r;
        }

        //---------------------------------------------------------------------------
        public static string gsYoil(int iYear, int iMon, int iDay)
        {
            string r = "";
            // Returns "" if any part is zero. Nonzero parts that make no valid date, such as month
            // 13 or 30 February, make the DateTime constructor throw ArgumentOutOfRangeException.
            if (iYear != 0 && iMon != 0 && iDay != 0)
            {
                DateTime dt = new DateTime(iYear, iMon, iDay, 0, 0, 0);
                // Returns a one-character Korean day name. The seven tests cover every DayOfWeek
                // value, so a valid date always gets one.
                if (dt.DayOfWeek == DayOfWeek.Sunday) r = "일";
                if (dt.DayOfWeek == DayOfWeek.Monday) r = "월";
                if (dt.DayOfWeek == DayOfWeek.Tuesday) r = "화";
                if (dt.DayOfWeek == DayOfWeek.Wednesday) r = "수";
                if (dt.DayOfWeek == DayOfWeek.Thursday) r = "목";
                if (dt.DayOfWeek == DayOfWeek.Friday) r = "금";
                if (dt.DayOfWeek == DayOfWeek.Saturday) r = "토";
            }
            return r;
        }

        //---------------------------------------------------------------------------
        public static int giStDateEdDateDay(string StDate, string EdDate)
        {
            int iDiff, iStDate, iEdDate;
            int iStYear = Str.giValue(Str.gsMid(StDate, 1, 4));
            int iStMon  = Str.giValue(Str.gsMid(StDate, 5, 2));
            int iStDay  = Str.giValue(Str.gsMid(StDate, 7, 2));
            int iEdYear = Str.giValue(Str.gsMid(EdDate, 1, 4));
            int iEdMon  = Str.giValue(Str.gsMid(EdDate, 5, 2));
            int iEdDay  = Str.giValue(Str.gsMid(EdDate, 7, 2));

            // Both dates go through giDateToDays, so the result is the end date minus the start
            // date in days, negative when EdDate is earlier. For example, "20240228" to "20240301"
            // is 2, because 2024 counts 29 February (day counts 59 and 61).
            iStDate = giDateToDays(StDate);
            iEdDate = giDateToDays(EdDate);
            iDiff   = iEdDate - iStDate;
            return iDiff;
        }

        //---------------------------------------------------------------------------
        public static string gsDateAdd(string sDate, int iCnt)
        {
            // Parts are read from positions 1, 5 and 7 of a yyyyMMdd string. If any part comes out
            // 0, the date is rebuilt but not moved.
            int iYear = Str.giValue(Str.gsMid(sDate, 1, 4));
            int iMon  = Str.giValue(Str.gsMid(sDate, 5, 2));
            int iDay  = Str.giValue(Str.gsMid(sDate, 7, 2));

            if (iYear != 0 && iMon != 0 && iDay != 0)
            {
                // Steps forward one day at a time. Past giGetLastDay it rolls to day 1 of the next
                // month, and after December to January of the next year. So "20240228" plus 2
                // passes 29 February and gives "20240301". The run time grows with iCnt.
                if (iCnt > 0)
                {
                    for (int i = 1; i <= iCnt; i++)
                    {
                        iDay++;
                        if (iDay > giGetLastDay(iYear, iMon)) { iDay = 1; iMon++; if (iMon > 12) { iMon = 1; iYear++; } }
                    }
                }

                if (iCnt < 0)
                {
                    // Steps backward. When the day reaches 0, the month goes back first, wrapping
                    // to December of the previous year, and the day becomes that month's last day.
                    // So "20240301" minus 1 gives "20240229", and "20240101" minus 1 gives
                    // "20231231". An iCnt of 0 changes nothing.
                    for (int i = 1; i <= Val.giAbs(iCnt); i++)
                    {
                        iDay--;
                        if (iDay == 0) { iMon--; if (iMon == 0) { iMon = 12; iYear--; } iDay = giGetLastDay(iYear, iMon); }
                    }
                }
            }
            return gsGetDate(iYear, iMon, iDay);
        }

        //---------------------------------------------------------------------------
        public static int giDateToDays(string sDate)
        {
            int r;
            int y, m, d;
            y = Str.giValue(Str.gsMid(sDate, 1, 4));
            m = Str.giValue(Str.gsMid(sDate, 5, 2));
            d = Str.giValue(Str.gsMid(sDate, 7, 2));
            // Counts days from a fixed origin: 365 for each full year before y, plus leap days in
            // those years computed through Val.giDiv, plus the full months before m, plus d. In
            // this class it is called only by giStDateEdDateDay, which subtracts two results.
            r = (y - 1) * 365;
            r += Val.giDiv(y - 1, 4);
            r -= Val.giDiv(y - 1, 100);
            r += Val.giDiv(y - 1, 400);
            // Month lengths repeat the table in giGetLastDay. When m is above 12, the extra loop
            // passes add 0.
            if (m > 1)
            {
                for (int i = 1; i <= m - 1; i++)
                {
                    int iDay = 0;
                    if (i == 1) iDay = 31;
                    // Nested form of the leap rule: 29 when y is divisible by 400, or by 4 but not
                    // by 100.
                    if (i == 2) { iDay = 28; if (y % 4 == 0) { if (y % 100 == 0) { if (y % 400 == 0) iDay = 29; } else { iDay = 29; } } }
                    if (i == 3) iDay = 31;
                    if (i == 4) iDay = 30;
                    if (i == 5) iDay = 31;
                    if (i == 6) iDay = 30;
                    if (i == 7) iDay = 31;
                    if (i == 8) iDay = 31;
                    if (i == 9) iDay = 30;
                    if (i == 10) iDay = 31;
                    if (i == 11) iDay = 30;
                    if (i == 12) iDay = 31;
                    r += iDay;
                }
            }
            r += d;
            return r;
        }

        //---------------------------------------------------------------------------
        public static string gsSQL(string sStr)
        {
            // Turns the corner brackets 『 and 』 into plain single quotes, so SQL text written with
            // those marks as quote delimiters ends up with standard quotes. For example, "Name =
            // 『A』" becomes "Name = 'A'".
            string r = sStr;
            r = Str.gsReplace(r, "『", "'");
            r = Str.gsReplace(r, "』", "'");
            return r;
        }

        //---------------------------------------------------------------------------
        public static string gsIsNullZero(string sStr)
        {
            // Returns SQL text, not a value: "Qty" becomes "IsNull(Qty, 0)", so a null column
            // reads as 0 in the query.
            string r = "IsNull(" + sStr + ", 0)";
            return r;
        }

        //---------------------------------------------------------------------------
        public static int giIIf(bool c, int a, int b)
        {
            // Unlike the ?: operator, the caller evaluates both a and b before this runs. Neither
            // argument may be an expression that fails when its branch is not the one chosen.
            if (c == true) return a;
            return b;
        }
        //---------------------------------------------------------------------------
        public static decimal gcIIf(bool c, decimal a, decimal b)
        {
            // Decimal form, with the same eager evaluation of both arguments.
            if (c == true) return a;
            return b;
        }

        //---------------------------------------------------------------------------
        public static string gsIIf(bool c, string a, string b)
        {
            // String form. It returns the chosen reference unchanged, null included.
            if (c == true) return a;
            return b;
        }

        //---------------------------------------------------------------------------
        public static void gtSwap(ref int iVal1, ref int iVal2)
        {
            // The ref parameters exchange the caller's own variables: a=1 and b=2 become a=2 and
            // b=1.
            int i;
            i = iVal1; iVal1 = iVal2; iVal2 = i;
        }

        //---------------------------------------------------------------------------
        public static void gtSwap(ref decimal cVal1, ref decimal cVal2)
        {
            // Same exchange for decimal variables.
            decimal i;
            i = cVal1; cVal1 = cVal2; cVal2 = i;
        }

        //---------------------------------------------------------------------------
        public static void gtSwap(ref string sVal1, ref string sVal2)
        {
            // For strings only the references are exchanged; no text is copied.
            string i;
            i = sVal1; sVal1 = sVal2; sVal2 = i;
        }

        //---------------------------------------------------------------------------
        public static string gsSQL_Seek_String(string sCol, string sSel, int iTel)
        {
            // Builds a parenthesized WHERE fragment. With iTel 0, spaces are stripped from the
            // column value before matching; with any other value, hyphens are stripped, so a
            // column holding "12-34" matches a search for "1234".
            string r = "";
            string pttn;
            if (iTel == 0) pttn = " ";
            else           pttn = "-";

            // After this call, the loop below reads the piece count from Str.GiSplitStr and the
            // pieces from Str.GsSplitStr1, starting at index 1. A return value of 0 selects the
            // single-pattern branch.
            int i = Str.giSplitString(sSel, " ", 1);

            if (i == 0)
            {
                r += "(";
                // The whole search text becomes one Like '%...%' pattern. Each single quote is
                // doubled so it stays inside the SQL literal, and null is treated as "".
                r += "Replace(" + sCol + ",'" + pttn + "','') Like '%" + (sSel ?? "").Replace("'", "''") + "%'";
                r += ")";
            }
            else
            {
                r += "(";
                // Each piece adds its own Like test, joined with And, so every word must appear
                // somewhere in the value. For example, sCol "Name", iTel 0 and pieces "ab" and
                // "cd" give (Replace(Name,' ','') Like '%ab%' And Replace(Name,' ','') Like
                // '%cd%').
                for (i = 1; i <= Str.GiSplitStr; i++)
                {
                    if (i >= 2) r += " And ";
                    r += "Replace(" + sCol + ",'" + pttn + "','') Like '%" + (Str.GsSplitStr1[i] ?? "").Replace("'", "''") + "%'";
                }
                r += ")";
            }

            return r;
        }

        //---------------------------------------------------------------------------
        public static string gsGetBarLast(string GsBarcode)
        {
            // Computes a check digit from the first 12 digits of a 12- or 13-character code, or
            // from the first 7 digits of a 7- or 8-character code. A digit already in the last
            // place of a 13- or 8-character code is ignored. Any other trimmed length returns "X".
            string tsBarCode = Str.gsTrim(GsBarcode);
            string sDec;
            string sLastNo = "X";
            int iHd = 0, iTl, iTot, iUnit, iChk, iCno;

            if (Str.giLen(tsBarCode) == 13 || Str.giLen(tsBarCode) == 12) sDec = "A";
            else if (Str.giLen(tsBarCode) ==  8 || Str.giLen(tsBarCode) == 7) sDec = "B";
            else sDec = "?";

            if (sDec == "A")
            {
                // Long form: the digits at even positions 2 to 12 are summed and tripled, then the
                // odd positions 1 to 11 are added. For example, 400638133393 gives 23 times 3 =
                // 69, plus 20, for a total of 89.
                iHd = 0; iTl = 0; iTot = 0; iUnit = 0; iChk = 0;

                // 짝수 Loop
                for (iChk = 2; iChk <= 12; iChk += 2)
                {
                    iTl = Str.giValue(Str.gsMid(tsBarCode, iChk, 1));
                    iHd += iTl;
                }

                // 3배함
                iHd = iHd * 3;

                // 홀수 loop
                for (iChk = 1; iChk <= 12; iChk += 2)
                {
                    iTl = Str.giValue(Str.gsMid(tsBarCode, iChk, 1));
                    iHd += iTl;
                }
            }
            else if (sDec == "B")
            {
                // Short form, with the weighting reversed: the odd positions 1 to 7 are tripled
                // and the even positions 2 to 6 added. For example, 9638507 gives 24 times 3 = 72,
                // plus 14, for a total of 86.
                iHd = 0; iTl = 0; iTot = 0; iUnit = 0; iChk = 0;

                // 홀수 Loop
                for (iChk = 1; iChk <= 7; iChk += 2)
                {
                    iTl = Str.giValue(Str.gsMid(tsBarCode, iChk, 1));
                    iHd += iTl;
                }

                // 3배함
                iHd = iHd * 3;

                // 짝수 loop
                for (iChk = 2; iChk <= 7; iChk += 2)
                {
                    iTl = Str.giValue(Str.gsMid(tsBarCode, iChk, 1));
                    iHd += iTl;
                }
            }

            if (sDec != "?")
            {
                // The check digit is 10 minus the last digit of the sum, with 10 mapped to 0: a
                // sum of 89 gives 1 and a sum of 86 gives 4.
                iCno = Str.giValue(Str.gsRight(Str.gsIStr(iHd, 0, 0), 1));
                iUnit = 10 - iCno;
                if (iUnit == 10) iUnit = 0;
                sLastNo = Str.gsRight(Str.gsIStr(iUnit, 0, 0), 1);
            }

            return sLastNo;
        }

        //---------------------------------------------------------------------------
        public static string gsCheckBarcode(string GsBarcode)
        {
            // Only lengths of exactly 13 and 8 are checked. The result is the kind letter A, B or
            // ?, followed by O when the final character matches the computed check digit and X
            // otherwise, so "4006381333931" gives "AO".
            string tsBarCode = Str.gsTrim(GsBarcode);
            string sDec;
            string sRtn = "X";
            int iHd = 0, iTl, iTot, iUnit, iChk, iCno;

            if (Str.giLen(tsBarCode) == 13) sDec = "A";
            else if (Str.giLen(tsBarCode) == 8) sDec = "B";
            else sDec = "?";

            // All-zero codes are refused and return "AX" or "BX", even though their check digit,
            // 0, would match.
            if (tsBarCode != "00000000" && tsBarCode != "0000000000000" && sDec != "?")
            {
                if (sDec == "A")
                {
                    iHd = 0; iTl = 0; iTot = 0; iUnit = 0; iChk = 0;

                    // 짝수 Loop
                    for (iChk = 2; iChk <= 12; iChk += 2)
                    {
                        iTl = Str.giValue(Str.gsMid(tsBarCode, iChk, 1));
                        iHd += iTl;
                    }

                    // 3배함
                    iHd = iHd * 3;

                    // 홀수 loop
                    for (iChk = 1; iChk <= 12; iChk += 2)
                    {
                        iTl = Str.giValue(Str.gsMid(tsBarCode, iChk, 1));
                        iHd += iTl;
                    }
                }
                else if (sDec == "B")
                {
                    iHd = 0; iTl = 0; iTot = 0; iUnit = 0; iChk = 0;

                    // 홀수 Loop
                    for (iChk = 1; iChk <= 7; iChk += 2)
                    {
                        iTl = Str.giValue(Str.gsMid(tsBarCode, iChk, 1));
                        iHd += iTl;
                    }

                    // 3배함
                    iHd = iHd * 3;

                    // 짝수 loop
                    for (iChk = 2; iChk <= 7; iChk += 2)
                    {
                        iTl = Str.giValue(Str.gsMid(tsBarCode, iChk, 1));
                        iHd += iTl;
                    }
                }

                // Same check digit rule as gsGetBarLast, compared as text with the code's final
                // character.
                iCno = Str.giValue(Str.gsRight(Str.gsIStr(iHd, 0, 0), 1));
                iUnit = 10 - iCno;
                if (iUnit == 10) iUnit = 0;
                if (Str.gsRight(Str.gsIStr(iUnit, 0, 0), 1) == Str.gsRight(tsBarCode, 1)) sRtn = "O";
            }

            return sDec + sRtn;
        }

        //---------------------------------------------------------------------------
        public static bool gbCheckSaupNo(string sNum)
        {
            // Requires exactly 10 characters; any other length returns false without further work.
            bool r = false;
            if (Str.giLen(sNum) == 10)
            {
                string dv;
                int iHap, iRes, iChk;
                dv = "137137135";

                // Each of the first nine digits is multiplied by the digit at the same position of
                // dv, and the products are summed.
                iHap = 0;
                for (int l = 1; l <= 9; l++)
                    iHap += Str.giValue(Str.gsMid(sNum, l, 1)) * Str.giValue(Str.gsMid(dv, l, 1));

                // The ninth digit counts a second time: it is multiplied by 5, passed with 10 to
                // Val.giDiv, and that result is added to the sum.
                iChk = Val.giDiv(Str.giValue(Str.gsMid(sNum, 9, 1)) * 5, 10);
                iHap = iHap + iChk;
                iRes = Val.giMod(iHap, 10);

                // The expected tenth digit is 10 minus the sum modulo 10, or 0 when the remainder
                // is 0. So a remainder of 3 expects 7.
                if (iRes == 0)
                    iChk = 0;
                else
                    iChk = 10 - iRes;

                if (iChk == Str.giValue(Str.gsMid(sNum, 10, 1)))
                    r = true;
                else
                    r = false;
            }
            return r;
        }

        //---------------------------------------------------------------------------
        public static bool gbCheckJuminNo(string sNum)
        {
            bool r = false;

            // Requires exactly 13 characters. The first 12 digits are weighted by the digits of d1
            // in order: 2 through 9, then 2 through 5.
            if (Str.giLen(sNum) == 13)
            {
                string d1 = "234567892345";
                int i;
                int D13 = Str.giValue(Str.gsRight(sNum, 1));
                int iHap = 0;

                for (int l = 1; l <= 12; l++)
                    iHap += Str.giValue(Str.gsMid(sNum, l, 1)) * Str.giValue(Str.gsMid(d1, l, 1));

                // The check value is 11 minus the sum modulo 11, reduced modulo 10 when it reaches
                // 10 or 11. A remainder of 0 gives 11 and then 1, a remainder of 1 gives 10 and
                // then 0, and a remainder of 4 gives 7. The result must equal the last digit.
                i = 11 - Val.giMod(iHap, 11);
                if (i > 9) i = Val.giMod(i, 10);

                if (i == D13) r = true;
            }

            return r;
        }

        //---------------------------------------------------------------------------
        public static string gsCstDisplay(string sStr, int iSel)
        {
            string r = "";

            int iLen = Str.giLen(sStr);
            // Empty input returns "", and so does an iSel other than 0, 1 or 2.
            if (iLen >= 1)
            {
                if (iSel == 0 || iSel == 1) // 앞쪽 2칸, 숫자
                {
                    int iMdl = 0;
                    string sTmp;
                    for (int l = 1; l <= iLen; l++)
                    {
                        sTmp = Str.gsMid(sStr, l, 1);
                        if (iSel == 0) // 앞쪽 2칸
                        {
                            // In mode 0, only characters for which Str.gbIsHan is true advance the
                            // counter iMdl, and every second such character becomes "*". So "가나다"
                            // gives "가*다" and "가나다라" gives "가*다*". Other characters pass through
                            // without advancing the counter.
                            if (Str.gbIsHan(sTmp))
                            {
                                if (iMdl == 1) sTmp = "*";
                                iMdl++;
                                if (iMdl > 1) iMdl = 0;
                            }

                            r += sTmp;
                        }
                        if (iSel == 1) // 숫자
                        {
                            // In mode 1, each character that Str.gbBetweenChr places between "0"
                            // and "9" becomes "*". Every other character is kept.
                            if (sTmp != " " && Str.gbBetweenChr(sTmp, "0", "9")) sTmp = "*";
                            r += sTmp;
                        }
                    }
                }
                else if (iSel == 2) // 사업자번호
                {
                    // Mode 2 keeps a 4-character prefix when the text starts with "02" and a
                    // 5-character prefix otherwise, then appends "***-" and the last 4 characters.
                    // So "0212345678" gives "0212***-5678" and "01012345678" gives
                    // "01012***-5678".
                    if (Str.gsLeft(sStr, 2) == "02") r = Str.gsLeft(sStr, 4) + "***-" + Str.gsRight(sStr, 4);
                    else r = Str.gsLeft(sStr, 5) + "***-" + Str.gsRight(sStr, 4);
                }
            }

            return r;
        }

        //---------------------------------------------------------------------------
        public static decimal GcGdsSuBox = 0;
        public static decimal GcGdsSuEa = 0;
        //---------------------------------------------------------------------------
        public static string gsGdsSuToBoxEa(decimal cSu, decimal cBoxSu)
        {
            // Splits a piece count into whole boxes and leftover pieces. It writes them to
            // GcGdsSuBox and GcGdsSuEa and returns them as "box/ea" text.
            GcGdsSuBox = 0;
            GcGdsSuEa = 0;

            // A box size of 0 means there is no box unit. Everything is reported as pieces with
            // the sign kept, so -5 gives 0 boxes and -5 pieces.
            if (cBoxSu == 0)
            {
                GcGdsSuBox = 0;
                GcGdsSuEa = cSu;
            }
            else
            {
                // Works on absolute values, so negative counts split the same way as positive
                // ones. The leftover is |cSu| minus boxes times |cBoxSu|: 27 pieces at 12 per box,
                // with a quotient of 2, leaves 3.
                GcGdsSuBox = Val.gcDiv(Math.Abs(cSu), Math.Abs(cBoxSu), 1);
                GcGdsSuEa = Val.gcSub(Math.Abs(cSu), Val.gcMul(Math.Abs(GcGdsSuBox), Math.Abs(cBoxSu), 0), 0);

                // The sign is put back on both parts afterwards. With that same quotient, -27 at
                // 12 per box yields -2 boxes and -3 pieces.
                if (cSu < 0)
                {
                    GcGdsSuBox = GcGdsSuBox * -1;
                    GcGdsSuEa = GcGdsSuEa * -1;
                }
            }

            return Val.gsCurToStr122Int(GcGdsSuBox, 0) + "/" + Val.gsCurToStr122Int(GcGdsSuEa, 0);
        }

        //---------------------------------------------------------------------------
        public static decimal gcBoxEaToGdsSu(decimal cBox, decimal cEa, decimal cBoxSu)
        {
            // Opposite of gsGdsSuToBoxEa: boxes times box size, plus pieces. So 2 boxes of 12 plus
            // 3 gives 27, and with a box size of 0 the box count adds nothing.
            return Val.gcAdd(Val.gcMul(cBox, cBoxSu, 0), cEa, 0);
        }

        //---------------------------------------------------------------------------
        public static string gsJmnChitGodsSelt(int iSel)
        {
            string r = "";

            // Maps a code to a label with a marker symbol. The known codes are 1 to 10, 13, 21, 22
            // and 41 to 43; any other code, 0 included, returns "". Codes 10, 13, 21 and 22 share
            // the same star marker, so only the text tells them apart.
            if (iSel == 1)  r = "(▲) 인상";
            if (iSel == 2)  r = "(▼) 인하";
            if (iSel == 3)  r = "(♡) 행사";
            if (iSel == 4)  r = "(○) 할인/특가";
            if (iSel == 5)  r = "(♨) 신규";
            if (iSel == 6)  r = "(＋) 추가";
            if (iSel == 7)  r = "(∠) 수정";
            if (iSel == 8)  r = "(Ⅹ) 행사종료";
            if (iSel == 9)  r = "(▽) 구가";
            if (iSel == 10) r = "(★) 면세";

            if (iSel == 13) r = "(★) 기획";
            if (iSel == 21) r = "(★) 증정";
            if (iSel == 22) r = "(★) 지원";

            if (iSel == 41) r = "(※) 경과";
            if (iSel == 42) r = "(※) 임박";
            if (iSel == 43) r = "(※) 재판";

            return r;
        }

        //---------------------------------------------------------------------------
        public static void gtGetMenuFrmAuthority(string sStr)
        {
            // Clears the current permission row first, so a lookup that finds nothing cannot leave
            // an earlier form's rights in place.
            GsMenuFrmID = "";
            GsMenuFrmAll = "";
            GsMenuFrmView = "";
            GsMenuFrmViewPrt = "";
            GsMenuFrmKyolje = "";
            GsMenuFrmPrtNot = "";

            // Linear scan of slots 1 to 100 using exact, case-sensitive string comparison. The
            // first match wins, so a duplicated ID in a later slot is never reached.
            for (int i = 1; i <= 100; i++)
            {
                if (sStr == GsMenuID[i])
                {
                    GsMenuFrmID = GsMenuID[i];
                    GsMenuFrmAll = GsMenuAll[i];
                    GsMenuFrmView = GsMenuView[i];
                    GsMenuFrmViewPrt = GsMenuViewPrt[i];
                    GsMenuFrmKyolje = GsMenuKyolje[i];
                    GsMenuFrmPrtNot = GsMenuPrtNot[i];
                    break;
                }
            }
        }

        //---------------------------------------------------------------------------
        public static string gsEncodingRtn(string sStr)
        {
            string r = "";

            string sEtcStr = "";
            string sStrA, sStrB, sT1, sChr;
            int iAsc;

            // Each character becomes six digits, so the output is six times the input length.
            // Empty input returns "".
            int iStrLen = Str.giLen(sStr);
            if (iStrLen != 0)
            {
                for (int l = 1; l <= iStrLen; l++)
                {
                    sChr = Str.gsMid(sStr, l, 1);
                    iAsc = Str.giAsc(sChr);
                    // The code from Str.giAsc is written as a sign digit, 1 for zero or positive
                    // and 2 for negative, followed by the absolute value padded to five digits. So
                    // code 65 gives "100065".
                    if (iAsc >= 0) sStrA = "1" + Str.gsRight("00000" + Str.gsIStr(Val.giAbs(iAsc), 0, 0), 5);
                    else           sStrA = "2" + Str.gsRight("00000" + Str.gsIStr(Val.giAbs(iAsc), 0, 0), 5);

                    // The six digits are reordered to take positions 6, 2, 4, 1, 5 and 3 of the
                    // padded form, so "100065" becomes "500160".
                    sStrA = Str.gsMid(sStrA, 6, 1) + Str.gsMid(sStrA, 2, 1) + Str.gsMid(sStrA, 4, 1) + Str.gsMid(sStrA, 1, 1) + Str.gsMid(sStrA, 5, 1) + Str.gsMid(sStrA, 3, 1);

                    // Each digit then has its position, 1 to 6, added, and only the last digit is
                    // kept, so "500160" becomes "623516".
                    sStrB = "";
                    for (int l1 = 1; l1 <= 6; l1++)
                    {
                        iAsc = Str.giValue(Str.gsMid(sStrA, l1, 1));
                        iAsc = iAsc + l1;
                        sStrB = sStrB + Str.gsRight(Str.gsIStr(iAsc, 0, 0), 1);
                    }
                    sEtcStr = sEtcStr + sStrB;
                }

                // A second pass over the whole digit string adds the last digit of each 1-based
                // position, again keeping one digit. The shift therefore depends on where a block
                // sits in the string; for a lone character, "623516" becomes "746962".
                sT1 = "";
                for (int l = 1; l <= Str.giLen(sEtcStr); l++)
                {
                    iAsc = Str.giValue(Str.gsMid(sEtcStr, l, 1));
                    iAsc = iAsc + Str.giValue(Str.gsRight(Str.gsIStr(l, 0, 0), 1));
                    sT1 = sT1 + Str.gsRight(Str.gsIStr(iAsc, 0, 0), 1);
                }
                sEtcStr = sT1;

                for (int l1 = 1; l1 <= iStrLen; l1++)
                    sEtcStr = Str.gsMid(sEtcStr, (2 + 1), 0) + Str.gsLeft(sEtcStr, 2);
            }

            r = sEtcStr;

            return r;
        }

        //---------------------------------------------------------------------------
        public static string gsDecodingRtn(string sStr)
        {
            string r = "";

            string sEtcStr = "";
            string sStrB, sT1;
            int iAsc, iRlt;

            int iStrLen = Str.giLen(sStr);
            if (iStrLen != 0)
            {
                // Moves the last two characters to the front once per six-character block before
                // the digit shifts are undone.
                for (int l = 1; l <= iStrLen / 6; l++)
                    sStr = Str.gsRight(sStr, 2) + Str.gsLeft(sStr, Str.giLen(sStr) - 2);

                sStrB = "";
                // Undoes the encoder's second pass by subtracting the last digit of each position,
                // adding 10 when the digit is not larger. So 7 at position 1 gives 6, 2 at
                // position 6 gives 2 + 10 - 6 = 6, and an equal digit gives 10, kept as 0.
                for (int l = 1; l <= Str.giLen(sStr); l++)
                {
                    iAsc = Str.giValue(Str.gsMid(sStr, l, 1));
                    if (iAsc > Str.giValue(Str.gsRight(Str.gsIStr(l, 0, 0), 1))) iAsc = iAsc - Str.giValue(Str.gsRight(Str.gsIStr(l, 0, 0), 1));
                    else iAsc = iAsc + 10 - Str.giValue(Str.gsRight(Str.gsIStr(l, 0, 0), 1));
                    sStrB = sStrB + Str.gsRight(Str.gsIStr(iAsc, 0, 0), 1);
                }
                sStr = sStrB;

                sEtcStr = "";
                // Works block by block. Only iStrLen / 6 full blocks are read, so characters past
                // the last multiple of six are dropped.
                for (int l = 1; l <= iStrLen / 6; l++)
                {
                    sT1 = Str.gsMid(sStr, (l - 1) * 6 + 1, 6);
                    sStrB = "";
                    for (int l1 = 1; l1 <= 6; l1++)
                    {
                        iAsc = Str.giValue(Str.gsMid(sT1, l1, 1));
                        // Removes the per-position shift of 1 to 6 in the same way, wrapping
                        // around below zero.
                        if (iAsc > l1) iAsc = iAsc - l1; else iAsc = iAsc + 10 - l1;
                        sStrB = sStrB + Str.gsRight(Str.gsIStr(iAsc, 0, 0), 1);
                    }
                    // Takes positions 4, 2, 6, 3, 5 and 1, which restores the order the encoder's
                    // 6, 2, 4, 1, 5, 3 permutation changed. So "500160" returns to "100065".
                    sStrB = Str.gsMid(sStrB, 3 + 1, 1) + Str.gsMid(sStrB, 1 + 1, 1) + Str.gsMid(sStrB, 5 + 1, 1) + Str.gsMid(sStrB, 2 + 1, 1) + Str.gsMid(sStrB, 4 + 1, 1) + Str.gsMid(sStrB, 0 + 1, 1);
                    sT1 = Str.gsMid(sStrB, 1 + 1, 5);

                    // A first digit of 1 means a non-negative code, and any other digit a negative
                    // one. The five digits after it give the magnitude passed to Str.gsChr.
                    if (Str.gsLeft(sStrB, 1) == "1") iRlt = Str.giValue(sT1);
                    else                             iRlt = Str.giValue(sT1) * -1;

                    sEtcStr += Str.gsChr(iRlt);
                }
            }

            r = sEtcStr;

            return r;
        }

        //---------------------------------------------------------------------------
        public static void gtBeep()
        {
        }
    }
}
