/*
 * Drives the order chit page through the headless phone host. Each test logs on and fixes the work
 * day, salesperson 1, customer 11 and printing in Com and the environment, then taps, types and
 * picks on the page's views by name. Results are checked on the page's labels or by reading the
 * written chit back with Dfn.gsReadMipChit into Cht.Mip and Cht.Mig. Chits needed beforehand come
 * from Chits.Write, and OpenChit opens one by setting the same Com fields the chit list sets. Com
 * is static and outlives each test, so a test that changes one of its settings puts that setting
 * back.
 */
using BraveTo.Host;

namespace BraveTo.Tests;

// JmnChit, opened through MainPage's buttons (paid user set by the test), on the work date 2026-09-01.
public class JmnChitTests
{
    /// <summary>
    /// xUnit creates a new instance for every test, so each test logs on again.
    /// </summary>
    readonly HeadlessHost phone = Phone.LogOn();

    public JmnChitTests()
    {
        // The server's sign-in always returns pay flag 0, so the paid flag is set after logon.
        Com.GiLogPay = 1;
        Com.GiYear = 2026; Com.GiMon = 9; Com.GiDay = 1;
        Com.GsDateFm = "2026-09-01";
        Com.GoPsnNo = 1;
        Com.GoTrsNo = 11;
        // Printer 0 is the on-screen print, as the two passes of the printing test show.
        Sel.GiPrinterSelect = 0;
        Reg.goUpdateEnvironment("demo", "WelderixAndroid_ChtPrint", 0);   // 전표인쇄 off unless a test ticks it
    }

    string Text(string name) => phone.View<Label>(name).Text;

    /// <summary>
    /// The goods number is typed in three parts, then boxes and EA; e.g. 1, 1, 1 with 1 box and 5
    /// EA picks goods 10010001, 40 to a box, for a quantity of 45.
    /// </summary>
    void Line(string no0, string no1, string no2, string box, string ea)
    {
        phone.Type("ChtGdsNo0Etr", no0);
        phone.Type("ChtGdsNo1Etr", no1);
        phone.Type("ChtGdsNo2Etr", no2);
        phone.Type("ChtGdsBoxEtr", box);
        phone.Type("ChtGdsEaEtr", ea);
    }

    [Fact]
    public void AnOrderIsEnteredWrittenAndReadBack()
    {
        phone.Tap("JmnChitBtn");
        // Insert starts a new chit, filled with the salesperson and customer from Com.
        phone.Tap("WelderixInsertBtn");
        Assert.Equal(("김영업", "가나마트"), (Text("ChtPsnNameLbl"), Text("ChtTrsNameLbl")));
        phone.Tap("ChtGdsEditBtn");
        phone.Tap("ChtGdsInsertBtn");
        Line("1", "1", "1", "1", "5");
        Assert.Equal("신라면", Text("ChtGdsNameLbl"));
        // After the price button, the line read back is 45 at 950, which is 42750.
        phone.Tap("ChtGdsMech2Btn");
        phone.Tap("ChtGdsEnterBtn");
        // Two boxes of goods 10010002, 6 to a box, give 12.
        Line("1", "1", "2", "2", "0");
        phone.Tap("ChtGdsEnterBtn");
        // The goods number button opens a search; typing a name and picking row 1 fills the line.
        phone.Tap("ChtGdsNoBtn");
        phone.Type("HelpSeekEtr", "식용유");
        phone.Pick("ListView1", 1);
        Assert.Equal("식용유", Text("ChtGdsNameLbl"));
        phone.Type("ChtGdsEaEtr", "3");
        phone.Tap("ChtGdsEnterBtn");
        // Leaving the lines and pressing Edit again returns to the header fields; the payment
        // typed there is stored as Jikup.
        phone.Tap("ChtGdsExitBtn");
        phone.Tap("ChtGdsEditBtn");
        phone.Type("ChtDcEtr", "200");
        phone.Type("ChtSugumEtr", "10000");
        phone.Tap("WelderixWriteBtn");

        // This is the first chit of the work day in the order kind, and it is stored as kind 3.
        Dfn.gsReadMipChit("20260901", "주문", "1");
        Assert.Equal((3, 101m, 201m, 200m, 10000m), (Cht.Mip.GiMctIO, Cht.Mip.GcMctPsnKey, Cht.Mip.GcMctTrsKey, Cht.Mip.GcMctDc, Cht.Mip.GcMctJikup));
        Assert.Equal((45m, 950m, 42750m), (Cht.Mig[1].GcMcgSu, Cht.Mig[1].GcMcgDanga, Cht.Mig[1].GcMcgHab));
        Assert.Equal((12m, 3m), (Cht.Mig[2].GcMcgSu, Cht.Mig[3].GcMcgSu));
        // The header total is the sum of the three lines at the prices they were given.
        Assert.Equal(42750m + 12 * Cht.Mig[2].GcMcgDanga + 3 * Cht.Mig[3].GcMcgDanga, Cht.Mip.GcMctHab);
    }

