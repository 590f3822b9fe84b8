/*
 * Builds and edits IO 3 order chits by barcode. The header lives in the static Cht.Mip, and up to
 * 210 lines live in Cht.Mig slots 1 to 210, which JmnChit.gtComputeChitTot also totals. A scan or
 * typed barcode fills the fcGds fields and labels through Dfn lookups, and Enter copies that
 * product into the first free slot. ListView1 shows either those lines or the day's chit list, and
 * fiListChit tells its selection handler which. BarInputPopup is a separate page that hands a
 * barcode back through its Closed event.
 */
namespace BraveTo;

/// <summary>
/// 바코드스캔작업: 메인화면의 매출자, 매출처 (Com.GcPsnKey, Com.GcTrsKey) 와 작업일로 주문전표 (MctIO 3) 를 바코드로
/// 한 줄씩 만든다. 확인은 줄을 Cht.Mig 와 ListView1 에 넣고, 등록은 새 전표로 쓴다. 조회는 그날 전표를,
/// 번호와 N 은 전표를 읽어 수정 / 삭제 (전체삭제 체크) 하게 한다. 줄은 D,X 를 체크하고 누르면 빠진다.
/// </summary>
public partial class BarScan : ContentPage
{
    ZXing.Net.Maui.Controls.CameraBarcodeReaderView BarScanView;

