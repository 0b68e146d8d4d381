#pragma warning disable 1591

namespace Presentation {
    /// <summary>
    /// Aapt-generated resource references.
    /// </summary>
    public partial class Resource {
        
        public partial class Id {
            
            // aapt resource value: 0x7f070078
            public const int BaseDrawerScreenDrawerLayout = 2131165304;
            
            // aapt resource value: 0x7f07007a
            public const int BaseDrawerScreenLeftDrawer = 2131165306;
            
            // aapt resource value: 0x7f070079
            public const int BaseScreenContent = 2131165305;
            
            // aapt resource value: 0x7f0701a5
            public const int BaseScreenDetailContent = 2131165605;
            
            // aapt resource value: 0x7f0701a3
            public const int BaseScreenExtendedActionBarLeft = 2131165603;
            
            // aapt resource value: 0x7f0701a4
            public const int BaseScreenExtendedActionBarRight = 2131165604;
            
            // aapt resource value: 0x7f07007b
            public const int CashBackCashBack = 2131165307;
            
            // aapt resource value: 0x7f07007c
            public const int CashBackDone = 2131165308;
            
            // aapt resource value: 0x7f070081
            public const int CustomerClearFromTransaction = 2131165313;
            
            // aapt resource value: 0x7f07007e
            public const int CustomerScreenAddress = 2131165310;
            
            // aapt resource value: 0x7f070080
            public const int CustomerScreenEmail = 2131165312;
            
            // aapt resource value: 0x7f07007d
            public const int CustomerScreenName = 2131165309;
            
            // aapt resource value: 0x7f07007f
            public const int CustomerScreenTelephone = 2131165311;
            
            // aapt resource value: 0x7f070083
            public const int CustomerSearchItemSubtitle = 2131165315;
            
            // aapt resource value: 0x7f070082
            public const int CustomerSearchItemTitle = 2131165314;
            
            // aapt resource value: 0x7f070086
            public const int CustomerSearchList = 2131165318;
            
            // aapt resource value: 0x7f070085
            public const int CustomerSearchType = 2131165317;
            
            // aapt resource value: 0x7f070084
            public const int CustomerSearchView = 2131165316;
            
            // aapt resource value: 0x7f070093
            public const int EditTextDialogEditText = 2131165331;
            
            // aapt resource value: 0x7f070094
            public const int ErrorLogItemTitle = 2131165332;
            
            // aapt resource value: 0x7f070095
            public const int ErrorLogList = 2131165333;
            
            // aapt resource value: 0x7f0700b2
            public const int ListHeaderItemTitle = 2131165362;
            
            // aapt resource value: 0x7f0700b9
            public const int LogItemLogLevel = 2131165369;
            
            // aapt resource value: 0x7f0700ba
            public const int LogItemMessage = 2131165370;
            
            // aapt resource value: 0x7f0700b8
            public const int LogItemTitle = 2131165368;
            
            // aapt resource value: 0x7f0700bb
            public const int LogList = 2131165371;
            
            // aapt resource value: 0x7f0700bc
            public const int LogPager = 2131165372;
            
            // aapt resource value: 0x7f0700bd
            public const int LogTabLayout = 2131165373;
            
            // aapt resource value: 0x7f0700b3
            public const int LoginScreenImage = 2131165363;
            
            // aapt resource value: 0x7f0700b6
            public const int LoginScreenLicence = 2131165366;
            
            // aapt resource value: 0x7f0700b7
            public const int LoginScreenLogin = 2131165367;
            
            // aapt resource value: 0x7f0700b5
            public const int LoginScreenPassword = 2131165365;
            
            // aapt resource value: 0x7f0700b4
            public const int LoginScreenUsername = 2131165364;
            
            // aapt resource value: 0x7f0700c4
            public const int LoyaltyContactCreateButton = 2131165380;
            
            // aapt resource value: 0x7f0700c2
            public const int LoyaltyContactCreateConfirmPassword = 2131165378;
            
            // aapt resource value: 0x7f0700bf
            public const int LoyaltyContactCreateEmail = 2131165375;
            
            // aapt resource value: 0x7f0700c3
            public const int LoyaltyContactCreateFirstName = 2131165379;
            
            // aapt resource value: 0x7f0700c0
            public const int LoyaltyContactCreatePassword = 2131165376;
            
            // aapt resource value: 0x7f0700c1
            public const int LoyaltyContactCreatePasswordPolicy = 2131165377;
            
            // aapt resource value: 0x7f0700be
            public const int LoyaltyContactCreateUsername = 2131165374;
            
            // aapt resource value: 0x7f0700cb
            public const int LoyaltyContactDetailAddToTransaction = 2131165387;
            
            // aapt resource value: 0x7f0700c8
            public const int LoyaltyContactDetailAddress = 2131165384;
            
            // aapt resource value: 0x7f0700c5
            public const int LoyaltyContactDetailClub = 2131165381;
            
            // aapt resource value: 0x7f0700c9
            public const int LoyaltyContactDetailEmail = 2131165385;
            
            // aapt resource value: 0x7f0700c7
            public const int LoyaltyContactDetailName = 2131165383;
            
            // aapt resource value: 0x7f0700c6
            public const int LoyaltyContactDetailPoints = 2131165382;
            
            // aapt resource value: 0x7f0700ca
            public const int LoyaltyContactDetailProfiles = 2131165386;
            
            // aapt resource value: 0x7f0700cd
            public const int LoyaltyContactOfferAndCouponItemSubtitle = 2131165389;
            
            // aapt resource value: 0x7f0700cc
            public const int LoyaltyContactOfferAndCouponItemTitle = 2131165388;
            
            // aapt resource value: 0x7f0700ce
            public const int LoyaltyContactOfferAndCouponItemUse = 2131165390;
            
            // aapt resource value: 0x7f0700cf
            public const int LoyaltyContactOfferAndCouponList = 2131165391;
            
            // aapt resource value: 0x7f0700d1
            public const int LoyaltyContactPager = 2131165393;
            
            // aapt resource value: 0x7f0700d3
            public const int LoyaltyContactSearchItemSubtitle = 2131165395;
            
            // aapt resource value: 0x7f0700d2
            public const int LoyaltyContactSearchItemTitle = 2131165394;
            
            // aapt resource value: 0x7f0700d6
            public const int LoyaltyContactSearchList = 2131165398;
            
            // aapt resource value: 0x7f0700d5
            public const int LoyaltyContactSearchType = 2131165397;
            
            // aapt resource value: 0x7f0700d4
            public const int LoyaltyContactSearchView = 2131165396;
            
            // aapt resource value: 0x7f0700d0
            public const int LoyaltyContactTabLayout = 2131165392;
            
            // aapt resource value: 0x7f0700db
            public const int LoyaltyContactTransactionDetailItemDiscount = 2131165403;
            
            // aapt resource value: 0x7f0700d8
            public const int LoyaltyContactTransactionDetailItemQty = 2131165400;
            
            // aapt resource value: 0x7f0700d7
            public const int LoyaltyContactTransactionDetailItemTitle = 2131165399;
            
            // aapt resource value: 0x7f0700d9
            public const int LoyaltyContactTransactionDetailItemTotal = 2131165401;
            
            // aapt resource value: 0x7f0700da
            public const int LoyaltyContactTransactionDetailItemVariant = 2131165402;
            
            // aapt resource value: 0x7f0700dd
            public const int LoyaltyContactTransactionDetailList = 2131165405;
            
            // aapt resource value: 0x7f0700dc
            public const int LoyaltyContactTransactionDetailTitleContainer = 2131165404;
            
            // aapt resource value: 0x7f0700de
            public const int LoyaltyContactTransactionDetailTotalItemDescription = 2131165406;
            
            // aapt resource value: 0x7f0700df
            public const int LoyaltyContactTransactionDetailTotalItemTotal = 2131165407;
            
