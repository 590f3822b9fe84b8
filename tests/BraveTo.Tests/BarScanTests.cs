/*
 * Drives the barcode scan page through a headless phone host that logs on anew for each test, with
 * the work day, salesperson and customer forced into the shared static Com fields before any tap.
 * Each test taps, types and picks on the page's views by name, and feeds codes to the camera
 * reader on the UI dispatcher. It then reads the stored chit back through Dfn.gsReadMipChit and
 * checks Cht.Mip and Cht.Mig. The two tests that write chits use different days, so each finds its
 * own chit as number 1, and a Com setting changed by a test is cleared by that test.
 */
using BraveTo.Host;

namespace BraveTo.Tests;

// BarScan, opened as MainPage's "B" button opens it (paid user set by the test), for 김영업 / 가나마트 on 2026-10-01.
public class BarScanTests
{
    /// <summary>
    /// xUnit creates a new instance for every test, so every test starts from its own logon.
    /// </summary>
    readonly HeadlessHost phone = Phone.LogOn();

    public BarScanTests()
    {
        // The server's sign-in always returns pay flag 0, so the paid flag is set here, after the
        // logon.
        Com.GiLogPay = 1;
        Com.GiYear = 2026; Com.GiMon = 10; Com.GiDay = 1;
        Com.GsDateFm = "2026-10-01";
        Com.GoPsnNo = 1; Com.GcPsnKey = 101; Com.GsPsnName = "김영업";
        Com.GoTrsNo = 11; Com.GcTrsKey = 201; Com.GsTrsName = "가나마트";
    }

    /// <summary>
    /// Counts the rows the page's first list shows, which this test uses as the number of chit
    /// lines.
    /// </summary>
    int Lines() => phone.View<ListView>("ListView1").ItemsSource.Cast<object>().Count();

    // The camera reads the code, then another one beside it in a later frame.
    void Camera(string code)
    {
        phone.Tap("BarScanBtn");
        var camera = phone.TopPage.GetVisualTreeDescendants().OfType<ZXing.Net.Maui.Controls.CameraBarcodeReaderView>().Single();
        // Both detections run on the UI dispatcher; the second is a code with no goods, and the
        // asserts that follow show that the first read is the one kept when OK is tapped.
        phone.Dispatcher.Run(() => { camera.Detect(code); camera.Detect("1234567890128"); });
        phone.Tap("BarInputOkBtn");
    }

