/*
 * Tests the menu's lookup pages against six chits written once: sales, purchase, 주문 and 발주 chits
 * for August 10 and 11. Each test starts from a fresh logon and reset globals, taps a MainPage
 * button, and reads the top page's ListView1 rows and SumLbl text. The expected figures follow
 * from those chits. After each page, Close pops it so the next button starts from MainPage again.
 * The static Com and Sel fields act as shared input between tests, so a test that sets a flag
 * clears it again before its assertions.
 */
using BraveTo.Host;

namespace BraveTo.Tests;

// The menu's lookup pages, opened through MainPage's buttons after a logon, on chits written here through Dfn (August 2026).
public class LookupPageTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so the Lazy makes the chits get written only once
    /// per run, however many tests touch it.
    /// </summary>
    static readonly Lazy<bool> chits = new(() =>
    {
        Chits.Write(2026, 8, 10, 2, 101, 202, 600, 20000, (301, 40, 1000), (302, 6, 600));   // 다라식당 43,600
        Chits.Write(2026, 8, 10, 2, 102, 203, 0, 0, (301, 10, 1000));                        // 마바식품 10,000
        Chits.Write(2026, 8, 11, 2, 101, 202, 0, 5000, (303, 2, 6000));                      // 다라식당 12,000
        Chits.Write(2026, 8, 10, 1, 101, 203, 0, 30000, (301, 100, 700));                    // 매입 70,000
        Chits.Write(2026, 8, 10, 3, 101, 202, 0, 0, (302, 12, 600));                         // 주문 7,200
        Chits.Write(2026, 8, 10, 4, 101, 203, 0, 0, (303, 24, 4500));                        // 발주 108,000
        return true;
    });

    /// <summary>
    /// Each test instance logs on again, which returns it to MainPage with a logged-on user.
    /// </summary>
    readonly HeadlessHost phone = Phone.LogOn();

    public LookupPageTests()
    {
        // Reading Value forces the one-time chit write before any page is opened.
        _ = chits.Value;
        // Com is static, so these lines undo whatever an earlier test left: work date 2026-08-10,
        // no salesperson filter, and no 주문/발주 page marked open.
        Com.GiLogPay = 1;   // 주문 / 발주 lists and summaries are for paid users
        Com.GsDateFm = "2026-08-10";
        Com.GiYear = 2026; Com.GiMon = 8; Com.GiDay = 10;
        Com.GcPsnKey = 0;
        Com.GsPsnName = "";
        Com.GiFrmJumunBalju = 0;
    }

    /// <summary>
    /// Reads the rows of whichever page is on top, so it has to be called after the page under test
    /// is shown.
    /// </summary>
    List<Lit.ListItem> Rows() => phone.View<ListView>("ListView1").ItemsSource.Cast<Lit.ListItem>().ToList();
    string Sum() => phone.View<Label>("SumLbl").Text;

    /// <summary>
    /// Reset pops every modal page, so the next Tap starts from MainPage.
    /// </summary>
    void Close() => Phone.Reset();

    [Fact]
    public void ChitListsShowTheDaysChitsAndOpenThem()
    {
        phone.Tap("BalListBtn");
        Assert.Equal("발주전표조회", phone.View<Button>("WelderixTitleBtn").Text);
        // 108,000 is the 발주 chit's 24 × 4,500.
        Assert.Equal(("0001  21 마바식품", "001 108,000"), (Rows()[0].Text1, Rows()[0].Text2));
        phone.Pick("ListView1", 1);
        // Picking row 1 opens the entry page on that chit, with number 1 in ChtNoEtr.
        Assert.Equal(("발주전표등록", "1"), (phone.View<Button>("WelderixTitleBtn").Text, phone.View<Entry>("ChtNoEtr").Text));
        Close();

        phone.Tap("MipListBtn");
        Assert.Single(Rows());
        Close();

        phone.Tap("MchListBtn");
        Assert.Equal(2, Rows().Count);
        // The two sales chits of 08-10: 43,600 (40 × 1,000 + 6 × 600) and 10,000.
        Assert.Equal("전표 2건   합계 53,600", Sum());
        phone.Pick("ListView1", 1);
        Assert.IsType<ChtView>(phone.TopPage);
        Assert.Contains("다라식당", phone.View<Label>("Memo1Lbl").Text);
        Close();
    }

    [Fact]
    public void GoodsSummariesTotalEachItem()
    {
        phone.Tap("MchGlstBtn");
        // The range runs from GsDateFm (08-10) to 08-11, so all three sales chits count.
        phone.Date("EdDateDpk", new DateTime(2026, 8, 11));
        Assert.Equal(3, Rows().Count);
        // Goods 301 sold 40 + 10 = 50 units for 40,000 + 10,000 = 50,000.
        Assert.Equal("1-1-1 신라면 120g\n수량 50 (1/10)", Rows()[0].Text1);
        Assert.Equal("001 50,000", Rows()[0].Text2);
        // Quantity 40 + 6 + 10 + 2 = 58; amount 43,600 + 10,000 + 12,000 = 65,600.
        Assert.Equal("합계  수량 58   금액 65,600", Sum());
        Close();

        phone.Tap("JmnGlstBtn");
        // Only the 주문 chit counts: 12 × 600 = 7,200.
        Assert.Equal("합계  수량 12   금액 7,200", Sum());
        Close();
    }

    [Fact]
    public void DailyTotalsShowEachDay()
    {
        phone.Tap("MchIlboBtn");
        phone.Date("EdDateDpk", new DateTime(2026, 8, 11));
        // One row per day: 08-10 totals 43,600 + 10,000, and 08-11 totals 12,000.
        Assert.Equal(["001 53,600", "002 12,000"], Rows().Select(r => r.Text2));
        Assert.Equal("2026-08-10  2건\n할인 600  수금 20,000", Rows()[0].Text1);
        // Collections are 20,000 on 08-10 plus 5,000 on 08-11.
        Assert.Equal("합계 3건  65,600  할인 600  수금 25,000", Sum());
        Close();

        phone.Tap("MipIlboBtn");
        // The purchase chit alone: 100 × 700 = 70,000, with 30,000 paid.
        Assert.Equal("합계 1건  70,000  할인 0  지급 30,000", Sum());
        Close();
    }

    [Fact]
    public void BalancesListTheCustomersThatOwe()
    {
        Com.GcPsnKey = 102;
        Com.GsPsnName = "이배달";
        phone.Tap("MchMisuBtn");
        Assert.Equal("매출미수현황 [이배달]", phone.View<Button>("WelderixTitleBtn").Text);
        // 23,000 is 43,600 less the 600 discount and the 20,000 collected; the 08-11 chit's 12,000
        // and 5,000 do not enter it.
        Assert.Equal(("12  다라식당", "001 23,000"), (Rows()[0].Text1, Rows()[0].Text2));
        Assert.Equal("거래처 1곳   합계 23,000", Sum());
        Close();

        Com.GcPsnKey = 0;
        phone.Tap("MipMijiBtn");
        Assert.Contains(Rows(), r => r.Text1 == "21  마바식품" && r.Text2.EndsWith(" 60,000"));
        Close();
    }

    [Fact]
    public void TheLedgerRunsTheBalanceAndPrints()
    {
        Com.GoTrsNo = 12;
        Com.GsDateFm = "2026-08-11";
        Sel.GiPrinterSelect = 0;
        phone.Tap("MchWnjgBtn");
        Assert.Equal("다라식당", phone.View<Label>("TrsNameLbl").Text);
        // The running balance starts at 0, becomes 23,000 after 08-10, then 23,000 + 12,000 −
        // 5,000 = 30,000 after 08-11.
        Assert.Equal(["001 0", "002 23,000", "003 30,000"], Rows().Select(r => r.Text2));
        Assert.EndsWith("현잔액 30,000", Sum());
        // The printer output goes to a unique temp file named by BRAVETO_PRINTER_FILE, so the test
        // can read what was sent.
        string file = Path.Combine(Path.GetTempPath(), "braveto-printer-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("BRAVETO_PRINTER_FILE", file);
        Com.GsBtPrtMacAddr = "00:11:22:33:44:55";
        Sel.GiPrinterSelect = 1;
        phone.Tap("WelderixPrintBtn");
        // Printer selection and the variable are cleared right after the tap and before any
        // assertion, so a failure leaves neither set for later tests.
        Sel.GiPrinterSelect = 0;
        Environment.SetEnvironmentVariable("BRAVETO_PRINTER_FILE", null);
        // Polls for up to three seconds until the file exists and its text, read through
        // gtByteToKsString, holds the balance.
        Assert.True(SpinWait.SpinUntil(() => File.Exists(file) && Tec.gtByteToKsString(File.ReadAllBytes(file)).Contains("30,000"), 3000));
        // With no printer selected, the same button shows the print text in Memo1Lbl instead.
        phone.Tap("WelderixPrintBtn");
        Assert.Contains("매출처원장", phone.View<Label>("Memo1Lbl").Text);
        Assert.Contains("30,000", phone.View<Label>("Memo1Lbl").Text);
        Close();

        Com.GoTrsNo = 21;
        phone.Tap("MipWnjgBtn");
        Assert.Equal(["001 20,000", "002 60,000"], Rows().Select(r => r.Text2));
        Close();
    }

    [Fact]
    public void TheTradeViewRestrictionHoldsOnThePagesMainPageOpens()
    {
        // With the restriction on, user 101's own chits, salesperson and customers are the only
        // ones visible.
        Com.GiWelderixTrsViewNot = 1;   // the user (김영업, 101) sees only their own salesperson, customers and chits
        phone.Tap("PsnClearBtn");
        phone.Tap("PsnHelpBtn");
        Assert.Equal("1  김영업", Rows().Single().Text1);
        Close();
        phone.Tap("TrsHelpBtn");
        Assert.Equal(["11  가나마트", "21  마바식품"], Rows().Select(r => r.Text1));
        Close();
        Com.GoTrsNo = 12;
        phone.Tap("MchWnjgBtn");
        // Customer 12 is not among the user's customers, so the ledger shows no name.
        Assert.Equal("", phone.View<Label>("TrsNameLbl").Text);
        Close();
        phone.Tap("MchListBtn");
        // 43,600 rather than 53,600: the 10,000 chit written under salesperson 102 drops out.
        Assert.Equal("전표 1건   합계 43,600", Sum());
        Close();
        phone.Tap("MchMisuBtn");
        // Cleared before the assertion, since the rows are already loaded, so a failure cannot
        // leave the restriction on.
        Com.GiWelderixTrsViewNot = 0;
        Assert.DoesNotContain(Rows(), r => r.Text1 == "12  다라식당");
        Close();
    }

    [Fact]
    public void TheOrderListIsReadAgainWhenTheChitItOpenedCloses()
    {
        // The 08-12 order chit is the only chit on that date, so deleting it must leave the list
        // empty.
        Chits.Write(2026, 8, 12, 3, 101, 202, 0, 0, (302, 1, 600));
        Com.GsDateFm = "2026-08-12";
        phone.Tap("JmnListBtn");
        phone.Pick("ListView1", 1);
        phone.Check("ChtDeleteChk");
        phone.Tap("WelderixDeleteBtn");
        Assert.IsType<JmnList>(phone.TopPage);
        // The list is read again when the deleted chit's page closes, so the row is gone.
        Assert.Empty(Rows());
        Close();
    }

    [Fact]
    public void TheLedgerOpensFromAChitForItsCustomer()
    {
        phone.Tap("MchListBtn");
        phone.Pick("ListView1", 1);
        // The detail button opens the ledger for the open chit's customer, 12, whose balance up to
        // 08-10 is 23,000.
        phone.Tap("ChtDetailBtn");
        Assert.IsType<MchWnjg>(phone.TopPage);
        Assert.Equal("12", phone.View<Entry>("TrsNoEtr").Text);
        Assert.EndsWith("현잔액 23,000", Sum());
        Close();

        phone.Tap("MipListBtn");
        phone.Pick("ListView1", 1);
        phone.Tap("ChtDetailBtn");
        Assert.IsType<MipWnjg>(phone.TopPage);
        Assert.EndsWith("현잔액 60,000", Sum());
        Close();
    }

    [Fact]
    public void GdsListFindsGoodsAndShowsOne()
    {
        phone.Tap("GdsListBtn");
        phone.Type("GdsSeekEtr", "라면");
        Assert.Equal("001 1,000", Rows().Single().Text2);
        phone.Pick("ListView1", 1);
        Assert.Contains("신라면", phone.View<Label>("Memo1Lbl").Text);
        Close();

        // With multi-word search on, every word has to match the name or spec.
        Com.GiWelderixGdsSeek = 1;   // 상품명,규격 다중 선택
        phone.Tap("GdsListBtn");
        phone.Type("GdsSeekEtr", "라면 120");
        // Cleared before asserting; the rows were already filled by the Type.
        Com.GiWelderixGdsSeek = 0;
        Assert.Equal("001 1,000", Rows().Single().Text2);
        Close();
    }

    [Fact]
    public void CustomerNamesAreSearchedWordByWord()
    {
        Com.GiWelderixTrsSeek = 1;   // 거래처명 다중 선택
        // Typing words instead of a number into TrsNoEtr opens the customer help, filtered word by
        // word.
        phone.Type("TrsNoEtr", "가나 마트");
        Assert.Equal("11  가나마트", Rows().Single().Text1);
        Close();
        phone.Tap("TrsListBtn");
        phone.Tap("WelderixSeekBtn");
        phone.Type("TrsNameEtr", "마 식");
        phone.Tap("WelderixEnterBtn");
        Com.GiWelderixTrsSeek = 0;
        Assert.Equal("21  마바식품\n정대표", Rows().Single().Text1);
        Close();
    }

    [Fact]
    public void TrsListFollowsTheConditionsSetInTrsSelt()
    {
        phone.Tap("TrsListBtn");
        // All three seed customers are listed before any condition is set.
        Assert.Equal(3, Rows().Count);
        phone.Tap("WelderixSeekBtn");
        phone.Type("TrsNameEtr", "마바");
        phone.Tap("WelderixEnterBtn");
        Assert.Equal("21  마바식품\n정대표", Rows().Single().Text1);
        phone.Pick("ListView1", 1);
        Assert.Contains("3334455555", phone.View<Label>("Memo1Lbl").Text);
        Close();
    }

    [Fact]
    public void GdsSeekShowsOneItemsSalesByCustomer()
    {
        phone.Tap("GdsSeekBtn");
        phone.Tap("GdsHelpBtn");
        phone.Type("HelpSeekEtr", "라면");
        phone.Pick("ListView1", 1);
        Assert.Equal("신라면 120g", phone.View<Label>("GdsNameLbl").Text);
        // Goods 301's sales by customer: 40 × 1,000 to 다라식당 and 10 × 1,000 to 마바식품.
        Assert.Equal(["001 40,000", "002 10,000"], Rows().Select(r => r.Text2));
        Assert.Equal("합계  수량 50   금액 50,000", Sum());
        Close();
    }

    [Fact]
    public void PsnMechTotalsEachSalesperson()
    {
        phone.Tap("PsnMechBtn");
        phone.Date("EdDateDpk", new DateTime(2026, 8, 11));
        // Salesperson 101 wrote the 43,600 and 12,000 sales chits (55,600 in all) and collected
        // 20,000 + 5,000.
        Assert.Equal(("1  김영업  2건\n수금 25,000", "001 55,600"), (Rows()[0].Text1, Rows()[0].Text2));
        // The total adds salesperson 102's 10,000 chit: 65,600.
        Assert.Equal("합계  매출 65,600   수금 25,000", Sum());
        Close();
    }
}