            // aapt resource value: 0x7f0700e1
            public const int LoyaltyContactTransactionItemSubtitle = 2131165409;
            
            // aapt resource value: 0x7f0700e0
            public const int LoyaltyContactTransactionItemTitle = 2131165408;
            
            // aapt resource value: 0x7f0700e2
            public const int LoyaltyContactTransactionList = 2131165410;
            
            // aapt resource value: 0x7f0700e4
            public const int LoyaltyOrCustomerScreenPager = 2131165412;
            
            // aapt resource value: 0x7f0700e3
            public const int LoyaltyOrCustomerScreenTabLayout = 2131165411;
            
            // aapt resource value: 0x7f0701b3
            public const int MenuViewClearHints = 2131165619;
            
            // aapt resource value: 0x7f0701b8
            public const int MenuViewContact = 2131165624;
            
            // aapt resource value: 0x7f0701ac
            public const int MenuViewCreateLoyaltyContact = 2131165612;
            
            // aapt resource value: 0x7f0701ad
            public const int MenuViewCurrency = 2131165613;
            
            // aapt resource value: 0x7f0701b1
            public const int MenuViewErrorLog = 2131165617;
            
            // aapt resource value: 0x7f0701af
            public const int MenuViewLineDiscountAmount = 2131165615;
            
            // aapt resource value: 0x7f0701ae
            public const int MenuViewLineDiscountPercent = 2131165614;
            
            // aapt resource value: 0x7f0701b2
            public const int MenuViewOpenInventory = 2131165618;
            
            // aapt resource value: 0x7f0701b7
            public const int MenuViewPluMenu = 2131165623;
            
            // aapt resource value: 0x7f0701bb
            public const int MenuViewPrint = 2131165627;
            
            // aapt resource value: 0x7f0701b4
            public const int MenuViewResetHints = 2131165620;
            
            // aapt resource value: 0x7f0701b5
            public const int MenuViewScanBarcode = 2131165621;
            
            // aapt resource value: 0x7f0701b6
            public const int MenuViewSearch = 2131165622;
            
            // aapt resource value: 0x7f0701ba
            public const int MenuViewSendDatabase = 2131165626;
            
            // aapt resource value: 0x7f0701b9
            public const int MenuViewSendLog = 2131165625;
            
            // aapt resource value: 0x7f0701b0
            public const int MenuViewSettings = 2131165616;
            
            // aapt resource value: 0x7f0701bd
            public const int MenuViewTenderLines = 2131165629;
            
            // aapt resource value: 0x7f0701bc
            public const int MenuViewVoid = 2131165628;
            
            // aapt resource value: 0x7f0700fd
            public const int NumpadAmount = 2131165437;
            
            // aapt resource value: 0x7f070109
            public const int NumpadDel = 2131165449;
            
            // aapt resource value: 0x7f07010a
            public const int NumpadDone = 2131165450;
            
            // aapt resource value: 0x7f070107
            public const int NumpadDot = 2131165447;
            
            // aapt resource value: 0x7f070105
            public const int NumpadEight = 2131165445;
            
            // aapt resource value: 0x7f070102
            public const int NumpadFive = 2131165442;
            
            // aapt resource value: 0x7f070101
            public const int NumpadFour = 2131165441;
            
            // aapt resource value: 0x7f070106
            public const int NumpadNine = 2131165446;
            
            // aapt resource value: 0x7f0700fe
            public const int NumpadOne = 2131165438;
            
            // aapt resource value: 0x7f0700fc
            public const int NumpadPrompt = 2131165436;
            
            // aapt resource value: 0x7f070104
            public const int NumpadSeven = 2131165444;
            
            // aapt resource value: 0x7f070103
            public const int NumpadSix = 2131165443;
            
            // aapt resource value: 0x7f070100
            public const int NumpadThree = 2131165440;
            
            // aapt resource value: 0x7f0700ff
            public const int NumpadTwo = 2131165439;
            
            // aapt resource value: 0x7f070108
            public const int NumpadZero = 2131165448;
            
            // aapt resource value: 0x7f070115
            public const int PaymentBalance = 2131165461;
            
            // aapt resource value: 0x7f070114
            public const int PaymentBalanceLabel = 2131165460;
            
            // aapt resource value: 0x7f07010f
            public const int PaymentDiscount = 2131165455;
            
            // aapt resource value: 0x7f07010e
            public const int PaymentDiscountLabel = 2131165454;
            
            // aapt resource value: 0x7f07010b
            public const int PaymentLoyaltyContact = 2131165451;
            
            // aapt resource value: 0x7f070117
            public const int PaymentPayCard = 2131165463;
            
            // aapt resource value: 0x7f070116
            public const int PaymentPayCash = 2131165462;
            
            // aapt resource value: 0x7f070118
            public const int PaymentPayLoyaltyPoints = 2131165464;
            
            // aapt resource value: 0x7f070113
            public const int PaymentPayment = 2131165459;
            
            // aapt resource value: 0x7f070112
            public const int PaymentPaymentLabel = 2131165458;
            
            // aapt resource value: 0x7f070119
            public const int PaymentSendToRegister = 2131165465;
            
            // aapt resource value: 0x7f07010d
            public const int PaymentSubtotal = 2131165453;
            
            // aapt resource value: 0x7f07010c
            public const int PaymentSubtotalLabel = 2131165452;
            
            // aapt resource value: 0x7f070111
            public const int PaymentTax = 2131165457;
            
            // aapt resource value: 0x7f070110
            public const int PaymentTaxLabel = 2131165456;
            
            // aapt resource value: 0x7f07012f
            public const int PluMenuContainerEight = 2131165487;
            
            // aapt resource value: 0x7f070126
            public const int PluMenuContainerFive = 2131165478;
            
            // aapt resource value: 0x7f070123
            public const int PluMenuContainerFour = 2131165475;
            
            // aapt resource value: 0x7f070132
            public const int PluMenuContainerNine = 2131165490;
            
            // aapt resource value: 0x7f07011a
            public const int PluMenuContainerOne = 2131165466;
            
            // aapt resource value: 0x7f07012c
            public const int PluMenuContainerSeven = 2131165484;
            
            // aapt resource value: 0x7f070129
            public const int PluMenuContainerSix = 2131165481;
            
            // aapt resource value: 0x7f070120
            public const int PluMenuContainerThree = 2131165472;
            
            // aapt resource value: 0x7f07011d
            public const int PluMenuContainerTwo = 2131165469;
            
            // aapt resource value: 0x7f070130
            public const int PluMenuItemEight = 2131165488;
            
            // aapt resource value: 0x7f070131
            public const int PluMenuItemEightText = 2131165489;
            
            // aapt resource value: 0x7f070127
            public const int PluMenuItemFive = 2131165479;
            
            // aapt resource value: 0x7f070128
            public const int PluMenuItemFiveText = 2131165480;
            
            // aapt resource value: 0x7f070124
            public const int PluMenuItemFour = 2131165476;
            
            // aapt resource value: 0x7f070125
            public const int PluMenuItemFourText = 2131165477;
            
            // aapt resource value: 0x7f070133
            public const int PluMenuItemNine = 2131165491;
            
            // aapt resource value: 0x7f070134
            public const int PluMenuItemNineText = 2131165492;
            
            // aapt resource value: 0x7f07011b
            public const int PluMenuItemOne = 2131165467;
            
            // aapt resource value: 0x7f07011c
            public const int PluMenuItemOneText = 2131165468;
            
            // aapt resource value: 0x7f07012d
            public const int PluMenuItemSeven = 2131165485;
            
            // aapt resource value: 0x7f07012e
            public const int PluMenuItemSevenText = 2131165486;
            
            // aapt resource value: 0x7f07012a
            public const int PluMenuItemSix = 2131165482;
            
            // aapt resource value: 0x7f07012b
            public const int PluMenuItemSixText = 2131165483;
            
