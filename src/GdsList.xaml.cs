/*
 * Searches goods and lists each match with its number, name, spec and sale price, and a tap shows
 * that goods' details in a message page. fcGdsNo keeps each row's goods number under the 1-based
 * row number that ftListAdd writes, so a tap maps back to the right goods.
 */
namespace BraveTo;

/// <summary>
/// 상품코드조회: 상품번호, 상품명 (규격) 의 일부 또는 바코드로 찾은 상품 (번호, 이름, 규격, 매출가). 누르면 상품정보를 보인다.
/// </summary>
public partial class GdsList : ListPage
{
    decimal[] fcGdsNo = new decimal[5001];

    public GdsList()
    {
        InitializeComponent();

        Com.GiFrmGdsList = 0;
        ftFormControlResize();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (Com.GiFrmGdsList == 0)
        {
            Com.GiFrmGdsList = 1;
            ftListShow(ListView1);
        }
    }

    private void WelderixSeekBtn_Clicked(object sender, EventArgs e)
    {
        string sStr = Str.gsTrim(GdsSeekEtr.Text ?? "");
        List<object> oPrm = [];
        items = [];
        // The @p1..@p3 parameters are put into oPrm by gsGdsSeekWhere while this string is built,
        // and arguments are evaluated left to right, so they are in place before oPrm.ToArray()
        // runs.
        int iCnt = DfnP.giSelect("Select GcdNo, GcdName, GcdKyg, GcdMech From GdsCode Where " + gsGdsSeekWhere(sStr, oPrm) + " Order By GcdNo", oPrm.ToArray());
        for (int i = 1; i <= iCnt && i <= 5000; i++)
        {
            DfnP.giSelectRow(i);
            fcGdsNo[i] = Str.gcValue(Str.GsSplitStr1[1]);
            ftListAdd(Val.gsNos334(Val.gsNos10c(fcGdsNo[i], 0), 1) + Str.gsChr(10) + Str.gsTrim(Str.GsSplitStr1[2]) + " " + Str.gsTrim(Str.GsSplitStr1[3]),
                      Val.gsCurToStr140(Str.gcValue(Str.GsSplitStr1[4]), 0));
        }
        ftListShow(ListView1);
        SumLbl.Text = "상품 " + Str.gsIStr(items.Count, 0, 0) + "건";
    }

    private void ListView1_ItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
        int i = giListRow(e.SelectedItem);
        if (i == 0) return;
        // Clearing the selection lets the same row be tapped again.
        ListView1.SelectedItem = null;
        ftShowMessage(Dfn.gsReadGdsCode(Val.gsNos10c(fcGdsNo[i], 0), Com.GcTrsKey));
    }

    private async void WelderixExitBtn_Clicked(object sender, EventArgs e)
    {
        // Clearing the flag makes the next opening set the list up again.
        Com.GiFrmGdsList = 0;
        await Navigation.PopModalAsync();
    }

    private void ftFormControlResize()
    {
        GdsListAlo.ScaleX = Com.GdbWx;
        GdsListAlo.ScaleY = Com.GdbHx;
    }
}
