/*
 * Daily summary of chits, shared by the sales page and the purchase page. fiIO (2 here, 1 in
 * MipIlbo) chooses which chits are counted, which Com open flag is used and whether the label
 * reads 수금 or 지급. On first appearance both dates default to Com.GsDateFm and the list loads. The
 * seek button reloads only while the flag is 1. ftDisplayList makes one line per day and
 * accumulates the totals shown in SumLbl; exit clears the flag so the next opening starts fresh.
 */
namespace BraveTo;

/// <summary>
/// 일별조회: 기간의 매출 (MchIlbo) / 매입 (MipIlbo) 전표를 날마다 전표수, 합계, 할인, 수금/지급으로, 그리고 합계.
/// </summary>
public partial class MchIlbo : ListPage
{
    readonly int fiIO;

    public MchIlbo() : this(2)
    {
    }

    protected MchIlbo(int iIO)
    {
        InitializeComponent();

        fiIO = iIO;
        // Starts at 0 so that the first OnAppearing sets the title and dates.
        fiFrm = 0;
        ftFormControlResize();
    }

    // 페이지 열림 플래그: Com.GiFrmMchIlbo / GiFrmMipIlbo
    int fiFrm
    {
        // Maps to a different global Com flag for each variant, so the sales and purchase pages
        // track their open state separately.
        get { return fiIO == 1 ? Com.GiFrmMipIlbo : Com.GiFrmMchIlbo; }
        set { if (fiIO == 1) Com.GiFrmMipIlbo = value; else Com.GiFrmMchIlbo = value; }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (fiFrm == 0)
        {
            WelderixTitleBtn.Text = gsIOName(fiIO) + "일별조회" + gsPsnTitle();
            StDateDpk.Date = Com.gdtEncodeDate(Com.GsDateFm);
            EdDateDpk.Date = Com.gdtEncodeDate(Com.GsDateFm);
            fiFrm = 1;
            ftDisplayList();
        }
    }

    private void WelderixSeekBtn_Clicked(object sender, EventArgs e)
    {
        if (fiFrm == 1) ftDisplayList();
    }

    private void ftDisplayList()
    {
        int iCht, iSumCht = 0;
        decimal cHab, cDc, cJikup, cSumHab = 0, cSumDc = 0, cSumJikup = 0;
        string sStDate = gsDate8(StDateDpk), sEdDate = gsDate8(EdDateDpk);
        string sJikup = fiIO == 1 ? "지급 " : "수금 ";
        items = [];
        // The table name comes from gsChitTable for the chosen range. The person filter is
        // appended only when gcPsnKey() is non-zero; @p4 is passed in every case. The columns are
        // date, chit count, total, discount and collected/paid amount.
        int iCnt = DfnP.giSelect("Select A.MctDate, Count(*), Sum(A.MctHab), Sum(A.MctDc), Sum(A.MctJikup) From " + DfnP.gsChitTable("MipChit", sStDate, sEdDate) + " A " +
                                 " Where A.MctIO=@p1 And A.MctDate>=@p2 And A.MctDate<=@p3" + (gcPsnKey() != 0 ? " And A.MctPsnKey=@p4" : "") +
                                 " Group By A.MctDate Order By A.MctDate", fiIO, sStDate, sEdDate, gcPsnKey());
        // At most 5000 days are listed, and the grand totals cover only the rows that are listed.
        for (int i = 1; i <= iCnt && i <= 5000; i++)
        {
            DfnP.giSelectRow(i);
            iCht = Str.giValue(Str.GsSplitStr1[2]);
            cHab = Str.gcValue(Str.GsSplitStr1[3]);
            cDc = Str.gcValue(Str.GsSplitStr1[4]);
            cJikup = Str.gcValue(Str.GsSplitStr1[5]);
            iSumCht += iCht;
            cSumHab += cHab;
            cSumDc += cDc;
            cSumJikup += cJikup;
            // Left text is the date and the count, then on a second line the discount and the
            // collected/paid amount; the right text is the day's total. For example, days of 2
            // chits/100000 and 1 chit/50000 give the sum line 합계 3건 150000.
            ftListAdd(Com.gsDate8To_Fm(Str.gsTrim(Str.GsSplitStr1[1])) + "  " + Str.gsIStr(iCht, 0, 0) + "건" + Str.gsChr(10)
                      + "할인 " + Val.gsCurToStr140(cDc, 0) + "  " + sJikup + Val.gsCurToStr140(cJikup, 0),
                      Val.gsCurToStr140(cHab, 0));
        }
        ftListShow(ListView1);
        SumLbl.Text = "합계 " + Str.gsIStr(iSumCht, 0, 0) + "건  " + Val.gsCurToStr140(cSumHab, 0) + "  할인 " + Val.gsCurToStr140(cSumDc, 0)
                    + "  " + sJikup + Val.gsCurToStr140(cSumJikup, 0);
    }

    private async void WelderixExitBtn_Clicked(object sender, EventArgs e)
    {
        // Clearing the flag makes the next opening reset the dates and reload.
        fiFrm = 0;
        await Navigation.PopModalAsync();
    }

    private void ftFormControlResize()
    {
        MchIlboAlo.ScaleX = Com.GdbWx;
        MchIlboAlo.ScaleY = Com.GdbHx;
    }
}

/// <summary>
/// 매입일별조회
/// </summary>
public class MipIlbo : MchIlbo
{
    public MipIlbo() : base(1)
    {
    }
}
