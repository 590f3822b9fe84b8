/*
 * Person picker. It opens with Sel.GsPsnHelpString as the search text and lists matching people.
 * On a selection it writes the number and key to Sel, sets the flag and closes. Com.GiFrmPsnHelp
 * ensures the search text is loaded only on the first appearance.
 */
namespace BraveTo;

/// <summary>
/// 담당자도움: Sel.GsPsnHelpString (비어 있으면 전부) 에 맞는 담당자를 보이고, 고른 담당자를
/// Sel.GiPsnHelpFlg = 1, Sel.GoPsnHelpPsnNo, Sel.GcPsnHelpPsnKey 로 부른 페이지 (Sel.GsPsnHelpCall) 에 돌려준다.
/// </summary>
public partial class PsnHelp : ListPage
{
    /// <summary>
    /// Indexed by list row from 1 to 5000, in parallel with the items, so a selected row maps back
    /// to its number and key.
    /// </summary>
    int[] foPsnNo = new int[5001];
    decimal[] fcPsnKey = new decimal[5001];

    public PsnHelp()
    {
        InitializeComponent();

        Com.GiFrmPsnHelp = 0;
        ftFormControlResize();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (Com.GiFrmPsnHelp == 0)
        {
            Com.GiFrmPsnHelp = 1;
            HelpSeekEtr.Text = Sel.GsPsnHelpString;
            ftDisplayList();
        }
    }

    private void HelpSeekBtn_Clicked(object sender, EventArgs e)
    {
        ftDisplayList();
    }

    // 이름의 일부 또는 번호; 거래처보기제한이면 사용자 (Com.GcUserKey) 만
    private void ftDisplayList()
    {
        string sStr = Str.gsTrim(HelpSeekEtr.Text ?? "");
        items = [];
        // The text matches part of the name or the exact number. With the view limit on, only the
        // user's own record can match.
        int iCnt = DfnP.giSelect("Select PcdNo, PcdKey, PcdName, PcdMbTele From PsnCode " +
                                 " Where (@p1=『』 Or PcdName Like @p2 Or PcdNo=@p3)" + (Com.GiWelderixTrsViewNot == 1 ? " And PcdKey=@p4" : "") + " Order By PcdNo",
                                 sStr, "%" + sStr + "%", Str.goValue06(sStr), Com.GcUserKey);
        // At most 5000 rows, the size of the arrays.
        for (int i = 1; i <= iCnt && i <= 5000; i++)
        {
            DfnP.giSelectRow(i);
            foPsnNo[i] = Str.goValue(Str.GsSplitStr1[1]);
            fcPsnKey[i] = Str.gcValue(Str.GsSplitStr1[2]);
            ftListAdd(Str.gsOStr(foPsnNo[i], 0, 0) + "  " + Str.gsTrim(Str.GsSplitStr1[3]), Str.gsTrim(Str.GsSplitStr1[4]));
        }
        ftListShow(ListView1);
    }

    private void ListView1_ItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
        // A result of 0 means the selection maps to no row, so nothing is returned.
        int i = giListRow(e.SelectedItem);
        if (i == 0) return;
        Sel.GoPsnHelpPsnNo = foPsnNo[i];
        Sel.GcPsnHelpPsnKey = fcPsnKey[i];
        // The flag is set after the number and key, so the caller sees complete values.
        Sel.GiPsnHelpFlg = 1;
        ftFormClose();
    }

    private void WelderixExitBtn_Clicked(object sender, EventArgs e)
    {
        ftFormClose();
    }

    private async void ftFormClose()
    {
        Com.GiFrmPsnHelp = 0;
        await Navigation.PopModalAsync();
    }

    private void ftFormControlResize()
    {
        PsnHelpAlo.ScaleX = Com.GdbWx;
        PsnHelpAlo.ScaleY = Com.GdbHx;
    }
}
