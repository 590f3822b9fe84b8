/*
 * Sums chit lines per goods over a date range for one chit type, showing quantity, a box and each
 * split, and amount per goods, with totals at the bottom. fiIO is the MctIO value the query
 * filters on: MchGlst fixes it at 2, MipGlst at 1, and the public constructor uses 3 +
 * Com.GiFrmJumunBalju. The page's opened flag is kept in one of three Com fields, chosen by fiIO
 * through fiFrm.
 */
namespace BraveTo;

/// <summary>
/// 상품집계: 기간의 전표 (주문/발주 JmnGlst, 매출 MchGlst, 매입 MipGlst) 에서 상품마다 수량과 금액, 그리고 합계.
/// </summary>
public partial class JmnGlst : ListPage
{
    readonly int fiIO;

    /// <summary>
    /// Com.GiFrmJumunBalju 0 gives type 3 and 1 gives type 4, named by gsIOName.
    /// </summary>
    public JmnGlst() : this(3 + Com.GiFrmJumunBalju)
    {
    }

    protected JmnGlst(int iIO)
    {
        InitializeComponent();

        fiIO = iIO;
        // This must follow the fiIO assignment, because fiFrm picks its Com flag from fiIO.
        fiFrm = 0;
        ftFormControlResize();
    }

    // 페이지 열림 플래그: Com.GiFrmJmnGlst / GiFrmMchGlst / GiFrmMipGlst
    int fiFrm
    {
        // Types 3 and 4 share Com.GiFrmJmnGlst.
        get { return fiIO == 1 ? Com.GiFrmMipGlst : fiIO == 2 ? Com.GiFrmMchGlst : Com.GiFrmJmnGlst; }
        set { if (fiIO == 1) Com.GiFrmMipGlst = value; else if (fiIO == 2) Com.GiFrmMchGlst = value; else Com.GiFrmJmnGlst = value; }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (fiFrm == 0)
        {
            WelderixTitleBtn.Text = gsIOName(fiIO) + "상품집계" + gsPsnTitle();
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
        decimal cSu, cHab, cSumSu = 0, cSumHab = 0;
        string sStDate = gsDate8(StDateDpk), sEdDate = gsDate8(EdDateDpk);
        items = [];
        // The person filter @p4 is added only when gcPsnKey() is not 0, although its value is
        // always passed. The left join keeps lines whose goods key has no GdsCode row and groups
        // them under number 0.
        int iCnt = DfnP.giSelect("Select IsNull(G.GcdNo,0), IsNull(G.GcdName,『』), IsNull(G.GcdKyg,『』), IsNull(G.GcdBoxSu,0), Sum(B.McgSu), Sum(B.McgHab) " +
                                 " From " + DfnP.gsChitTable("MipChit", sStDate, sEdDate) + " A Join " + DfnP.gsChitTable("MipGods", sStDate, sEdDate) + " B On " + DfnP.ChitJoin +
                                 " Left Join GdsCode G On G.GcdKey=B.McgGdsKey Where A.MctIO=@p1 And A.MctDate>=@p2 And A.MctDate<=@p3" +
                                 (gcPsnKey() != 0 ? " And A.MctPsnKey=@p4" : "") +
                                 " Group By G.GcdNo, G.GcdName, G.GcdKyg, G.GcdBoxSu Order By G.GcdNo", fiIO, sStDate, sEdDate, gcPsnKey());
        for (int i = 1; i <= iCnt && i <= 5000; i++)
        {
            DfnP.giSelectRow(i);
            cSu = Str.gcValue(Str.GsSplitStr1[5]);
            cHab = Str.gcValue(Str.GsSplitStr1[6]);
            cSumSu += cSu;
            cSumHab += cHab;
            // The quantity is also shown split by the goods' box size (GcdBoxSu) through
            // Com.gsGdsSuToBoxEa.
            ftListAdd(Val.gsNos334(Val.gsNos10c(Str.gcValue(Str.GsSplitStr1[1]), 0), 1) + " " + Str.gsTrim(Str.GsSplitStr1[2]) + " " + Str.gsTrim(Str.GsSplitStr1[3]) + Str.gsChr(10)
                      + "수량 " + Val.gsCurToStr122Int(cSu, 0) + " (" + Com.gsGdsSuToBoxEa(cSu, Str.gcValue(Str.GsSplitStr1[4])) + ")",
                      Val.gsCurToStr140(cHab, 0));
        }
        ftListShow(ListView1);
        SumLbl.Text = "합계  수량 " + Val.gsCurToStr122Int(cSumSu, 0) + "   금액 " + Val.gsCurToStr140(cSumHab, 0);
    }

    private async void WelderixExitBtn_Clicked(object sender, EventArgs e)
    {
        fiFrm = 0;
        await Navigation.PopModalAsync();
    }

    private void ftFormControlResize()
    {
        JmnGlstAlo.ScaleX = Com.GdbWx;
        JmnGlstAlo.ScaleY = Com.GdbHx;
    }
}

/// <summary>
/// 매출상품집계
/// </summary>
public class MchGlst : JmnGlst
{
    public MchGlst() : base(2)
    {
    }
}

/// <summary>
/// 매입상품집계
/// </summary>
public class MipGlst : JmnGlst
{
    public MipGlst() : base(1)
    {
    }
}