            // aapt resource value: 0x7f070121
            public const int PluMenuItemThree = 2131165473;
            
            // aapt resource value: 0x7f070122
            public const int PluMenuItemThreeText = 2131165474;
            
            // aapt resource value: 0x7f07011e
            public const int PluMenuItemTwo = 2131165470;
            
            // aapt resource value: 0x7f07011f
            public const int PluMenuItemTwoText = 2131165471;
            
            // aapt resource value: 0x7f070135
            public const int PluMenuPager = 2131165493;
            
            // aapt resource value: 0x7f070136
            public const int PluMenuPagerIndicator = 2131165494;
            
            // aapt resource value: 0x7f070137
            public const int PluMenuTotal = 2131165495;
            
            // aapt resource value: 0x7f07013d
            public const int PosTotalApprox = 2131165501;
            
            // aapt resource value: 0x7f070139
            public const int PosTotalDiscount = 2131165497;
            
            // aapt resource value: 0x7f070138
            public const int PosTotalItems = 2131165496;
            
            // aapt resource value: 0x7f07013b
            public const int PosTotalPay = 2131165499;
            
            // aapt resource value: 0x7f07013a
            public const int PosTotalTax = 2131165498;
            
            // aapt resource value: 0x7f07013c
            public const int PosTotalTotal = 2131165500;
            
            // aapt resource value: 0x7f070141
            public const int RetailHomeFunctionsScreenFloatEntry = 2131165505;
            
            // aapt resource value: 0x7f07013e
            public const int RetailHomeFunctionsScreenReturnByReceipt = 2131165502;
            
            // aapt resource value: 0x7f070142
            public const int RetailHomeFunctionsScreenTenderDeclaration = 2131165506;
            
            // aapt resource value: 0x7f07013f
            public const int RetailHomeFunctionsScreenXReport = 2131165503;
            
            // aapt resource value: 0x7f070140
            public const int RetailHomeFunctionsScreenZReport = 2131165504;
            
            // aapt resource value: 0x7f070146
            public const int RetailHomeScreenFunctions = 2131165510;
            
            // aapt resource value: 0x7f070145
            public const int RetailHomeScreenRecall = 2131165509;
            
            // aapt resource value: 0x7f070143
            public const int RetailHomeScreenSale = 2131165507;
            
            // aapt resource value: 0x7f070144
            public const int RetailHomeScreenScanLookup = 2131165508;
            
            // aapt resource value: 0x7f070149
            public const int RetailItemCrossSell = 2131165513;
            
            // aapt resource value: 0x7f070147
            public const int RetailItemCrossSellItems = 2131165511;
            
            // aapt resource value: 0x7f070153
            public const int RetailItemDecreaseQty = 2131165523;
            
            // aapt resource value: 0x7f070152
            public const int RetailItemDetail = 2131165522;
            
            // aapt resource value: 0x7f070156
            public const int RetailItemDiscount = 2131165526;
            
            // aapt resource value: 0x7f070150
            public const int RetailItemDiscountAmount = 2131165520;
            
            // aapt resource value: 0x7f07014a
            public const int RetailItemImage = 2131165514;
            
            // aapt resource value: 0x7f070154
            public const int RetailItemIncreaseQty = 2131165524;
            
            // aapt resource value: 0x7f07015e
            public const int RetailItemLookupAddItemToTransaction = 2131165534;
            
            // aapt resource value: 0x7f07015d
            public const int RetailItemLookupDetail = 2131165533;
            
            // aapt resource value: 0x7f070159
            public const int RetailItemLookupImage = 2131165529;
            
            // aapt resource value: 0x7f070158
            public const int RetailItemLookupName = 2131165528;
            
            // aapt resource value: 0x7f07015b
            public const int RetailItemLookupPricePerUnit = 2131165531;
            
            // aapt resource value: 0x7f07015c
            public const int RetailItemLookupStock = 2131165532;
            
            // aapt resource value: 0x7f07015a
            public const int RetailItemLookupVariant = 2131165530;
            
            // aapt resource value: 0x7f070148
            public const int RetailItemName = 2131165512;
            
            // aapt resource value: 0x7f07014e
            public const int RetailItemPrice = 2131165518;
            
            // aapt resource value: 0x7f07014c
            public const int RetailItemPricePerUnit = 2131165516;
            
            // aapt resource value: 0x7f07014d
            public const int RetailItemQty = 2131165517;
            
            // aapt resource value: 0x7f07015f
            public const int RetailItemSearchItemImage = 2131165535;
            
            // aapt resource value: 0x7f070161
            public const int RetailItemSearchItemSubtitle = 2131165537;
            
            // aapt resource value: 0x7f070160
            public const int RetailItemSearchItemTitle = 2131165536;
            
            // aapt resource value: 0x7f070163
            public const int RetailItemSearchItems = 2131165539;
            
            // aapt resource value: 0x7f070162
            public const int RetailItemSearchView = 2131165538;
            
            // aapt resource value: 0x7f070151
            public const int RetailItemStock = 2131165521;
            
            // aapt resource value: 0x7f070166
            public const int RetailItemStockItemStock = 2131165542;
            
            // aapt resource value: 0x7f070165
            public const int RetailItemStockItemSubtitle = 2131165541;
            
            // aapt resource value: 0x7f070164
            public const int RetailItemStockItemTitle = 2131165540;
            
            // aapt resource value: 0x7f070167
            public const int RetailItemStockList = 2131165543;
            
            // aapt resource value: 0x7f070157
            public const int RetailItemTotal = 2131165527;
            
            // aapt resource value: 0x7f07014f
            public const int RetailItemUOM = 2131165519;
            
            // aapt resource value: 0x7f07014b
            public const int RetailItemVariant = 2131165515;
            
            // aapt resource value: 0x7f070155
            public const int RetailItemVoid = 2131165525;
            
            // aapt resource value: 0x7f070168
            public const int RetailPosDrawerItemImage = 2131165544;
            
            // aapt resource value: 0x7f07016a
            public const int RetailPosDrawerItemSubtitle = 2131165546;
            
            // aapt resource value: 0x7f070169
            public const int RetailPosDrawerItemTitle = 2131165545;
            
            // aapt resource value: 0x7f070179
            public const int RetailPosList = 2131165561;
            
            // aapt resource value: 0x7f07016c
            public const int RetailPosLoyaltyContactItemCoupons = 2131165548;
            
            // aapt resource value: 0x7f07016b
            public const int RetailPosLoyaltyContactItemTitle = 2131165547;
            
            // aapt resource value: 0x7f070172
            public const int RetailPosReturnItemDiscount = 2131165554;
            
            // aapt resource value: 0x7f07016d
            public const int RetailPosReturnItemImage = 2131165549;
            
            // aapt resource value: 0x7f07016e
            public const int RetailPosReturnItemName = 2131165550;
            
            // aapt resource value: 0x7f070171
            public const int RetailPosReturnItemPrice = 2131165553;
            
            // aapt resource value: 0x7f070170
            public const int RetailPosReturnItemQty = 2131165552;
            
            // aapt resource value: 0x7f070173
            public const int RetailPosReturnItemReturnItems = 2131165555;
            
            // aapt resource value: 0x7f07016f
            public const int RetailPosReturnItemVariant = 2131165551;
            
            // aapt resource value: 0x7f070175
            public const int RetailPosReturnList = 2131165557;
            
            // aapt resource value: 0x7f070177
            public const int RetailPosReturnModeOn = 2131165559;
            
            // aapt resource value: 0x7f070174
            public const int RetailPosReturnSwipeRefreshLayout = 2131165556;
            
            // aapt resource value: 0x7f070176
            public const int RetailPosReturnTotal = 2131165558;
            
            // aapt resource value: 0x7f070180
            public const int RetailPosScreenItemDiscount = 2131165568;
            
