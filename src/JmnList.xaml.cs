/*
 * Lists one day's chits of one type (fiIO, the MctIO value) with chit number, customer and amount,
 * plus a count and total. A tap passes the date, type name and chit number through Com fields,
 * then pushes JmnChit or ChtView only if that page is not already open. MchList fixes fiIO at 2
 * and MipList at 1, and fiFrm maps to one of three Com opened flags.
 */
namespace BraveTo;

/// <summary>
/// 전표조회: 하루의 전표 (전표번호, 거래처, 합계). 주문/발주 (JmnList, Com.GiFrmJumunBalju) 는 누르면 JmnChit 에서 고치고,
/// 매출 (MchList) / 매입 (MipList) 은 ChtView 로 본다.
/// </summary>
public partial class JmnList : ListPage
{
    readonly int fiIO;
    /// <summary>
    /// Chit number for each row, stored under the row's 1-based number.
    /// </summary>
    int[] foChtNo = new int[5001];
    /// <summary>
    /// Date of the list last loaded. A tap uses this rather than the picker, so the opened chit is
    /// from the day shown even if the picker was changed without searching.
    /// </summary>
    string fsDate = "";

    public JmnList() : this(3 + Com.GiFrmJumunBalju)
    {
    }

    protected JmnList(int iIO)
    {
        InitializeComponent();

        fiIO = iIO;
        // This is set after fiIO, which fiFrm needs to pick its Com flag.
        fiFrm = 0;
        ftFormControlResize();
    }

    // 페이지 열림 플래그: Com.GiFrmJmnList / GiFrmMchList / GiFrmMipList
    int fiFrm
    {
        get { return fiIO == 1 ? Com.GiFrmMipList : fiIO == 2 ? Com.GiFrmMchList : Com.GiFrmJmnList; }
        set { if (fiIO == 1) Com.GiFrmMipList = value; else if (fiIO == 2) Com.GiFrmMchList = value; else Com.GiFrmJmnList = value; }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (fiFrm == 0)
        {
            WelderixTitleBtn.Text = gsIOName(fiIO) + "전표조회" + gsPsnTitle();
            ChtDateDpk.Date = Com.gdtEncodeDate(Com.GsDateFm);
            fiFrm = 1;
            ftDisplayList();
        }
        else if (fiIO >= 3)
        {
            // 여기서 연 JmnChit 이 닫히면 (고치거나 지운 전표가 있을 수 있으니) 다시 조회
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
        fsDate = gsDate8(ChtDateDpk);
        items = [];
        // The person filter @p3 is added only when gcPsnKey() is not 0. Chits without a matching
        // customer still appear, with customer number 0.
        int iCnt = DfnP.giSelect("Select A.MctChtNo, IsNull(C.TcdNo,0), IsNull(C.TcdName,『』), A.MctHab From " + DfnP.gsChitTable("MipChit", fsDate, fsDate) + " A " +
                                 " Left Join TrsCode C On C.TcdKey=A.MctTrsKey Where A.MctDate=@p1 And A.MctIO=@p2" +
                                 (gcPsnKey() != 0 ? " And A.MctPsnKey=@p3" : "") + " Order By A.MctChtNo", fsDate, fiIO, gcPsnKey());
        for (int i = 1; i <= iCnt && i <= 5000; i++)
        {
            DfnP.giSelectRow(i);
            foChtNo[i] = Str.goValue(Str.GsSplitStr1[1]);
            cSum += Str.gcValue(Str.GsSplitStr1[4]);
            ftListAdd(Val.gsNos04i(foChtNo[i], 0) + "  " + Str.gsTrim(Str.GsSplitStr1[2]) + " " + Str.gsTrim(Str.GsSplitStr1[3]),
                      Val.gsCurToStr140(Str.gcValue(Str.GsSplitStr1[4]), 0));
        }
        ftListShow(ListView1);
        SumLbl.Text = "전표 " + Str.gsIStr(items.Count, 0, 0) + "건   합계 " + Val.gsCurToStr140(cSum, 0);
    }

    private async void ListView1_ItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
        int i = giListRow(e.SelectedItem);
        if (i == 0) return;
        // Clearing the selection lets the same chit be tapped again after the opened page closes.
        ListView1.SelectedItem = null;
        if (fiIO >= 3)
        {
            // These values are handed over through Com before the push, and they are set even when
            // JmnChit is already open.
            Com.GiFrmJmnChit_Run = 1;
            Com.GsFrmJmnChit_Date = fsDate;
            Com.GsFrmJmnChit_IO = gsIOName(fiIO);
            Com.GsFrmJmnChit_Chit = Str.gsOStr(foChtNo[i], 0, 0);
            if (Com.GiFrmJmnChit == 0)
            {
                await Navigation.PushModalAsync(new JmnChit());
            }
        }
        else
        {
            Com.GsFrmChtView_Date = fsDate;
            Com.GsFrmChtView_IO = gsIOName(fiIO);
            Com.GsFrmChtView_Chit = Str.gsOStr(foChtNo[i], 0, 0);
            if (Com.GiFrmChtView == 0)
            {
                await Navigation.PushModalAsync(new ChtView());
            }
        }
    }

    private async void WelderixExitBtn_Clicked(object sender, EventArgs e)
    {
        fiFrm = 0;
        await Navigation.PopModalAsync();
    }

    private void ftFormControlResize()
    {
        JmnListAlo.ScaleX = Com.GdbWx;
        JmnListAlo.ScaleY = Com.GdbHx;
    }
}

/// <summary>
/// 매출전표조회
/// </summary>
public class MchList : JmnList
{
    public MchList() : base(2)
    {
    }
}

/// <summary>
/// 매입전표조회
/// </summary>
public class MipList : JmnList
{
    public MipList() : base(1)
    {
    }
}
