/*
 * Calls the data layer directly, the way the pages call it, and checks the static fields it leaves
 * behind (Dfn's Gc/Go/Gs fields, Cde.Trs, Cde.Gds, Cht.Mip, Cht.Mig) after each call. Registry and
 * environment values are written and then read back. Salesperson, customer and goods codes are
 * looked up by number, key and barcode. Chits are built with Chits.New, then written, read,
 * updated, deleted and saved as a temp chit. Each chit test here uses its own month, so its
 * numbers start at 1. Failures show up as Com.GsHttpErrMessage, Com.GiJmnChitWrite and an alert on
 * the host.
 */
namespace BraveTo.Tests;

// The data layer as the pages call it: Reg for settings, Dfn (through DfnP) for codes and chits, against the stand-in server.
public class DataLayerTests
{
    /// <summary>
    /// Each test connects the data layer to the server before it runs.
    /// </summary>
    public DataLayerTests() => TestServer.Connect();

    [Fact]
    public void RegistryAndEnvironmentValuesAreWrittenAndReadBack()
    {
        // The last argument is the row's selector; the server keeps registry rows per key and
        // selector, so reading the same key with selector 0 finds nothing and gives 0.
        Reg.goUpdateRegistry("WelderixTestCount", 7, 1);
        Reg.gsUpdateRegistry("WelderixTestName", "한글 이름", 1);
        Reg.goUpdateEnvironment("demo", "WelderixAndroid_TpsMon", 3);
        // Korean text, "&" and "%" must come back unchanged through the query string and the code
        // page 949 answer.
        Reg.gtUpdateEnvironment("demo", "WelderixAndroid_TestMemo", "배송 메모 & 100%");

        Assert.Equal(7, Reg.goGetRegistry("WelderixTestCount", 1));
        Assert.Equal(0, Reg.goGetRegistry("WelderixTestCount", 0));
        Assert.Equal("한글 이름", Reg.gsGetRegistry("WelderixTestName", 1));
        Assert.Equal(3, Reg.goGetEnvironment("demo", "WelderixAndroid_TpsMon"));
        // Environment rows are kept per ID, so a different ID finds nothing and reads as 0.
        Assert.Equal(0, Reg.goGetEnvironment("other", "WelderixAndroid_TpsMon"));
        Assert.Equal("배송 메모 & 100%", Reg.gtGetEnvironment("demo", "WelderixAndroid_TestMemo"));
        // None of the calls above failed, so the error message stays empty.
        Assert.Equal("", Com.GsHttpErrMessage);
        Assert.StartsWith("오늘의 공지", Dfn.gsGetWelderixMemo(1));
    }

    [Fact]
    public void CodesAreFoundByNumberAndKey()
    {
        Dfn.gtReadPsnCode(1);
        Assert.Equal((101m, 1, "김영업"), (Dfn.GcCdePsnKey, Dfn.GoCdePsnNo, Dfn.GsCdePsnName));
        // A number that is not on file clears the fields rather than keeping the previous
        // salesperson.
        Dfn.gtReadPsnCode(9);
        Assert.Equal((0m, ""), (Dfn.GcCdePsnKey, Dfn.GsCdePsnName));
        // The number-to-key lookups also load the name fields, which is why salesperson 2's name
        // can be read right after.
        Assert.Equal(102m, Dfn.gcPsNoToPsKey(2));
        Assert.Equal("이배달", Dfn.GsCdePsnName);
        Assert.Equal(2, Dfn.goPsKeyToPsNo(102));
        Assert.Equal(0, Dfn.goPsKeyToPsNo(0));

        Dfn.gtReadTrsCode(11);
        // A customer record carries its salesperson's number, key and name along with its own.
        Assert.Equal((201m, 11, "가나마트", 1, 101m, "김영업"),
            (Dfn.GcCdeTrsKey, Dfn.GoCdeTrsNo, Dfn.GsCdeTrsName, Dfn.GoCdeTrsPsnNo, Dfn.GcCdeTrsPsnKey, Dfn.GsCdeTrsPsnName));
        Assert.Equal(202m, Dfn.gcTsNoToTsKey(12));
        // The lookup of customer 12 also loaded its salesperson, key 102.
        Assert.Equal(102m, Dfn.GcCdeTrsPsnKey);
        Assert.Equal(21, Dfn.goTsKeyToTsNo(203));
        // A missing customer number gives key 0 and clears the name.
        Assert.Equal(0m, Dfn.gcTsNoToTsKey(99));
        Assert.Equal("", Dfn.GsCdeTrsName);

        // gsReadTrsCode returns the record as text and fills Cde.Trs, including the salesperson's
        // name and mobile number; a missing code returns "" and clears the fields.
        Assert.Contains("가나마트", Dfn.gsReadTrsCode("11"));
        Assert.Equal(("박사장", "김영업", "010-1111-2222"), (Cde.Trs.GsTcdPsn, Cde.Trs.GsPcdName, Cde.Trs.GsPcdMbTele));
        Assert.Equal("", Dfn.gsReadTrsCode("99"));
        Assert.Equal("", Cde.Trs.GsTcdName);

        Assert.Equal(301m, Dfn.gcGsNoToGsKey(10010001));
        // The reverse lookup turns key 302 into goods number 10010002 and loads the goods name.
        Assert.Equal(10010002m, Dfn.gcGsKeyToGsNo(302));
        Assert.Equal("생수", Dfn.GsCdeGdsName);
    }