    /// <summary>
    /// Rebuilt as a new list each time a ListView is filled.
    /// </summary>
    List<Lit.ListItem> items = [];
    int fiChitEdit;                 // 1 새 전표 / 2 읽은 전표
    int fiListChit;                 // ListView1 이 그날 전표목록이면 1, 전표의 줄이면 0
    /// <summary>
    /// Maps a day-list row (1 to 5000) to its chit number. Index 0 stays unused because rows count
    /// from 1.
    /// </summary>
    int[] foChtNo = new int[5001];
    int fiYear, fiMon, fiDay;
    string fsDate = "";
    string fsGdsBar = "";           // 마지막으로 찾은 바코드
    /// <summary>
    /// The product from the last successful lookup. fcGdsKey 0 means none is ready, which Enter,
    /// view and price all check.
    /// </summary>
    decimal fcGdsKey, fcGdsBoxSu, fcGdsDanga, fcGdsMech1, fcGdsMech2;
    /// <summary>
    /// Set to 1 for a sale and -1 for a return; it multiplies the quantity on Enter.
    /// </summary>
    int fiGdsTax, fiGdsZtax, fiGdsSign = 1;

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // Com.GiFrmBarScan is 0 only on a fresh open, so setup and a new chit happen once. Later
        // OnAppearing calls, after a modal closes, keep the chit. The exit button sets it back to
        // 0.
        if (Com.GiFrmBarScan == 0)
        {
            Com.GiFrmBarScan = 1;
            ListView1.ItemTemplate = new DataTemplate(LoadDataTemplate);
            ListView2.ItemTemplate = new DataTemplate(LoadDataTemplate);
            fiYear = Com.GiYear;
            fiMon = Com.GiMon;
            fiDay = Com.GiDay;
            // Dashes are removed so fsDate matches the MctDate form used by the day query and the
            // chit read.
            fsDate = Str.gsReplace(Com.gsGetDate_Fm(fiYear, fiMon, fiDay), "-", "");
            ftNewChit();
        }
        else if (ChtGdsBarEtr.Text != fsGdsBar)
        {
            // 카메라로 읽은 바코드 (BarInputPopup 에서 확인) 를 찾는다.
            ftChtGdsBarEtr_Unfocused_Sub();
        }
    }

    protected override bool OnBackButtonPressed()  // android back key
    {
        // Returning true marks the back key as handled, so leaving goes through the exit button,
        // which also resets Com.GiFrmBarScan.
        return true;
    }

    private async void ChtExitBtn_Clicked(object sender, EventArgs e)
    {
        Com.GiFrmBarScan = 0;
        await Navigation.PopModalAsync();
    }

    // 새 전표: 메인화면의 매출자, 매출처
    private void ftNewChit()
    {
        fiChitEdit = 1;
        // Header and lines are cleared before the main screen's keys are copied, so nothing of a
        // previously read chit remains.
        Dfn.gtClearMipChit_Mip();
        Dfn.gtClearMipChit_Mig();
        Cht.Mip.GcMctPsnKey = Com.GcPsnKey;
        Cht.Mip.GcMctTrsKey = Com.GcTrsKey;
        Cht.Mip.GoTcdNo = Com.GoTrsNo;
        Cht.Mip.GsTcdName = Com.GsTrsName;
        ChtNoEtr.Text = "";
        WelderixTitleBtn.Text = "바코드스캔작업  " + Com.GsTrsName;
        ftGdsClear();
        GdsEditFme.IsVisible = true;
        ftDisplayLines();
    }

    // 전표의 줄을 ListView1 에
    private void ftDisplayLines()
    {
        decimal cSum = 0;
        fiListChit = 0;
        items = [];
        // Empty slots (GcMcgGdsKey 0) are skipped. Text2 starts with the slot number from
        // Val.gsNos03i, which ListView1_ItemSelected reads back from its first three characters.
        for (int i = 1; i <= 210; i++)
        {
            if (Cht.Mig[i].GcMcgGdsKey == 0) continue;
            cSum += Cht.Mig[i].GcMcgHab;
            items.Add(new Lit.ListItem(Cht.Mig[i].GsGcdName + " " + Cht.Mig[i].GsGcdKyg + Str.gsChr(10)
                                       + "(" + Com.gsGdsSuToBoxEa(Cht.Mig[i].GcMcgSu, Cht.Mig[i].GcGcdBoxSu) + ") x " + Val.gsCurToStr140(Cht.Mig[i].GcMcgDanga, 0),
                                       Val.gsNos03i(i, 0) + " " + Val.gsCurToStr140(Cht.Mig[i].GcMcgHab, 0)));
        }
        // Clearing ItemsSource before the new list makes ListView1 rebind.
        ListView1.ItemsSource = null;
        ListView1.ItemsSource = items;
        ScanMsgLbl.Text = "합계 " + Val.gsCurToStr140(cSum, 0);
    }

    // 조회: 그날 이 매출자의 주문전표
    private void ChtListBtn_Clicked(object sender, EventArgs e)
    {
        fiListChit = 1;
        items = [];
        // Chits of fsDate with MctIO 3. The salesperson filter is added only when Com.GcPsnKey is
        // nonzero.
        int iCnt = DfnP.giSelect("Select A.MctChtNo, IsNull(C.TcdName,『』), A.MctHab From " + DfnP.gsChitTable("MipChit", fsDate, fsDate) + " A " +
                                 " Left Join TrsCode C On C.TcdKey=A.MctTrsKey Where A.MctDate=@p1 And A.MctIO=3" +
                                 (Com.GcPsnKey != 0 ? " And A.MctPsnKey=@p2" : "") + " Order By A.MctChtNo", fsDate, Com.GcPsnKey);
        // Capped at 5000 rows to fit foChtNo. After giSelectRow(i), Str.GsSplitStr1 columns 1 to 3
        // are chit number, name and amount, in select order.
        for (int i = 1; i <= iCnt && i <= 5000; i++)
        {
            DfnP.giSelectRow(i);
            foChtNo[i] = Str.goValue(Str.GsSplitStr1[1]);
            items.Add(new Lit.ListItem(Val.gsNos04i(foChtNo[i], 0) + "  " + Str.gsTrim(Str.GsSplitStr1[2]),
                                       Val.gsNos03i(i, 0) + " " + Val.gsCurToStr140(Str.gcValue(Str.GsSplitStr1[3]), 0)));
        }
        ListView1.ItemsSource = null;
        ListView1.ItemsSource = items;
        // The product-entry frame is hidden while the list shows chits.
        GdsEditFme.IsVisible = false;
    }

    // 등록: 새 전표로 쓴다
    private void ChtInputBtn_Clicked(object sender, EventArgs e)
    {
        // Pressing this while a read chit is open starts a new chit instead of writing.
        if (fiChitEdit != 1)
        {
            ftNewChit();
            return;
        }
        if (Cht.Mip.GcMctTrsKey == 0 || Cht.Mip.GcMctPsnKey == 0)
        {
            Tos.gtToastMessage("매출자, 매출처 확인 !");
            return;
        }
        // A chit with no lines is not written and shows no message.
        if (fiGetLineCount() == 0) return;
        Cht.Mip.GiMctYear = fiYear;
        Cht.Mip.GiMctMon = fiMon;
        Cht.Mip.GiMctDay = fiDay;
        Cht.Mip.GsMctDate = fsDate;
        Cht.Mip.GiMctIO = 3;
        // The new chit number comes from Dfn for this day and IO 3.
        Cht.Mip.GoMctChtNo = Dfn.goGetJmnChit_ChtNo(fiYear, fiMon, fiDay, 3);
        // Only on success does a fresh chit start; on failure the lines stay for another try.
        if (ftWriteChit(0)) ftNewChit();
    }

    // 수정: 읽은 전표를 고쳐 쓴다
    private void ChtUpdateBtn_Clicked(object sender, EventArgs e)
    {
        if (fiChitEdit == 2 && ftWriteChit(1)) ftNewChit();
    }

    // 삭제: 읽은 전표를 전체삭제 체크로만 지운다
    private void ChtDeleteBtn_Clicked(object sender, EventArgs e)
    {
        // The box is cleared before writing, so each delete needs a new check, even if the write
        // fails.
        if (fiChitEdit != 2 || !ChtDeleteChk.IsChecked) return;
        ChtDeleteChk.IsChecked = false;
        if (ftWriteChit(2)) ftNewChit();
    }

    // 0 등록, 1 수정, 2 삭제 (JmnChit 과 같이 줄마다 머리의 일자, 구분, 번호를 찍는다)
    private bool ftWriteChit(int iSel)
    {
        Cht.Mip.GiMctGubun = 20;
        Cht.Mip.GsMctBigo1 = Com.GsCmpID;
        Cht.Mip.GsMctWrtDate = Com.gsGetNowDate8();
        Cht.Mip.GsMctWrtTime = Com.gsGetNowTime6();
        Cht.Mip.GoMctSss1 = 1;
        // Every slot, empty ones included, gets the header's date, IO and number, and Seq is the
        // slot index.
        for (int i = 1; i <= 210; i++)
        {
            Cht.Mig[i].GiMcgYear = Cht.Mip.GiMctYear;
            Cht.Mig[i].GiMcgMon = Cht.Mip.GiMctMon;
            Cht.Mig[i].GiMcgDay = Cht.Mip.GiMctDay;
            Cht.Mig[i].GsMcgDate = Cht.Mip.GsMctDate;
            Cht.Mig[i].GiMcgIO = Cht.Mip.GiMctIO;
            Cht.Mig[i].GoMcgChtNo = Cht.Mip.GoMctChtNo;
            Cht.Mig[i].GiMcgSeq = i;
        }
        // The flag is reset before the write, and a 1 afterwards is taken as failure: no toast and
        // false.
        Com.GiJmnChitWrite = 0;
        if (iSel == 0) Dfn.gtWriteJmnChit();
        if (iSel == 1) Dfn.gtUpdateJmnChit();
        if (iSel == 2) Dfn.gtDeleteJmnChit();
        if (Com.GiJmnChitWrite == 1) return false;
        Tos.gtToastMessage((iSel == 0 ? "등록 " : iSel == 1 ? "수정 " : "삭제 ") + Str.gsOStr(Cht.Mip.GoMctChtNo, 0, 0));
        return true;
    }

    // N: 번호의 전표를 읽는다
    private void ChtNoBtn_Clicked(object sender, EventArgs e)
    {
        // A null entry counts as "". After the read, GiMctYear 0 is taken as no such chit.
        Dfn.gsReadMipChit(fsDate, "3", Str.gsIStr(Str.goValue06(ChtNoEtr.Text ?? ""), 0, 0));
        if (Cht.Mip.GiMctYear == 0)
        {
            Tos.gtToastMessage("전표없음 !");
            ftNewChit();
            return;
        }
        // Edit mode 2 is what the update and delete buttons require.
        fiChitEdit = 2;
        WelderixTitleBtn.Text = "바코드스캔작업  " + Cht.Mip.GsTcdName;
        ftGdsClear();
        GdsEditFme.IsVisible = true;
        ftDisplayLines();
    }

    private void ChtNoEtr_Focused(object sender, FocusEventArgs e)
    {
    }

    private void ChtNoEtr_Completed(object sender, EventArgs e)
    {
        // Enter in the number box reads the chit just like the N button.
        ChtNoBtn_Clicked(sender, e);
    }

    private void ChtNoEtr_Unfocused(object sender, FocusEventArgs e)
    {
    }

    private void ChtNoClearBtn_Clicked(object sender, EventArgs e)
    {
        ChtNoEtr.Text = "";
    }

    // 전표목록에서는 번호를 고르고, 줄에서는 D,X 체크일 때 그 줄을 뺀다.
    private void ListView1_ItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
        if (e.SelectedItem is not Lit.ListItem item) return;
        // The number from the first three characters of Text2 is a row index into foChtNo in the
        // day list, or a Cht.Mig slot in the line list; for example, "007 …" gives 7.
        int i = Str.giValue(Str.gsLeft(item.Text2, 3));
        // Setting null raises ItemSelected again with no item, which the first check returns from,
        // and lets the same row be picked again.
        ListView1.SelectedItem = null;
        if (fiListChit == 1)
        {
            ChtNoEtr.Text = Str.gsOStr(foChtNo[i], 0, 0);
            return;
        }
        // Only with the D,X box checked and a slot from 1 to 210. The box is cleared, so each
        // removal needs a new check.
        if (!GdsDeleteChk.IsChecked || i < 1 || i > 210) return;
        GdsDeleteChk.IsChecked = false;
        // Following slots move up one (removing 3 moves 4 to 3, up to 210 to 209), and slot 210
        // gets an empty line, keeping filled slots packed from 1.
        for (int j = i; j < 210; j++) Cht.Mig[j] = Cht.Mig[j + 1];
        Cht.Mig[210] = new Cht.TMipGods();
        JmnChit.gtComputeChitTot();
        ftDisplayLines();
    }

    private int fiGetLineCount()
    {
        int n = 0;
        for (int i = 1; i <= 210; i++) if (Cht.Mig[i].GcMcgGdsKey != 0) n++;
        return n;
    }

    // 바코드 =============================================================
    private void ChtGdsBarBtn_Clicked(object sender, EventArgs e)
    {
        ftChtGdsBarEtr_Unfocused_Sub();
    }

    private void ChtGdsBarEtr_Focused(object sender, FocusEventArgs e)
    {
    }

    private void ChtGdsBarEtr_Completed(object sender, EventArgs e)
    {
        ChtGdsBarEtr.Unfocus();
        ftChtGdsBarEtr_Unfocused_Sub();
    }

    private void ChtGdsBarEtr_Unfocused(object sender, FocusEventArgs e)
    {
        // Skips the lookup when the text is the one last looked up.
        if (ChtGdsBarEtr.Text != fsGdsBar) ftChtGdsBarEtr_Unfocused_Sub();
    }

    // 바코드로 상품을 찾아 보인다 (JmnChit 처럼 gcReadGdsCode_Bar 다음 gsReadGdsCode).
    private void ftChtGdsBarEtr_Unfocused_Sub()
    {
        // ftGdsClear empties the entry and fsGdsBar, so both are set back to the trimmed text
        // right after.
        string sStr = Str.gsGetTrim(ChtGdsBarEtr.Text ?? "", 0);
        ftGdsClear();
        fsGdsBar = ChtGdsBarEtr.Text = sStr;
        if (sStr == "") return;
        // Codes longer than 13 characters are cut to 13: setting 0 keeps the first 13 and setting
        // 1 the last 13. For a 14-character code with setting 1, the first character is dropped.
        if (Str.giLen(sStr) > 13)
        {
            if (Com.GiWelderixGdsBar14 == 0) sStr = Str.gsLeft(sStr, 13);
            if (Com.GiWelderixGdsBar14 == 1) sStr = Str.gsRight(sStr, 13);
        }
        decimal cGdsNo = Dfn.gcReadGdsCode_Bar(sStr, 0);
        // A product number of 0, or an empty result from the customer-aware read, means not found.
        // On success that read has filled Cde.Gds, which the following lines copy.
        if (cGdsNo == 0 || Dfn.gsReadGdsCode(Val.gsNos10c(cGdsNo, 0), Cht.Mip.GcMctTrsKey) == "")
        {
            ScanMsgLbl.Text = "상품없음 [" + sStr + "]";
            return;
        }
        fcGdsKey = Cde.Gds.GcGcdKey;
        fcGdsBoxSu = Cde.Gds.GcGcdBoxSu;
        fcGdsMech1 = Cde.Gds.GcGcdMech;
        fcGdsMech2 = Cde.Gds.GcGcdMech2;
        // The customer's own price GcTpsMech1 is used when nonzero, otherwise the product price.
        fcGdsDanga = Cde.Gds.GcTpsMech1 != 0 ? Cde.Gds.GcTpsMech1 : Cde.Gds.GcGcdMech;
        fiGdsTax = Cde.Gds.GiGcdTax;
        fiGdsZtax = Cde.Gds.GiGcdZtax;
        ChtGdsNameLbl.Text = Cde.Gds.GsGcdName;
        ChtGdsKygLbl.Text = Cde.Gds.GsGcdKyg;
        ChtGdsDegreeLbl.Text = Cde.Gds.GsGabDegree;
        // Tax 0 is 과세; otherwise Ztax 0 is 면세, else 영세. Enter splits the amount the same way.
        ChtGdsTaxLbl.Text = fiGdsTax == 0 ? "과세" : fiGdsZtax == 0 ? "면세" : "영세";
        ChtGdsBoxSuLbl.Text = Val.gsCurToStr122Int(fcGdsBoxSu, 0);
        ChtGdsDanwiLbl.Text = Cde.Gds.GsGcdDanwi;
        ChtGdsDangaLbl.Text = Val.gsCurToStr140(fcGdsDanga, 0);
        ChtGdsPanmeLbl.Text = Val.gsCurToStr140(fcGdsMech1, 0);
        ChtGdsPanme2Lbl.Text = Val.gsCurToStr140(fcGdsMech2, 0);
        // 바코드가 박스 바코드면 한 박스, 아니면 낱개 하나
        ChtGdsBoxEtr.Text = sStr != Cde.Gds.GsGcdBarcode && fcGdsBoxSu != 0 ? "1" : "0";
        // Exactly one of box or each starts at 1, so the default quantity is one unit of the
        // scanned kind.
        ChtGdsEaEtr.Text = ChtGdsBoxEtr.Text == "1" ? "0" : "1";
        ChtGdsBoxEtr.Focus();
    }

    private void ftGdsClear()
    {
        fcGdsKey = 0;
        fcGdsBoxSu = 0;
        fcGdsDanga = 0;
        fiGdsSign = 1;
        fsGdsBar = "";
        ChtGdsBarEtr.Text = "";
        ChtGdsNameLbl.Text = "";
        ChtGdsKygLbl.Text = "";
        ChtGdsDegreeLbl.Text = "";
        ChtGdsTaxLbl.Text = "";
        ChtGdsBoxSuLbl.Text = "";
        ChtGdsDanwiLbl.Text = "";
        ChtGdsDangaLbl.Text = "";
        ChtGdsPanmeLbl.Text = "";
        ChtGdsPanme2Lbl.Text = "";
        ChtGdsBoxEtr.Text = "";
        ChtGdsEaEtr.Text = "";
        ChtGdsChangeBtn.Text = "+/-";
        GdsPriceFme.IsVisible = false;
    }

    private void ChtGdsClsBtn_Clicked(object sender, EventArgs e)
    {
        ftGdsClear();
    }

    private void ChtGdsBarClearBtn_Clicked(object sender, EventArgs e)
    {
        ftGdsClear();
        ChtGdsBarEtr.Focus();
    }

    private void ChtGdsViewBtn_Clicked(object sender, EventArgs e)
    {
        // Shown only with a product ready and menu pda01001 having a form ID and any of the all,
        // view or view-print flags set to "1".
        if (fcGdsKey == 0) return;
        Com.gtGetMenuFrmAuthority("pda01001");
        if (Com.GsMenuFrmID != "" && (Com.GsMenuFrmAll == "1" || Com.GsMenuFrmView == "1" || Com.GsMenuFrmViewPrt == "1"))
        {
            ftShowMessage(Dfn.gsReadGdsCode(Str.gsCStr(fcGdsKey, 0, 0), Cht.Mip.GcMctTrsKey, 1));
        }
    }

    private async void ftShowMessage(string sStr)
    {
        Com.GsFrmDspMessage = sStr;
        // The text is stored in Com.GsFrmDspMessage either way; the page is pushed only when
        // Com.GiFrmDspMessage is 0.
        if (Com.GiFrmDspMessage == 0)
        {
            await Navigation.PushModalAsync(new DspMessage());
        }
    }

    // 수량 ===============================================================
    private void ChtGdsBoxBtn_Clicked(object sender, EventArgs e)
    {
        ChtGdsBoxEtr.Focus();
    }

    private void ChtGdsBoxEtr_Focused(object sender, FocusEventArgs e)
    {
    }

    private void ChtGdsBoxEtr_Completed(object sender, EventArgs e)
    {
        ChtGdsEaEtr.Focus();
    }

    private void ChtGdsBoxEtr_Unfocused(object sender, FocusEventArgs e)
    {
    }

    private void ChtGdsEaBtn_Clicked(object sender, EventArgs e)
    {
        ChtGdsEaEtr.Focus();
    }

    private void ChtGdsEaEtr_Focused(object sender, FocusEventArgs e)
    {
    }

    private void ChtGdsEaEtr_Completed(object sender, EventArgs e)
    {
        ChtGdsEnterBtn.Focus();
    }

    private void ChtGdsEaEtr_Unfocused(object sender, FocusEventArgs e)
    {
    }

    // +/- : 매출 / 반품
    private void ChtGdsChangeBtn_Clicked(object sender, EventArgs e)
    {
        fiGdsSign = -fiGdsSign;
        ChtGdsChangeBtn.Text = fiGdsSign < 0 ? "반품" : "+/-";
    }

    // 확인: 줄을 Cht.Mig 와 ListView1 에 넣는다 (금액은 JmnChit 의 ftComputeGdsEdit 처럼 과세, 면세, 영세로 나눈다).
    private void ChtGdsEnterBtn_Clicked(object sender, EventArgs e)
    {
        if (fcGdsKey == 0) return;
        // Box and each counts become one quantity using the box size, then take the sale or return
        // sign; 0 adds nothing.
        decimal cSu = fiGdsSign * Com.gcBoxEaToGdsSu(Str.gcValue(ChtGdsBoxEtr.Text ?? ""), Str.gcValue(ChtGdsEaEtr.Text ?? ""), fcGdsBoxSu);
        if (cSu == 0) return;
        int i = 1;
        while (i <= 210 && Cht.Mig[i].GcMcgGdsKey != 0) i++;
        if (i > 210)
        {
            Tos.gtToastMessage("등록불가[210초과]");
            return;
        }
        decimal cHab = Val.gcMul(cSu, fcGdsDanga, 1);
        // A negative quantity marks the line as a return. A taxable product puts Val.gcGum's part
        // of the amount in Gum; a non-taxable one puts the whole amount in Ntx when Ztax is 0,
        // else in Ztax.
        Cht.Mig[i] = new Cht.TMipGods
        {
            GcMcgGdsKey = fcGdsKey, GcMcgSu = cSu, GcMcgDanga = fcGdsDanga, GcMcgHab = cHab, GiMcgPasonChk = cSu < 0 ? 1 : 0,
            GcMcgGum = fiGdsTax == 0 ? Val.gcGum(cHab) : 0,
            GcMcgNtx = fiGdsTax != 0 && fiGdsZtax == 0 ? cHab : 0,
            GcMcgZtax = fiGdsTax != 0 && fiGdsZtax != 0 ? cHab : 0,
            GcGcdKey = fcGdsKey, GcGcdNo = Cde.Gds.GcGcdNo, GsGcdName = Cde.Gds.GsGcdName, GsGcdKyg = Cde.Gds.GsGcdKyg,
            GsGcdBarcode = Cde.Gds.GsGcdBarcode, GiGcdTax = fiGdsTax, GiGcdZtax = fiGdsZtax, GcGcdBoxSu = fcGdsBoxSu,
            GsGcdDanwi = Cde.Gds.GsGcdDanwi, GcGcdMech = fcGdsMech1, GcGcdMech2 = fcGdsMech2,
        };
        // For taxable lines, Buga is the amount minus Gum, and GDanga is Gum per unit; otherwise
        // GDanga is the unit price.
        Cht.Mig[i].GcMcgBuga = fiGdsTax == 0 ? Val.gcSub(cHab, Cht.Mig[i].GcMcgGum, 1) : 0;
        Cht.Mig[i].GcMcgGDanga = fiGdsTax == 0 ? Val.gcDiv(Cht.Mig[i].GcMcgGum, cSu, 0) : fcGdsDanga;
        JmnChit.gtComputeChitTot();
        ftGdsClear();
        ftDisplayLines();
        // Focus returns to the barcode entry for the next scan.
        ChtGdsBarEtr.Focus();
    }

    // 취소: 입력중인 줄을 버린다
    private void ChtGdsExitBtn_Clicked(object sender, EventArgs e)
    {
        ftGdsClear();
    }

    private void ChtDeleteChk_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
    }

    private void GdsDeleteChk_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
    }

    // 가격: 이 거래처의 최근 단가 (Dfn.gtReadGdsPrice_Trs) 를 ListView2 에, 고른 단가가 줄의 단가
    private void BarPriceBtn_Clicked(object sender, EventArgs e)
    {
        if (fcGdsKey == 0) return;
        Dfn.gtReadGdsPrice_Trs(fcGdsKey, Cht.Mip.GcMctTrsKey, 0);
        var prices = new List<Lit.ListItem>();
        string[] sDate = { Dfn.GsGdsLtMech01_Date, Dfn.GsGdsLtMech02_Date, Dfn.GsGdsLtMech03_Date, Dfn.GsGdsLtMech04_Date, Dfn.GsGdsLtMech05_Date };
        decimal[] cSu = { Dfn.GcGdsLtMech01_Su, Dfn.GcGdsLtMech02_Su, Dfn.GcGdsLtMech03_Su, Dfn.GcGdsLtMech04_Su, Dfn.GcGdsLtMech05_Su };
        decimal[] cDanga = { Dfn.GcGdsLtMech01_Danga, Dfn.GcGdsLtMech02_Danga, Dfn.GcGdsLtMech03_Danga, Dfn.GcGdsLtMech04_Danga, Dfn.GcGdsLtMech05_Danga };
        // Up to five recent prices, stopping at the first empty date.
        for (int i = 0; i < 5 && sDate[i] != ""; i++)
        {
            // ListView2_ItemSelected reads the price back from Text2 starting at position 5, after
            // the row number and a space.
            prices.Add(new Lit.ListItem(sDate[i] + "  (" + Val.gsCurToStr122Int(cSu[i], 0) + ")", Val.gsNos03i(i + 1, 0) + " " + Val.gsCurToStr140(cDanga[i], 0)));
        }
        ListView2.ItemsSource = prices;
        GdsPriceFme.IsVisible = true;
    }

    private void ListView2_ItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
        if (e.SelectedItem is not Lit.ListItem item) return;
        // The picked price becomes the unit price for this product's next Enter.
        fcGdsDanga = Str.gcValue(Str.gsMid(item.Text2, 5, 0));
        ChtGdsDangaLbl.Text = Val.gsCurToStr140(fcGdsDanga, 0);
        GdsPriceFme.IsVisible = false;
    }

    private void BarPriceExitBtn_Clicked(object sender, EventArgs e)
    {
        GdsPriceFme.IsVisible = false;
    }
}

