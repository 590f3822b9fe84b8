/*
 * Log-on page. It sends the entered ID and password to the server's log-on script. On success it
 * stores the returned connection settings and user into Com and builds Com.GsConnect from them,
 * then loads the company details and the user's menu rights before closing itself. Com.GiFrmLogOn
 * works as a first-appearance flag: the constructor and ftFormClose clear it, and OnAppearing sets
 * it and fills in the ID once. The back key is consumed, so the page leaves only through log-on or
 * cancel.
 */
namespace BraveTo;

public partial class LogOn : ContentPage
{
    public LogOn()
    {
        InitializeComponent();

        // Cleared here so the first OnAppearing of this instance pre-fills the ID.
        Com.GiFrmLogOn = 0;
        ftFormControlResize();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // OnAppearing runs on every reappearance; the flag limits the pre-fill to the first one,
        // so an ID the user has typed is not overwritten later.
        if (Com.GiFrmLogOn == 0)
        {
            Com.GiFrmLogOn = 1;
            LogIDEtr.Text = Com.GsCmpID;
        }
    }

    protected override bool OnBackButtonPressed()  // android back key
    {
        // Returning true marks the Android back key as handled, so the modal stays open.
        return true;
    }

    private void LogIDEtr_Completed(object sender, EventArgs e)
    {
        LogPassEtr.Focus();
    }

    private void LogPassEtr_Completed(object sender, EventArgs e)
    {
        // Enter in the password field runs the same log-on as the button.
        LogOnBtn_Clicked(sender, e);
    }

