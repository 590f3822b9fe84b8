/*
 * Ledger for a single party, shared by the sales and purchase variants through fiIO. When *_Run is
 * 1 the party number and dates are taken from the Com fields; otherwise the page uses the main
 * screen's party and runs from the 1st of the working month to the working date. ftReadTrsCode
 * turns the number into fcTrsKey, and ftDisplayList, which depends on that key, builds running
 * balances and the printer string. Printing copies this state into Sel fields for Prt, then shows
 * the result or sends it over Bluetooth.
 */
using Shiny.BluetoothLE;

namespace BraveTo;

/// <summary>
/// 원장: 한 거래처의 기간 전표를 전잔액 (Dfn.gcGetCarryTrsMast) 부터 잔액을 이어 보이고, 현잔액으로 끝낸다.
/// 매출처원장 (MchWnjg) / 매입처원장 (MipWnjg). 메뉴에서 (_Run 0) 는 메인화면의 거래처와 작업월 1 일부터 작업일까지,
/// ChtView 에서 (_Run 1) 는 Com.GsFrm*Wnjg_TrsNo 와 _St* / _Ed* 로 바로 조회한다. 인쇄는 Prt.gtPrintMchWnjg / gtPrintMipWnjg.
/// </summary>
public partial class MchWnjg : ListPage
{
    readonly int fiIO;
    /// <summary>
    /// 0 means there is no party to show; the list then holds no rows and printing does nothing.
    /// </summary>
    decimal fcTrsKey;
    /// <summary>
    /// Opening balance before the start date; it is also handed to the printer.
    /// </summary>
    decimal fcCarry;
    /// <summary>
    /// Rebuilt on each display as one record per chit.
    /// </summary>
    string fsPrinterString = "";

    public MchWnjg() : this(2)
    {
    }

    protected MchWnjg(int iIO)
    {
        InitializeComponent();

        fiIO = iIO;
        fiFrm = 0;
        ftFormControlResize();
    }

    // 페이지 열림 플래그: Com.GiFrmMchWnjg / GiFrmMipWnjg
    int fiFrm
    {
        get { return fiIO == 1 ? Com.GiFrmMipWnjg : Com.GiFrmMchWnjg; }
        set { if (fiIO == 1) Com.GiFrmMipWnjg = value; else Com.GiFrmMchWnjg = value; }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (fiFrm == 0)
        {
            WelderixTitleBtn.Text = fiIO == 1 ? "매입처원장" : "매출처원장";
            // The run flag of the current variant decides whether the page opens on the values
            // ChtView set.
            if ((fiIO == 1 ? Com.GiFrmMipWnjg_Run : Com.GiFrmMchWnjg_Run) == 1)
            {
                if (fiIO == 1)
                {
                    TrsNoEtr.Text = Com.GsFrmMipWnjg_TrsNo;
                    // The stored year, month and day must form a valid date, or the DateTime
                    // constructor throws.
                    StDateDpk.Date = new DateTime(Com.GiFrmMipWnjg_StYear, Com.GiFrmMipWnjg_StMon, Com.GiFrmMipWnjg_StDay);
                    EdDateDpk.Date = new DateTime(Com.GiFrmMipWnjg_EdYear, Com.GiFrmMipWnjg_EdMon, Com.GiFrmMipWnjg_EdDay);
                }
                else
                {
                    TrsNoEtr.Text = Com.GsFrmMchWnjg_TrsNo;
                    StDateDpk.Date = new DateTime(Com.GiFrmMchWnjg_StYear, Com.GiFrmMchWnjg_StMon, Com.GiFrmMchWnjg_StDay);
                    EdDateDpk.Date = new DateTime(Com.GiFrmMchWnjg_EdYear, Com.GiFrmMchWnjg_EdMon, Com.GiFrmMchWnjg_EdDay);
                }
            }
            else
            {
                DateTime dFm = Com.gdtEncodeDate(Com.GsDateFm);
                TrsNoEtr.Text = Str.gsOStr(Com.GoTrsNo, 1, 0);
                // Uses day 1 of the working month as the start; for a working date on the 15th the
                // range is the 1st to the 15th of that month.
                StDateDpk.Date = new DateTime(dFm.Year, dFm.Month, 1);
                EdDateDpk.Date = dFm;
            }
            fiFrm = 1;
            // Must come before ftDisplayList, which uses fcTrsKey.
            ftReadTrsCode();
            ftDisplayList();
        }
    }

    private void TrsNoEtr_Completed(object sender, EventArgs e)
    {
        ftReadTrsCode();
        ftDisplayList();
    }

    private void ftReadTrsCode()
    {
        // Dfn.gtReadTrsCode leaves its result in the Dfn fields that the following lines read.
        Dfn.gtReadTrsCode(Str.goValue06(TrsNoEtr.Text ?? ""));
        fcTrsKey = Dfn.GcCdeTrsKey;
        TrsNameLbl.Text = Dfn.GsCdeTrsName;
        // 거래처보기제한이면 다른 담당자의 거래처는 없는 것으로 (메인화면처럼)
        if (Com.GiWelderixTrsViewNot == 1 && Com.GcUserKey != Dfn.GcCdeTrsPsnKey)
        {
            fcTrsKey = 0;
            TrsNameLbl.Text = "";
        }
    }