    void OpenChit(string date, string io, int chitNo)
    {
        // With the run flag at 1 the page opens the chit named by these date, kind and number
        // strings instead of starting empty.
        Com.GiFrmJmnChit_Run = 1;   // as JmnList opens a chit
        Com.GsFrmJmnChit_Date = date;
        Com.GsFrmJmnChit_IO = io;
        Com.GsFrmJmnChit_Chit = chitNo.ToString();
        phone.Open(new JmnChit());
    }

    [Fact]
    public void AChitIsChangedInEditMode()
    {
        // Three lines: 301 × 10, 302 × 6 and 303 × 1.
        int no = Chits.Write(2026, 9, 2, 3, 101, 201, 0, 0, (301, 10, 1000), (302, 6, 600), (303, 1, 6000));
        OpenChit("20260902", "주문", no);
        Assert.Equal(no.ToString(), phone.View<Entry>("ChtNoEtr").Text);
        Assert.Contains("식용유", Text("Memo1Lbl"));
        phone.Tap("ChtGdsEditBtn");
        phone.Pick("ListView1", 2);
        phone.Tap("ChtGdsUpdateBtn");
        // Row 2 is changed to 9, and 9 × 600 = 5400.
        phone.Type("ChtGdsSuEtr", "9");
        phone.Tap("ChtGdsEnterBtn");
        phone.Pick("ListView1", 3);
        // Row 3 moves up one place, so the order becomes 301, 303, 302.
        phone.Tap("ChtGdsUpBtn");
        phone.Pick("ListView1", 1);
        phone.Tap("ChtGdsDeleteBtn");          // not ticked: the line stays
        Assert.Equal(301m, Cht.Mig[1].GcMcgGdsKey);
        phone.Check("ChtDeleteChk");
        phone.Tap("ChtGdsDeleteBtn");
        phone.Tap("ChtGdsEditBtn");
        phone.Tap("WelderixWriteBtn");
        // Writing saves the chit and closes the page.
        Assert.IsNotType<JmnChit>(phone.TopPage);

        Dfn.gsReadMipChit("20260902", "3", no.ToString());
        Assert.Equal((0m, 303m, 1m, 302m, 9m, 5400m), (Cht.Mig[1].GcMcgGdsKey, Cht.Mig[2].GcMcgGdsKey, Cht.Mig[2].GcMcgSu,
                                                        Cht.Mig[3].GcMcgGdsKey, Cht.Mig[3].GcMcgSu, Cht.Mig[3].GcMcgHab));
        // 5400 + 6000 = 11400.
        Assert.Equal(11400m, Cht.Mip.GcMctHab);
    }

    [Fact]
    public void AChitIsDeletedOnlyWithTheDeleteTick()
    {
        int no = Chits.Write(2026, 9, 3, 3, 101, 201, 0, 0, (301, 1, 1000));
        OpenChit("20260903", "주문", no);
        phone.Tap("WelderixDeleteBtn");
        // Without the tick, delete does nothing and the page stays open.
        Assert.IsType<JmnChit>(phone.TopPage);
        Dfn.gsReadMipChit("20260903", "3", no.ToString());
        Assert.Equal(2026, Cht.Mip.GiMctYear);

        phone.Check("ChtDeleteChk");
        phone.Tap("WelderixDeleteBtn");
        // With the tick the page closes and the chit is gone.
        Assert.IsNotType<JmnChit>(phone.TopPage);
        Dfn.gsReadMipChit("20260903", "3", no.ToString());
        Assert.Equal(0, Cht.Mip.GiMctYear);
    }

