/*
 * Tests MainPage's own jobs: logon, choosing the salesperson and customer, the work date, menu
 * rights, settings, and clearing pages left marked open. Each test starts from Phone.Reset, and
 * most log on first. Results are read from Com's static fields, from labels and alerts, and from
 * console text, where toasts are written as "[toast] …" lines. Tests that turn on a Com flag clear
 * it before asserting, so later tests do not inherit it.
 */
using BraveTo.Host;

namespace BraveTo.Tests;

// MainPage's jobs, each from the first page of the running app through its own button.
public class MainPageTests
{
    /// <summary>
    /// The instance starts from the first page with no modal pages or open-page flags left by
    /// earlier tests.
    /// </summary>
    readonly HeadlessHost phone = Phone.Reset();

    string Text(string name) => phone.View<Label>(name).Text;

    /// <summary>
    /// Swaps Console.Out for a StringWriter while the action runs and restores it in finally, so
    /// toast lines can be inspected even if the action throws.
    /// </summary>
    static string Toasts(Action act)
    {
        var console = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(console);
        try { act(); } finally { Console.SetOut(stdout); }
        return console.ToString();
    }

    [Fact]
    public void LogOnFillsTheCompanyAndTheMenuRights()
    {
        string toasts = Toasts(() => Phone.LogOn());

        Assert.Contains("[toast] 로그온 (무료사용자)", toasts);
        // GiLogPay 0 matches the free-user toast; GiLogOn reaches 2 only after a logon succeeds.
        Assert.Equal((2, 0, "demo", 101m), (Com.GiLogOn, Com.GiLogPay, Com.GsCmpID, Com.GcUserKey));
        Assert.Equal(("브레이브상사", "PHP"), (phone.View<Button>("WelderixTitleBtn").Text, Text("WelderixConnectLbl")));
        // The & in the password is escaped as %26, so it does not split the hp field from the rest
        // of the query string.
        Assert.Equal("hh=127.0.0.1&hu=brave&hp=brave%26pw&hd=BraveDB", Com.GsConnect);
        Com.gtGetMenuFrmAuthority("pda03022");
        Assert.Equal(("pda03022", "1"), (Com.GsMenuFrmID, Com.GsMenuFrmView));

        phone.Tap("WelderixTitleBtn");
        Assert.Contains("사업자번호 : 123-45-67890", Text("Memo1Lbl"));
        Assert.Contains("은행명 : 한국은행", Text("Memo1Lbl"));
    }

    [Fact]
    public void AWrongPasswordOrNoIdStaysLoggedOut()
    {
        Com.GiLogOn = 0;
        phone.Tap("LogOnBtn");
        phone.Type("LogIDEtr", "demo");
        phone.Type("LogPassEtr", "0000");
        // Alerts[^1] is the most recent alert; Answer dismisses it before the next step.
        Assert.Equal("아이디 또는 비밀번호가 틀립니다 !", phone.Alerts[^1].Message);
        phone.Answer("확인");
        phone.Type("LogIDEtr", "");
        phone.Tap("LogOnBtn");
        Assert.Equal("아이디를 입력하세요 !", phone.Alerts[^1].Message);
        phone.Answer("확인");
        phone.Tap("LogCancelBtn");

        Assert.Equal(0, Com.GiLogOn);
        Assert.IsType<MainPage>(phone.TopPage);
    }

