namespace BraveTo.Tests;

// LogOn, the help pages and the small pages, each opened the way its caller opens it, on the headless phone.
public class SmallPageTests
{
    readonly BraveTo.Host.HeadlessHost phone = Phone.Reset();

    public SmallPageTests()
    {
        TestServer.Connect();
        Com.GiLogOn = 2;
    }

    [Fact]
    public void LogOnFillsTheCompanyAndMenuRights()
    {
        Com.gtFirstRunExecute();
        Com.GiLogOn = 0;
        Com.GsConnect = "";
        phone.Open(new LogOn());
        phone.Type("LogIDEtr", "demo");
        phone.Type("LogPassEtr", "1234");   // enter on the password logs on

        Assert.Equal(1, Com.GiLogOn);
        Assert.Equal(0, Com.GiLogPay);
        Assert.Equal(("demo", "브레이브상사", "1234567890", "brave", 101m, "김영업"),
            (Com.GsCmpID, Com.GsComName, Com.GsComSaupNo, Com.GsSqlID, Com.GcUserKey, Com.GsUserName));
        Assert.Equal("hh=127.0.0.1&hu=brave&hp=brave%26pw&hd=BraveDB", Com.GsConnect);
        Com.gtGetMenuFrmAuthority("pda03022");
        Assert.Equal(("pda03022", "1"), (Com.GsMenuFrmID, Com.GsMenuFrmView));
        Assert.IsNotType<LogOn>(phone.TopPage);
        Assert.Equal(0, Com.GiFrmLogOn);
    }

    [Fact]
    public void AWrongPasswordOrNoIdStaysLoggedOut()
    {
        Com.gtFirstRunExecute();
        Com.GiLogOn = 0;
        phone.Open(new LogOn());
        phone.Type("LogIDEtr", "demo");
        phone.Type("LogPassEtr", "0000");
        Assert.Equal("아이디 또는 비밀번호가 틀립니다 !", phone.Alerts[^1].Message);
        phone.Answer("확인");
        phone.Type("LogIDEtr", "");
        phone.Tap("LogOnBtn");
        Assert.Equal("아이디를 입력하세요 !", phone.Alerts[^1].Message);
        phone.Answer("확인");

        Assert.Equal(0, Com.GiLogOn);
        Assert.Equal("", Com.GsComName);
        phone.Tap("LogCancelBtn");
        Assert.IsNotType<LogOn>(phone.TopPage);
    }

    [Fact]
    public void PsnHelpReturnsThePickedSalesperson()
    {
        Sel.GsPsnHelpCall = "Main";
        Sel.GsPsnHelpString = "이";
        phone.Open(new PsnHelp());
        Assert.Single(phone.View<ListView>("ListView1").ItemsSource.Cast<object>());
        phone.Pick("ListView1", 1);

        Assert.Equal((1, 2, 102m), (Sel.GiPsnHelpFlg, Sel.GoPsnHelpPsnNo, Sel.GcPsnHelpPsnKey));
        Assert.IsNotType<PsnHelp>(phone.TopPage);
        Sel.GiPsnHelpFlg = 0;
    }

    [Fact]
    public void TrsHelpListsTheSalespersonsCustomersWhenSetToAndReturnsThePick()
    {
        Sel.GsTrsHelpCall = "Main";
        Sel.GsTrsHelpString = "";
        Sel.GcTrsHelpPsnKey = 101;
        Com.GiWelderixPsnTrss = 0;
        phone.Open(new TrsHelp());
        Assert.Equal(3, phone.View<ListView>("ListView1").ItemsSource.Cast<object>().Count());
        phone.Tap("WelderixExitBtn");

        Com.GiWelderixPsnTrss = 1;
        phone.Open(new TrsHelp());
        Assert.Equal(2, phone.View<ListView>("ListView1").ItemsSource.Cast<object>().Count());
        phone.Pick("ListView1", 2);
        Com.GiWelderixPsnTrss = 0;

        Assert.Equal((1, 21, 203m), (Sel.GiTrsHelpFlg, Sel.GoTrsHelpTrsNo, Sel.GcTrsHelpTrsKey));
        Sel.GiTrsHelpFlg = 0;
    }

    [Fact]
    public void GdsHelpReturnsOneGoodsItemOrSeveral()
    {
        Sel.GsGdsHelpCall = "JmnChit";
        Sel.GsGdsHelpString = "라면";
        Sel.GiGdsHelpIO = 1;
        phone.Open(new GdsHelp());
        phone.Pick("ListView1", 1);
        Assert.Equal((1, 10010001m), (Sel.GiGdsHelpFlg, Sel.GcGdsHelpGdsNo));

        Sel.GsGdsHelpString = "";
        phone.Open(new GdsHelp());
        phone.Check("HelpMultiChk");
        phone.Pick("ListView1", 1);
        phone.Pick("ListView1", 3);
        phone.Tap("HelpSelectBtn");
        Assert.Equal((2, 2, 10010001m, 10020001m), (Sel.GiGdsHelpFlg, Sel.GiGdsHelpSelCnt, Sel.GcGdsHelpSelGdsNo[1], Sel.GcGdsHelpSelGdsNo[2]));
        Assert.IsNotType<GdsHelp>(phone.TopPage);
        Sel.GiGdsHelpFlg = 0;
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

        Assert.Equal((1, 2), (Sel.GiJmnEditFlg, Sel.GiJmnEditGdsCnt));
        Assert.Equal((301m, 5m, 303m, -2m), (Sel.GcJmnEditGdsKey[1], Sel.GcJmnEditGdsSu[1], Sel.GcJmnEditGdsKey[2], Sel.GcJmnEditGdsSu[2]));
        Sel.GiJmnEditFlg = 0;
    }

    [Fact]
    public void WelderixSetsKeepsAChangedSetting()
    {
        Com.GiWelderixPsnTrss = 0;
        Reg.goUpdateEnvironment("demo", "WelderixAndroid_PsnTrss", 0);
        phone.Open(new WelderixSets());
        Assert.False(phone.View<CheckBox>("PsnTrssChk").IsChecked);
        phone.Check("PsnTrssChk");
        phone.Tap("WelderixEnterBtn");

        Com.GiWelderixPsnTrss = 0;
        phone.Open(new WelderixSets());
        Assert.True(phone.View<CheckBox>("PsnTrssChk").IsChecked);
        Assert.Equal(1, Reg.goGetEnvironment("demo", "WelderixAndroid_PsnTrss"));
        phone.Tap("Memo1Btn");
        Assert.StartsWith("오늘의 공지", phone.View<Label>("Memo1Lbl").Text);
        phone.Tap("WelderixExitBtn");
        phone.Tap("WelderixExitBtn");
        Com.GiWelderixPsnTrss = 0;
    }

    [Fact]
    public void ScanBarcodeReturnsTheScannedDigitsUnchanged()
    {
        Com.GsScanBarcodeCall = "JmnChit";
        phone.Open(new ScanBarcode());
        phone.Dispatcher.Run(() => phone.View<ZXing.Net.Maui.Controls.CameraBarcodeReaderView>("ScanView").Detect("8801043014816"));

        Assert.Equal("8801043014816", Com.GsScanBarcode);
        Assert.IsNotType<ScanBarcode>(phone.TopPage);
    }
}