/// <summary>
/// 카메라가 읽은 바코드를 보여 주고 확인 (고칠 수 있다) 또는 취소하는 작은 페이지. 확인하면 Closed 로 바코드를 넘긴다.
/// </summary>
public class BarInputPopup : ContentPage
{
    public delegate void BarInputClosed(string bar, EventArgs e);
    public event BarInputClosed Closed;

    /// <summary>
    /// Opens a numeric keyboard, so the scanned code can be corrected by hand.
    /// </summary>
    readonly Entry BarInputEtr = new() { Keyboard = Keyboard.Numeric };
    readonly Button BarInputOkBtn = new() { Text = "확인" };
    readonly Button BarInputCancelBtn = new() { Text = "취소" };

    public BarInputPopup()
    {
        BarInputOkBtn.Clicked += BarInputOkBtn_Clicked;
        BarInputCancelBtn.Clicked += BarInputCancelBtn_Clicked;
        Content = new VerticalStackLayout { Children = { new Label { Text = "바코드" }, BarInputEtr, BarInputOkBtn, BarInputCancelBtn } };
    }

    public async void Show(string bar)
    {
        BarInputEtr.Text = bar;
        // Pushed as a modal over the first window's page, not over any page the caller holds.
        await Application.Current.Windows[0].Page.Navigation.PushModalAsync(this);
    }

    private async void BarInputOkBtn_Clicked(object sender, EventArgs e)
    {
        // Closed is raised before the pop, with null text passed as ""; cancel raises nothing.
        Closed?.Invoke(BarInputEtr.Text ?? "", e);
        await Navigation.PopModalAsync();
    }

    private async void BarInputCancelBtn_Clicked(object sender, EventArgs e)
    {
        await Navigation.PopModalAsync();
    }
}
