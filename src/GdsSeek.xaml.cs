/*
 * For one goods, sums sale chit lines over a date range per customer, showing quantity and amount
 * on each row with totals at the bottom. The goods comes from the number or barcode entry or from
 * GdsHelp. fcGdsKey holds its key and stays 0 while no goods is found, which leaves the list
 * empty. Com.GiFrmGdsSeek is set on first appearance and cleared by the constructor and on exit.
 */
namespace BraveTo;

/// <summary>
/// 특정상품조회: 한 상품 (번호, 바코드 또는 상품도움) 의 기간 매출을 거래처마다 수량과 금액으로, 그리고 합계.
/// </summary>
public partial class GdsSeek : ListPage
{
    decimal fcGdsKey;

    public GdsSeek()
    {
        InitializeComponent();

        Com.GiFrmGdsSeek = 0;
        ftFormControlResize();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (Com.GiFrmGdsSeek == 0)
        {
            StDateDpk.Date = Com.gdtEncodeDate(Com.GsDateFm);
            EdDateDpk.Date = Com.gdtEncodeDate(Com.GsDateFm);
            Com.GiFrmGdsSeek = 1;
            ftListShow(ListView1);
        }
        else if (Sel.GiGdsHelpFlg == 1 && Sel.GsGdsHelpCall == "GdsSeek")
        {
            // On return from GdsHelp with one goods picked, the flag is reset first so a later
            // appearance does not apply the same pick again. The number then goes through the same
            // path as a typed one.
            Sel.GiGdsHelpFlg = 0;
            GdsNoEtr.Text = Str.gsCStr(Sel.GcGdsHelpGdsNo, 0, 0);
            GdsNoEtr_Completed(this, EventArgs.Empty);
        }
    }

    private async void GdsHelpBtn_Clicked(object sender, EventArgs e)
    {
        // GdsHelp is pushed only when it is not already open. The empty search string makes it
        // list all goods, and IO 1 makes it show sale prices.
        if (Com.GiFrmGdsHelp == 0)
        {
            Sel.GsGdsHelpCall = "GdsSeek";
            Sel.GsGdsHelpString = "";
            Sel.GiGdsHelpIO = 1;
            await Navigation.PushModalAsync(new GdsHelp());
        }
    }

    private void GdsNoEtr_Completed(object sender, EventArgs e)
    {
        fcGdsKey = gcReadGdsNoBar(GdsNoEtr.Text, 0);
        GdsNameLbl.Text = fcGdsKey != 0 ? Cde.Gds.GsGcdName + " " + Cde.Gds.GsGcdKyg : "";
        ftDisplayList();
    }

    private void WelderixSeekBtn_Clicked(object sender, EventArgs e)
    {
        if (Com.GiFrmGdsSeek == 1) ftDisplayList();
    }

    private void ftDisplayList()
    {
        decimal cSu, cHab, cSumSu = 0, cSumHab = 0;
        string sStDate = gsDate8(StDateDpk), sEdDate = gsDate8(EdDateDpk);
        items = [];
        // MctIO 2 selects sale chits. The left join keeps lines whose customer key has no TrsCode
        // row, and groups them together under number 0.
        int iCnt = fcGdsKey == 0 ? 0 :
                   DfnP.giSelect("Select IsNull(C.TcdNo,0), IsNull(C.TcdName,『』), Sum(B.McgSu), Sum(B.McgHab) " +
                                 " From " + DfnP.gsChitTable("MipChit", sStDate, sEdDate) + " A Join " + DfnP.gsChitTable("MipGods", sStDate, sEdDate) + " B On " + DfnP.ChitJoin +
                                 " Left Join TrsCode C On C.TcdKey=A.MctTrsKey Where A.MctIO=2 And B.McgGdsKey=@p1 And A.MctDate>=@p2 And A.MctDate<=@p3" +
                                 " Group By C.TcdNo, C.TcdName Order By C.TcdNo", fcGdsKey, sStDate, sEdDate);
        for (int i = 1; i <= iCnt && i <= 5000; i++)
        {
            DfnP.giSelectRow(i);
            cSu = Str.gcValue(Str.GsSplitStr1[3]);
            cHab = Str.gcValue(Str.GsSplitStr1[4]);
            // The totals add only the rows that are listed, which is at most 5000.
            cSumSu += cSu;
            cSumHab += cHab;
            ftListAdd(Str.gsTrim(Str.GsSplitStr1[1]) + "  " + Str.gsTrim(Str.GsSplitStr1[2]) + Str.gsChr(10) + "수량 " + Val.gsCurToStr122Int(cSu, 0),
                      Val.gsCurToStr140(cHab, 0));
        }
        ftListShow(ListView1);
        SumLbl.Text = "합계  수량 " + Val.gsCurToStr122Int(cSumSu, 0) + "   금액 " + Val.gsCurToStr140(cSumHab, 0);
    }

    private async void WelderixExitBtn_Clicked(object sender, EventArgs e)
    {
        Com.GiFrmGdsSeek = 0;
        await Navigation.PopModalAsync();
    }

    private void ftFormControlResize()
    {
        GdsSeekAlo.ScaleX = Com.GdbWx;
        GdsSeekAlo.ScaleY = Com.GdbHx;
    }
}
