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
    // 상품 회사번호 우선 검색이면 회사번호로 찾은 상품이 있을 때 그것만, 상품 최종매출일자 순서면 이 거래처
    // (Sel.GcGdsHelpTrsKey) 에 마지막으로 판 날이 최근인 상품부터 (판 적 없는 상품은 뒤에 상품번호 순).
    private void ftDisplayList()
    {
        string sStr = Str.gsTrim(HelpSeekEtr.Text ?? "");
        decimal cPrice;
        List<object> oPrm = [];
        string sWhere = gsGdsSeekWhere(sStr, oPrm);
        oPrm.Add(Sel.GcGdsHelpTrsKey);
        string sSelect = "Select GcdNo, GcdKey, GcdName, GcdKyg, GcdMech, GcdDanga From GdsCode Where ";
        string sEdDate = DateTime.Today.ToString("yyyyMMdd");
        string sOrder = " Order By " + (Com.GiWelderixGdsLtDate == 1 ? "(Select Max(B.McgDate) From " + DfnP.gsChitTable("MipChit", "20000101", sEdDate) + " A, " +
                        DfnP.gsChitTable("MipGods", "20000101", sEdDate) + " B Where " + DfnP.ChitJoin + " And A.MctIO=2 And A.MctTrsKey=@p" +
                        Str.gsIStr(oPrm.Count, 0, 0) + " And B.McgGdsKey=GdsCode.GcdKey) Desc, " : "") + "GcdNo";
        int iCnt = 0;
        items = [];
        if (Com.GiWelderixGdsComp == 1 && sStr != "") iCnt = DfnP.giSelect(sSelect + "GcdCompNo=@p1" + sOrder, oPrm.ToArray());
        if (iCnt == 0) iCnt = DfnP.giSelect(sSelect + sWhere + sOrder, oPrm.ToArray());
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