    private void WelderixSeekBtn_Clicked(object sender, EventArgs e)
    {
        if (fiFrm == 1) ftDisplayList();
    }

    private void ftDisplayList()
    {
        decimal cHab, cDc, cJikup, cSumHab = 0, cSumDc = 0, cSumJikup = 0;
        string sStDate = gsDate8(StDateDpk), sEdDate = gsDate8(EdDateDpk), sDate;
        string sJikup = fiIO == 1 ? "지급 " : "수금 ";
        items = [];
        fsPrinterString = "";
        // Both are reset, so with no party the sum line shows zeros and printing sends nothing
        // stale.
        fcCarry = 0;
        if (fcTrsKey != 0)
        {
            // The running balance is carry plus cumulative total minus discount minus
            // collected/paid. For example, a carry of 10000 and a chit of 5000 with discount 500
            // and collected 2000 leave 12500.
            fcCarry = Dfn.gcGetCarryTrsMast(fiIO, 1, fcTrsKey, sStDate);
            ftListAdd("전잔액", Val.gsCurToStr140(fcCarry, 0));
            int iCnt = DfnP.giSelect("Select A.MctDate, A.MctChtNo, A.MctHab, A.MctDc, A.MctJikup From " + DfnP.gsChitTable("MipChit", sStDate, sEdDate) + " A " +
                                     " Where A.MctTrsKey=@p1 And A.MctIO=@p2 And A.MctDate>=@p3 And A.MctDate<=@p4 Order By A.MctDate, A.MctChtNo",
                                     fcTrsKey, fiIO, sStDate, sEdDate);
            // Reads at most 4999 chits, ordered by date and then chit number.
            for (int i = 1; i <= iCnt && i < 5000; i++)
            {
                DfnP.giSelectRow(i);
                sDate = Com.gsDate8To_Fm(Str.gsTrim(Str.GsSplitStr1[1]));
                cHab = Str.gcValue(Str.GsSplitStr1[3]);
                cDc = Str.gcValue(Str.GsSplitStr1[4]);
                cJikup = Str.gcValue(Str.GsSplitStr1[5]);
                cSumHab += cHab;
                cSumDc += cDc;
                cSumJikup += cJikup;
                ftListAdd(sDate + "  " + Str.gsTrim(Str.GsSplitStr1[2]) + Str.gsChr(10)
                          + Val.gsCurToStr140(cHab, 0) + "  할인 " + Val.gsCurToStr140(cDc, 0) + "  " + sJikup + Val.gsCurToStr140(cJikup, 0),
                          Val.gsCurToStr140(fcCarry + cSumHab - cSumDc - cSumJikup, 0));
                // 인쇄: "/일자,구분,전표,내용,금액,할인,수금" (Prt.gtPrintMchWnjg)
                fsPrinterString = fsPrinterString + "/" + Str.gsMid(sDate, 3, 8) + "," + gsIOName(fiIO) + "," + Str.gsTrim(Str.GsSplitStr1[2]) + ",,"
                                + Str.gsCStr(cHab, 0, 0) + "," + Str.gsCStr(cDc, 0, 0) + "," + Str.gsCStr(cJikup, 0, 0);
            }
        }
        ftListShow(ListView1);
        SumLbl.Text = "합계 " + Val.gsCurToStr140(cSumHab, 0) + "  할인 " + Val.gsCurToStr140(cSumDc, 0) + "  " + sJikup + Val.gsCurToStr140(cSumJikup, 0)
                    + "  현잔액 " + Val.gsCurToStr140(fcCarry + cSumHab - cSumDc - cSumJikup, 0);
    }

    private void WelderixPrintBtn_Clicked(object sender, EventArgs e)
    {
        // Nothing is printed without a party.
        if (fcTrsKey == 0) return;
        Sel.GsPrinterString = fsPrinterString;
        Sel.GcPrinterTrsKey = fcTrsKey;
        Sel.GcPrinterTrsCarry = fcCarry;
        Sel.GsPrinterStDate = gsDate8(StDateDpk);
        Sel.GsPrinterEdDate = gsDate8(EdDateDpk);
        // Cleared first, so that an empty result from Prt stops both outputs below.
        Prt.GsPrintString = "";
        if (fiIO == 1) Prt.gtPrintMipWnjg();
        else Prt.gtPrintMchWnjg();
        // With printer selection 0 the text is shown on screen; above 0 it goes to the Bluetooth
        // printer through the BLE manager taken from the Shiny host.
        if (Prt.GsPrintString != "" && Sel.GiPrinterSelect == 0)
        {
            ftShowMessage(Prt.GsPrintString);
        }
        if (Prt.GsPrintString != "" && Sel.GiPrinterSelect > 0)
        {
            Prt.gtPrintBluetooth(Shiny.Hosting.Host.GetService<IBleManager>(), Prt.GsPrintString);
        }
    }

    private async void WelderixExitBtn_Clicked(object sender, EventArgs e)
    {
        // Clearing the flag makes the next opening read the run mode and dates again.
        fiFrm = 0;
        await Navigation.PopModalAsync();
    }

    private void ftFormControlResize()
    {
        MchWnjgAlo.ScaleX = Com.GdbWx;
        MchWnjgAlo.ScaleY = Com.GdbHx;
    }
}

/// <summary>
/// 매입처원장
/// </summary>
public class MipWnjg : MchWnjg
{
    public MipWnjg() : base(1)
    {
    }
}
