/*
 * Builds a barcode-scanning page entirely in code and starts camera scans that fill the goods
 * barcode entry. InitializeComponent places a header row of buttons, a list, and two overlay
 * frames (goods editing and prices) on one absolute layout, each with fixed coordinates. The
 * constructor then hides both overlays, so the page opens on the list. A scan pushes a modal
 * camera page; the first detection closes it and shows the code in a BarInputPopup, whose Closed
 * text goes into the barcode entry.
 */
namespace BraveTo;

public partial class BarScan : ContentPage
{
    AbsoluteLayout BarScanAlo;
    Button WelderixTitleBtn;
    Button ChtListBtn;
    Button ChtInputBtn;
    Button ChtUpdateBtn;
    Button ChtDeleteBtn;
    Button ChtNoBtn;
    Entry ChtNoEtr;
    Button ChtNoClearBtn;
    Button ChtExitBtn;
    ListView ListView1;
    /// <summary>
    /// Overlays the top of ListView1 from y = 48 to 358 and holds every goods-entry control; it is
    /// built visible and hidden again by the constructor.
    /// </summary>
    Frame GdsEditFme;
    Button ChtGdsBarBtn;
    Button BarScanBtn;
    Entry ChtGdsBarEtr;
    Button ChtGdsClsBtn;
    Button ChtGdsViewBtn;
    Button ChtGdsBarClearBtn;
    Button ChtGdsNameBtn;
    Label ChtGdsNameLbl;
    Button ChtGdsKygBtn;
    Label ChtGdsKygLbl;
    Button ChtGdsDegreeBtn;
    Label ChtGdsDegreeLbl;
    Button ChtGdsTaxBtn;
    Label ChtGdsTaxLbl;
    Button ChtGdsBoxSuBtn;
    Label ChtGdsBoxSuLbl;
    Button ChtGdsDanwiBtn;
    Label ChtGdsDanwiLbl;
    Button ChtGdsDangaBtn;
    Label ChtGdsDangaLbl;
    Button ChtGdsPanmeBtn;
    Label ChtGdsPanmeLbl;
    Label ChtGdsPanme2Lbl;
    Button ChtGdsBoxBtn;
    Entry ChtGdsBoxEtr;
    Button ChtGdsEaBtn;
    Entry ChtGdsEaEtr;
    Button ChtGdsChangeBtn;
    Button BarPriceBtn;
    Label ScanMsgLbl;
    Button ChtGdsEnterBtn;
    Button ChtGdsExitBtn;
    Button WelderixBottomBtn;
    CheckBox ChtDeleteChk;
    Label ChtDeleteLbl;
    CheckBox GdsDeleteChk;
    Label GdsDeleteLbl;
    /// <summary>
    /// Covers ListView1 from y = 98 down to the bottom row, so showing it hides the list.
    /// </summary>
    Frame GdsPriceFme;
    ListView ListView2;
    Button BarPriceExitBtn;

    /// <summary>
    /// InitializeComponent creates GdsEditFme and GdsPriceFme with IsVisible = true, so these lines
    /// must run after it to start on the list view.
    /// </summary>
    public BarScan()
    {
        InitializeComponent();
        Com.GiFrmBarScan = 0;
        WelderixBottomBtn.IsVisible = false;
        ChtGdsClsBtn.IsVisible = false;
        ListView1.IsVisible = true;
        GdsEditFme.IsVisible = false;
        GdsPriceFme.IsVisible = false;
        ChtDeleteChk.IsChecked = false;
        GdsDeleteChk.IsChecked = false;
    }