    [Fact]
    public void AChitIsBuiltByScanningWrittenChangedAndDeleted()
    {
        // This earlier sale of goods 303 at 5700 to customer key 201 is what the last-price list
        // offers for that goods further on.
        Chits.Write(2026, 9, 30, 2, 101, 201, 0, 0, (303, 1, 5700));   // 식용유's last price to 가나마트
        phone.Tap("BarScanBtn");
        Camera("8801043014816");
        Assert.Equal(("신라면", "980", "1"), (phone.View<Label>("ChtGdsNameLbl").Text, phone.View<Label>("ChtGdsDangaLbl").Text, phone.View<Entry>("ChtGdsEaEtr").Text));
        // A box holds 40 here, so 2 boxes and 0 EA give a quantity of 80, and at 980 the line
        // comes to 78400.
        phone.Type("ChtGdsBoxEtr", "2");
        phone.Type("ChtGdsEaEtr", "0");
        phone.Tap("ChtGdsEnterBtn");
        Camera("88012345");
        phone.Tap("ChtGdsEnterBtn");
        phone.Type("ChtGdsBarEtr", "8801007123457");
        // The price button lists earlier prices for the typed barcode; picking row 1 takes 5700,
        // so 3 EA make 17100.
        phone.Tap("BarPriceBtn");
        phone.Pick("ListView2", 1);
        phone.Type("ChtGdsEaEtr", "3");
        phone.Tap("ChtGdsEnterBtn");
        phone.Type("ChtGdsBarEtr", "1234567890128");
        // A barcode with no goods only shows this message, and the Enter after it adds nothing, so
        // 3 lines remain.
        Assert.Equal("상품없음 [1234567890128]", phone.View<Label>("ScanMsgLbl").Text);
        phone.Tap("ChtGdsEnterBtn");
        Assert.Equal(3, Lines());
        phone.Tap("ChtInputBtn");

        Dfn.gsReadMipChit("20261001", "주문", "1");
        // The header total is 78400 + 600 + 17100 = 96100, the sum of the three lines.
        Assert.Equal((101m, 201m, 78400m + 600 + 17100), (Cht.Mip.GcMctPsnKey, Cht.Mip.GcMctTrsKey, Cht.Mip.GcMctHab));
        Assert.Equal((80m, 980m, 1m, 3m, 5700m), (Cht.Mig[1].GcMcgSu, Cht.Mig[1].GcMcgDanga, Cht.Mig[2].GcMcgSu, Cht.Mig[3].GcMcgSu, Cht.Mig[3].GcMcgDanga));

        // The chit list shows the day's only chit, and typing its number loads its 3 lines back
        // onto the page.
        phone.Tap("ChtListBtn");
        Assert.Equal("0001  가나마트", phone.View<ListView>("ListView1").ItemsSource.Cast<Lit.ListItem>().Single().Text1);
        phone.Type("ChtNoEtr", "1");
        Assert.Equal(3, Lines());
        phone.Pick("ListView1", 2);             // not ticked: stays
        phone.Check("GdsDeleteChk");
        // With the tick, picking row 2 removes goods 302; after the update the later line moves
        // up, slot 3 is empty and the total drops by 600 to 95500.
        phone.Pick("ListView1", 2);
        phone.Tap("ChtUpdateBtn");
        // Reading with kind "3" finds the same chit that "주문" found.
        Dfn.gsReadMipChit("20261001", "3", "1");
        Assert.Equal((301m, 303m, 0m, 78400m + 17100), (Cht.Mig[1].GcMcgGdsKey, Cht.Mig[2].GcMcgGdsKey, Cht.Mig[3].GcMcgGdsKey, Cht.Mip.GcMctHab));

        phone.Type("ChtNoEtr", "1");
        phone.Tap("ChtDeleteBtn");              // not ticked: stays
        Dfn.gsReadMipChit("20261001", "3", "1");
        Assert.Equal(2026, Cht.Mip.GiMctYear);
        phone.Type("ChtNoEtr", "1");
        phone.Check("ChtDeleteChk");
        phone.Tap("ChtDeleteBtn");
        Dfn.gsReadMipChit("20261001", "3", "1");
        // Year 0 after the read means no chit was found, because the ticked delete removed it.
        Assert.Equal(0, Cht.Mip.GiMctYear);
        phone.Tap("ChtExitBtn");
        Assert.Equal(0, Com.GiFrmBarScan);
    }

    [Fact]
    public void AReturnLineIsTotalledAsOnTheChitPage()
    {
        // This day differs from the first test's day, so the return chit written here is also
        // number 1.
        Com.GiDay = 2;
        Com.GsDateFm = "2026-10-02";
        phone.Tap("BarScanBtn");
        Camera("88012345");
        // With the return toggle the 600 line is counted as −600, and it shows alike in the total,
        // the return sum and the Pason field.
        phone.Tap("ChtGdsChangeBtn");           // 반품
        phone.Tap("ChtGdsEnterBtn");
        phone.Tap("ChtInputBtn");

        Dfn.gsReadMipChit("20261002", "주문", "1");
        Assert.Equal((-600m, -600m, -600m), (Cht.Mip.GcMctHab, Cht.Mip.GcMctBanpum, Cht.Mip.GcMctPason));
    }

    [Fact]
    public void TheBoxBarcodeGivesTheGoodsByTheBoxOnBothPages()
    {
        // With this setting a 14-digit box barcode is looked up by its right 13 digits, and these
        // digits are a barcode of goods 10010001, which has 40 to a box.
        Com.GiWelderixGdsBar14 = 1;             // 박스바코드 우측 13자리
        phone.Tap("JmnChitBtn");
        phone.Tap("WelderixInsertBtn");
        phone.Tap("ChtGdsEditBtn");
        phone.Tap("ChtGdsInsertBtn");
        phone.Type("ChtGdsNo0Etr", "18801043014813");
        Assert.Equal(("신라면", "40"), (phone.View<Label>("ChtGdsNameLbl").Text, phone.View<Label>("ChtGdsBoxSuLbl").Text));
        // Resets the host before the same code is tried on the scan page.
        Phone.Reset();

        phone.Tap("BarScanBtn");
        Camera("18801043014813");
        // The setting is cleared before the asserts, so a failing assert cannot leave it switched
        // on for later tests.
        Com.GiWelderixGdsBar14 = 0;
        // A scanned box barcode enters one box, not one EA.
        Assert.Equal(("신라면", "40", "1"), (phone.View<Label>("ChtGdsNameLbl").Text, phone.View<Label>("ChtGdsBoxSuLbl").Text, phone.View<Entry>("ChtGdsBoxEtr").Text));
    }
}