    /// <summary>
    /// 서버의 로그온 (mdoadr_logon.php) 이 회사 접속정보와 사용자 (담당자키) 를 주면, 접속문자열을 만들고
    /// 회사정보와 사용자의 메뉴권한을 읽은 뒤 Com.GiLogOn = 1 로 닫는다. MainPage 가 1 을 2 로 바꾼다.
    /// </summary>
    private void LogOnBtn_Clicked(object sender, EventArgs e)
    {
        // The ID is trimmed but the password is used exactly as typed, so spaces in it are kept.
        string sID = Str.gsTrim(LogIDEtr.Text ?? "");
        string sPass = LogPassEtr.Text ?? "";
        int iCnt;

        if (sID == "")
        {
            Msg.gtDisplayAlert("아이디를 입력하세요 !");
            return;
        }
        // Both values are escaped so that characters such as & or = cannot split the form string.
        // A result below 1 means no row came back; the wrong-password alert appears only when no
        // HTTP error message was recorded.
        if (DfnP.giSelectPhp("mdoadr_logon.php", "hi=" + Uri.EscapeDataString(sID) + "&hp=" + Uri.EscapeDataString(sPass)) < 1)
        {
            if (Com.GsHttpErrMessage == "") Msg.gtDisplayAlert("아이디 또는 비밀번호가 틀립니다 !");
            return;
        }
        // Loads row 1 into Str.GsSplitStr1, which ftField reads. Fields 1 to 9 are, in order:
        // server, DB, ID, password, port, Gods, Pay, user key and user name.
        DfnP.giSelectRow(1);
        // The ID and password are cached only after the server has accepted them.
        Com.GsCmpID = sID;
        Com.GsCmpPass = sPass;
        Com.GsSqlServer = ftField(1);
        Com.GsSqlDB = ftField(2);
        Com.GsSqlID = ftField(3);
        Com.GsSqlPass = ftField(4);
        Com.GsSqlPort = ftField(5);
        Com.GsSqlGods = ftField(6);
        Com.GsSqlPay = ftField(7);
        // GiLogPay is 1 only when the Pay field parses to exactly 1; any other value, including an
        // empty one, gives 0.
        Com.GiLogPay = Str.giValue(Com.GsSqlPay) == 1 ? 1 : 0;
        Com.GcUserKey = Str.gcValue(ftField(8));
        Com.GsUserName = ftField(9);

        Com.GiCmpCon = 0;
        // Only server, user, password and database go into the connection string; the port and the
        // other fields are not part of it.
        Com.GsConnect = "hh=" + Uri.EscapeDataString(Com.GsSqlServer) + "&hu=" + Uri.EscapeDataString(Com.GsSqlID)
                      + "&hp=" + Uri.EscapeDataString(Com.GsSqlPass) + "&hd=" + Uri.EscapeDataString(Com.GsSqlDB);

        // 회사정보
        if (DfnP.giSelect("Select ComName, ComPrtName, ComPsn, ComSaupNo, ComUpte, ComJongmok, ComPost, ComJuso, ComTele, " +
                          " ComHp, ComFax, ComEmail, ComBank, ComBankNo, ComBankPsn From ComCode") >= 1)
        {
            // Only the first ComCode row is read. With no row, the Com company fields keep
            // whatever they held before.
            DfnP.giSelectRow(1);
            Com.GsComName = ftField(1);
            Com.GsComPrtName = ftField(2);
            Com.GsComPsn = ftField(3);
            Com.GsComSaupNo = ftField(4);
            Com.GsComUpte = ftField(5);
            Com.GsComJongmok = ftField(6);
            Com.GsComPost = ftField(7);
            Com.GsComJuso = ftField(8);
            Com.GsComTele = ftField(9);
            Com.GsComHp = ftField(10);
            Com.GsComFax = ftField(11);
            Com.GsComEmail = ftField(12);
            Com.GsComBank = ftField(13);
            Com.GsComBankNo = ftField(14);
            Com.GsComBankPsn = ftField(15);
        }

        // 사용자의 메뉴권한 [1..100]
        iCnt = DfnP.giSelect("Select MnuID, MnuAll, MnuView, MnuViewPrt, MnuKyolje, MnuPrtNot From MenuAuth " +
                             " Where MnuPsnKey=@p1 Order By MnuID", Com.GcUserKey);
        // All 100 slots are cleared on every log-on, so rights from a previous user cannot remain,
        // and rows beyond 100 are ignored. For example, 3 MenuAuth rows fill slots 1 to 3 and
        // leave 4 to 100 empty.
        for (int i = 1; i <= 100; i++)
        {
            Com.GsMenuID[i] = "";
            Com.GsMenuAll[i] = "";
            Com.GsMenuView[i] = "";
            Com.GsMenuViewPrt[i] = "";
            Com.GsMenuKyolje[i] = "";
            Com.GsMenuPrtNot[i] = "";
            if (i <= iCnt)
            {
                DfnP.giSelectRow(i);
                Com.GsMenuID[i] = ftField(1);
                Com.GsMenuAll[i] = ftField(2);
                Com.GsMenuView[i] = ftField(3);
                Com.GsMenuViewPrt[i] = ftField(4);
                Com.GsMenuKyolje[i] = ftField(5);
                Com.GsMenuPrtNot[i] = ftField(6);
            }
        }

        Com.GiLogOn = 1;
        // Disabled so that another tap while the page is closing cannot run the log-on again.
        LogOnBtn.IsEnabled = false;
        ftFormClose();
    }

    /// <summary>
    /// Returns field i of the row last loaded by DfnP.giSelectRow, trimmed, with null turned into
    /// an empty string; it must be called after the matching giSelectRow.
    /// </summary>
    private static string ftField(int i)
    {
        return Str.gsTrim(Str.GsSplitStr1[i] ?? "");
    }

    private void LogCancelBtn_Clicked(object sender, EventArgs e)
    {
        // Cancelling leaves Com.GiLogOn untouched.
        LogCancelBtn.IsEnabled = false;
        ftFormClose();
    }

    private async void ftFormClose()
    {
        // The flag is cleared before the pop, so the next LogOn that appears pre-fills the ID
        // again.
        Com.GiFrmLogOn = 0;
        await Navigation.PopModalAsync();
    }

    private void ftFormControlResize()
    {
        // Scales the whole layout by the global width and height factors.
        LogOnAlo.ScaleX = Com.GdbWx;
        LogOnAlo.ScaleY = Com.GdbHx;
    }
}