    // 화면 구성 ===========================================================
    private void InitializeComponent()
    {
        HideSoftInputOnTapped = true;
        Title = "BarScan";

        BarScanAlo = new AbsoluteLayout();

        WelderixTitleBtn = NewButton("바코드스캔작업", new Rect(3, 8, 401, 40));
        ChtListBtn = NewButton("조회", new Rect(3, 53, 55, 40), ChtListBtn_Clicked);
        ChtInputBtn = NewButton("등록", new Rect(63, 53, 55, 40), ChtInputBtn_Clicked);
        ChtUpdateBtn = NewButton("수정", new Rect(123, 53, 55, 40), ChtUpdateBtn_Clicked);
        ChtDeleteBtn = NewButton("삭제", new Rect(183, 53, 55, 40), ChtDeleteBtn_Clicked);
        ChtNoBtn = NewButton("N", new Rect(243, 53, 25, 40), ChtNoBtn_Clicked);
        ChtNoBtn.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Button));
        ChtNoEtr = NewEntry(new Rect(270, 50, 50, 50), ChtNoEtr_Completed, ChtNoEtr_Focused, ChtNoEtr_Unfocused);
        ChtNoClearBtn = NewButton("X", new Rect(318, 53, 25, 40), ChtNoClearBtn_Clicked);
        ChtExitBtn = NewButton("종료", new Rect(348, 53, 55, 40), ChtExitBtn_Clicked);

        ListView1 = new ListView
        {
            BackgroundColor = Colors.White,
            RowHeight = 70
        };
        AbsoluteLayout.SetLayoutBounds(ListView1, new Rect(6, 97, 400, 645));
        ListView1.ItemSelected += ListView1_ItemSelected;

        // 상품 입력 영역
        var gdsEditLayout = new AbsoluteLayout();

        ChtGdsBarBtn = NewButton("바코드", new Rect(3, 5, 65, 40), ChtGdsBarBtn_Clicked);
        BarScanBtn = NewButton("♀", new Rect(73, 5, 35, 40), BarScanBtn_Clicked);
        BarScanBtn.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button));
        ChtGdsBarEtr = NewEntry(new Rect(110, 2, 152, 50), ChtGdsBarEtr_Completed, ChtGdsBarEtr_Focused, ChtGdsBarEtr_Unfocused);
        ChtGdsClsBtn = NewButton("CLS", new Rect(265, 5, 50, 40), ChtGdsClsBtn_Clicked);
        ChtGdsViewBtn = NewButton("보기", new Rect(320, 5, 53, 40), ChtGdsViewBtn_Clicked);
        ChtGdsBarClearBtn = NewButton("X", new Rect(378, 5, 25, 40), ChtGdsBarClearBtn_Clicked);

        ChtGdsNameBtn = NewCaptionButton("품명", new Rect(3, 50, 45, 30));
        ChtGdsNameLbl = NewLabel("", new Rect(55, 55, 350, 25));
        ChtGdsKygBtn = NewCaptionButton("규격", new Rect(3, 85, 45, 30));
        ChtGdsKygLbl = NewLabel("", new Rect(55, 90, 154, 25));
        ChtGdsDegreeBtn = NewCaptionButton("등급", new Rect(213, 85, 45, 30));
        ChtGdsDegreeLbl = NewLabel("", new Rect(265, 90, 125, 20));
        ChtGdsTaxBtn = NewCaptionButton("구분", new Rect(3, 120, 45, 30));
        ChtGdsTaxLbl = NewLabel("", new Rect(55, 125, 45, 20));
        ChtGdsBoxSuBtn = NewCaptionButton("입수", new Rect(103, 120, 45, 30));
        ChtGdsBoxSuLbl = NewLabel("", new Rect(155, 125, 85, 20));
        ChtGdsDanwiBtn = NewCaptionButton("단위", new Rect(243, 120, 45, 30));
        ChtGdsDanwiLbl = NewLabel("", new Rect(295, 125, 110, 20));
        ChtGdsDangaBtn = NewCaptionButton("단가", new Rect(3, 155, 45, 30));
        ChtGdsDangaLbl = NewLabel("", new Rect(55, 160, 95, 20));
        ChtGdsPanmeBtn = NewCaptionButton("판가", new Rect(153, 155, 45, 30));
        ChtGdsPanmeLbl = NewLabel("", new Rect(205, 160, 95, 20));
        ChtGdsPanme2Lbl = NewLabel("", new Rect(305, 160, 95, 20));

        ChtGdsBoxBtn = NewButton("박스", new Rect(3, 190, 63, 40), ChtGdsBoxBtn_Clicked);
        ChtGdsBoxEtr = NewEntry(new Rect(75, 187, 100, 50), ChtGdsBoxEtr_Completed, ChtGdsBoxEtr_Focused, ChtGdsBoxEtr_Unfocused);
        ChtGdsEaBtn = NewButton("낱개", new Rect(180, 190, 63, 40), ChtGdsEaBtn_Clicked);
        ChtGdsEaEtr = NewEntry(new Rect(250, 187, 100, 50), ChtGdsEaEtr_Completed, ChtGdsEaEtr_Focused, ChtGdsEaEtr_Unfocused);
        ChtGdsChangeBtn = NewButton("+/-", new Rect(354, 190, 50, 40), ChtGdsChangeBtn_Clicked);

        BarPriceBtn = NewButton("가격", new Rect(3, 260, 50, 40), BarPriceBtn_Clicked, Colors.DarkGreen);
        ScanMsgLbl = NewLabel("", new Rect(65, 270, 215, 20));
        ScanMsgLbl.BackgroundColor = Colors.GhostWhite;
        ChtGdsEnterBtn = NewButton("확인", new Rect(285, 240, 65, 60), ChtGdsEnterBtn_Clicked, Colors.RoyalBlue);
        ChtGdsEnterBtn.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button));
        ChtGdsExitBtn = NewButton("취소", new Rect(354, 260, 50, 40), ChtGdsExitBtn_Clicked);

        foreach (View view in new View[]
        {
            ChtGdsBarBtn, BarScanBtn, ChtGdsBarEtr, ChtGdsClsBtn, ChtGdsViewBtn, ChtGdsBarClearBtn,
            ChtGdsNameBtn, ChtGdsNameLbl, ChtGdsKygBtn, ChtGdsKygLbl, ChtGdsDegreeBtn, ChtGdsDegreeLbl,
            ChtGdsTaxBtn, ChtGdsTaxLbl, ChtGdsBoxSuBtn, ChtGdsBoxSuLbl, ChtGdsDanwiBtn, ChtGdsDanwiLbl,
            ChtGdsDangaBtn, ChtGdsDangaLbl, ChtGdsPanmeBtn, ChtGdsPanmeLbl, ChtGdsPanme2Lbl,
            ChtGdsBoxBtn, ChtGdsBoxEtr, ChtGdsEaBtn, ChtGdsEaEtr, ChtGdsChangeBtn,
            BarPriceBtn, ScanMsgLbl, ChtGdsEnterBtn, ChtGdsExitBtn
        })
        {
            gdsEditLayout.Children.Add(view);
        }

        GdsEditFme = new Frame
        {
            IsVisible = true,
            BackgroundColor = Colors.White,
            Padding = new Thickness(0),
            Content = gdsEditLayout
        };
        AbsoluteLayout.SetLayoutBounds(GdsEditFme, new Rect(0, 48, 411, 310));

        // 하단 영역
        WelderixBottomBtn = NewButton("", new Rect(3, 745, 401, 40));

        ChtDeleteChk = new CheckBox();
        AbsoluteLayout.SetLayoutBounds(ChtDeleteChk, new Rect(20, 750, 30, 30));
        ChtDeleteChk.CheckedChanged += ChtDeleteChk_CheckedChanged;
        ChtDeleteLbl = NewLabel("전체삭제", new Rect(53, 754, 30, 20));

        GdsDeleteChk = new CheckBox();
        AbsoluteLayout.SetLayoutBounds(GdsDeleteChk, new Rect(320, 750, 30, 30));
        GdsDeleteChk.CheckedChanged += GdsDeleteChk_CheckedChanged;
        GdsDeleteLbl = NewLabel("D,X", new Rect(353, 754, 30, 20));

        // 가격 영역
        var gdsPriceLayout = new AbsoluteLayout();

        ListView2 = new ListView
        {
            BackgroundColor = Colors.White,
            RowHeight = 70
        };
        AbsoluteLayout.SetLayoutBounds(ListView2, new Rect(6, 3, 400, 642));
        ListView2.ItemSelected += ListView2_ItemSelected;
        gdsPriceLayout.Children.Add(ListView2);

        BarPriceExitBtn = NewButton("닫기", new Rect(3, 647, 401, 40), BarPriceExitBtn_Clicked);
        gdsPriceLayout.Children.Add(BarPriceExitBtn);

        GdsPriceFme = new Frame
        {
            IsVisible = true,
            BackgroundColor = Colors.White,
            Padding = new Thickness(0),
            Content = gdsPriceLayout
        };
        AbsoluteLayout.SetLayoutBounds(GdsPriceFme, new Rect(0, 98, 411, 695));

        foreach (View view in new View[]
        {
            WelderixTitleBtn, ChtListBtn, ChtInputBtn, ChtUpdateBtn, ChtDeleteBtn, ChtNoBtn, ChtNoEtr,
            ChtNoClearBtn, ChtExitBtn, ListView1, GdsEditFme, WelderixBottomBtn,
            ChtDeleteChk, ChtDeleteLbl, GdsDeleteChk, GdsDeleteLbl, GdsPriceFme
        })
        {
            BarScanAlo.Children.Add(view);
        }

        Content = BarScanAlo;
    }

    /// <summary>
    /// Buttons get a silver background, zero padding and black text unless textColor is passed; a
    /// click handler is attached only when one is given, so the title, bottom and caption buttons
    /// do nothing when tapped.
    /// </summary>
    private static Button NewButton(string text, Rect bounds, EventHandler? clicked = null, Color? textColor = null)
    {
        var button = new Button
        {
            Text = text,
            Padding = new Thickness(0),
            TextColor = textColor ?? Colors.Black,
            BackgroundColor = Colors.Silver
        };
        AbsoluteLayout.SetLayoutBounds(button, bounds);
        if (clicked != null)
            button.Clicked += clicked;
        return button;
    }

    /// <summary>
    /// Caption buttons serve as field headings beside the labels, with no click handler and a micro
    /// font.
    /// </summary>
    private static Button NewCaptionButton(string text, Rect bounds)
    {
        var button = NewButton(text, bounds);
        button.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Button));
        return button;
    }

    private static Label NewLabel(string text, Rect bounds)
    {
        var label = new Label { Text = text };
        AbsoluteLayout.SetLayoutBounds(label, bounds);
        return label;
    }

    /// <summary>
    /// Each entry starts with empty text and a Done return key, and always gets all three handlers.
    /// </summary>
    private static Entry NewEntry(Rect bounds, EventHandler completed, EventHandler<FocusEventArgs> focused, EventHandler<FocusEventArgs> unfocused)
    {
        var entry = new Entry
        {
            Text = "",
            ReturnType = ReturnType.Done
        };
        AbsoluteLayout.SetLayoutBounds(entry, bounds);
        entry.Completed += completed;
        entry.Focused += focused;
        entry.Unfocused += unfocused;
        return entry;
    }


    // 스캔 ===============================================================   
    async void BarScanBtn_Clicked(System.Object? sender, System.EventArgs e)
    {

        // Code128 and the EAN-13 / EAN-8 barcodes goods carry are decoded; other symbologies are ignored.
        ContentPage page = new()
        {
            BackgroundColor = Colors.Transparent,
            Content = BarScanView = new ZXing.Net.Maui.Controls.CameraBarcodeReaderView
            {
                IsTorchOn = false, // iOS와 Android만
                Options = new ZXing.Net.Maui.BarcodeReaderOptions
                {
                    Formats = ZXing.Net.Maui.BarcodeFormat.Code128 | ZXing.Net.Maui.BarcodeFormat.Ean13 | ZXing.Net.Maui.BarcodeFormat.Ean8,
                    AutoRotate = true,
                    Multiple = true
                }
            }
        };

        // Lets bindings on the modal page resolve against this BarScan page.
        page.BindingContext = this;

        // A fresh popup is made per scan, and whatever it passes as the first argument of Closed
        // ends up in ChtGdsBarEtr.
        var barresult = new BarInputPopup();
        barresult.Closed += (bar, args) => ChtGdsBarEtr.Text = bar; // 스캔 결과 텍스트에 삽입

        var bareventHandler = new EventHandler<ZXing.Net.Maui.BarcodeDetectionEventArgs>(async (_, e) =>
        {
            // The first code read stops the camera, so later frames do not close the page again.
            BarScanView.IsDetecting = false;
            // Popping the page and showing the popup are UI work, so they are queued on the main
            // thread rather than run on the detection callback.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await Navigation.PopModalAsync();
                BarScanView.IsEnabled = false; // 연속 클릭을 방지하기 위해 잠시 스캔 중지
                // With Multiple = true several codes can come back in one frame; only the first is
                // used.
                barresult.Show(e.Results[0].Value);
                BarScanView.IsEnabled = true;
            });
            await Task.Delay(5000);
        });

        // 반복해서 스캔이 가능하도록 하기위해
        barresult.Disappearing += (_, _) => BarScanView.BarcodesDetected -= bareventHandler;
        // Every tap builds a new camera view and handler, and the Disappearing hook above removes
        // this handler once the popup closes.
        BarScanView.BarcodesDetected += bareventHandler;

        // The method returns after the camera page appears; the result arrives later through the
        // detection handler.
        await Navigation.PushModalAsync(page);
    }

    /// <summary>
    /// Only turns off detection on the current camera view; it leaves the modal page open.
    /// </summary>
    private void BarScanExit_Clicked(object sender, EventArgs e)
    {
        BarScanView.IsDetecting = false;
    }
}
