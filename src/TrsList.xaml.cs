/*
 * Party list filtered by the conditions chosen on TrsSelt. On first opening those conditions are
 * cleared and everything loads. The seek button opens TrsSelt and sets fiTrsSelt, so the next
 * appearance reloads with the new conditions. Tapping a row shows that party's details in a
 * message.
 */
namespace BraveTo;

/// <summary>
/// 거래코드조회: TrsSelt 에서 정한 조건 (Sel.GsTrsSeltString, TrsCode A 의 Where 조각) 에 맞는 거래처 (번호, 상호, 전화).
/// 누르면 거래처정보를 보인다.
/// </summary>
public partial class TrsList : ListPage
{
    int[] foTrsNo = new int[5001];
    /// <summary>
    /// Set to 1 while TrsSelt is open; OnAppearing consumes it and reloads once.
    /// </summary>
    int fiTrsSelt;

    public TrsList()
    {
        InitializeComponent();

        Com.GiFrmTrsList = 0;
        ftFormControlResize();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (Com.GiFrmTrsList == 0)
        {
            Com.GiFrmTrsList = 1;
            // The conditions are cleared on first opening, so the initial list applies no filter.
            Sel.gtTrsSeltClear();
            ftDisplayList();
        }
        else if (fiTrsSelt == 1)
        {
            // TrsSelt 에서 돌아오면 그 조건으로 다시 조회
            fiTrsSelt = 0;
            ftDisplayList();
        }
    }

    private async void WelderixSeekBtn_Clicked(object sender, EventArgs e)
    {
        // TrsSelt is not opened a second time while its flag shows it already open.
        if (Com.GiFrmTrsSelt == 0)
        {
            fiTrsSelt = 1;
            await Navigation.PushModalAsync(new TrsSelt());
        }
    }

    private void ftDisplayList()
    {
        // 거래처명 다중 선택이면 TrsSelt 의 거래처명은 낱말마다 상호에서 찾는다
        List<object> oPrm = [];
        // With the setting on, the chosen name is matched word by word and the word clauses are
        // appended after the selection string.
        string sWords = Com.GiWelderixTrsSeek == 1 ? DfnP.gsSeekWords(Sel.GsTrsSeltTrsName, oPrm, "A.TcdName") : "";
        items = [];
        // Sel.GsTrsSeltString is inserted into the Where clause as is, after 1=1, so it must begin
        // with a joining keyword.
        int iCnt = DfnP.giSelect("Select A.TcdNo, A.TcdName, A.TcdPsn, A.TcdTele1 From TrsCode A Where 1=1 " + Sel.GsTrsSeltString + sWords + " Order By A.TcdNo", oPrm.ToArray());
        for (int i = 1; i <= iCnt && i <= 5000; i++)
        {
            DfnP.giSelectRow(i);
            foTrsNo[i] = Str.goValue(Str.GsSplitStr1[1]);
            ftListAdd(Str.gsOStr(foTrsNo[i], 0, 0) + "  " + Str.gsTrim(Str.GsSplitStr1[2]) + Str.gsChr(10) + Str.gsTrim(Str.GsSplitStr1[3]),
                      Str.gsTrim(Str.GsSplitStr1[4]));
        }
        ftListShow(ListView1);
        SumLbl.Text = "거래처 " + Str.gsIStr(items.Count, 0, 0) + "곳";
    }

    private void ListView1_ItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
        int i = giListRow(e.SelectedItem);
        if (i == 0) return;
        // Clearing the selection lets the same row be tapped again, because ItemSelected fires
        // only when the selection changes.
        ListView1.SelectedItem = null;
        // Looks the party up again by its number and shows the returned text.
        ftShowMessage(Dfn.gsReadTrsCode(Str.gsOStr(foTrsNo[i], 0, 0)));
    }

    private async void WelderixExitBtn_Clicked(object sender, EventArgs e)
    {
        Com.GiFrmTrsList = 0;
        await Navigation.PopModalAsync();
    }

    private void ftFormControlResize()
    {
        TrsListAlo.ScaleX = Com.GdbWx;
        TrsListAlo.ScaleY = Com.GdbHx;
    }
}