    [Fact]
    public void GoodsAreFoundByNumberKeyAndBarcodeWithTheCustomersPrices()
    {
        // Goods 10010001, formatted by Val.gsNos10c and read for customer key 201, brings its box
        // size, base price 1000 and that customer's two prices 980 and 960.
        Assert.Contains("신라면", Dfn.gsReadGdsCode(Val.gsNos10c(10010001, 0), 201));
        Assert.Equal((301m, 40m, 1000m, 980m, 960m, "마바식품"),
            (Cde.Gds.GcGcdKey, Cde.Gds.GcGcdBoxSu, Cde.Gds.GcGcdMech, Cde.Gds.GcTpsMech1, Cde.Gds.GcTpsMech2, Cde.Gds.GsTcdName));
        // With customer 0 no customer price is read, so the first customer price is 0.
        Assert.Contains("식용유", Dfn.gsReadGdsCode("303", 0, 1));
        Assert.Equal(0m, Cde.Gds.GcTpsMech1);
        Assert.Equal("", Dfn.gsReadGdsCode("9999999", 201));
        Assert.Equal(0m, Cde.Gds.GcGcdKey);

        // gcReadGdsCode_Bar returns a goods number, not a key: two barcodes lead to the same
        // goods, an 8-digit code works too, and an unknown one gives 0.
        Assert.Equal(10010001m, Dfn.gcReadGdsCode_Bar("8801043014816"));
        Assert.Equal(10010001m, Dfn.gcReadGdsCode_Bar("8801043014813"));
        Assert.Equal(10010002m, Dfn.gcReadGdsCode_Bar("88012345"));
        Assert.Equal(0m, Dfn.gcReadGdsCode_Bar("1234567890123"));
    }