    [Fact]
    public void CancelDropsTheChitAndRestoreBringsTheDraftBack()
    {
        phone.Tap("JmnChitBtn");
        phone.Tap("WelderixInsertBtn");
        phone.Tap("ChtGdsEditBtn");
        phone.Tap("ChtGdsInsertBtn");
        // A single line of 7 EA of goods 10010001.
        Line("1", "1", "1", "0", "7");
        phone.Tap("ChtGdsEnterBtn");
        phone.Tap("ChtGdsExitBtn");
        phone.Tap("ChtGdsEditBtn");
        phone.Tap("WelderixCancelBtn");           // not ticked: still entering
        // A cancel without the tick keeps the page in entry mode, so Insert stays disabled.
        Assert.False(phone.View<Button>("WelderixInsertBtn").IsEnabled);
        phone.Check("ChtDeleteChk");
        phone.Tap("WelderixCancelBtn");
        Assert.True(phone.View<Button>("WelderixInsertBtn").IsEnabled);
        Assert.Equal("", Text("Memo1Lbl"));

        phone.Tap("WelderixInsertBtn");
        // On a new chit this button offers to restore; answering 확인 brings the cancelled draft's
        // line back with 7 EA.
        phone.Tap("WelderixSetsBtn");
        Assert.Equal("전표 복구작업을 하시겠습니까 ?", phone.Alerts[^1].Message);
        phone.Answer("확인");
        Assert.Contains("신라면", Text("Memo1Lbl"));
        Assert.Equal(7m, Cht.Mig[1].GcMcgSu);
        phone.Tap("WelderixExitBtn");
    }

    [Fact]
    public void APurchaseOrderKeepsItsCaptionsAndIsWrittenAsKind4()
    {
        // Customer 21 has key 203.
        Com.GoTrsNo = 21;
        phone.Tap("BalChitBtn");
        // The purchase page shows purchase captions, and Insert must not reset them.
        Assert.Equal(("발주전표등록", "매입처", "지급"), (phone.View<Button>("WelderixTitleBtn").Text, phone.View<Button>("ChtTrsBtn").Text, phone.View<Button>("ChtSugumBtn").Text));
        phone.Tap("WelderixInsertBtn");
        Assert.Equal("매입처", phone.View<Button>("ChtTrsBtn").Text);
        phone.Tap("ChtGdsEditBtn");
        phone.Tap("ChtGdsInsertBtn");
        // Goods 1-2-1 with 1 box gives 12.
        Line("1", "2", "1", "1", "0");
        phone.Tap("ChtGdsEnterBtn");
        phone.Tap("ChtGdsExitBtn");
        phone.Tap("ChtGdsEditBtn");
        phone.Tap("WelderixWriteBtn");
        phone.Tap("WelderixExitBtn");

        // Reading with "발주" finds the chit stored as kind 4.
        Dfn.gsReadMipChit("20260901", "발주", "1");
        Assert.Equal((4, 203m, 12m), (Cht.Mip.GiMctIO, Cht.Mip.GcMctTrsKey, Cht.Mig[1].GcMcgSu));
    }

    [Fact]
    public void TheChitIsPrintedOnScreenOrToTheBluetoothPrinter()
    {
        string file = Path.Combine(Path.GetTempPath(), "braveto-printer-" + Guid.NewGuid().ToString("N"));
        // The Bluetooth printer output is expected in this file, which is read and decoded after
        // both passes.
        Environment.SetEnvironmentVariable("BRAVETO_PRINTER_FILE", file);
        Com.GsBtPrtMacAddr = "00:11:22:33:44:55";
        // Pass 0 prints on screen and pass 1 to the Bluetooth printer.
        foreach (int printer in new[] { 0, 1 })
        {
            Sel.GiPrinterSelect = printer;
            phone.Tap("JmnChitBtn");
            // Print opens PrtSets, and Enter there returns to the chit page.
            phone.Tap("WelderixPrintBtn");
            Assert.IsType<PrtSets>(phone.TopPage);
            phone.Tap("WelderixEnterBtn");
            // Ticking this box makes writing the chit also print it.
            phone.View<CheckBox>("ChtPrintChk").IsChecked = true;
            phone.Tap("WelderixInsertBtn");
            // The keypad is titled 수금 for the payment field; 5, 0 and Enter put 50 into it.
            phone.Tap("ChtSugumBtn");
            Assert.Equal("수금", phone.View<Button>("ChtKeyNameBtn").Text);
            phone.Tap("ChtKey5Btn");
            phone.Tap("ChtKey0Btn");
            phone.Tap("ChtKeyEnterBtn");
            Assert.Equal("50", phone.View<Entry>("ChtSugumEtr").Text);
            phone.Tap("ChtGdsEditBtn");
            phone.Tap("ChtGdsInsertBtn");
            Line("1", "1", "1", "0", "2");
            phone.Tap("ChtGdsEnterBtn");
            phone.Tap("ChtGdsExitBtn");
            phone.Tap("ChtGdsEditBtn");
            phone.Tap("WelderixWriteBtn");
            // On screen the print appears as its own page with the customer's name, and it needs
            // its own Exit before the chit page's Exit.
            if (printer == 0)
            {
                Assert.Contains("가나마트", phone.View<Label>("Memo1Lbl").Text);
                phone.Tap("WelderixExitBtn");
            }
            phone.Tap("WelderixExitBtn");
        }
        Environment.SetEnvironmentVariable("BRAVETO_PRINTER_FILE", null);
        // The file holds text in the Korean code page, and Tec.gtByteToKsString turns it back into
        // a string.
        Assert.Contains("가나마트", Tec.gtByteToKsString(File.ReadAllBytes(file)));
    }

