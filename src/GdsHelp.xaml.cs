namespace BraveTo;

/// <summary>
/// 상품도움: Sel.GsGdsHelpString (비어 있으면 전부) 에 맞는 상품 (이름, 규격, 번호, 바코드) 을 보인다.
/// 한 줄을 누르면 Sel.GiGdsHelpFlg = 1, Sel.GcGdsHelpGdsNo / GdsKey 로 돌려주고, "복수" 를 체크하면 누른 줄들을
/// 표시했다가 "선택" 에서 Sel.GiGdsHelpFlg = 2, Sel.GiGdsHelpSelCnt, Sel.GcGdsHelpSelGdsNo/Key[1..] 로 돌려준다.
/// </summary>
public partial class GdsHelp : ListPage
{
    decimal[] fcGdsNo = new decimal[5001];
    decimal[] fcGdsKey = new decimal[5001];
    int[] fiGdsSel = new int[5001];

    public GdsHelp()
    {
        InitializeComponent();

        Com.GiFrmGdsHelp = 0;
        ftFormControlResize();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (Com.GiFrmGdsHelp == 0)
        {
            Com.GiFrmGdsHelp = 1;
            HelpSeekEtr.Text = Sel.GsGdsHelpString;
            ftDisplayList();
        }
    }

    private void HelpSeekBtn_Clicked(object sender, EventArgs e)
    {
        ftDisplayList();
    }

    // 이름, 규격의 일부, 상품번호 또는 바코드. 단가는 매출 (GiGdsHelpIO 1) 이면 매출가, 매입이면 매입가 (단가보기 허용일 때).
    private void ftDisplayList()
    {
        string sStr = Str.gsTrim(HelpSeekEtr.Text ?? "");
        decimal cPrice;
        items = [];
        int iCnt = DfnP.giSelect("Select GcdNo, GcdKey, GcdName, GcdKyg, GcdMech, GcdDanga From GdsCode " +
                                 " Where (@p1=『』 Or GcdName Like @p2 Or GcdKyg Like @p2 Or GcdNo=@p3 Or GcdBarcode=@p1 Or GcdBoxBarcode=@p1) Order By GcdNo",
                                 sStr, "%" + sStr + "%", Str.gcValue(Str.gsLeft(sStr, 10)));
        for (int i = 1; i <= iCnt && i <= 5000; i++)
        {
            DfnP.giSelectRow(i);
            fcGdsNo[i] = Str.gcValue(Str.GsSplitStr1[1]);
            fcGdsKey[i] = Str.gcValue(Str.GsSplitStr1[2]);
            fiGdsSel[i] = 0;
            cPrice = Sel.GiGdsHelpIO == 1 ? Str.gcValue(Str.GsSplitStr1[5]) : (Com.GiWelderixGdsDangaNot == 0 ? Str.gcValue(Str.GsSplitStr1[6]) : 0);
            ftListAdd(Val.gsNos334(Val.gsNos10c(fcGdsNo[i], 0), 1) + Str.gsChr(10) + Str.gsTrim(Str.GsSplitStr1[3]) + " " + Str.gsTrim(Str.GsSplitStr1[4]),
                      Val.gsCurToStr140(cPrice, 1));
        }
        ftListShow(ListView1);
    }

    private void ListView1_ItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
        int i = giListRow(e.SelectedItem);
        if (i == 0) return;
        if (HelpMultiChk.IsChecked)
        {
            // 복수선택: 누를 때마다 표시 (✓) 를 켜고 끈다.
            fiGdsSel[i] = 1 - fiGdsSel[i];
            var item = items[i - 1];
            items[i - 1] = new Lit.ListItem(fiGdsSel[i] == 1 ? "✓ " + item.Text1 : Str.gsMid(item.Text1, 3, 0), item.Text2);
            ftListShow(ListView1);
            return;
        }
        Sel.GcGdsHelpGdsNo = fcGdsNo[i];
        Sel.GcGdsHelpGdsKey = fcGdsKey[i];
        Sel.GiGdsHelpFlg = 1;
        ftFormClose();
    }

    private void HelpSelectBtn_Clicked(object sender, EventArgs e)
    {
        int iCnt = 0;
        for (int i = 1; i <= items.Count && iCnt < 210; i++)
        {
            if (fiGdsSel[i] == 1)
            {
                iCnt++;
                Sel.GcGdsHelpSelGdsNo[iCnt] = fcGdsNo[i];
                Sel.GcGdsHelpSelGdsKey[iCnt] = fcGdsKey[i];
            }
        }
        if (iCnt == 0) return;
        Sel.GiGdsHelpSelCnt = iCnt;
        Sel.GiGdsHelpFlg = 2;
        ftFormClose();
    }

    private void WelderixExitBtn_Clicked(object sender, EventArgs e)
    {
        ftFormClose();
    }

    private async void ftFormClose()
    {
        Com.GiFrmGdsHelp = 0;
        await Navigation.PopModalAsync();
    }

    private void ftFormControlResize()
    {
        GdsHelpAlo.ScaleX = Com.GdbWx;
        GdsHelpAlo.ScaleY = Com.GdbHx;
    }
}
