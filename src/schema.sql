-- 회사 데이터베이스 (앱이 읽고 쓰는 테이블과 컬럼만)
-- 컬럼 이름 = 구조체 필드 이름에서 형 접두어(Gi/Gs/Gc/Go)를 뺀 것

-- 회사정보
Create Table ComCode (
    ComName Text, ComPrtName Text, ComPsn Text, ComSaupNo Text, ComUpte Text, ComJongmok Text,
    ComPost Text, ComJuso Text, ComTele Text, ComHp Text, ComFax Text, ComEmail Text,
    ComBank Text, ComBankNo Text, ComBankPsn Text );

-- 메뉴권한 (담당자별)
Create Table MenuAuth (
    MnuPsnKey Numeric, MnuID Text, MnuAll Text, MnuView Text, MnuViewPrt Text, MnuKyolje Text, MnuPrtNot Text );

-- 담당자코드
Create Table PsnCode (
    PcdKey Numeric Primary Key, PcdNo Integer, PcdName Text, PcdMbTele Text Default '' );

-- 거래처코드
Create Table TrsCode (
    TcdKey Numeric Primary Key, TcdIO Integer Default 0, TcdNo Integer, TcdName Text, TcdPsn Text Default '',
    TcdHanja Text Default '', TcdJumin Text Default '', TcdDepyo Text Default '', TcdHomePage Text Default '',
    TcdEmail Text Default '', TcdUpjong Text Default '', TcdBirth Text Default '', TcdSaupNo Text Default '',
    TcdUpte Text Default '', TcdJongmok Text Default '', TcdPost Text Default '', TcdJuso Text Default '',
    TcdTele1 Text Default '', TcdTele2 Text Default '', TcdMbtele Text Default '', TcdFax Text Default '',
    TcdHpost Text Default '', TcdHjuso Text Default '', TcdHtele1 Text Default '', TcdHtele2 Text Default '',
    TcdDamdang Text Default '', TcdDamTele Text Default '', TcdCompNo Text Default '', TcdJangbi Text Default '',
    TcdDegree Integer Default 0, TcdBank Text Default '', TcdBankNo Text Default '', TcdBankPsn Text Default '',
    TcdKyolSel Text Default '', TcdJangryo Text Default '', TcdSel1 Integer Default 0, TcdSel2 Integer Default 0,
    TcdPsnKey Numeric Default 0, TcdBigo1 Text Default '', TcdBigo2 Text Default '' );

-- 거래처 이월잔액 (IO 1 매입, 2 매출)
Create Table TrsMast (
    TmsTrsKey Numeric, TmsIO Integer, TmsCarry Numeric Default 0 );

-- 상품코드 (상품번호 10자리 = 3+3+4)
Create Table GdsCode (
    GcdKey Numeric Primary Key, GcdNo Numeric, GcdName Text, GcdKyg Text Default '', GcdDanwi Text Default '',
    GcdBarcode Text Default '', GcdBoxBarcode Text Default '', GcdMboxBarcode Text Default '', GcdBboxBarcode Text Default '',
    GcdBoxSu Numeric Default 0, GcdCompNo Text Default '',
    GcdDanga Numeric Default 0, GcdDanga2 Numeric Default 0, GcdDanga3 Numeric Default 0,
    GcdTax Integer Default 0, GcdZtax Integer Default 0,
    GcdMech Numeric Default 0, GcdMech2 Numeric Default 0, GcdMech3 Numeric Default 0,
    GcdSpMech Numeric Default 0, GcdSpMech2 Numeric Default 0, GcdSpMech3 Numeric Default 0,
    GcdSome Numeric Default 0, GcdSome2 Numeric Default 0, GcdMeipKey Numeric Default 0 );

-- 거래처별 상품단가 (매입 1/2, 매출 1/2)
Create Table TrsPrice (
    TpsTrsKey Numeric, TpsGdsKey Numeric, TpsMeip1 Numeric Default 0, TpsMeip2 Numeric Default 0,
    TpsMech1 Numeric Default 0, TpsMech2 Numeric Default 0 );

-- 거래처별 상품선택 (매입 / 매출)
Create Table TrsGods (
    TgoTrsKey Numeric, TgoGdsKey Numeric, TgoMiSelt Integer Default 0, TgoMcSelt Integer Default 0 );

-- 차량재고 (담당자의 차량, 일자별)
Create Table CarJego (
    CjgPsnKey Numeric, CjgGdsKey Numeric, CjgDate Text, CjgSu Numeric Default 0 );

-- 기타코드
Create Table ExtCode (
    EcdSel Integer, EcdKey Numeric, EcdNo Numeric, EcdName Text );

-- 전표 (IO 1 매입, 2 매출, 3 주문, 4 발주)
Create Table MipChit (
    MctYear Integer, MctMon Integer, MctDay Integer, MctDate Text, MctIO Integer, MctChtNo Integer,
    MctGubun Integer, MctTax Integer, MctCarBank Integer, MctPsnKey Numeric, MctTrsKey Numeric, MctBankKey Numeric,
    MctHab Numeric, MctGum Numeric, MctBuga Numeric, MctNtx Numeric, MctZtax Numeric,
    MctDc Numeric, MctJikup Numeric, MctMiji Numeric, MctBanpum Numeric, MctPason Numeric,
    MctIik Numeric, MctIrt1 Numeric, MctIrt2 Numeric, MctChaek Numeric, MctUnban Numeric, MctSangha Numeric,
    MctBillKey Numeric, MctBill Numeric, MctJikupDt Text, MctBigo1 Text, MctBigo2 Text,
    MctWrtDate Text, MctWrtTime Text,
    MctSss1 Integer, MctSss2 Integer, MctSss3 Integer, MctSss4 Integer, MctSss5 Integer,
    MctSss6 Integer, MctSss7 Integer, MctSss8 Integer, MctSss9 Integer, MctSss10 Integer,
    Primary Key (MctYear, MctMon, MctDay, MctIO, MctChtNo) );

-- 전표 상품내역
Create Table MipGods (
    McgYear Integer, McgMon Integer, McgDay Integer, McgDate Text, McgIO Integer, McgChtNo Integer, McgSeq Integer,
    McgGdsKey Numeric, McgSu Numeric, McgSu2 Numeric, McgDanga Numeric, McgGDanga Numeric, McgHab Numeric,
    McgGum Numeric, McgBuga Numeric, McgNtx Numeric, McgZtax Numeric,
    McgPasonChk Integer, McgPDanga Numeric, McgIik Numeric, McgChaek Numeric, McgChaChk Integer,
    McgSss1 Integer, McgSss2 Integer, McgSss3 Integer, McgSss4 Integer, McgSss5 Integer );

-- 레지스트리 (mdoadr_registry.php) 와 환경설정 (mdoadr_environment.php)
Create Table Registry (
    RegKey Text, RegSel Integer, RegVal Text, Primary Key (RegKey, RegSel) );
Create Table Environment (
    EnvID Text, EnvKey Text, EnvVal Text, Primary Key (EnvID, EnvKey) );