            // aapt resource value: 0x7f07017b
            public const int RetailPosScreenItemImage = 2131165563;
            
            // aapt resource value: 0x7f07017c
            public const int RetailPosScreenItemName = 2131165564;
            
            // aapt resource value: 0x7f07017f
            public const int RetailPosScreenItemPrice = 2131165567;
            
            // aapt resource value: 0x7f07017e
            public const int RetailPosScreenItemQty = 2131165566;
            
            // aapt resource value: 0x7f07017d
            public const int RetailPosScreenItemVariant = 2131165565;
            
            // aapt resource value: 0x7f070178
            public const int RetailPosSwipeRefreshLayout = 2131165560;
            
            // aapt resource value: 0x7f07017a
            public const int RetailPosTotal = 2131165562;
            
            // aapt resource value: 0x7f070182
            public const int RetailScanLookupScreenPager = 2131165570;
            
            // aapt resource value: 0x7f070181
            public const int RetailScanLookupScreenTabLayout = 2131165569;
            
            // aapt resource value: 0x7f070183
            public const int SelectItemUnitOfMeasureItemTitle = 2131165571;
            
            // aapt resource value: 0x7f070184
            public const int SelectItemUomList = 2131165572;
            
            // aapt resource value: 0x7f070185
            public const int SelectVariantItemTitle = 2131165573;
            
            // aapt resource value: 0x7f070186
            public const int SelectVariantList = 2131165574;
            
            // aapt resource value: 0x7f07019d
            public const int SettingTabLayout = 2131165597;
            
            // aapt resource value: 0x7f070189
            public const int SettingsExternalAccessoryIpAddress = 2131165577;
            
            // aapt resource value: 0x7f070188
            public const int SettingsExternalAccessoryIpAddressTitle = 2131165576;
            
            // aapt resource value: 0x7f07018b
            public const int SettingsExternalAccessoryPort = 2131165579;
            
            // aapt resource value: 0x7f07018a
            public const int SettingsExternalAccessoryPortTitle = 2131165578;
            
            // aapt resource value: 0x7f07018d
            public const int SettingsExternalAccessorySecondaryPort = 2131165581;
            
            // aapt resource value: 0x7f07018c
            public const int SettingsExternalAccessorySecondaryPortTitle = 2131165580;
            
            // aapt resource value: 0x7f07019c
            public const int SettingsPager = 2131165596;
            
            // aapt resource value: 0x7f07018e
            public const int SettingsRegister = 2131165582;
            
            // aapt resource value: 0x7f070197
            public const int SettingsScreenBatchSize = 2131165591;
            
            // aapt resource value: 0x7f070198
            public const int SettingsScreenClearDB = 2131165592;
            
            // aapt resource value: 0x7f07019a
            public const int SettingsScreenDecimalFormatSpinner = 2131165594;
            
            // aapt resource value: 0x7f070199
            public const int SettingsScreenLanguageSpinner = 2131165593;
            
            // aapt resource value: 0x7f070193
            public const int SettingsScreenPing = 2131165587;
            
            // aapt resource value: 0x7f070194
            public const int SettingsScreenStoreId = 2131165588;
            
            // aapt resource value: 0x7f070195
            public const int SettingsScreenTerminalId = 2131165589;
            
            // aapt resource value: 0x7f070192
            public const int SettingsScreenTimeout = 2131165586;
            
            // aapt resource value: 0x7f070196
            public const int SettingsScreenUpdateFrequency = 2131165590;
            
            // aapt resource value: 0x7f070191
            public const int SettingsScreenUrl = 2131165585;
            
            // aapt resource value: 0x7f07019b
            public const int SettingsScreenVersion = 2131165595;
            
            // aapt resource value: 0x7f070187
            public const int SettingsSelectExternalAccessorySpinner = 2131165575;
            
            // aapt resource value: 0x7f070190
            public const int SettingsTestConnection = 2131165584;
            
            // aapt resource value: 0x7f07018f
            public const int SettingsUnregister = 2131165583;
            
            // aapt resource value: 0x7f07019f
            public const int SignaturePadDone = 2131165599;
            
            // aapt resource value: 0x7f07019e
            public const int SignaturePadSignature = 2131165598;
            
            // aapt resource value: 0x7f0701a0
            public const int SuspendedTransactionItemTitle = 2131165600;
            
            // aapt resource value: 0x7f0701a2
            public const int SuspendedTransactionsList = 2131165602;
            
            // aapt resource value: 0x7f0701a1
            public const int SuspendedTransactionsRefreshLayout = 2131165601;
            
            // aapt resource value: 0x7f0701a6
            public const int TenderLineItemTitle = 2131165606;
            
            // aapt resource value: 0x7f0701a7
            public const int TenderLineItemVoided = 2131165607;
            
            // aapt resource value: 0x7f0701a8
            public const int TenderLineItems = 2131165608;
            
            // aapt resource value: 0x7f0700e8
            public const int action0 = 2131165416;
            
            // aapt resource value: 0x7f070069
            public const int action_bar = 2131165289;
            
            // aapt resource value: 0x7f070001
            public const int action_bar_activity_content = 2131165185;
            
            // aapt resource value: 0x7f070068
            public const int action_bar_container = 2131165288;
            
            // aapt resource value: 0x7f070064
            public const int action_bar_root = 2131165284;
            
            // aapt resource value: 0x7f070002
            public const int action_bar_spinner = 2131165186;
            
            // aapt resource value: 0x7f070047
            public const int action_bar_subtitle = 2131165255;
            
            // aapt resource value: 0x7f070046
            public const int action_bar_title = 2131165254;
            
            // aapt resource value: 0x7f0700e5
            public const int action_container = 2131165413;
            
            // aapt resource value: 0x7f07006a
            public const int action_context_bar = 2131165290;
            
            // aapt resource value: 0x7f0700ec
            public const int action_divider = 2131165420;
            
            // aapt resource value: 0x7f0700e6
            public const int action_image = 2131165414;
            
            // aapt resource value: 0x7f070003
            public const int action_menu_divider = 2131165187;
            
            // aapt resource value: 0x7f070004
            public const int action_menu_presenter = 2131165188;
            
            // aapt resource value: 0x7f070066
            public const int action_mode_bar = 2131165286;
            
            // aapt resource value: 0x7f070065
            public const int action_mode_bar_stub = 2131165285;
            
            // aapt resource value: 0x7f070048
            public const int action_mode_close_button = 2131165256;
            
            // aapt resource value: 0x7f0700e7
            public const int action_text = 2131165415;
            
            // aapt resource value: 0x7f0700f5
            public const int actions = 2131165429;
            
            // aapt resource value: 0x7f070049
            public const int activity_chooser_view_content = 2131165257;
            
            // aapt resource value: 0x7f07001c
            public const int add = 2131165212;
            
            // aapt resource value: 0x7f07005d
            public const int alertTitle = 2131165277;
            
            // aapt resource value: 0x7f070040
            public const int all = 2131165248;
            
            // aapt resource value: 0x7f070026
            public const int always = 2131165222;
            
            // aapt resource value: 0x7f070032
            public const int auto = 2131165234;
            
            // aapt resource value: 0x7f070023
            public const int beginning = 2131165219;
            
            // aapt resource value: 0x7f07002b
            public const int bottom = 2131165227;
            
            // aapt resource value: 0x7f070050
            public const int buttonPanel = 2131165264;
            
            // aapt resource value: 0x7f0700a3
            public const int button_add_response = 2131165347;
            
            // aapt resource value: 0x7f07009e
            public const int button_attachment = 2131165342;
            
            // aapt resource value: 0x7f0700a8
            public const int button_login = 2131165352;
            
            // aapt resource value: 0x7f0700a4
            public const int button_refresh = 2131165348;
            
            // aapt resource value: 0x7f07009f
            public const int button_send = 2131165343;
            
