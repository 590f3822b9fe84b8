/*
 * Tests the small pages JmnChit opens: goods help, price pick, multi-line entry and the barcode
 * camera. Each is opened directly, with the caller name and inputs it reads from Sel or Com set
 * first. It returns its result through Sel or Com fields and a flag, which the test reads after
 * the page closes. The constructor stands in for a logon by setting the connection state and
 * GiLogOn = 2 without the logon page. Result flags are set back to 0 afterward so later tests
 * start clear.
 */
namespace BraveTo.Tests;

// The pages JmnChit opens (goods help, price pick, multi-line entry, barcode camera), opened the way JmnChit opens them.
public class SmallPageTests
{
    readonly BraveTo.Host.HeadlessHost phone = Phone.Reset();

    public SmallPageTests()
    {
        // Connects and marks the user logged on without going through the logon page.
        TestServer.Connect();
        Com.GiLogOn = 2;
    }

    [Fact]
    public void GdsHelpReturnsOneGoodsItemOrSeveral()
    {
        Sel.GsGdsHelpCall = "JmnChit";
        Sel.GsGdsHelpString = "라면";
        Sel.GiGdsHelpIO = 1;
        phone.Open(new GdsHelp());
        phone.Pick("ListView1", 1);
        // A single pick sets the flag to 1 and returns that goods number.
        Assert.Equal((1, 10010001m), (Sel.GiGdsHelpFlg, Sel.GcGdsHelpGdsNo));

        Sel.GsGdsHelpString = "";
        phone.Open(new GdsHelp());
        phone.Check("HelpMultiChk");
        phone.Pick("ListView1", 1);
        phone.Pick("ListView1", 3);
        phone.Tap("HelpSelectBtn");
        // In multi mode the flag is 2, and the picked numbers fill the arrays from index 1 in pick
        // order.
        Assert.Equal((2, 2, 10010001m, 10020001m), (Sel.GiGdsHelpFlg, Sel.GiGdsHelpSelCnt, Sel.GcGdsHelpSelGdsNo[1], Sel.GcGdsHelpSelGdsNo[2]));
        Assert.IsNotType<GdsHelp>(phone.TopPage);
        Sel.GiGdsHelpFlg = 0;
    }

    [Fact]
    public void GdsHelpFollowsTheCompanyNumberWordAndLastSaleSettings()
    {
        // The 2029 date makes this the latest sale to 마바식품, so last-sale ordering puts 식용유 first.
        Chits.Write(2029, 1, 1, 2, 101, 203, 0, 0, (303, 1, 6000));   // 식용유, the latest sale to 마바식품
        Sel.GsGdsHelpCall = "JmnChit";
        Sel.GiGdsHelpIO = 1;
        Sel.GcGdsHelpTrsKey = 203;
        // Sets the three help settings, opens the help, collects the second line (the name) of
        // each row's Text1, and exits so the next call starts fresh.
        string Names(string seek, int comp, int words, int ltDate)
        {
            (Com.GiWelderixGdsComp, Com.GiWelderixGdsSeek, Com.GiWelderixGdsLtDate) = (comp, words, ltDate);
            Sel.GsGdsHelpString = seek;
            phone.Open(new GdsHelp());
            string names = string.Join(",", phone.View<ListView>("ListView1").ItemsSource.Cast<Lit.ListItem>().Select(r => r.Text1.Split('\n')[1]));
            phone.Tap("WelderixExitBtn");
            return names;
        }

        // "5501" finds 식용유 only when the company-number setting is on.
        Assert.Equal(("식용유 1.8L", ""), (Names("5501", 1, 0, 0), Names("5501", 0, 0, 0)));
        Assert.Equal("식용유 1.8L", Names("식용유", 1, 0, 0));
        // "라면 120" matches only under multi-word search.
        Assert.Equal(("신라면 120g", ""), (Names("라면 120", 0, 1, 0), Names("라면 120", 0, 0, 0)));
        Assert.StartsWith("식용유 1.8L,", Names("", 0, 0, 1));
        Assert.StartsWith("신라면 120g,", Names("", 0, 0, 0));
        (Com.GiWelderixGdsComp, Com.GiWelderixGdsSeek, Com.GiWelderixGdsLtDate) = (0, 0, 0);
    }

    [Fact]
    public void GdsPriceReturnsThePickedPrice()
    {
        Sel.GsGdsPriceCall = "JmnChit";
        Sel.GcGdsPriceGdsKey = 301;
        Sel.GcGdsPriceTrsKey = 201;
        Sel.GiGdsPriceIO = 1;
        phone.Open(new GdsPrice());
        var rows = phone.View<ListView>("ListView1").ItemsSource.Cast<Lit.ListItem>().ToList();
        Assert.Equal(["매출가1", "매출가2", "매출가3", "거래처단가1", "거래처단가2"], rows.Take(5).Select(r => r.Text1));
        // Row 4 is 거래처단가1, and picking it returns that price with flag 1.
        phone.Pick("ListView1", 4);

        Assert.Equal((1, 980m), (Sel.GiGdsPriceFlg, Sel.GcGdsPricePrice));
        Sel.GiGdsPriceFlg = 0;
    }

    [Fact]
    public void JmnEditReturnsTheTypedGoodsAndQuantities()
    {
        Sel.GsJmnEditCall = "JmnChit";
        Sel.GcJmnEditTrsKey = 201;
        Sel.GsJmnEditTrsName = "가나마트";
        phone.Open(new JmnEdit());
        phone.Type("GdsNoEtr", "8801043014816");
        phone.Type("GdsSuEtr", "5");
        phone.Type("GdsNoEtr", "10020001");
        phone.Type("GdsSuEtr", "-2");
        phone.Type("GdsNoEtr", "999");
        phone.Type("GdsSuEtr", "1");
        phone.Tap("WelderixEnterBtn");

        // The unknown goods "999" is dropped, leaving two lines.
        Assert.Equal((1, 2), (Sel.GiJmnEditFlg, Sel.GiJmnEditGdsCnt));
        // The barcode and goods number resolve to keys 301 and 303; the negative quantity is kept
        // as typed.
        Assert.Equal((301m, 5m, 303m, -2m), (Sel.GcJmnEditGdsKey[1], Sel.GcJmnEditGdsSu[1], Sel.GcJmnEditGdsKey[2], Sel.GcJmnEditGdsSu[2]));
        Sel.GiJmnEditFlg = 0;
    }

    [Fact]
    public void ScanBarcodeReturnsTheScannedDigitsUnchanged()
    {
        Com.GsScanBarcodeCall = "JmnChit";
        phone.Open(new ScanBarcode());
        var camera = phone.View<ZXing.Net.Maui.Controls.CameraBarcodeReaderView>("ScanView");
        // Both detections run in one dispatcher call; only the first code is kept, and the page
        // closes.
        phone.Dispatcher.Run(() => { camera.Detect("8801043014816"); camera.Detect("88012345"); });   // a later frame sees another code

        Assert.Equal("8801043014816", Com.GsScanBarcode);
        Assert.IsNotType<ScanBarcode>(phone.TopPage);
    }
}
