/*
 * Collects inspection lines into the Sel key, quantity, name and spec arrays, indexed from 1 up to
 * Sel.GiJmnEditGdsCnt. items is kept in step, so row n always shows slot n. Enter hands the lines
 * back with flag 1, and exit closes without setting the flag.
 */
namespace BraveTo;

/// <summary>
/// 검품수정: 상품 (번호 또는 바코드) 과 수량 (음수는 반품) 을 여러 줄 받아, 확인에서
/// Sel.GiJmnEditFlg = 1, Sel.GiJmnEditGdsCnt, Sel.GcJmnEditGdsKey/GdsSu/GsJmnEditGdsName/GdsKyg[1..] 로 돌려준다.
/// </summary>
public partial class JmnEdit : ListPage
{
    /// <summary>
    /// Key of the goods read from the entry. It is 0 until a goods is found and goes back to 0
    /// after each added line.
    /// </summary>
    decimal fcGdsKey;

    public JmnEdit()
    {
        InitializeComponent();

        Com.GiFrmJmnEdit = 0;
        ftFormControlResize();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (Com.GiFrmJmnEdit == 0)
        {
            Com.GiFrmJmnEdit = 1;
            // Each fresh opening starts with no lines, and older values left in the Sel arrays are
            // overwritten as new lines are added.
            Sel.GiJmnEditGdsCnt = 0;
            if (Sel.GsJmnEditTrsName != "") WelderixTitleBtn.Text = "검품수정 (" + Sel.GsJmnEditTrsName + ")";
        }
    }

    private void GdsNoEtr_Completed(object sender, EventArgs e)
    {
        // The key is cleared first, so a blank or unknown entry leaves nothing for Add to use.
        fcGdsKey = 0;
        if (Str.gsTrim(GdsNoEtr.Text ?? "") == "") return;
        fcGdsKey = gcReadGdsNoBar(GdsNoEtr.Text, Sel.GcJmnEditTrsKey);
        if (fcGdsKey == 0)
        {
            Tos.gtToastMessage("상품없음 !");
            return;
        }
        WelderixTitleBtn.Text = Cde.Gds.GsGcdName + " " + Cde.Gds.GsGcdKyg;
        GdsSuEtr.Focus();
    }

    private void GdsAddBtn_Clicked(object sender, EventArgs e)
    {
        decimal cSu = Str.gcValue(GdsSuEtr.Text ?? "");
        int i = Sel.GiJmnEditGdsCnt + 1;
        // If a number was typed without pressing Enter, it is looked up here.
        if (fcGdsKey == 0) GdsNoEtr_Completed(sender, e);
        // A line is rejected when no goods was found, the quantity is 0, or 210 lines already
        // exist. Negative quantities are accepted.
        if (fcGdsKey == 0 || cSu == 0 || i > 210) return;

        Sel.GiJmnEditGdsCnt = i;
        Sel.GcJmnEditGdsKey[i] = fcGdsKey;
        Sel.GcJmnEditGdsSu[i] = cSu;
        Sel.GsJmnEditGdsName[i] = Cde.Gds.GsGcdName;
        Sel.GsJmnEditGdsKyg[i] = Cde.Gds.GsGcdKyg;
        ftListAdd(Cde.Gds.GsGcdName + " " + Cde.Gds.GsGcdKyg, Val.gsCurToStr122Int(cSu, 0));
        ftListShow(ListView1);

        fcGdsKey = 0;
        GdsNoEtr.Text = "";
        GdsSuEtr.Text = "";
        GdsNoEtr.Focus();
    }

    // 줄을 누르면 그 줄을 뺀다.
    private void ListView1_ItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
        int i = giListRow(e.SelectedItem);
        if (i == 0) return;
        // Later lines move down one slot and their rows are renumbered. For example, with three
        // lines, tapping row 2 copies slot 3 into slot 2 as row 002; then the last row is removed
        // and the count becomes 2.
        for (int j = i; j < Sel.GiJmnEditGdsCnt; j++)
        {
            Sel.GcJmnEditGdsKey[j] = Sel.GcJmnEditGdsKey[j + 1];
            Sel.GcJmnEditGdsSu[j] = Sel.GcJmnEditGdsSu[j + 1];
            Sel.GsJmnEditGdsName[j] = Sel.GsJmnEditGdsName[j + 1];
            Sel.GsJmnEditGdsKyg[j] = Sel.GsJmnEditGdsKyg[j + 1];
            items[j - 1] = new Lit.ListItem(items[j].Text1, Val.gsNos03i(j, 0) + Str.gsMid(items[j].Text2, 4, 0));
        }
        items.RemoveAt(Sel.GiJmnEditGdsCnt - 1);
        Sel.GiJmnEditGdsCnt--;
        ftListShow(ListView1);
    }

    private void WelderixEnterBtn_Clicked(object sender, EventArgs e)
    {
        if (Sel.GiJmnEditGdsCnt == 0) return;
        Sel.GiJmnEditFlg = 1;
        ftFormClose();
    }

    private void WelderixExitBtn_Clicked(object sender, EventArgs e)
    {
        ftFormClose();
    }

    private async void ftFormClose()
    {
        Com.GiFrmJmnEdit = 0;
        await Navigation.PopModalAsync();
    }

    private void ftFormControlResize()
    {
        JmnEditAlo.ScaleX = Com.GdbWx;
        JmnEditAlo.ScaleY = Com.GdbHx;
    }
}