            // aapt resource value: 0x7f0700ac
            public const int button_update = 2131165356;
            
            // aapt resource value: 0x7f0700e9
            public const int cancel_action = 2131165417;
            
            // aapt resource value: 0x7f070033
            public const int center = 2131165235;
            
            // aapt resource value: 0x7f070034
            public const int center_horizontal = 2131165236;
            
            // aapt resource value: 0x7f070035
            public const int center_vertical = 2131165237;
            
            // aapt resource value: 0x7f070060
            public const int checkbox = 2131165280;
            
            // aapt resource value: 0x7f0700f1
            public const int chronometer = 2131165425;
            
            // aapt resource value: 0x7f07003c
            public const int clip_horizontal = 2131165244;
            
            // aapt resource value: 0x7f07003d
            public const int clip_vertical = 2131165245;
            
            // aapt resource value: 0x7f070027
            public const int collapseActionView = 2131165223;
            
            // aapt resource value: 0x7f0701a9
            public const int contentFrame = 2131165609;
            
            // aapt resource value: 0x7f070053
            public const int contentPanel = 2131165267;
            
            // aapt resource value: 0x7f07005a
            public const int custom = 2131165274;
            
            // aapt resource value: 0x7f070059
            public const int customPanel = 2131165273;
            
            // aapt resource value: 0x7f070067
            public const int decor_content_parent = 2131165287;
            
            // aapt resource value: 0x7f07004c
            public const int default_activity_button = 2131165260;
            
            // aapt resource value: 0x7f07008a
            public const int design_bottom_sheet = 2131165322;
            
            // aapt resource value: 0x7f070091
            public const int design_menu_item_action_area = 2131165329;
            
            // aapt resource value: 0x7f070090
            public const int design_menu_item_action_area_stub = 2131165328;
            
            // aapt resource value: 0x7f07008f
            public const int design_menu_item_text = 2131165327;
            
            // aapt resource value: 0x7f07008e
            public const int design_navigation_view = 2131165326;
            
            // aapt resource value: 0x7f070015
            public const int disableHome = 2131165205;
            
            // aapt resource value: 0x7f07006b
            public const int edit_query = 2131165291;
            
            // aapt resource value: 0x7f070024
            public const int end = 2131165220;
            
            // aapt resource value: 0x7f0700fb
            public const int end_padder = 2131165435;
            
            // aapt resource value: 0x7f07002d
            public const int enterAlways = 2131165229;
            
            // aapt resource value: 0x7f07002e
            public const int enterAlwaysCollapsed = 2131165230;
            
            // aapt resource value: 0x7f07002f
            public const int exitUntilCollapsed = 2131165231;
            
            // aapt resource value: 0x7f07004a
            public const int expand_activities_button = 2131165258;
            
            // aapt resource value: 0x7f07005f
            public const int expanded_menu = 2131165279;
            
            // aapt resource value: 0x7f07003e
            public const int fill = 2131165246;
            
            // aapt resource value: 0x7f07003f
            public const int fill_horizontal = 2131165247;
            
            // aapt resource value: 0x7f070036
            public const int fill_vertical = 2131165238;
            
            // aapt resource value: 0x7f070042
            public const int @fixed = 2131165250;
            
            // aapt resource value: 0x7f070005
            public const int home = 2131165189;
            
            // aapt resource value: 0x7f070016
            public const int homeAsUp = 2131165206;
            
            // aapt resource value: 0x7f07004e
            public const int icon = 2131165262;
            
            // aapt resource value: 0x7f0700f6
            public const int icon_group = 2131165430;
            
            // aapt resource value: 0x7f070028
            public const int ifRoom = 2131165224;
            
            // aapt resource value: 0x7f07004b
            public const int image = 2131165259;
            
            // aapt resource value: 0x7f0700f2
            public const int info = 2131165426;
            
            // aapt resource value: 0x7f07009a
            public const int input_email = 2131165338;
            
            // aapt resource value: 0x7f07009c
            public const int input_message = 2131165340;
            
            // aapt resource value: 0x7f070099
            public const int input_name = 2131165337;
            
            // aapt resource value: 0x7f0700a7
            public const int input_password = 2131165351;
            
            // aapt resource value: 0x7f07009b
            public const int input_subject = 2131165339;
            
            // aapt resource value: 0x7f070000
            public const int item_touch_helper_previous_elevation = 2131165184;
            
            // aapt resource value: 0x7f0700ae
            public const int label_author = 2131165358;
            
            // aapt resource value: 0x7f0700af
            public const int label_date = 2131165359;
            
            // aapt resource value: 0x7f0700a1
            public const int label_last_updated = 2131165345;
            
            // aapt resource value: 0x7f070096
            public const int label_message = 2131165334;
            
            // aapt resource value: 0x7f0700b0
            public const int label_text = 2131165360;
            
            // aapt resource value: 0x7f0700aa
            public const int label_title = 2131165354;
            
            // aapt resource value: 0x7f0700ab
            public const int label_version = 2131165355;
            
            // aapt resource value: 0x7f070088
            public const int largeLabel = 2131165320;
            
            // aapt resource value: 0x7f070037
            public const int left = 2131165239;
            
            // aapt resource value: 0x7f0700f7
            public const int line1 = 2131165431;
            
            // aapt resource value: 0x7f0700f9
            public const int line3 = 2131165433;
            
            // aapt resource value: 0x7f070012
            public const int listMode = 2131165202;
            
            // aapt resource value: 0x7f0700b1
            public const int list_attachments = 2131165361;
            
            // aapt resource value: 0x7f0700a5
            public const int list_feedback_messages = 2131165349;
            
            // aapt resource value: 0x7f07004d
            public const int list_item = 2131165261;
            
            // aapt resource value: 0x7f0701ab
            public const int masked = 2131165611;
            
            // aapt resource value: 0x7f0700eb
            public const int media_actions = 2131165419;
            
            // aapt resource value: 0x7f070025
            public const int middle = 2131165221;
            
            // aapt resource value: 0x7f070041
            public const int mini = 2131165249;
            
            // aapt resource value: 0x7f07001d
            public const int multiply = 2131165213;
            
            // aapt resource value: 0x7f07008d
            public const int navigation_header_container = 2131165325;
            
            // aapt resource value: 0x7f070029
            public const int never = 2131165225;
            
            // aapt resource value: 0x7f070017
            public const int none = 2131165207;
            
            // aapt resource value: 0x7f070013
            public const int normal = 2131165203;
            
            // aapt resource value: 0x7f0700f4
            public const int notification_background = 2131165428;
            
            // aapt resource value: 0x7f0700ee
            public const int notification_main_column = 2131165422;
            
            // aapt resource value: 0x7f0700ed
            public const int notification_main_column_container = 2131165421;
            
            // aapt resource value: 0x7f07003a
            public const int parallax = 2131165242;
            
            // aapt resource value: 0x7f070052
            public const int parentPanel = 2131165266;
            
            // aapt resource value: 0x7f07003b
            public const int pin = 2131165243;
            
            // aapt resource value: 0x7f070006
            public const int progress_circular = 2131165190;
            
            // aapt resource value: 0x7f070007
            public const int progress_horizontal = 2131165191;
            
            // aapt resource value: 0x7f070062
            public const int radio = 2131165282;
            
            // aapt resource value: 0x7f070038
            public const int right = 2131165240;
            
            // aapt resource value: 0x7f0700f3
            public const int right_icon = 2131165427;
            
            // aapt resource value: 0x7f0700ef
            public const int right_side = 2131165423;
            
            // aapt resource value: 0x7f07001e
            public const int screen = 2131165214;
            
            // aapt resource value: 0x7f070030
            public const int scroll = 2131165232;
            
            // aapt resource value: 0x7f070058
            public const int scrollIndicatorDown = 2131165272;
            