    [Fact]
    public void ChitIsWrittenReadBackUpdatedAndDeleted()
    {
        Chits.New(2026, 3, 5, 3, 101, 201, 200, 10000, (301, 50, 1000), (302, 12, 600));
        // Chits.New does not set Unban, so it is set here to check that it survives both the write
        // and the update.
        Cht.Mip.GcMctUnban = 5;
        int chitNo = Cht.Mip.GoMctChtNo;
        // The flag starts at 0 and stays 0 on success; the failing-write test below shows it
        // turning 1.
        Com.GiJmnChitWrite = 0;
        Dfn.gtWriteJmnChit();
        Assert.Equal(0, Com.GiJmnChitWrite);

        Dfn.gtClearMipChit_Mip();
        // "주문" here and "3" further down address the same chit kind.
        string text = Dfn.gsReadMipChit("20260305", "주문", chitNo.ToString());
        Assert.Contains("가나마트", text);
        Assert.Contains("생수", text);
        Assert.Equal((2026, 3, 5, "11"), (Dfn.GiChitYear, Dfn.GiChitMon, Dfn.GiChitDay, Dfn.GsTrsNo));
        Assert.Equal((57200m, 200m, 10000m, 47000m, 5m, 1, "김영업"),
            (Cht.Mip.GcMctHab, Cht.Mip.GcMctDc, Cht.Mip.GcMctJikup, Cht.Mip.GcMctMiji, Cht.Mip.GcMctUnban, Cht.Mip.GoPcdNo, Cht.Mip.GsPcdName));
        Assert.Equal(("생수", 12m, 600m, 6m), (Cht.Mig[2].GsGcdName, Cht.Mig[2].GcMcgSu, Cht.Mig[2].GcMcgDanga, Cht.Mig[2].GcGcdBoxSu));
        Assert.Equal(0m, Cht.Mig[3].GcMcgGdsKey);
        // Boxes count by each goods' box size: 50 at 40 a box is 1 box and 10 EA, and 12 at 6 a
        // box is 2 boxes, so the totals are 62, 3 boxes and 10 EA.
        Assert.Equal((62m, 3m, 10m), (Dfn.GcTotSu, Dfn.GcTotBox, Dfn.GcTotEa));

        // The update stores header and lines as given, so the test keeps them consistent itself: 6
        // × 600 = 3600 and 57200 − 7200 + 3600 = 53600.
        Cht.Mig[2].GcMcgSu = 6;
        Cht.Mig[2].GcMcgHab = 3600;
        Cht.Mip.GcMctHab = 53600;
        Dfn.gtUpdateJmnChit();
        Assert.Equal(0, Com.GiJmnChitWrite);
        Dfn.gsReadMipChit("20260305", "3", chitNo.ToString());
        Assert.Equal((53600m, 5m, 6m, 3600m), (Cht.Mip.GcMctHab, Cht.Mip.GcMctUnban, Cht.Mig[2].GcMcgSu, Cht.Mig[2].GcMcgHab));
        Assert.Equal(50m, Cht.Mig[1].GcMcgSu);

        Dfn.gtDeleteJmnChit();
        Assert.Equal(0, Com.GiJmnChitWrite);
        Dfn.gsReadMipChit("20260305", "3", chitNo.ToString());
        // After the delete the read finds nothing, so the header year, the read year and the first
        // slot are all 0.
        Assert.Equal((0, 0, 0m), (Cht.Mip.GiMctYear, Dfn.GiChitYear, Cht.Mig[1].GcMcgGdsKey));
    }

    [Fact]
    public void ChitNumbersFollowEachDayAndKind()
    {
        // Numbering starts at 1 for a day and kind with no chits, and counts each day and kind
        // separately.
        Assert.Equal(1, Dfn.goGetJmnChit_ChtNo(2026, 5, 1, 3));
        Chits.New(2026, 5, 1, 3, 101, 202, 0, 0, (303, 1, 6000));
        Dfn.gtWriteJmnChit();
        Assert.Equal(2, Dfn.goGetJmnChit_ChtNo(2026, 5, 1, 3));
        Assert.Equal(1, Dfn.goGetJmnChit_ChtNo(2026, 5, 1, 4));
        Assert.Equal(1, Dfn.goGetJmnChit_ChtNo(2026, 5, 2, 3));
    }

    [Fact]
    public void ACustomersBalanceCarriesEarlierChits()
    {
        // Two sales chits (kind 2) to customer key 201: first 10000 with 3000 paid, then 20000
        // with a 1000 discount and 5000 paid.
        Chits.New(2026, 4, 1, 2, 101, 201, 0, 3000, (301, 10, 1000));
        Dfn.gtWriteJmnChit();
        Chits.New(2026, 4, 2, 2, 101, 201, 1000, 5000, (302, 20, 1000));
        Dfn.gtWriteJmnChit();

        Dfn.gtGetTrsMechMisu(201, "20260402");
        // For the second day the carry in is 57000 with one chit that day, so now = 57000 + 20000
        // − 1000 − 5000 = 71000, which is also the carry into the next day.
        Assert.Equal((57000m, 1, 20000m, 1000m, 5000m, 71000m),
            (Dfn.GcTrsMechCarry, Dfn.GiTrsMechCnt, Dfn.GcTrsMechMech, Dfn.GcTrsMechDc, Dfn.GcTrsMechSugum, Dfn.GcTrsMechNow));
        Assert.Equal(71000m, Dfn.gcGetCarryTrsMast(2, 0, 201, "20260403"));
        Dfn.gtGetTrsMeipMiji(201, "20260402");
        // The purchase side finds no chits for this customer, so every figure is 0.
        Assert.Equal((0m, 0, 0m), (Dfn.GcTrsMechCarry, Dfn.GiTrsMechCnt, Dfn.GcTrsMechNow));

        // The price lookup works from the date in Com, set here to a later day of the same month;
        // the sale of goods 302 fills slot 1 with its date, quantity and price, and slot 2 stays
        // empty.
        Com.GiYear = 2026; Com.GiMon = 4; Com.GiDay = 30;
        Dfn.gtReadGdsPrice_Trs(302, 201, 0);
        Assert.Equal(("2026-04-02", 20m, 1000m, ""), (Dfn.GsGdsLtMech01_Date, Dfn.GcGdsLtMech01_Su, Dfn.GcGdsLtMech01_Danga, Dfn.GsGdsLtMech02_Date));
    }

