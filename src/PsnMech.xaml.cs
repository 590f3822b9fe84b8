/*
 * Sales summary by person over a date range. On first appearance both dates default to
 * Com.GsDateFm and the list loads; the seek button reloads while the flag is 1. Sales chits are
 * grouped by person, and each row shows count, total and collected amount, with grand totals
 * below.
 */
namespace BraveTo;

/// <summary>
/// 담당자별매출: 기간의 매출을 담당자마다 전표수, 매출합계, 수금으로, 그리고 합계.
/// </summary>
public partial class PsnMech : ListPage
{
    public PsnMech()
    {
        InitializeComponent();

        Com.GiFrmPsnMech = 0;
        ftFormControlResize();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (Com.GiFrmPsnMech == 0)
        {
            StDateDpk.Date = Com.gdtEncodeDate(Com.GsDateFm);
            EdDateDpk.Date = Com.gdtEncodeDate(Com.GsDateFm);
            Com.GiFrmPsnMech = 1;
            ftDisplayList();
        }
    }

    private void WelderixSeekBtn_Clicked(object sender, EventArgs e)
    {
        if (Com.GiFrmPsnMech == 1) ftDisplayList();
    }

    private void ftDisplayList()
    {
        decimal cHab, cJikup, cSumHab = 0, cSumJikup = 0;
        string sStDate = gsDate8(StDateDpk), sEdDate = gsDate8(EdDateDpk);
        items = [];
        // The left join keeps chits whose person key matches no PsnCode row; IsNull gives them
        // number 0 and groups them together. The direction is fixed at 2, so purchases are never
        // included.
        int iCnt = DfnP.giSelect("Select IsNull(P.PcdNo,0), IsNull(P.PcdName,『』), Count(*), Sum(A.MctHab), Sum(A.MctJikup) From " + DfnP.gsChitTable("MipChit", sStDate, sEdDate) + " A " +
                                 " Left Join PsnCode P On P.PcdKey=A.MctPsnKey Where A.MctIO=2 And A.MctDate>=@p1 And A.MctDate<=@p2" +
                                 " Group By P.PcdNo, P.PcdName Order By P.PcdNo", sStDate, sEdDate);
        for (int i = 1; i <= iCnt && i <= 5000; i++)
        {
            DfnP.giSelectRow(i);
            cHab = Str.gcValue(Str.GsSplitStr1[4]);
            cJikup = Str.gcValue(Str.GsSplitStr1[5]);
            cSumHab += cHab;
            cSumJikup += cJikup;
            // The count column is displayed as received and is not added up, so the sum line has
            // no count.
            ftListAdd(Str.gsTrim(Str.GsSplitStr1[1]) + "  " + Str.gsTrim(Str.GsSplitStr1[2]) + "  " + Str.gsTrim(Str.GsSplitStr1[3]) + "건" + Str.gsChr(10)
                      + "수금 " + Val.gsCurToStr140(cJikup, 0),
                      Val.gsCurToStr140(cHab, 0));
        }
        ftListShow(ListView1);
        // The totals cover only the rows that were listed, at most 5000.
        SumLbl.Text = "합계  매출 " + Val.gsCurToStr140(cSumHab, 0) + "   수금 " + Val.gsCurToStr140(cSumJikup, 0);
    }

    private async void WelderixExitBtn_Clicked(object sender, EventArgs e)
    {
        // Clearing the flag makes the next opening reset the dates.
        Com.GiFrmPsnMech = 0;
        await Navigation.PopModalAsync();
    }

    private void ftFormControlResize()
    {
        PsnMechAlo.ScaleX = Com.GdbWx;
        PsnMechAlo.ScaleY = Com.GdbHx;
    }
}
