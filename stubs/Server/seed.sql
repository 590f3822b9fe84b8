-- 대체 서버의 시험용 데이터: 계정 하나, 회사, 담당자 둘, 거래처 셋, 바코드가 있는 상품 몇 가지, 메뉴권한

-- 대체 서버 자체의 로그온 계정 (회사 접속정보와 담당자 키); 유료 여부는 서버가 늘 0 으로 답한다
Create Table LogUser (
    LogID Text Primary Key, LogPass Text, LogServer Text, LogDB Text, LogSqlID Text, LogSqlPass Text,
    LogPort Text, LogGods Text, LogPsnKey Numeric, LogName Text );
Insert Into LogUser Values ('demo', '1234', '127.0.0.1', 'BraveDB', 'brave', 'brave&pw', '1433', '0', 101, '김영업');

Insert Into ComCode Values ('브레이브상사', '(주)브레이브상사', '홍길동', '1234567890', '도소매', '식품',
    '123456', '서울시 중구 세종대로 1', '02-123-4567', '010-1234-5678', '02-123-4568', 'brave@example.com',
    '한국은행', '123-456-789', '브레이브상사');

Insert Into PsnCode (PcdKey, PcdNo, PcdName, PcdMbTele) Values (101, 1, '김영업', '010-1111-2222');
Insert Into PsnCode (PcdKey, PcdNo, PcdName, PcdMbTele) Values (102, 2, '이배달', '010-3333-4444');

Insert Into TrsCode (TcdKey, TcdIO, TcdNo, TcdName, TcdPsn, TcdSaupNo, TcdJuso, TcdTele1, TcdMbtele, TcdPsnKey)
    Values (201, 1, 11, '가나마트', '박사장', '1112233333', '서울시 종로구 1', '02-111-1111', '010-1000-0001', 101);
Insert Into TrsCode (TcdKey, TcdIO, TcdNo, TcdName, TcdPsn, TcdSaupNo, TcdJuso, TcdTele1, TcdMbtele, TcdPsnKey)
    Values (202, 1, 12, '다라식당', '최사장', '2223344444', '서울시 중구 2', '02-222-2222', '010-2000-0002', 102);
Insert Into TrsCode (TcdKey, TcdIO, TcdNo, TcdName, TcdPsn, TcdSaupNo, TcdJuso, TcdTele1, TcdMbtele, TcdPsnKey, TcdDegree)
    Values (203, 0, 21, '마바식품', '정대표', '3334455555', '경기도 성남시 3', '031-333-3333', '010-3000-0003', 101, 0);
Insert Into TrsMast Values (201, 2, 50000);
Insert Into TrsMast Values (203, 1, 20000);

Insert Into GdsCode (GcdKey, GcdNo, GcdName, GcdKyg, GcdDanwi, GcdBarcode, GcdBoxBarcode, GcdBoxSu, GcdDanga, GcdTax,
    GcdMech, GcdMech2, GcdMech3, GcdMeipKey)
    Values (301, 10010001, '신라면', '120g', '봉', '8801043014816', '8801043014813', 40, 700, 0, 1000, 950, 900, 203);
Insert Into GdsCode (GcdKey, GcdNo, GcdName, GcdKyg, GcdDanwi, GcdBarcode, GcdBoxBarcode, GcdBoxSu, GcdDanga, GcdTax,
    GcdMech, GcdMech2, GcdMech3, GcdMeipKey)
    Values (302, 10010002, '생수', '2L', '병', '88012345', '', 6, 400, 1, 600, 580, 550, 203);
Insert Into GdsCode (GcdKey, GcdNo, GcdName, GcdKyg, GcdDanwi, GcdBarcode, GcdBoxBarcode, GcdBoxSu, GcdDanga, GcdTax,
    GcdMech, GcdMech2, GcdMech3, GcdMeipKey, GcdCompNo)
    Values (303, 10020001, '식용유', '1.8L', '통', '8801007123457', '', 12, 4500, 0, 6000, 5800, 5500, 203, '5501');
Insert Into GdsCode (GcdKey, GcdNo, GcdName, GcdKyg, GcdDanwi, GcdBarcode, GcdBoxSu, GcdDanga, GcdTax, GcdMech, GcdMeipKey)
    Values (304, 20010000, '음료 분류', '', '', '', 0, 0, 0, 0, 0);
Insert Into TrsPrice Values (201, 301, 0, 0, 980, 960);

Insert Into Registry Values ('WelderixMultiTable', 0, '0');
Insert Into Registry Values ('WelderixAndroidGdsDangaNot', 1, '0');
Insert Into Registry Values ('WelderixAndroidTrsViewNot', 1, '0');
Insert Into Environment Values ('demo', 'WelderixAndroid_Memo1', '오늘의 공지: 배송 마감 오후 3시');

Insert Into MenuAuth (MnuPsnKey, MnuID, MnuAll, MnuView, MnuViewPrt, MnuKyolje, MnuPrtNot)
    Select 101, MnuID, '1', '1', '1', '0', '0' From (
        Select 'pda01001' As MnuID Union All Select 'pda01003' Union All Select 'pda01011' Union All Select 'pda01013'
        Union All Select 'pda02005' Union All Select 'pda02006' Union All Select 'pda02011' Union All Select 'pda02012'
        Union All Select 'pda02015' Union All Select 'pda02016' Union All Select 'pda02021' Union All Select 'pda02022'
        Union All Select 'pda02025' Union All Select 'pda02026' Union All Select 'pda03001' Union All Select 'pda03002'
        Union All Select 'pda03011' Union All Select 'pda03012' Union All Select 'pda03021' Union All Select 'pda03022'
        Union All Select 'pda03031' Union All Select 'pda03032' );