    [Fact]
    public void TheSalespersonAndCustomerAreTypedOrPickedThroughTheHelps()
    {
        Phone.LogOn();
        phone.Type("PsnNoEtr", "2");
        // A number in PsnNoEtr resolves directly to the salesperson; the name "김" opens PsnHelp
        // instead.
        Assert.Equal(("이배달", 102m), (Text("PsnNameLbl"), Com.GcPsnKey));
        phone.Type("PsnNoEtr", "김");
        Assert.IsType<PsnHelp>(phone.TopPage);
        phone.Pick("ListView1", 1);
        Assert.Equal(("1", "김영업", 101m), (phone.View<Entry>("PsnNoEtr").Text, Text("PsnNameLbl"), Com.GcPsnKey));

        // With GiWelderixPsnTrss on, the customer help lists only the chosen salesperson's two
        // customers.
        Com.GiWelderixPsnTrss = 1;
        phone.Tap("TrsHelpBtn");
        Assert.Equal(2, phone.View<ListView>("ListView1").ItemsSource.Cast<object>().Count());
        phone.Pick("ListView1", 2);
        // Cleared before asserting, so a failure cannot leave it on.
        Com.GiWelderixPsnTrss = 0;
        Assert.Equal(("마바식품", 203m), (Text("TrsNameLbl"), Com.GcTrsKey));
        phone.Type("TrsNoEtr", "12");
        Assert.Equal("다라식당", Text("TrsNameLbl"));

        Com.GiWelderixTrsViewNot = 1;   // a user sees only their own salesperson and customers
        phone.Type("PsnNoEtr", "2");
        phone.Type("TrsNoEtr", "12");
        Com.GiWelderixTrsViewNot = 0;
        // Under the restriction, salesperson 2 and customer 12 are refused, and both names and
        // keys are cleared to 0.
        Assert.Equal(("", 0m, "", 0m), (Text("PsnNameLbl"), Com.GcPsnKey, Text("TrsNameLbl"), Com.GcTrsKey));
    }

    [Fact]
    public void TheWorkDateIsPicked()
    {
        phone.Date("WelderixDateDpk", new DateTime(2026, 11, 5));
        // The picker writes the date both as a yyyy-MM-dd string and as year, month and day.
        Assert.Equal(("2026-11-05", 2026, 11, 5), (Com.GsDateFm, Com.GiYear, Com.GiMon, Com.GiDay));
    }

    [Fact]
    public void PaidPagesNeedAPaidUserAndEveryPageItsMenuRight()
    {
        Phone.LogOn();
        string toasts = Toasts(() => phone.Tap("JmnChitBtn"));
        Assert.Contains("[toast] 유료사용자 전용 !", toasts);
        Assert.IsType<MainPage>(phone.TopPage);

        Com.GiLogPay = 1;
        phone.Tap("JmnChitBtn");
        Assert.Equal("주문전표등록", phone.View<Button>("WelderixTitleBtn").Text);
        Phone.Reset();

        // Blanking the menu ID ties the right to MchListBtn: without it the button leaves MainPage
        // on top.
        Com.GsMenuID[Array.IndexOf(Com.GsMenuID, "pda02012")] = "";
        phone.Tap("MchListBtn");
        Assert.IsType<MainPage>(phone.TopPage);
    }

    [Fact]
    public void SettingsAreKeptAndShownAgain()
    {
        Phone.LogOn();
        // Stores 0 first, so the checkbox starts unchecked whatever an earlier run saved.
        Reg.goUpdateEnvironment("demo", "WelderixAndroid_PsnTrss", 0);
        phone.Tap("WelderixSetsBtn");
        Assert.False(phone.View<CheckBox>("PsnTrssChk").IsChecked);
        phone.Check("PsnTrssChk");
        phone.Tap("WelderixEnterBtn");
        Assert.Equal(1, Com.GiWelderixPsnTrss);

        // The global is zeroed so that the checked box on reopening has to come from the stored
        // setting.
        Com.GiWelderixPsnTrss = 0;
        phone.Tap("WelderixSetsBtn");
        Assert.True(phone.View<CheckBox>("PsnTrssChk").IsChecked);
        phone.Tap("Memo1Btn");
        Assert.StartsWith("오늘의 공지", Text("Memo1Lbl"));
        Phone.Reset();
        Com.GiWelderixPsnTrss = 0;
    }

    [Fact]
    public void ClrFreesAPageLeftMarkedOpen()
    {
        Phone.LogOn();
        // Marking MchList as open makes its button do nothing; WelderixClearBtn clears the mark.
        Com.GiFrmMchList = 1;
        phone.Tap("MchListBtn");
        Assert.IsType<MainPage>(phone.TopPage);
        phone.Tap("WelderixClearBtn");
        phone.Tap("MchListBtn");
        Assert.IsType<MchList>(phone.TopPage);
    }
}