    [Fact]
    public void TheTempChitIsSavedAndLoaded()
    {
        // Two lines make 3 × 1000 + 2 × 6000 = 15000.
        Chits.New(2026, 6, 1, 3, 101, 202, 100, 500, (301, 3, 1000), (303, 2, 6000));
        Dfn.gtJmnChit_Temp_Save();
        Dfn.gtClearMipChit_Mip();
        Dfn.gtClearMipChit_Mig();

        // Loading sets the load flag to 1 and restores the chit with the names of salesperson,
        // customer 12 and goods filled in.
        Dfn.gtJmnChit_Temp_Load();
        Assert.Equal(1, Dfn.GiJmnChit_Load);
        Assert.Equal((15000m, 100m, 500m, 1, "김영업", 12, "다라식당"),
            (Cht.Mip.GcMctHab, Cht.Mip.GcMctDc, Cht.Mip.GcMctJikup, Cht.Mip.GoPcdNo, Cht.Mip.GsPcdName, Cht.Mip.GoTcdNo, Cht.Mip.GsTcdName));
        Assert.Equal(("신라면", 3m, "식용유", 12000m), (Cht.Mig[1].GsGcdName, Cht.Mig[1].GcMcgSu, Cht.Mig[2].GsGcdName, Cht.Mig[2].GcMcgHab));
    }

    [Fact]
    public void AFailedWriteIsReportedToThePage()
    {
        var phone = Phone.Host;
        // Chits.New takes the chit number once, so writing the same Mip a second time sends that
        // number again and the server rejects it.
        Chits.New(2026, 7, 1, 3, 101, 201, 0, 0, (301, 1, 1000));
        Dfn.gtWriteJmnChit();
        Com.GiJmnChitWrite = 0;
        int alerts = phone.Alerts.Count;
        // Run on the dispatcher as a page would run it, because the failure shows an alert on the
        // host.
        phone.Dispatcher.Run(Dfn.gtWriteJmnChit);   // the same chit number again

        Assert.Equal(1, Com.GiJmnChitWrite);
        Assert.StartsWith("수신오류[mdoadr_execute.php]", Com.GsHttpErrMessage);
        Assert.Equal(Com.GsHttpErrMessage, phone.Alerts[alerts].Message);
        // The alert is answered so that it does not stay pending.
        phone.Alerts[alerts].SetResult(true);

        // The server can't be reached: the same alerts, no exception.
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        var proxy = HttpClient.DefaultProxy;
        HttpClient.DefaultProxy = new System.Net.WebProxy("http://" + listener.LocalEndpoint);
        listener.Stop();
        try
        {
            phone.Dispatcher.Run(() => Reg.goGetRegistry("WelderixTestCount", 1));
            Assert.Equal("수신오류[oGetRegistry] !", phone.Alerts[alerts + 1].Message);
            phone.Dispatcher.Run(() => Dfn.gtReadPsnCode(1));
            // The alert names the failing call, and the code lookup leaves key 0 instead of
            // throwing.
            Assert.Equal((0m, "수신오류[mdoadr_select.php] ! "), (Dfn.GcCdePsnKey, phone.Alerts[alerts + 2].Message));
        }
        finally
        {
            // The proxy is put back and any alert still waiting is answered, so none is left
            // pending for later tests.
            HttpClient.DefaultProxy = proxy;
            foreach (var alert in phone.Alerts.Where(a => !a.Result.Task.IsCompleted)) alert.SetResult(true);
        }
    }
}