            // aapt resource value: 0x7f070054
            public const int scrollIndicatorUp = 2131165268;
            
            // aapt resource value: 0x7f070055
            public const int scrollView = 2131165269;
            
            // aapt resource value: 0x7f070043
            public const int scrollable = 2131165251;
            
            // aapt resource value: 0x7f07006d
            public const int search_badge = 2131165293;
            
            // aapt resource value: 0x7f07006c
            public const int search_bar = 2131165292;
            
            // aapt resource value: 0x7f07006e
            public const int search_button = 2131165294;
            
            // aapt resource value: 0x7f070073
            public const int search_close_btn = 2131165299;
            
            // aapt resource value: 0x7f07006f
            public const int search_edit_frame = 2131165295;
            
            // aapt resource value: 0x7f070075
            public const int search_go_btn = 2131165301;
            
            // aapt resource value: 0x7f070070
            public const int search_mag_icon = 2131165296;
            
            // aapt resource value: 0x7f070071
            public const int search_plate = 2131165297;
            
            // aapt resource value: 0x7f070072
            public const int search_src_text = 2131165298;
            
            // aapt resource value: 0x7f070076
            public const int search_voice_btn = 2131165302;
            
            // aapt resource value: 0x7f070077
            public const int select_dialog_listview = 2131165303;
            
            // aapt resource value: 0x7f070061
            public const int shortcut = 2131165281;
            
            // aapt resource value: 0x7f070018
            public const int showCustom = 2131165208;
            
            // aapt resource value: 0x7f070019
            public const int showHome = 2131165209;
            
            // aapt resource value: 0x7f07001a
            public const int showTitle = 2131165210;
            
            // aapt resource value: 0x7f07000f
            public const int showcase_button = 2131165199;
            
            // aapt resource value: 0x7f070010
            public const int showcase_sub_text = 2131165200;
            
            // aapt resource value: 0x7f070011
            public const int showcase_title_text = 2131165201;
            
            // aapt resource value: 0x7f070087
            public const int smallLabel = 2131165319;
            
            // aapt resource value: 0x7f07008c
            public const int snackbar_action = 2131165324;
            
            // aapt resource value: 0x7f07008b
            public const int snackbar_text = 2131165323;
            
            // aapt resource value: 0x7f070031
            public const int snap = 2131165233;
            
            // aapt resource value: 0x7f070051
            public const int spacer = 2131165265;
            
            // aapt resource value: 0x7f070008
            public const int split_action_bar = 2131165192;
            
            // aapt resource value: 0x7f07001f
            public const int src_atop = 2131165215;
            
            // aapt resource value: 0x7f070020
            public const int src_in = 2131165216;
            
            // aapt resource value: 0x7f070021
            public const int src_over = 2131165217;
            
            // aapt resource value: 0x7f070039
            public const int start = 2131165241;
            
            // aapt resource value: 0x7f0700ea
            public const int status_bar_latest_event_content = 2131165418;
            
            // aapt resource value: 0x7f070063
            public const int submenuarrow = 2131165283;
            
            // aapt resource value: 0x7f070074
            public const int submit_area = 2131165300;
            
            // aapt resource value: 0x7f070014
            public const int tabMode = 2131165204;
            
            // aapt resource value: 0x7f0700fa
            public const int text = 2131165434;
            
            // aapt resource value: 0x7f0700f8
            public const int text2 = 2131165432;
            
            // aapt resource value: 0x7f070057
            public const int textSpacerNoButtons = 2131165271;
            
            // aapt resource value: 0x7f070056
            public const int textSpacerNoTitle = 2131165270;
            
            // aapt resource value: 0x7f0700a6
            public const int text_headline = 2131165350;
            
            // aapt resource value: 0x7f070092
            public const int text_input_password_toggle = 2131165330;
            
            // aapt resource value: 0x7f07000c
            public const int textinput_counter = 2131165196;
            
            // aapt resource value: 0x7f07000d
            public const int textinput_error = 2131165197;
            
            // aapt resource value: 0x7f0700f0
            public const int time = 2131165424;
            
            // aapt resource value: 0x7f07004f
            public const int title = 2131165263;
            
            // aapt resource value: 0x7f07005e
            public const int titleDividerNoCustom = 2131165278;
            
            // aapt resource value: 0x7f07005c
            public const int title_template = 2131165276;
            
            // aapt resource value: 0x7f07002c
            public const int top = 2131165228;
            
            // aapt resource value: 0x7f07005b
            public const int topPanel = 2131165275;
            
            // aapt resource value: 0x7f070089
            public const int touch_outside = 2131165321;
            
            // aapt resource value: 0x7f07000a
            public const int transition_current_scene = 2131165194;
            
            // aapt resource value: 0x7f07000b
            public const int transition_scene_layoutid_cache = 2131165195;
            
            // aapt resource value: 0x7f070044
            public const int triangle = 2131165252;
            
            // aapt resource value: 0x7f070045
            public const int underline = 2131165253;
            
            // aapt resource value: 0x7f070009
            public const int up = 2131165193;
            
            // aapt resource value: 0x7f07001b
            public const int useLogo = 2131165211;
            
            // aapt resource value: 0x7f0700a9
            public const int view_header = 2131165353;
            
            // aapt resource value: 0x7f07000e
            public const int view_offset_helper = 2131165198;
            
            // aapt resource value: 0x7f0701aa
            public const int visible = 2131165610;
            
            // aapt resource value: 0x7f0700ad
            public const int web_update_details = 2131165357;
            
            // aapt resource value: 0x7f07002a
            public const int withText = 2131165226;
            
            // aapt resource value: 0x7f070022
            public const int wrap_content = 2131165218;
            
            // aapt resource value: 0x7f07009d
            public const int wrapper_attachments = 2131165341;
            
            // aapt resource value: 0x7f070098
            public const int wrapper_feedback = 2131165336;
            
            // aapt resource value: 0x7f070097
            public const int wrapper_feedback_scroll = 2131165335;
            
            // aapt resource value: 0x7f0700a0
            public const int wrapper_messages = 2131165344;
            
            // aapt resource value: 0x7f0700a2
            public const int wrapper_messages_buttons = 2131165346;
            
            static Id() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        public class Integer {
            
            // aapt resource value: 0x7f0c0010
            public const int MediumCardWeight = 2131492880;
            
            // aapt resource value: 0x7f0c000f
            public const int MediumSmallCardWeight = 2131492879;
            
            // aapt resource value: 0x7f0c000e
            public const int SmallSmallCardWeight = 2131492878;
            
            // aapt resource value: 0x7f0c0000
            public const int abc_config_activityDefaultDur = 2131492864;
            
            // aapt resource value: 0x7f0c0001
            public const int abc_config_activityShortDur = 2131492865;
            
            // aapt resource value: 0x7f0c0005
            public const int app_bar_elevation_anim_duration = 2131492869;
            
            // aapt resource value: 0x7f0c0006
            public const int bottom_sheet_slide_duration = 2131492870;
            
            // aapt resource value: 0x7f0c0002
            public const int cancel_button_image_alpha = 2131492866;
            
            // aapt resource value: 0x7f0c0009
            public const int default_circle_indicator_orientation = 2131492873;
            
            // aapt resource value: 0x7f0c000a
            public const int default_title_indicator_footer_indicator_style = 2131492874;
            
            // aapt resource value: 0x7f0c000b
            public const int default_title_indicator_line_position = 2131492875;
            
            // aapt resource value: 0x7f0c000c
            public const int default_underline_indicator_fade_delay = 2131492876;
            
            // aapt resource value: 0x7f0c000d
            public const int default_underline_indicator_fade_length = 2131492877;
            
            // aapt resource value: 0x7f0c0004
            public const int design_snackbar_text_max_lines = 2131492868;
            
            // aapt resource value: 0x7f0c0007
            public const int hide_password_duration = 2131492871;
            
            // aapt resource value: 0x7f0c0008
            public const int show_password_duration = 2131492872;
            
            // aapt resource value: 0x7f0c0003
            public const int status_bar_notification_info_maxnum = 2131492867;
            
            static Integer() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer() {
            }
        }
        
