namespace BraveTo;

/// <summary>
/// 조회 페이지의 공통 부분: ListView1 의 줄 (Lit.ListItem, Text2 앞 3 자리 = 줄번호), 날짜, 메시지 보기.
/// </summary>
public class ListPage : ContentPage
{
    protected List<Lit.ListItem> items = [];

    protected override bool OnBackButtonPressed()  // android back key
    {
        return true;
    }

    protected void ftListAdd(string sText1, string sText2)
    {
        items.Add(new Lit.ListItem(sText1, Val.gsNos03i(items.Count + 1, 0) + " " + sText2));
    }

    protected void ftListShow(ListView ListView1)
    {
        ListView1.ItemTemplate ??= new DataTemplate(new JmnChit.ChitRowTemplate().LoadDataTemplate);
        ListView1.ItemsSource = null;
        ListView1.ItemsSource = items;
    }

    // 누른 줄의 번호 (1..), 없으면 0
    protected static int giListRow(object oItem)
    {
        return oItem is Lit.ListItem item ? Str.giValue(Str.gsLeft(item.Text2, 3)) : 0;
    }

    // 상품번호 (10 자리까지) 를 먼저, 없으면 바코드로 찾는다: Cde.Gds 를 채우고 상품키 (없으면 0) 를 돌려준다.
    protected static decimal gcReadGdsNoBar(string sText, decimal cTrsKey)
    {
        string sStr = Str.gsGetNumber(sText ?? "", 0);
        decimal cGdsNo = Str.giLen(sStr) <= 10 ? Str.gcValue(sStr) : 0;
        if (cGdsNo == 0 || Dfn.gsReadGdsCode(Str.gsCStr(cGdsNo, 0, 0), cTrsKey) == "")
        {
            cGdsNo = Dfn.gcReadGdsCode_Bar(sStr);
            if (cGdsNo == 0 || Dfn.gsReadGdsCode(Str.gsCStr(cGdsNo, 0, 0), cTrsKey) == "") return 0;
        }
        return Cde.Gds.GcGcdKey;
    }

    // 상품 검색 조건 (@p1..@p3 을 oPrm 에 넣는다): 이름, 규격의 일부, 상품번호 또는 바코드.
    // 상품명,규격 다중 선택이면 낱말이 여럿일 때 낱말마다 이름이나 규격에 들어 있는 상품.
    protected static string gsGdsSeekWhere(string sStr, List<object> oPrm)
    {
        oPrm.AddRange([sStr, "%" + sStr + "%", Str.gcValue(Str.gsLeft(sStr, 10))]);
        if (Com.GiWelderixGdsSeek == 1 && Str.giPos(sStr, " ") > 0) return "1=1" + DfnP.gsSeekWords(sStr, oPrm, "GcdName", "GcdKyg");
        return "(@p1=『』 Or GcdName Like @p2 Or GcdKyg Like @p2 Or GcdNo=@p3 Or GcdBarcode=@p1 Or GcdBoxBarcode=@p1)";
    }

    protected static string gsDate8(DatePicker Dpk)
    {
        return Com.gsGetDateToDate8(Dpk.Date ?? DateTime.Today);
    }

    // 전표 구분 (MctIO): 1 매입, 2 매출, 3 주문, 4 발주
    protected static string gsIOName(int iIO)
    {
        return iIO == 1 ? "매입" : iIO == 2 ? "매출" : iIO == 3 ? "주문" : "발주";
    }

    // 조회할 담당자: 거래처보기제한이면 늘 사용자, 아니면 메인화면에서 고른 담당자 (0 = 전부)
    protected static decimal gcPsnKey()
    {
        return Com.GiWelderixTrsViewNot == 1 ? Com.GcUserKey : Com.GcPsnKey;
    }

    // 메인화면에서 고른 담당자가 있으면 그 담당자의 것만 (제목에 이름을 붙인다)
    protected static string gsPsnTitle()
    {
        return Com.GcPsnKey != 0 ? " [" + Com.GsPsnName + "]" : "";
    }

    protected async void ftShowMessage(string sStr)
    {
        Com.GsFrmDspMessage = sStr;

        if (Com.GiFrmDspMessage == 0)
        {
            await Navigation.PushModalAsync(new DspMessage());
        }
    }
}
