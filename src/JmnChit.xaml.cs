/*
 * Runs a modal page for entering, editing, saving, deleting and printing one slip; the same page
 * serves order slips and purchase-order slips, chosen by Com.GiFrmJumunBalju. The slip being
 * edited lives in the shared Cht.Mip header and the Cht.Mig rows, and Dfn reads, writes and
 * deletes it. Child pages such as PsnHelp, WelderixKeyboard and PrtSets are pushed modally and
 * hand their results back through Sel flags, which OnAppearing reads and clears when this page
 * shows again. Com.GiFrmJmnChit tells the first appearance apart from these returns, and
 * ftFormClose resets it so the next opening starts fresh.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Size = Microsoft.Maui.Graphics.Size;
using Point = Microsoft.Maui.Graphics.Point;
using TextAlignment = Microsoft.Maui.TextAlignment;
using ColumnDefinition = Microsoft.Maui.Controls.ColumnDefinition;
using ZXing.Net.Maui;
using ZXing.Net.Maui.Controls;
using CommunityToolkit.Maui;
using Shiny;
using Shiny.BluetoothLE;
using Microsoft.VisualBasic;
using System.Net.Http;
using System.Threading;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;

namespace BraveTo;

public partial class JmnChit : ContentPage
{
	/// <summary>
	/// Backing list for the rows shown in ListView1.
	/// </summary>
	List<Lit.ListItem> items = [];

	/// <summary>
	/// Taken from the Shiny host in the constructor.
	/// </summary>
	IBleManager _bleManager;
	int fiYear, fiMon, fiDay;                    // 전표일자
	string fsDate = "", fsDateFm = "";           // yyyyMMdd, yyyy-MM-dd
	int fiChitEdit;                              // 0 없음 / 1 등록 / 2 수정
	/// <summary>
	/// Receives the return value of Dfn.gsReadMipChit; the loaded slip itself is read from Cht.Mip.
	/// </summary>
	string fsTemp = "";
	int fiPrtOK;
	int fiGdsRow, fiGdsRowInp;                   // 고른 줄, 등록중 마지막 줄
	int fiGodsEdit;                              // 0 없음 / 1 줄추가 / 2 줄수정
	int fiGdsNo0, fiGdsNo1, fiGdsNo2;            // 상품번호 3+3+4
	/// <summary>
	/// fcGdsNo is the full ten-digit goods number; the fsGds and fcGds fields below hold the goods
	/// line being added or changed.
	/// </summary>
	decimal fcGdsNo, fcGdsKey, fcGdsBoxSu;
	string fsGdsName = "", fsGdsKyg = "", fsGdsBarcode = "", fsGdsDanwi = "", fsGdsCompNo = "";
	int fiGdsTax, fiGdsZtax;
	decimal fcGdsDanga1, fcGdsDanga2, fcGdsDanga3, fcGdsMech1, fcGdsMech2, fcGdsMech3;
	decimal fcGdsSpMech1, fcGdsSpMech2, fcGdsSpMech3, fcGdsSome1, fcGdsSome2;
	decimal fcGdsTsMech1, fcGdsTsMech2, fcGdsLtMech1;
	string fsGdsLtMech01_Date = "", fsGdsLtMech02_Date = "", fsGdsLtMech03_Date = "", fsGdsLtMech04_Date = "", fsGdsLtMech05_Date = "";
	decimal fcGdsLtMech01_Su, fcGdsLtMech02_Su, fcGdsLtMech03_Su, fcGdsLtMech04_Su, fcGdsLtMech05_Su;
	decimal fcGdsLtMech01_Danga, fcGdsLtMech02_Danga, fcGdsLtMech03_Danga, fcGdsLtMech04_Danga, fcGdsLtMech05_Danga;
	/// <summary>
	/// Quantities and amounts of the current line; fcGdsHab is quantity times unit price, as set
	/// when a price is picked.
	/// </summary>
	decimal fcGdsSu, fcGdsBox, fcGdsEa, fcGdsDanga, fcGdsHab, fcGdsGdanga, fcGdsGum, fcGdsBuga, fcGdsNtx, fcGdsZtax;
	decimal fcGdsWdanga, fcGdsIik, fcGdsChaek, fcGdsWonga, fcGdsIrt1, fcGdsIrt2, fcGdsExchg, fcGdsBanpum;
	int fiGdsChaekChk, fiGdsBanpum;

	public JmnChit()
	{
		InitializeComponent();

		// Resolved once per page instance from Shiny's service host.
		_bleManager = Shiny.Hosting.Host.GetService<IBleManager>();  
		ListView1.ItemTemplate = new DataTemplate(new ChitRowTemplate().LoadDataTemplate);
		// Zero makes the next OnAppearing run the first-time setup instead of the
		// return-from-child handling.
		Com.GiFrmJmnChit = 0;
		// The slip number is not typed; it shows "*자동*" on insert and is assigned by
		// Dfn.goGetJmnChit_ChtNo on the first save.
		ChtNoEtr.IsEnabled = false;
		ftFormControlResize();
	}
	
	//    - OnAppearing(),  OnBackButtonPressed() 가 Override 되어 Android OS Back 버튼에 대한 처리가 가능함.
	protected override void OnAppearing()
	{
		base.OnAppearing();
		// First appearance: set up labels, date and button states. Every later appearance is a
		// return from a child page.
		if (Com.GiFrmJmnChit == 0) {
			Com.GiFrmJmnChit = 1;
			this.BarScanBtn.IsEnabled = false;			
			// The barcode scan button is enabled only when Com.GiWelderixGdsPc is 1.
			if (Com.GiWelderixGdsPc == 1) {
				this.BarScanBtn.IsEnabled = true;			
			}
			ftReadEnvironment_Form();
			GdsEditFme.IsVisible = false;
			GdsPriceFme.IsVisible = false;
			GdsPriceSetFme.IsVisible = false;
			// Only the values 0 and 1 relabel the title and the buttons; any other value keeps the
			// XAML texts.
			if (Com.GiFrmJumunBalju == 0) {
				this.WelderixTitleBtn.Text = "주문전표등록";
				this.ChtPsnBtn.Text = "매출자";
				this.ChtTrsBtn.Text = "매출처";
				this.ChtSugumBtn.Text = "수금";
			}
			if (Com.GiFrmJumunBalju == 1) {
				this.WelderixTitleBtn.Text = "발주전표등록";
				this.ChtPsnBtn.Text = "매입자";
				this.ChtTrsBtn.Text = "매입처";
				this.ChtSugumBtn.Text = "지급";
			}
			// Starts from the shared working date; fsDate is the same date without dashes
			// (yyyyMMdd).
			this.fiYear   = Com.GiYear;
			this.fiMon    = Com.GiMon;
			this.fiDay    = Com.GiDay;
			this.fsDateFm = Com.gsGetDate_Fm(fiYear, fiMon, fiDay);
			this.fsDate   = Str.gsReplace(this.fsDateFm, "-", "");
			this.ChtDateDpk.Date = Com.gdtEncodeDate(fsDateFm);
			this.fiGdsRow = 0;
			// Run 0 opens an empty page waiting for Insert; otherwise the slip keyed by
			// Com.GsFrmJmnChit_Date, _IO and _Chit is loaded for editing with the date locked.
			if (Com.GiFrmJmnChit_Run == 0) {
				this.fiChitEdit = 0;
				this.WelderixInsertBtn.IsEnabled = true;
				this.WelderixWriteBtn.IsEnabled  = false;
				this.WelderixCancelBtn.IsEnabled = false;
				this.WelderixDeleteBtn.IsEnabled = false;
				ftDisableAllButton();
				ftDisplayClear();
			} else {
				this.fiChitEdit = 2;
				this.WelderixInsertBtn.IsEnabled = false;
				this.WelderixWriteBtn.IsEnabled  = true;
				this.WelderixCancelBtn.IsEnabled = true;
				this.WelderixDeleteBtn.IsEnabled = true;
				this.ChtDateDpk.IsEnabled   = false;
				ftEnableAllButton();
				this.fsTemp = Dfn.gsReadMipChit(Com.GsFrmJmnChit_Date, Com.GsFrmJmnChit_IO, Com.GsFrmJmnChit_Chit);
				this.fiYear = Cht.Mip.GiMctYear;
				this.fiMon  = Cht.Mip.GiMctMon;
				this.fiDay  = Cht.Mip.GiMctDay;
				// A zero year, month or day after the read means no slip was loaded, so the page
				// closes at once instead of editing an empty header.
				if (this.fiYear != 0 && this.fiMon != 0 && this.fiDay != 0) {
					this.fsDateFm = Com.gsGetDate_Fm(fiYear, fiMon, fiDay);
					this.fsDate   = Str.gsReplace(this.fsDateFm, "-", "");
					this.ChtDateDpk.Date = Com.gdtEncodeDate(fsDateFm);
					ftDisplayJmnChit_Cht();
					ftDisplayJmnChit();
				} else {
					ftFormClose();
				}
			}
		} else {
			// Flag 1 from the goods help carries a picked goods number.
			if (Sel.GiGdsHelpFlg == 1) {
				Sel.GiGdsHelpFlg = 0;
				// A number whose last four digits are zero is rejected with a toast.
				if (Str.giValue(Str.gsRight(Str.gsCStr(Sel.GcGdsHelpGdsNo, 0, 0),4)) == 0) {
					Tos.gtToastMessage("분류선택불가");
					return;
				} else {
					this.fcGdsNo   = Sel.GcGdsHelpGdsNo;
					// The ten-digit string is split at characters 1, 4 and 7 into 3+3+4 parts; for
					// "0010020003" that gives 1, 2 and 3.
					string fsGdsNo10 = Val.gsNos10c(this.fcGdsNo, 0);
					this.fiGdsNo0  = Str.giValue03(Str.gsMid(fsGdsNo10, 1, 3));
					this.fiGdsNo1  = Str.giValue03(Str.gsMid(fsGdsNo10, 4, 3));
					this.fiGdsNo2  = Str.giValue04(Str.gsMid(fsGdsNo10, 7, 4));
					ftDisplayGdsName();
					ftDisplayGdsPrice_Selt();
				}
			}
			// Flag 2 leaves goods-line editing and moves the row selection.
			if (Sel.GiGdsHelpFlg == 2) {
				Sel.GiGdsHelpFlg = 0;
				ftChtGdsExitBtn_Clicked_Sub();
				ftGdsSelectMove();
			}
			//--------------------
			//   단가설정중첩
			if (Sel.GiGdsPriceFlg == 1) {
				Sel.GiGdsPriceFlg = 0;
				// A picked price is applied when price entry is allowed or this is an order slip;
				// a purchase-order slip with GiWelderixGdsDangaNot set keeps its price. The line amount
				// is quantity times unit price.
				if (Com.GiWelderixGdsDangaNot == 0 || Com.GiFrmJumunBalju == 0) {
					this.fcGdsDanga                 = Sel.GcGdsPricePrice;
					this.ChtGdsDangaEtr.Text        = Val.gsCurToStr122Int(this.fcGdsDanga, 1);
					this.fcGdsHab                   = Val.gcMul(this.fcGdsSu, this.fcGdsDanga, 1);
					this.ChtGdsHabEtr.Text          = Val.gsCurToStr140(this.fcGdsHab, 1);
					ftComputeGdsEdit();
				}
			}
			// A picked person is read by code; an unknown code (key 0) clears the person fields
			// instead of keeping stale ones.
			if (Sel.GiPsnHelpFlg == 1) {
				Sel.GiPsnHelpFlg = 0;
				Dfn.gtReadPsnCode(Sel.GoPsnHelpPsnNo);
				if (Dfn.GcCdePsnKey != 0) {
					Cht.Mip.GcMctPsnKey = Dfn.GcCdePsnKey;
					Cht.Mip.GoPcdNo     = Dfn.GoCdePsnNo;
					Cht.Mip.GcPcdKey    = Dfn.GcCdePsnKey;
					Cht.Mip.GsPcdName   = Dfn.GsCdePsnName;
					ftDisplayJmnChit_Psn();
				} else {
					ftDisplayMovClear_Psn();
				}
				this.WelderixTitleBtn.Focus();
			}
			// A picked customer also brings along its own assigned person number, key and name
			// into the header.
			if (Sel.GiTrsHelpFlg == 1) {
				Sel.GiTrsHelpFlg = 0;
				Dfn.gtReadTrsCode(Sel.GoTrsHelpTrsNo);
				if (Dfn.GcCdeTrsKey != 0) {
					Cht.Mip.GcMctTrsKey = Dfn.GcCdeTrsKey;
					Cht.Mip.GoTcdNo     = Dfn.GoCdeTrsNo;
					Cht.Mip.GcTcdKey    = Dfn.GcCdeTrsKey;
					Cht.Mip.GiTcdIO     = Dfn.GiCdeTrsIO;
					Cht.Mip.GsTcdName   = Dfn.GsCdeTrsName;
					Cht.Mip.GsTcdPsn    = Dfn.GsCdeTrsPsn;
					Cht.Mip.GiTcdSel1   = Dfn.GiCdeTrsSel1;
					Cht.Mip.GiTcdSel2   = Dfn.GiCdeTrsSel2;						
					Cht.Mip.GoPsnNo     = Dfn.GoCdeTrsPsnNo;
					Cht.Mip.GcPsnKey    = Dfn.GcCdeTrsPsnKey;
					Cht.Mip.GsPsnName   = Dfn.GsCdeTrsPsnName;
					ftDisplayJmnChit_Trs();
				} else {
					ftDisplayMovClear_Trs();
				}
				this.WelderixTitleBtn.Focus();
			}
			if (Sel.GiJmnEditFlg == 1) {
				Sel.GiJmnEditFlg = 0;
				ftMoveJmnEdit();
				this.WelderixTitleBtn.Focus();
			}
			// Date results are taken only when this page made the request, so a result meant for
			// another page is not consumed here.
			if (Sel.GiDateChgFlg == 1 && Sel.GsDateChgCall == "JmnChit") {
				Sel.GiDateChgFlg = 0;
				this.fiYear      = Sel.GiDateChgYear;
				this.fiMon       = Sel.GiDateChgMon;
				this.fiDay       = Sel.GiDateChgDay;
				this.fsDateFm    = Com.gsGetDate_Fm(fiYear, fiMon, fiDay);
				this.fsDate      = Str.gsReplace(this.fsDateFm, "-", "");
				this.ChtDateDpk.Date = Com.gdtEncodeDate(fsDateFm);
				this.WelderixTitleBtn.Focus();
			}
			if (Sel.GiDateEditFlg == 1 && Sel.GsDateEditCall == "JmnChit") {
				Sel.GiDateEditFlg = 0;
				this.fiYear       = Sel.GiDateEditYear;
				this.fiMon        = Sel.GiDateEditMon;
				this.fiDay        = Sel.GiDateEditDay;
				this.fsDateFm     = Com.gsGetDate_Fm(fiYear, fiMon, fiDay);
				this.fsDate       = Str.gsReplace(this.fsDateFm, "-", "");
				this.ChtDateDpk.Date = Com.gdtEncodeDate(fsDateFm);
				this.WelderixTitleBtn.Focus();
			}
			//-------------
			//   Keyboard 중첩
			if (Sel.GiWelderixKeyboardFlg == 1 && Sel.GsWelderixKeyboardCall == "JmnChit") {
				Sel.GiWelderixKeyboardFlg = 0;
				if (Sel.GsWelderixKeyboardTitle == "수금") {
					if (this.fiChitEdit == 1 || this.fiChitEdit == 2) {
						this.ChtSugumEtr.Text = Sel.GsWelderixKeyboardStr;
						ftChtSugumEtr_Unfocused_Sub();
					}
				}
				if (Sel.GsWelderixKeyboardTitle == "할인") {
					if (this.fiChitEdit == 1 || this.fiChitEdit == 2) {
						this.ChtDcEtr.Text = Sel.GsWelderixKeyboardStr;
						ftChtDcEtr_Unfocused_Sub();
					}
				}
				//--------------------
				//   상품입력중첩
				if (Sel.GsWelderixKeyboardTitle == "바코드") {
					if (this.fiChitEdit == 1 || this.fiChitEdit == 2) {
						if (this.fiGodsEdit == 1 || this.fiGodsEdit == 2) {
							this.ChtGdsNo0Etr.Text = Sel.GsWelderixKeyboardStr;
							ftChtGdsNo0Etr_Unfocused_Sub();
						}
					}
				}
				if (Sel.GsWelderixKeyboardTitle == "수량") {
					if (this.fiChitEdit == 1 || this.fiChitEdit == 2) {
						if (this.fiGodsEdit == 1 || this.fiGodsEdit == 2) {
							this.ChtGdsSuEtr.Text = Sel.GsWelderixKeyboardStr;
							ftChtGdsSuEtr_Unfocused_Sub();
						}
					}
				}
				if (Sel.GsWelderixKeyboardTitle == "박스") {
					if (this.fiChitEdit == 1 || this.fiChitEdit == 2) {
						if (this.fiGodsEdit == 1 || this.fiGodsEdit == 2) {
							this.ChtGdsBoxEtr.Text = Sel.GsWelderixKeyboardStr;
							ftChtGdsBoxEtr_Unfocused_Sub();
						}
					}
				}
				if (Sel.GsWelderixKeyboardTitle == "낱개") {
					if (this.fiChitEdit == 1 || this.fiChitEdit == 2) {
						if (this.fiGodsEdit == 1 || this.fiGodsEdit == 2) {
							this.ChtGdsEaEtr.Text = Sel.GsWelderixKeyboardStr;
							ftChtGdsEaEtr_Unfocused_Sub();
						}
					}
				}
				if (Sel.GsWelderixKeyboardTitle == "단가") {
					if (this.fiChitEdit == 1 || this.fiChitEdit == 2) {
						if (this.fiGodsEdit == 1 || this.fiGodsEdit == 2) {
							this.ChtGdsDangaEtr.Text = Sel.GsWelderixKeyboardStr;
							ftChtGdsDangaEtr_Unfocused_Sub();
						}
					}
				}
				if (Sel.GsWelderixKeyboardTitle == "금액") {
					if (this.fiChitEdit == 1 || this.fiChitEdit == 2) {
						if (this.fiGodsEdit == 1 || this.fiGodsEdit == 2) {
							this.ChtGdsHabEtr.Text = Sel.GsWelderixKeyboardStr;
							ftChtGdsHabEtr_Unfocused_Sub();
						}
					}
				}
				this.WelderixTitleBtn.Focus();
			}
			// A scanned barcode addressed to this page is handled like a typed goods number and
			// then cleared so it is used only once.
			if (Com.GsScanBarcode != "" && Com.GsScanBarcodeCall == "JmnChit") {
				this.ChtGdsNo0Etr.Text = Com.GsScanBarcode;
				ftChtGdsNo0Etr_Unfocused_Sub();
				Com.GsScanBarcode = "";
				this.ChtGdsSuEtr.Focus();
				System.Threading.Thread.Sleep(500);
				this.WelderixTitleBtn.Focus();
			}
		}
	}


	/// <summary>
	/// Returning true marks the back press as handled, so the page stays open; it closes only
	/// through ftFormClose.
	/// </summary>
	protected override bool OnBackButtonPressed()
	{		
		return true;
	}
	
	// [OK Button]
	private void WelderixExitBtn_Clicked(object sender, EventArgs e)
	{
		ftFormClose();
	}


	// FormClose
	async private void ftFormClose()
	{
		// The print checkbox is saved before Com.GiFrmJmnChit is reset and the modal page is
		// popped.
		this.ftWriteEnvironment_Form();
		Com.GiFrmJmnChit = 0;
		await Navigation.PopModalAsync();
	}


	// Environment Read
	private void ftReadEnvironment_Form()
	{
		// Loads the stored settings, then mirrors Com.GiWelderixChtPrint (1 means checked) into
		// the print checkbox.
		Com.gtReadEnvironment_Cpt();
		if (Com.GiWelderixChtPrint == 1) {
			this.ChtPrintChk.IsChecked = true;
		} else {
			this.ChtPrintChk.IsChecked = false;
		}
	}


	// Environment Write
	private void ftWriteEnvironment_Form()
	{
		// The reverse of ftReadEnvironment_Form: the checkbox state becomes 1 or 0 and the
		// settings are stored.
		if (this.ChtPrintChk.IsChecked) {
			Com.GiWelderixChtPrint = 1;
		} else {
			Com.GiWelderixChtPrint = 0;
		}
		Com.gtWriteEnvironment_Cpt();
	}


	// Click [Insert]
	private void WelderixInsertBtn_Clicked(object sender, EventArgs e)
	{
		Tos.gtToastMessage("등록");
		// A null picker date falls back to today.
		var oDate = this.ChtDateDpk.Date ?? DateTime.Today;
		this.ChtDeleteChk.IsChecked = false;
		this.fiChitEdit             = 1;
		this.WelderixInsertBtn.IsEnabled = false;
		this.WelderixWriteBtn.IsEnabled  = true;
		this.WelderixCancelBtn.IsEnabled = true;
		this.WelderixDeleteBtn.IsEnabled = false;
		ftEnableAllButton();
		//
		this.fsDateFm = Com.gsGetDate_Fm(oDate.Year, oDate.Month, oDate.Day);
		this.fsDate   = Str.gsReplace(this.fsDateFm, "-", "");
		this.fiYear   = Str.giValue04(Str.gsMid(this.fsDate, 1, 4));
		this.fiMon    = Str.giValue02(Str.gsMid(this.fsDate, 5, 2));
		this.fiDay    = Str.giValue02(Str.gsMid(this.fsDate, 7, 2));
		// Both the header and the rows of the shared slip are cleared before the defaults are
		// filled in.
		Dfn.gtClearMipChit_Mip();
		Dfn.gtClearMipChit_Mig();		
		ftDisplayClear();
		this.ChtNoEtr.Text = "*자동*";
		// Default person and customer from Com prefill the header; with no default customer the
		// focus goes to the customer code entry.
		if (Com.GoPsnNo != 0) {
			Dfn.gtReadPsnCode(Com.GoPsnNo);
			if (Dfn.GcCdePsnKey != 0) {
				Cht.Mip.GcMctPsnKey = Dfn.GcCdePsnKey;
				Cht.Mip.GoPcdNo     = Dfn.GoCdePsnNo;
				Cht.Mip.GcPcdKey    = Dfn.GcCdePsnKey;
				Cht.Mip.GsPcdName   = Dfn.GsCdePsnName;
				ftDisplayJmnChit_Psn();
			}
		}
		if (Com.GoTrsNo != 0) {
			Dfn.gtReadTrsCode(Com.GoTrsNo);
			if (Dfn.GcCdeTrsKey != 0) {
				Cht.Mip.GcMctTrsKey   = Dfn.GcCdeTrsKey;
				Cht.Mip.GoTcdNo       = Dfn.GoCdeTrsNo;
				Cht.Mip.GcTcdKey      = Dfn.GcCdeTrsKey;
				Cht.Mip.GiTcdIO       = Dfn.GiCdeTrsIO;
				Cht.Mip.GsTcdName     = Dfn.GsCdeTrsName;
				Cht.Mip.GsTcdPsn      = Dfn.GsCdeTrsPsn;
				Cht.Mip.GiTcdSel1     = Dfn.GiCdeTrsSel1;
				Cht.Mip.GiTcdSel2     = Dfn.GiCdeTrsSel2;
				Cht.Mip.GoPsnNo       = Dfn.GoCdeTrsPsnNo;
				Cht.Mip.GcPsnKey      = Dfn.GcCdeTrsPsnKey;
				Cht.Mip.GsPsnName     = Dfn.GsCdeTrsPsnName;
				ftDisplayJmnChit_Trs();
			}
		} else {
			this.ChtTrsNoEtr.Focus();
		}
	}


	// Click [Write]
	private void WelderixWriteBtn_Clicked(object sender, EventArgs e)
	{
		this.ChtDeleteChk.IsChecked = false;
		// Outside insert or edit mode the click does nothing. A missing person or customer key
		// stops the save and moves focus to that entry.
		if (this.fiChitEdit == 1 || this.fiChitEdit == 2) {
			if (Cht.Mip.GcMctPsnKey == 0) {
				this.ChtPsnNoEtr.Focus();
				return;
			}
			if (Cht.Mip.GcMctTrsKey == 0) {
				this.ChtTrsNoEtr.Focus();
				return;
			}
			if (this.fiChitEdit == 1) {
				Tos.gtToastMessage("저장");
			}
			if (this.fiChitEdit == 2) {
				Tos.gtToastMessage("수정");
			}
			this.WelderixInsertBtn.IsEnabled = true;
			this.WelderixWriteBtn.IsEnabled  = false;
			this.WelderixCancelBtn.IsEnabled = false;
			this.WelderixDeleteBtn.IsEnabled = false;
			this.ChtDateDpk.IsEnabled   = true;
			ftDisableAllButton();
			// Only a new slip gets its date and IO (3 plus GiFrmJumunBalju, so 3 or 4) and a fresh
			// slip number; an edited slip keeps its stored key.
			if (this.fiChitEdit == 1) {
				Cht.Mip.GiMctYear = this.fiYear;
				Cht.Mip.GiMctMon  = this.fiMon;
				Cht.Mip.GiMctDay  = this.fiDay;
				Cht.Mip.GsMctDate = this.fsDate;
				Cht.Mip.GiMctIO   = 3 + Com.GiFrmJumunBalju;
				Cht.Mip.GoMctChtNo = Dfn.goGetJmnChit_ChtNo(Cht.Mip.GiMctYear, Cht.Mip.GiMctMon, Cht.Mip.GiMctDay, Cht.Mip.GiMctIO);
			}
			// These header values and the write date and time stamp are set again on every save,
			// new or edited; Bigo1 takes the company id.
			Cht.Mip.GiMctGubun   = 20;
			Cht.Mip.GiMctTax     = 0;
			Cht.Mip.GiMctCarBank = 0;
			Cht.Mip.GsMctBigo1   = Com.GsCmpID;
			Cht.Mip.GsMctBigo2   = "";
			Cht.Mip.GsMctWrtDate = Com.gsGetNowDate8();
			Cht.Mip.GsMctWrtTime = Com.gsGetNowTime6();
			Cht.Mip.GoMctSss1    = 1;
			// Each row slot 1 to 210 gets the header's date, IO and slip number, plus its own
			// index as sequence, so the rows match a newly assigned number.
			for (int fi = 1; fi <= 210; fi++) {
				Cht.Mig[fi].GiMcgYear = Cht.Mip.GiMctYear;
				Cht.Mig[fi].GiMcgMon  = Cht.Mip.GiMctMon;
				Cht.Mig[fi].GiMcgDay  = Cht.Mip.GiMctDay;
				Cht.Mig[fi].GsMcgDate = Cht.Mip.GsMctDate;
				Cht.Mig[fi].GiMcgIO   = Cht.Mip.GiMctIO;
				Cht.Mig[fi].GoMcgChtNo = Cht.Mip.GoMctChtNo;
				Cht.Mig[fi].GiMcgSeq  = fi;
			}
			// Keeps a copy that the restore button can load back through Dfn.gtJmnChit_Temp_Load.
			Dfn.gtJmnChit_Temp_Save();
			// Cleared first so that a value of 1 after the call can only come from gtWriteJmnChit
			// or gtUpdateJmnChit.
			Com.GiJmnChitWrite = 0;
			if (this.fiChitEdit == 1) {
				Dfn.gtWriteJmnChit();
				// The stored key is kept in Sel so the print step below reads back the slip
				// exactly as it was saved.
				Sel.GsPrinterDate = Cht.Mip.GsMctDate;
				Sel.GiPrinterIO   = Cht.Mip.GiMctIO;
				Sel.GoPrinterChtNo = Cht.Mip.GoMctChtNo;
			}
			if (this.fiChitEdit == 2) {
				Dfn.gtUpdateJmnChit();
				Sel.GsPrinterDate = Cht.Mip.GsMctDate;
				Sel.GiPrinterIO   = Cht.Mip.GiMctIO;
				Sel.GoPrinterChtNo = Cht.Mip.GoMctChtNo;
			}
			// When GiJmnChitWrite comes back as 1, the edit buttons are restored and the method
			// returns before printing and clearing, so the entered slip stays on screen.
			if (Com.GiJmnChitWrite == 1) {
				this.WelderixInsertBtn.IsEnabled = false;
				this.WelderixWriteBtn.IsEnabled  = true;
				this.WelderixCancelBtn.IsEnabled = true;
				this.WelderixDeleteBtn.IsEnabled = false;
				if (this.fiChitEdit == 2) {
					this.ChtDateDpk.IsEnabled   = false;
				}
				ftEnableAllButton();
				return;
			}

	//^ [Printer print]<JmnChit>										//^
			if (this.ChtPrintChk.IsChecked) {
				this.fiPrtOK                = 0;

				Sel.GsPrinterForm = "JmnList";							//^ ☆Form당[1]개씩 설정 변경

				// Printer choices are stored per form name, here "JmnList".
				Sel.GiPrinterSelt = Reg.goGetEnvironment(Com.GsCmpID, "WelderixAndroid_PrinterSelt[" + Sel.GsPrinterForm + "]");
				Sel.GiPrinterOptA = Reg.goGetEnvironment(Com.GsCmpID, "WelderixAndroid_PrinterOptA[" + Sel.GsPrinterForm + "]");
				Sel.GiPrinterOptB = Reg.goGetEnvironment(Com.GsCmpID, "WelderixAndroid_PrinterOptB[" + Sel.GsPrinterForm + "]");
				// Stored values out of range fall back to 1: selection must be 1–3, and OptA and
				// OptB must be 1 or 2.
				if (Sel.GiPrinterSelt < 1 || Sel.GiPrinterSelt > 3) {	// 1-Andoid / 2-SPP / 3-BLE
					Sel.GiPrinterSelt = 1;
				}
				if (Sel.GiPrinterOptA < 1 || Sel.GiPrinterOptA > 2) {
					Sel.GiPrinterOptA = 1;
				}
				if (Sel.GiPrinterOptB < 1 || Sel.GiPrinterOptB > 2) {
					Sel.GiPrinterOptB = 1;
				}
				
				// GiPrinterSelect 0 shows the built text on screen and 1 to 6 sends it to the
				// printer; any other value prints nothing.
				if (Sel.GiPrinterSelect >= 0 && Sel.GiPrinterSelect <= 6) {
					Prt.GsPrintString                 = "";
					this.fsTemp = Dfn.gsReadMipChit(Sel.GsPrinterDate, Str.gsIStr(Sel.GiPrinterIO, 0, 0), Str.gsOStr(Sel.GoPrinterChtNo, 0, 0));
					// Printing runs only if the reread gave a full date and Prt.gtPrintMchChit
					// produced text.
					if (Cht.Mip.GiMctYear > 0 && Cht.Mip.GiMctMon > 0 && Cht.Mip.GiMctDay > 0) {
						Prt.gtPrintMchChit();							//^ 인쇄할내용을 Prt.GsPrintString 에 만들어냄.
						if (Prt.GsPrintString != "") {
							if (Sel.GiPrinterSelect == 0) {
								ftShowMessage(Prt.GsPrintString);
							}
							if (Sel.GiPrinterSelect > 0) {
								ftPrintString(Prt.GsPrintString);
							}
						}
					}
				}
			}
			// After a successful save the page goes idle, or closes when it was opened for one
			// existing slip.
			ftDisplayClear();
			this.fiChitEdit   = 0;
			if (Com.GiFrmJmnChit_Run == 1) {
				ftFormClose();
			}
		}
	}


	// Click [Cancel]
	private void WelderixCancelBtn_Clicked(object sender, EventArgs e)
	{
		// While inserting or editing, cancel needs ChtDeleteChk ticked as a confirmation; when
		// idle it runs directly.
		if (this.fiChitEdit == 1 || this.fiChitEdit == 2) {
			if (!ChtDeleteChk.IsChecked) {
				return;
			}
			this.ChtDeleteChk.IsChecked = false;
		}
		Tos.gtToastMessage("취소");
		this.WelderixInsertBtn.IsEnabled = true;
		this.WelderixWriteBtn.IsEnabled  = false;
		this.WelderixCancelBtn.IsEnabled = false;
		this.WelderixDeleteBtn.IsEnabled = false;
		ftDisableAllButton();
		ftDisplayClear();
		this.fiChitEdit             = 0;
		if (Com.GiFrmJmnChit_Run == 1) {
			ftFormClose();
		}
	}


	// Click [Delete]
	private void WelderixDeleteBtn_Clicked(object sender, EventArgs e)
	{
		// The same confirmation rule as Cancel. The temp copy is saved before deleting, and a
		// GiJmnChitWrite of 1 after gtDeleteJmnChit keeps the edit buttons and the data.
		if (this.fiChitEdit == 1 || this.fiChitEdit == 2) {
			if (!ChtDeleteChk.IsChecked) {
				return;
			}
			this.ChtDeleteChk.IsChecked = false;
		}
		Tos.gtToastMessage("삭제");
		this.WelderixInsertBtn.IsEnabled = true;
		this.WelderixWriteBtn.IsEnabled  = false;
		this.WelderixCancelBtn.IsEnabled = false;
		this.WelderixDeleteBtn.IsEnabled = false;
		Dfn.gtJmnChit_Temp_Save();
		this.ChtDateDpk.IsEnabled   = true;
		ftDisableAllButton();
		Com.GiJmnChitWrite          = 0;
		Dfn.gtDeleteJmnChit();
		if (Com.GiJmnChitWrite == 1) {
			this.WelderixInsertBtn.IsEnabled = false;
			this.WelderixWriteBtn.IsEnabled  = true;
			this.WelderixCancelBtn.IsEnabled = true;
			this.WelderixDeleteBtn.IsEnabled = false;
		} else {
			ftDisplayClear();
			this.fiChitEdit = 0;
			if (Com.GiFrmJmnChit_Run == 1) {
				ftFormClose();
			}
		}
	}
	
	
	// Click [Setsl]
	async private void WelderixSetsBtn_Clicked(object sender, EventArgs e)
	{
		// Asks for confirmation, then reloads the temp copy. Totals are recomputed and the slip
		// redisplayed only when Dfn.GiJmnChit_Load is 1; the button is disabled while this runs.
		if (this.fiChitEdit == 1 || this.fiChitEdit == 2) {
			var answer = await DisplayAlert("알림", "전표 복구작업을 하시겠습니까 ?", "확인", "취소");
			if (answer == true) {
				this.WelderixSetsBtn.IsEnabled = false;
				Tos.gtToastMessage("복구");

				if (Com.GiCmpCon == 0) {
					Dfn.gtJmnChit_Temp_Load();
				} else {
					Dfn.gtJmnChit_Temp_Load();
				}
				if (Dfn.GiJmnChit_Load == 1) {
					ftComputeGdsEdit_Tot();
					ftDisplayJmnChit();
				}
				this.WelderixSetsBtn.IsEnabled = true;
			}
		}
	}


	// Click [Print]: 인쇄설정 (Prt.gtPrintMchChit 가 읽는 선택)
	async private void WelderixPrintBtn_Clicked(object sender, EventArgs e)
	{
		this.ChtDeleteChk.IsChecked = false;
		// Opens print settings only when Com.GiFrmPrtSets shows they are not already open.
		if (Com.GiFrmPrtSets == 0) {
			await Navigation.PushModalAsync(new PrtSets());
		}
	}


	// Click [*자동*]
	private void ChtNoBtn_Clicked(object sender, EventArgs e)
	{
	}
	

	// GotFocus [전표번호]
	private void ChtNoEtr_Focused(object sender, FocusEventArgs e)
	{
	}


	// Completed [전표번호]
	private void ChtNoEtr_Completed(object sender, EventArgs e)
	{
		this.ChtNoEtr.Unfocus();
	}


	// LostFocus [전표번호]
	private void ChtNoEtr_Unfocused(object sender, FocusEventArgs e)
	{
	}


	// Changed [전표일자]
	private void ChtDateDpk_DateSelected(object sender, DateChangedEventArgs e)
	{
	}
	
	
	// Click [담당자]	
	private void ChtPsnBtn_Clicked(object sender, EventArgs e)
	{
		// The Com.GiFrmPsnHelp guard keeps a second help page from being pushed.
		if (Com.GiFrmPsnHelp == 0) {
			ftPsnHelpCalling("");
		}
	}


	// PsnHelp 호출
	async private void ftPsnHelpCalling(string sStr)
	{
		// The pick is not returned here; PsnHelp sets Sel.GiPsnHelpFlg, which OnAppearing reads
		// when this page shows again. An empty search string opens the plain list.
		this.ChtPsnBtn.IsEnabled = false;
		Sel.GsPsnHelpCall        = "JmnChit";
		Sel.GsPsnHelpString      = sStr;
		await Navigation.PushModalAsync(new PsnHelp());
		this.ChtPsnBtn.IsEnabled = true;
	}


	// Click [수금], [할인], [수량], [박스], [낱개], [단가], [금액]: 그 제목 (ClassId) 의 키보드
	private void ChtKeyboardBtn_Clicked(object sender, EventArgs e)
	{
		if (Com.GiFrmWelderixKeyboard == 0) {
			// The button's ClassId is passed as the keyboard title and must match one of the
			// titles that OnAppearing checks.
			ftWelderixKeyboardCalling(((Button)sender).ClassId);
		}
	}


	// WelderixKeyboard 호출: 결과는 OnAppearing 에서 제목별로 받는다.
	async private void ftWelderixKeyboardCalling(string sTitle)
	{
		// The Call name tells OnAppearing that the result is meant for this page.
		Sel.GsWelderixKeyboardCall  = "JmnChit";
		Sel.GsWelderixKeyboardTitle = sTitle;
		await Navigation.PushModalAsync(new WelderixKeyboard());
	}


	// Clear [거래처담당]
	private void ChtPsnNoClearBtn_Clicked(object sender, EventArgs e)
	{
		ftDisplayMovClear_Psn();
		ChtPsnNoEtr.Focus();
	}


	// GotFocus [담당자코드]
	private void ChtPsnNoEtr_Focused(object sender, FocusEventArgs e)
	{
	}


	// Completed [담당자코드]
	private void ChtPsnNoEtr_Completed(object sender, EventArgs e)
	{
		ChtPsnNoEtr.Unfocus();
	}


	// LostFocus [담당자코드]
	private void ChtPsnNoEtr_Unfocused(object sender, FocusEventArgs e)
	{
		// If Str.gsGetAlphaTrim leaves nothing, the text is read as a six-digit person code.
		// Otherwise the fields are cleared and the text is handed to PsnHelp as a search string.
		string fsPsn = Str.gsGetAlphaTrim(ChtPsnNoEtr.Text);
		if (fsPsn == "") {
			Dfn.gtReadPsnCode(Str.goValue06(ChtPsnNoEtr.Text));
			//   거래처가 거래처변경승인에 의해 일시적으로 금지된 거래처
			if (Com.GiWelderixTrsViewNot == 1 && Com.GcUserKey != Dfn.GcCdePsnKey) {
				Dfn.GcCdePsnKey = 0;
			}
			if (Dfn.GcCdePsnKey != 0) {
				Cht.Mip.GcMctPsnKey  = Dfn.GcCdePsnKey;
				Cht.Mip.GoPcdNo      = Dfn.GoCdePsnNo;
				Cht.Mip.GcPcdKey     = Dfn.GcCdePsnKey;
				Cht.Mip.GsPcdName    = Dfn.GsCdePsnName;
				ftDisplayJmnChit_Psn();
			} else {
				ftDisplayMovClear_Psn();
			}
		} else {
			ftDisplayMovClear_Psn();
			if (Com.GiFrmPsnHelp == 0) {
				ftPsnHelpCalling(fsPsn);
			}
		}
	}
	
	
	// Click [거래처]	
	private void ChtTrsBtn_Clicked(object sender, EventArgs e)
	{
		// Guarded by Com.GiFrmTrsHelp like the person help, so the customer help opens only once.
		if (Com.GiFrmTrsHelp == 0) {
			ftTrsHelpCalling("");
		}
	}
}