        public partial class Layout {
            
            // aapt resource value: 0x7f030000
            public const int abc_action_bar_title_item = 2130903040;
            
            // aapt resource value: 0x7f030001
            public const int abc_action_bar_up_container = 2130903041;
            
            // aapt resource value: 0x7f030002
            public const int abc_action_bar_view_list_nav_layout = 2130903042;
            
            // aapt resource value: 0x7f030003
            public const int abc_action_menu_item_layout = 2130903043;
            
            // aapt resource value: 0x7f030004
            public const int abc_action_menu_layout = 2130903044;
            
            // aapt resource value: 0x7f030005
            public const int abc_action_mode_bar = 2130903045;
            
            // aapt resource value: 0x7f030006
            public const int abc_action_mode_close_item_material = 2130903046;
            
            // aapt resource value: 0x7f030007
            public const int abc_activity_chooser_view = 2130903047;
            
            // aapt resource value: 0x7f030008
            public const int abc_activity_chooser_view_list_item = 2130903048;
            
            // aapt resource value: 0x7f030009
            public const int abc_alert_dialog_button_bar_material = 2130903049;
            
            // aapt resource value: 0x7f03000a
            public const int abc_alert_dialog_material = 2130903050;
            
            // aapt resource value: 0x7f03000b
            public const int abc_alert_dialog_title_material = 2130903051;
            
            // aapt resource value: 0x7f03000c
            public const int abc_dialog_title_material = 2130903052;
            
            // aapt resource value: 0x7f03000d
            public const int abc_expanded_menu_layout = 2130903053;
            
            // aapt resource value: 0x7f03000e
            public const int abc_list_menu_item_checkbox = 2130903054;
            
            // aapt resource value: 0x7f03000f
            public const int abc_list_menu_item_icon = 2130903055;
            
            // aapt resource value: 0x7f030010
            public const int abc_list_menu_item_layout = 2130903056;
            
            // aapt resource value: 0x7f030011
            public const int abc_list_menu_item_radio = 2130903057;
            
            // aapt resource value: 0x7f030012
            public const int abc_popup_menu_header_item_layout = 2130903058;
            
            // aapt resource value: 0x7f030013
            public const int abc_popup_menu_item_layout = 2130903059;
            
            // aapt resource value: 0x7f030014
            public const int abc_screen_content_include = 2130903060;
            
            // aapt resource value: 0x7f030015
            public const int abc_screen_simple = 2130903061;
            
            // aapt resource value: 0x7f030016
            public const int abc_screen_simple_overlay_action_mode = 2130903062;
            
            // aapt resource value: 0x7f030017
            public const int abc_screen_toolbar = 2130903063;
            
            // aapt resource value: 0x7f030018
            public const int abc_search_dropdown_item_icons_2line = 2130903064;
            
            // aapt resource value: 0x7f030019
            public const int abc_search_view = 2130903065;
            
            // aapt resource value: 0x7f03001a
            public const int abc_select_dialog_material = 2130903066;
            
            // aapt resource value: 0x7f03001b
            public const int BaseDrawerMasterDetailScreen = 2130903067;
            
            // aapt resource value: 0x7f03001c
            public const int BaseDrawerScreen = 2130903068;
            
            // aapt resource value: 0x7f03001d
            public const int BaseScreen = 2130903069;
            
            // aapt resource value: 0x7f03001e
            public const int CashBackScreen = 2130903070;
            
            // aapt resource value: 0x7f03001f
            public const int CustomerScreen = 2130903071;
            
            // aapt resource value: 0x7f030020
            public const int CustomerSearchItem = 2130903072;
            
            // aapt resource value: 0x7f030021
            public const int CustomerSearchScreen = 2130903073;
            
            // aapt resource value: 0x7f030022
            public const int design_bottom_navigation_item = 2130903074;
            
            // aapt resource value: 0x7f030023
            public const int design_bottom_sheet_dialog = 2130903075;
            
            // aapt resource value: 0x7f030024
            public const int design_layout_snackbar = 2130903076;
            
            // aapt resource value: 0x7f030025
            public const int design_layout_snackbar_include = 2130903077;
            
            // aapt resource value: 0x7f030026
            public const int design_layout_tab_icon = 2130903078;
            
            // aapt resource value: 0x7f030027
            public const int design_layout_tab_text = 2130903079;
            
            // aapt resource value: 0x7f030028
            public const int design_menu_item_action_area = 2130903080;
            
            // aapt resource value: 0x7f030029
            public const int design_navigation_item = 2130903081;
            
            // aapt resource value: 0x7f03002a
            public const int design_navigation_item_header = 2130903082;
            
            // aapt resource value: 0x7f03002b
            public const int design_navigation_item_separator = 2130903083;
            
            // aapt resource value: 0x7f03002c
            public const int design_navigation_item_subheader = 2130903084;
            
            // aapt resource value: 0x7f03002d
            public const int design_navigation_menu = 2130903085;
            
            // aapt resource value: 0x7f03002e
            public const int design_navigation_menu_item = 2130903086;
            
            // aapt resource value: 0x7f03002f
            public const int design_text_input_password_icon = 2130903087;
            
            // aapt resource value: 0x7f030030
            public const int EditTextDialog = 2130903088;
            
            // aapt resource value: 0x7f030031
            public const int ErrorLogItem = 2130903089;
            
            // aapt resource value: 0x7f030032
            public const int ErrorLogScreen = 2130903090;
            
            // aapt resource value: 0x7f030033
            public const int handy = 2130903091;
            
            // aapt resource value: 0x7f030034
            public const int hockeyapp_activity_expiry_info = 2130903092;
            
            // aapt resource value: 0x7f030035
            public const int hockeyapp_activity_feedback = 2130903093;
            
            // aapt resource value: 0x7f030036
            public const int hockeyapp_activity_login = 2130903094;
            
            // aapt resource value: 0x7f030037
            public const int hockeyapp_activity_update = 2130903095;
            
            // aapt resource value: 0x7f030038
            public const int hockeyapp_fragment_update = 2130903096;
            
            // aapt resource value: 0x7f030039
            public const int hockeyapp_view_feedback_message = 2130903097;
            
            // aapt resource value: 0x7f03003a
            public const int ListHeaderItem = 2130903098;
            
            // aapt resource value: 0x7f03003b
            public const int LoginScreen = 2130903099;
            
            // aapt resource value: 0x7f03003c
            public const int LogListItem = 2130903100;
            
            // aapt resource value: 0x7f03003d
            public const int LogListScreen = 2130903101;
            
            // aapt resource value: 0x7f03003e
            public const int LogScreen = 2130903102;
            
            // aapt resource value: 0x7f03003f
            public const int LoyaltyContactCreateScreen = 2130903103;
            
            // aapt resource value: 0x7f030040
            public const int LoyaltyContactDetailScreen = 2130903104;
            
            // aapt resource value: 0x7f030041
            public const int LoyaltyContactOfferAndCouponItem = 2130903105;
            
            // aapt resource value: 0x7f030042
            public const int LoyaltyContactOfferAndCouponScreen = 2130903106;
            
            // aapt resource value: 0x7f030043
            public const int LoyaltyContactScreen = 2130903107;
            
            // aapt resource value: 0x7f030044
            public const int LoyaltyContactSearchItem = 2130903108;
            
            // aapt resource value: 0x7f030045
            public const int LoyaltyContactSearchScreen = 2130903109;
            
            // aapt resource value: 0x7f030046
            public const int LoyaltyContactTransactionDetailItem = 2130903110;
            
            // aapt resource value: 0x7f030047
            public const int LoyaltyContactTransactionDetailScreen = 2130903111;
            
