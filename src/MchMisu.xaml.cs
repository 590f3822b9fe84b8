/*
 * Balance list shared by the sales and purchase variants; fiIO (2 here, 1 in MipMiji) picks the
 * Dfn balance call and the Com open flag. ftDisplayList first copies the party list, which is
 * limited to gcPsnKey() when that is non-zero. It then asks Dfn for each party's balance as of the
 * chosen date, lists the non-zero ones and sums them. The seek button reloads only while the flag
 * is 1, and exit clears it.
 */
namespace BraveTo;

/// <summary>
/// 미수 (MchMisu, 매출) / 미지급 (MipMiji, 매입) 현황: 그날 현재 거래처마다 잔액 (Dfn.gtGetTrsMechMisu / gtGetTrsMeipMiji) 이
/// 0 이 아닌 것과 그 합계.
/// </summary>
public partial class MchMisu : ListPage
{
    readonly int fiIO;

    public MchMisu() : this(2)
    {
    }

    protected MchMisu(int iIO)
    {
        InitializeComponent();

        fiIO = iIO;
        fiFrm = 0;
        ftFormControlResize();
    }

    // 페이지 열림 플래그: Com.GiFrmMchMisu / GiFrmMipMiji
    int fiFrm
    {
        get { return fiIO == 1 ? Com.GiFrmMipMiji : Com.GiFrmMchMisu; }
        set { if (fiIO == 1) Com.GiFrmMipMiji = value; else Com.GiFrmMchMisu = value; }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (fiFrm == 0)
        {
            WelderixTitleBtn.Text = (fiIO == 1 ? "매입미지급현황" : "매출미수현황") + gsPsnTitle();
            ChtDateDpk.Date = Com.gdtEncodeDate(Com.GsDateFm);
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
        decimal cSum = 0;
        string sDate = gsDate8(ChtDateDpk);
        items = [];
        // The person filter and its @p1 are used only when gcPsnKey() is non-zero.
        int iCnt = DfnP.giSelect("Select TcdKey, TcdNo, TcdName From TrsCode" + (gcPsnKey() != 0 ? " Where TcdPsnKey=@p1" : "") + " Order By TcdNo", gcPsnKey());
        // 잔액 조회가 Str.GsSplitStr 를 덮어쓰므로 거래처를 먼저 옮겨 둔다.
        var trs = new List<(decimal cKey, string sName)>();
        // Each entry keeps the key and a display name made of number and name joined by two
        // spaces.
        for (int i = 1; i <= iCnt; i++)
        {
            DfnP.giSelectRow(i);
            trs.Add((Str.gcValue(Str.GsSplitStr1[1]), Str.gsTrim(Str.GsSplitStr1[2]) + "  " + Str.gsTrim(Str.GsSplitStr1[3])));
        }
        foreach (var (cKey, sName) in trs)
        {
            // Both calls leave their result in Dfn.GcTrsMechNow, which the next lines read.
            if (fiIO == 1) Dfn.gtGetTrsMeipMiji(cKey, sDate);
            else Dfn.gtGetTrsMechMisu(cKey, sDate);
            // Only zero balances are skipped; negative balances are listed and reduce the sum.
            if (Dfn.GcTrsMechNow == 0) continue;
            cSum += Dfn.GcTrsMechNow;
            ftListAdd(sName, Val.gsCurToStr140(Dfn.GcTrsMechNow, 0));
        }
        ftListShow(ListView1);
        // The count is the number of listed parties, so it counts only those with a non-zero
        // balance, not every party in TrsCode.
        SumLbl.Text = "거래처 " + Str.gsIStr(items.Count, 0, 0) + "곳   합계 " + Val.gsCurToStr140(cSum, 0);
    }

    private async void WelderixExitBtn_Clicked(object sender, EventArgs e)
    {
        fiFrm = 0;
        await Navigation.PopModalAsync();
    }

    private void ftFormControlResize()
    {
        MchMisuAlo.ScaleX = Com.GdbWx;
        MchMisuAlo.ScaleY = Com.GdbHx;
    }
}

/// <summary>
/// 매입미지급현황
/// </summary>
public class MipMiji : MchMisu
{
    public MipMiji() : base(1)
    {
    }
}
