/*
 * Party picker. It opens with Sel.GsTrsHelpString and adds the person's name to the title when one
 * is given. It then lists matching parties, narrowed to one person's parties when a setting
 * requires it. On a selection it writes number, key and direction to Sel, sets the flag and
 * closes. Com.GiFrmTrsHelp limits the initial load to the first appearance.
 */
namespace BraveTo;

/// <summary>
/// 거래처도움: Sel.GsTrsHelpString (비어 있으면 전부) 에 맞는 거래처를 보이고, 고른 거래처를
/// Sel.GiTrsHelpFlg = 1, Sel.GoTrsHelpTrsNo, Sel.GcTrsHelpTrsKey, Sel.GiTrsHelpIO 로 돌려준다.
/// "담당 거래처만 조회" (GiWelderixPsnTrss) 면 Sel.GcTrsHelpPsnKey 의, 거래처보기제한 (GiWelderixTrsViewNot) 이면 사용자 (Com.GcUserKey) 의 거래처만.
/// </summary>
public partial class TrsHelp : ListPage
{
    /// <summary>
    /// Parallel arrays indexed by list row from 1 to 5000.
    /// </summary>
    int[] foTrsNo = new int[5001];
    decimal[] fcTrsKey = new decimal[5001];
    int[] fiTrsIO = new int[5001];

    public TrsHelp()
    {
        InitializeComponent();

        Com.GiFrmTrsHelp = 0;
        ftFormControlResize();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (Com.GiFrmTrsHelp == 0)
        {
            Com.GiFrmTrsHelp = 1;
            HelpSeekEtr.Text = Sel.GsTrsHelpString;
            if (Sel.GsTrsHelpPsnName != "") WelderixTitleBtn.Text = "거래처도움 (" + Sel.GsTrsHelpPsnName + ")";
            ftDisplayList();
        }
    }

    private void HelpSeekBtn_Clicked(object sender, EventArgs e)
    {
        ftDisplayList();
    }

    // 상호, 대표자의 일부 또는 번호; 거래처명 다중 선택이면 낱말이 여럿일 때 상호에 낱말이 다 들어 있는 거래처
    private void ftDisplayList()
    {
        string sStr = Str.gsTrim(HelpSeekEtr.Text ?? "");
        // The view limit takes precedence: it restricts to the user's own parties even when the 담당
        // setting also applies. With neither setting the key is 0 and no filter is added.
        decimal cPsnKey = Com.GiWelderixTrsViewNot == 1 ? Com.GcUserKey : Com.GiWelderixPsnTrss == 1 ? Sel.GcTrsHelpPsnKey : 0;
        // The order fixes the positions @p1 to @p4 that the Where clauses use.
        List<object> oPrm = [sStr, "%" + sStr + "%", Str.goValue06(sStr), cPsnKey];
        // Word mode applies only when the setting is on and the text contains a space; otherwise a
        // single pattern is checked against name and representative, or the text is taken as an
        // exact number.
        string sWhere = Com.GiWelderixTrsSeek == 1 && Str.giPos(sStr, " ") > 0 ? "1=1" + DfnP.gsSeekWords(sStr, oPrm, "TcdName")
                      : "(@p1=『』 Or TcdName Like @p2 Or TcdPsn Like @p2 Or TcdNo=@p3)";
        items = [];
        // The person clause uses @p4 and is added only when cPsnKey is non-zero.
        int iCnt = DfnP.giSelect("Select TcdNo, TcdKey, TcdIO, TcdName, TcdPsn, TcdTele1 From TrsCode " +
                                 " Where " + sWhere + (cPsnKey != 0 ? " And TcdPsnKey=@p4" : "") + " Order By TcdNo", oPrm.ToArray());
        for (int i = 1; i <= iCnt && i <= 5000; i++)
        {
            DfnP.giSelectRow(i);
            foTrsNo[i] = Str.goValue(Str.GsSplitStr1[1]);
            fcTrsKey[i] = Str.gcValue(Str.GsSplitStr1[2]);
            fiTrsIO[i] = Str.giValue(Str.GsSplitStr1[3]);
            ftListAdd(Str.gsOStr(foTrsNo[i], 0, 0) + "  " + Str.gsTrim(Str.GsSplitStr1[4]), Str.gsTrim(Str.GsSplitStr1[5]) + " " + Str.gsTrim(Str.GsSplitStr1[6]));
        }
        ftListShow(ListView1);
    }

    private void ListView1_ItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
        // A result of 0 means the selection maps to no row.
        int i = giListRow(e.SelectedItem);
        if (i == 0) return;
        Sel.GoTrsHelpTrsNo = foTrsNo[i];
        Sel.GcTrsHelpTrsKey = fcTrsKey[i];
        Sel.GiTrsHelpIO = fiTrsIO[i];
        // The flag is set last, after the values it announces.
        Sel.GiTrsHelpFlg = 1;
        ftFormClose();
    }

    private void WelderixExitBtn_Clicked(object sender, EventArgs e)
    {
        ftFormClose();
    }

    private async void ftFormClose()
    {
        Com.GiFrmTrsHelp = 0;
        await Navigation.PopModalAsync();
    }

    private void ftFormControlResize()
    {
        TrsHelpAlo.ScaleX = Com.GdbWx;
        TrsHelpAlo.ScaleY = Com.GdbHx;
    }
}