            // aapt resource value: 0x7f030048
            public const int LoyaltyContactTransactionDetailTotalItem = 2130903112;
            
            // aapt resource value: 0x7f030049
            public const int LoyaltyContactTransactionItem = 2130903113;
            
            // aapt resource value: 0x7f03004a
            public const int LoyaltyContactTransactionScreen = 2130903114;
            
            // aapt resource value: 0x7f03004b
            public const int LoyaltyOrCustomerScreen = 2130903115;
            
            // aapt resource value: 0x7f03004c
            public const int notification_action = 2130903116;
            
            // aapt resource value: 0x7f03004d
            public const int notification_action_tombstone = 2130903117;
            
            // aapt resource value: 0x7f03004e
            public const int notification_media_action = 2130903118;
            
            // aapt resource value: 0x7f03004f
            public const int notification_media_cancel_action = 2130903119;
            
            // aapt resource value: 0x7f030050
            public const int notification_template_big_media = 2130903120;
            
            // aapt resource value: 0x7f030051
            public const int notification_template_big_media_custom = 2130903121;
            
            // aapt resource value: 0x7f030052
            public const int notification_template_big_media_narrow = 2130903122;
            
            // aapt resource value: 0x7f030053
            public const int notification_template_big_media_narrow_custom = 2130903123;
            
            // aapt resource value: 0x7f030054
            public const int notification_template_custom_big = 2130903124;
            
            // aapt resource value: 0x7f030055
            public const int notification_template_icon_group = 2130903125;
            
            // aapt resource value: 0x7f030056
            public const int notification_template_lines_media = 2130903126;
            
            // aapt resource value: 0x7f030057
            public const int notification_template_media = 2130903127;
            
            // aapt resource value: 0x7f030058
            public const int notification_template_media_custom = 2130903128;
            
            // aapt resource value: 0x7f030059
            public const int notification_template_part_chronometer = 2130903129;
            
            // aapt resource value: 0x7f03005a
            public const int notification_template_part_time = 2130903130;
            
            // aapt resource value: 0x7f03005b
            public const int NumpadScreen = 2130903131;
            
            // aapt resource value: 0x7f03005c
            public const int PaymentScreen = 2130903132;
            
            // aapt resource value: 0x7f03005d
            public const int PluMenuItemScreen = 2130903133;
            
            // aapt resource value: 0x7f03005e
            public const int PluMenuScreen = 2130903134;
            
            // aapt resource value: 0x7f03005f
            public const int PosTotal = 2130903135;
            
            // aapt resource value: 0x7f030060
            public const int RetailHomeFunctionsScreen = 2130903136;
            
            // aapt resource value: 0x7f030061
            public const int RetailHomeScreen = 2130903137;
            
            // aapt resource value: 0x7f030062
            public const int RetailItemCrossSellScreen = 2130903138;
            
            // aapt resource value: 0x7f030063
            public const int RetailItemDetailScreen = 2130903139;
            
            // aapt resource value: 0x7f030064
            public const int RetailItemLookupDetailScreen = 2130903140;
            
            // aapt resource value: 0x7f030065
            public const int RetailItemSearchItem = 2130903141;
            
            // aapt resource value: 0x7f030066
            public const int RetailItemSearchScreen = 2130903142;
            
            // aapt resource value: 0x7f030067
            public const int RetailItemStockItem = 2130903143;
            
            // aapt resource value: 0x7f030068
            public const int RetailItemStockScreen = 2130903144;
            
            // aapt resource value: 0x7f030069
            public const int RetailPosDrawerItem = 2130903145;
            
            // aapt resource value: 0x7f03006a
            public const int RetailPosLoyaltyContactItem = 2130903146;
            
            // aapt resource value: 0x7f03006b
            public const int RetailPosReturnItem = 2130903147;
            
            // aapt resource value: 0x7f03006c
            public const int RetailPosReturnScreen = 2130903148;
            
            // aapt resource value: 0x7f03006d
            public const int RetailPosScreen = 2130903149;
            
            // aapt resource value: 0x7f03006e
            public const int RetailPosScreenItem = 2130903150;
            
            // aapt resource value: 0x7f03006f
            public const int RetailScanLookupScreen = 2130903151;
            
            // aapt resource value: 0x7f030070
            public const int select_dialog_item_material = 2130903152;
            
            // aapt resource value: 0x7f030071
            public const int select_dialog_multichoice_material = 2130903153;
            
            // aapt resource value: 0x7f030072
            public const int select_dialog_singlechoice_material = 2130903154;
            
            // aapt resource value: 0x7f030073
            public const int SelectItemUnitOfMeasureItem = 2130903155;
            
            // aapt resource value: 0x7f030074
            public const int SelectItemUnitOfMeasureScreen = 2130903156;
            
            // aapt resource value: 0x7f030075
            public const int SelectVariantItem = 2130903157;
            
            // aapt resource value: 0x7f030076
            public const int SelectVariantScreen = 2130903158;
            
            // aapt resource value: 0x7f030077
            public const int SettingsExternalAccessoryScreen = 2130903159;
            
            // aapt resource value: 0x7f030078
            public const int SettingsGeneralScreen = 2130903160;
            
            // aapt resource value: 0x7f030079
            public const int SettingsScreen = 2130903161;
            
            // aapt resource value: 0x7f03007a
            public const int showcase_button = 2130903162;
            
            // aapt resource value: 0x7f03007b
            public const int SignaturePadScreen = 2130903163;
            
            // aapt resource value: 0x7f03007c
            public const int support_simple_spinner_dropdown_item = 2130903164;
            
            // aapt resource value: 0x7f03007d
            public const int SuspendedTransactionItem = 2130903165;
            
            // aapt resource value: 0x7f03007e
            public const int SuspendedTransactionsScreen = 2130903166;
            
            // aapt resource value: 0x7f03007f
            public const int Tablet_BaseScreen = 2130903167;
            
            // aapt resource value: 0x7f030080
            public const int TabletBaseDrawerMasterDetailScreen = 2130903168;
            
            // aapt resource value: 0x7f030081
            public const int TenderLineItem = 2130903169;
            
            // aapt resource value: 0x7f030082
            public const int TenderLineScreen = 2130903170;
            
            // aapt resource value: 0x7f030083
            public const int zxingscanneractivitylayout = 2130903171;
            
            // aapt resource value: 0x7f030084
            public const int zxingscannerfragmentlayout = 2130903172;
            
            static Layout() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
        
        public partial class Menu {
            
            // aapt resource value: 0x7f0d0000
            public const int CreateLoyaltyContactMenu = 2131558400;
            
            // aapt resource value: 0x7f0d0001
            public const int CurrencyMenu = 2131558401;
            
            // aapt resource value: 0x7f0d0002
            public const int LineDiscountMenu = 2131558402;
            
            // aapt resource value: 0x7f0d0003
            public const int LoginMenu = 2131558403;
            
            // aapt resource value: 0x7f0d0004
            public const int OpenInventoryMenu = 2131558404;
            
            // aapt resource value: 0x7f0d0005
            public const int RetailHomeMenu = 2131558405;
            
            // aapt resource value: 0x7f0d0006
            public const int RetailItemSearchMenu = 2131558406;
            
            // aapt resource value: 0x7f0d0007
            public const int RetailPosMenu = 2131558407;
            
            // aapt resource value: 0x7f0d0008
            public const int ScanBarcodeMenu = 2131558408;
            
            // aapt resource value: 0x7f0d0009
            public const int SendLogMenu = 2131558409;
            
            // aapt resource value: 0x7f0d000a
            public const int TenderLineActionMenu = 2131558410;
            
            // aapt resource value: 0x7f0d000b
            public const int TenderLineMenu = 2131558411;
            
            static Menu() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Menu() {
            }
        }
    }
}
#pragma warning restore 1591
