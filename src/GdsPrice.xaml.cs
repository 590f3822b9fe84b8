/*
 * Lists the prices a user can pick for one goods: three base prices and two customer prices for
 * the sale or purchase side, then up to five recent trades with their date and quantity. fcPrice
 * holds each row's price under its row number, so a tap returns the matching price through Sel and
 * closes the page.
 */
namespace BraveTo;

/// <summary>
/// 단가선택: 상품 (Sel.GcGdsPriceGdsKey) 의 기준단가, 거래처 (Sel.GcGdsPriceTrsKey) 단가와 최근 거래 단가를 보이고,
/// 고른 단가를 Sel.GiGdsPriceFlg = 1, Sel.GcGdsPricePrice 로 돌려준다. Sel.GiGdsPriceIO 1 = 매출 쪽, 0 = 매입 쪽.
/// </summary>
public partial class GdsPrice : ListPage
{
    /// <summary>
    /// Indexes 1..20 match the three-digit row number that ftListAdd puts in Text2, and index 0 is
    /// not used.
    /// </summary>
    decimal[] fcPrice = new decimal[21];

    public GdsPrice()
    {
        InitializeComponent();

        Com.GiFrmGdsPrice = 0;
        ftFormControlResize();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (Com.GiFrmGdsPrice == 0)
        {
            Com.GiFrmGdsPrice = 1;
            ftDisplayList();
        }
    }

    private void ftDisplayList()
    {
        items = [];
        int iMech = Sel.GiGdsPriceIO;

        void ftAdd(string sTitle, decimal cPrice)
        {
            // Zero prices are skipped, so row numbers stay consecutive. For example, if only the
            // first and third base prices are nonzero, they become rows 1 and 2.
            if (cPrice == 0 || items.Count >= 20) return;
            // The price is stored before ftListAdd runs, while items.Count + 1 is still the number
            // the new row will get.
            fcPrice[items.Count + 1] = cPrice;
            ftListAdd(sTitle, Val.gsCurToStr140(cPrice, 0));
        }

        // Only the side effect is used here: the call fills Cde.Gds, whose name, spec and prices
        // are read below.
        Dfn.gsReadGdsCode(Str.gsCStr(Sel.GcGdsPriceGdsKey, 0, 0), Sel.GcGdsPriceTrsKey, 1);
        GdsNameLbl.Text = Cde.Gds.GsGcdName + " " + Cde.Gds.GsGcdKyg;
        if (iMech == 1)
        {
            ftAdd("매출가1", Cde.Gds.GcGcdMech);
            ftAdd("매출가2", Cde.Gds.GcGcdMech2);
            ftAdd("매출가3", Cde.Gds.GcGcdMech3);
            ftAdd("거래처단가1", Cde.Gds.GcTpsMech1);
            ftAdd("거래처단가2", Cde.Gds.GcTpsMech2);
        }
        else
        {
            ftAdd("매입가1", Cde.Gds.GcGcdDanga);
            ftAdd("매입가2", Cde.Gds.GcGcdDanga2);
            ftAdd("매입가3", Cde.Gds.GcGcdDanga3);
            ftAdd("거래처단가1", Cde.Gds.GcTpsMeip1);
            ftAdd("거래처단가2", Cde.Gds.GcTpsMeip2);
        }
        // 1 - iMech passes 0 for the sale side and 1 for the purchase side. The call fills the Dfn
        // LtMech date, quantity and price fields read next.
        Dfn.gtReadGdsPrice_Trs(Sel.GcGdsPriceGdsKey, Sel.GcGdsPriceTrsKey, 1 - iMech);
        ftAdd("최종1 " + Dfn.GsGdsLtMech01_Date + " (" + Val.gsCurToStr122Int(Dfn.GcGdsLtMech01_Su, 0) + ")", Dfn.GcGdsLtMech01_Danga);
        ftAdd("최종2 " + Dfn.GsGdsLtMech02_Date + " (" + Val.gsCurToStr122Int(Dfn.GcGdsLtMech02_Su, 0) + ")", Dfn.GcGdsLtMech02_Danga);
        ftAdd("최종3 " + Dfn.GsGdsLtMech03_Date + " (" + Val.gsCurToStr122Int(Dfn.GcGdsLtMech03_Su, 0) + ")", Dfn.GcGdsLtMech03_Danga);
        ftAdd("최종4 " + Dfn.GsGdsLtMech04_Date + " (" + Val.gsCurToStr122Int(Dfn.GcGdsLtMech04_Su, 0) + ")", Dfn.GcGdsLtMech04_Danga);
        ftAdd("최종5 " + Dfn.GsGdsLtMech05_Date + " (" + Val.gsCurToStr122Int(Dfn.GcGdsLtMech05_Su, 0) + ")", Dfn.GcGdsLtMech05_Danga);
        ftListShow(ListView1);
    }

    private void ListView1_ItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
        int i = giListRow(e.SelectedItem);
        if (i == 0) return;
        Sel.GcGdsPricePrice = fcPrice[i];
        Sel.GiGdsPriceFlg = 1;
        ftFormClose();
    }

    private void WelderixExitBtn_Clicked(object sender, EventArgs e)
    {
        ftFormClose();
    }

    private async void ftFormClose()
    {
        Com.GiFrmGdsPrice = 0;
        await Navigation.PopModalAsync();
    }

    private void ftFormControlResize()
    {
        GdsPriceAlo.ScaleX = Com.GdbWx;
        GdsPriceAlo.ScaleY = Com.GdbHx;
    }
}