    [Fact]
    public void TheLastPricesFollowThePriceSettings()
    {
        // Four sales (kind 2) of goods 302 to customer key 202 fall 10 days, just under 3, just
        // under 12 and just under 13 months before the work day; one order (kind 3) at 555 falls 5
        // days before it.
        foreach (var (y, m, d, io, price) in new[] { (2027, 5, 20, 2, 590m), (2027, 6, 20, 2, 580m), (2028, 3, 20, 2, 570m), (2028, 6, 5, 2, 560m), (2028, 6, 10, 3, 555m) })
            Chits.Write(y, m, d, io, 101, 202, 0, 0, (302, 1, price));   // 생수 to 다라식당
        Com.GiYear = 2028; Com.GiMon = 6; Com.GiDay = 15;
        Com.GsDateFm = "2028-06-15";
        Com.GoTrsNo = 12;
        phone.Tap("JmnChitBtn");
        phone.Tap("WelderixInsertBtn");
        phone.Tap("ChtGdsEditBtn");
        phone.Tap("ChtGdsInsertBtn");
        // Sets the three price settings, types the goods 302 line again and returns the four
        // last-price dates plus the price label.
        string Prices(int months, int jmnGods, int pNot)
        {
            (Com.GiWelderixTrsPriceMon, Com.GiWelderixJmnGods, Com.GiWelderixGdsPNot) = (months, jmnGods, pNot);
            Line("1", "1", "2", "0", "1");
            return string.Join(",", new[] { 1, 2, 3, 4 }.Select(i => phone.View<Button>($"ChtGdsLtMech0{i}Btn").Text)) + " " + Text("ChtGdsLtMech1Lbl");
        }

        // Only dates inside the window fill buttons, newest first, and the label holds the newest
        // price: 560 from the sales or 555 from the order.
        Assert.Equal("2028-06-05,,, 560", Prices(0, 0, 0));                                   // 1 month
        Assert.Equal("2028-06-05,2028-03-20,, 560", Prices(1, 0, 0));                         // 3 months
        Assert.Equal("2028-06-05,2028-03-20,2027-06-20, 560", Prices(4, 0, 0));               // 12: not the 13-month-old
        Assert.Equal("2028-06-10,,, 555", Prices(0, 1, 0));                                   // from the orders
        Assert.Equal(",,, ", Prices(4, 0, 1));                                                // 가격조회 안함
        (Com.GiWelderixTrsPriceMon, Com.GiWelderixJmnGods, Com.GiWelderixGdsPNot) = (0, 0, 0);
    }

    [Fact]
    public void ACategoryCannotBeTakenAsAGoodsItem()
    {
        // The host writes toasts to standard output, so it is captured around the pick and
        // restored before the asserts.
        var console = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(console);
        phone.Tap("JmnChitBtn");
        phone.Tap("WelderixInsertBtn");
        phone.Tap("ChtGdsEditBtn");
        phone.Tap("ChtGdsInsertBtn");
        phone.Tap("ChtGdsNoBtn");
        // Searching 분류 lists a category first; picking it gives the toast and leaves the goods
        // name empty.
        phone.Type("HelpSeekEtr", "분류");
        phone.Pick("ListView1", 1);
        Console.SetOut(stdout);

        Assert.Contains("[toast] 분류선택불가", console.ToString());
        Assert.Equal("", Text("ChtGdsNameLbl"));
        phone.Tap("WelderixExitBtn");
    }
}
