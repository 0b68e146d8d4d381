#pragma warning disable 1591

namespace Presentation {
	
	
	public partial class Resource {
		
		public partial class String {
			
			// aapt resource value: 0x7f0b0087
			public const int Add = 2131361927;
			
			// aapt resource value: 0x7f0b0079
			public const int ApplicationName = 2131361913;
			
			// aapt resource value: 0x7f0b007b
			public const int ApplicationTitle = 2131361915;
			
			// aapt resource value: 0x7f0b0189
			public const int BaseModelContactSearchError = 2131362185;
			
			// aapt resource value: 0x7f0b0197
			public const int BaseModelCustomerSearchError = 2131362199;
			
			// aapt resource value: 0x7f0b018a
			public const int BaseModelEmailReceiptError = 2131362186;
			
			// aapt resource value: 0x7f0b018b
			public const int BaseModelGenericError = 2131362187;
			
			// aapt resource value: 0x7f0b019b
			public const int BaseModelGetExceptionsError = 2131362203;
			
			// aapt resource value: 0x7f0b019c
			public const int BaseModelGetItemByBarcodeError = 2131362204;
			
			// aapt resource value: 0x7f0b018c
			public const int BaseModelGetItemImageError = 2131362188;
			
			// aapt resource value: 0x7f0b018d
			public const int BaseModelGetItemPriceError = 2131362189;
			
			// aapt resource value: 0x7f0b019d
			public const int BaseModelGetItemsByItemSearchError = 2131362205;
			
			// aapt resource value: 0x7f0b019e
			public const int BaseModelGetItemsError = 2131362206;
			
			// aapt resource value: 0x7f0b018e
			public const int BaseModelGetItemsInStockError = 2131362190;
			
			// aapt resource value: 0x7f0b018f
			public const int BaseModelGetLoyaltyContactError = 2131362191;
			
			// aapt resource value: 0x7f0b019f
			public const int BaseModelGetPLUMenuItemsError = 2131362207;
			
			// aapt resource value: 0x7f0b0192
			public const int BaseModelGetSavedTransactionError = 2131362194;
			
			// aapt resource value: 0x7f0b01a0
			public const int BaseModelGetTaxSetupError = 2131362208;
			
			// aapt resource value: 0x7f0b019a
			public const int BaseModelGetTenderError = 2131362202;
			
			// aapt resource value: 0x7f0b0199
			public const int BaseModelGetTerminalOrStoreError = 2131362201;
			
			// aapt resource value: 0x7f0b0198
			public const int BaseModelLoginUserError = 2131362200;
			
			// aapt resource value: 0x7f0b0187
			public const int BaseModelNetworkCommunicationError = 2131362183;
			
			// aapt resource value: 0x7f0b0186
			public const int BaseModelOvertenderingExceedsAllowedLimitError = 2131362182;
			
			// aapt resource value: 0x7f0b0185
			public const int BaseModelOvertenderingNotAllowedError = 2131362181;
			
			// aapt resource value: 0x7f0b0190
			public const int BaseModelPostTransactionError = 2131362192;
			
			// aapt resource value: 0x7f0b0191
			public const int BaseModelPrintReceiptError = 2131362193;
			
			// aapt resource value: 0x7f0b0193
			public const int BaseModelRegistrationError = 2131362195;
			
			// aapt resource value: 0x7f0b0194
			public const int BaseModelSuspendTransactionError = 2131362196;
			
			// aapt resource value: 0x7f0b0188
			public const int BaseModelSuspendedTransactionNotFoundError = 2131362184;
			
			// aapt resource value: 0x7f0b0195
			public const int BaseModelTransactionCalcError = 2131362197;
			
			// aapt resource value: 0x7f0b0196
			public const int BaseModelTransactionSearchError = 2131362198;
			
			// aapt resource value: 0x7f0b0184
			public const int BaseModelUndertenderingNotAllowedError = 2131362180;
			
			// aapt resource value: 0x7f0b0081
			public const int Cancel = 2131361921;
			
			// aapt resource value: 0x7f0b0176
			public const int CashBackCashBack = 2131362166;
			
			// aapt resource value: 0x7f0b0128
			public const int CustomerClearFromTransaction = 2131362088;
			
			// aapt resource value: 0x7f0b01bf
			public const int CustomerModelLoadingCustomers = 2131362239;
			
			// aapt resource value: 0x7f0b01c0
			public const int CustomerModelSearchingCustomers = 2131362240;
			
			// aapt resource value: 0x7f0b0126
			public const int CustomerSearchCustomerId = 2131362086;
			
			// aapt resource value: 0x7f0b0124
			public const int CustomerSearchEmail = 2131362084;
			
			// aapt resource value: 0x7f0b0125
			public const int CustomerSearchName = 2131362085;
			
			// aapt resource value: 0x7f0b0123
			public const int CustomerSearchPhone = 2131362083;
			
			// aapt resource value: 0x7f0b0122
			public const int CustomerSearchTitle = 2131362082;
			
			// aapt resource value: 0x7f0b0127
			public const int CustomerTitle = 2131362087;
			
			// aapt resource value: 0x7f0b0082
			public const int Done = 2131361922;
			
			// aapt resource value: 0x7f0b0086
			public const int Error = 2131361926;
			
			// aapt resource value: 0x7f0b00bc
			public const int ErrorLogSaved = 2131361980;
			
			// aapt resource value: 0x7f0b0078
			public const int Hello = 2131361912;
			
			// aapt resource value: 0x7f0b007a
			public const int HockeyAppId = 2131361914;
			
			// aapt resource value: 0x7f0b007e
			public const int Item = 2131361918;
			
			// aapt resource value: 0x7f0b00c0
			public const int LogApp = 2131361984;
			
			// aapt resource value: 0x7f0b00be
			public const int LogCouldNotLoad = 2131361982;
			
			// aapt resource value: 0x7f0b00bf
			public const int LogCouldNotSend = 2131361983;
			
			// aapt resource value: 0x7f0b00bd
			public const int LogExternalAccessory = 2131361981;
			
			// aapt resource value: 0x7f0b00b7
			public const int LoginBarcode = 2131361975;
			
			// aapt resource value: 0x7f0b00a5
			public const int LoginCheckingDB = 2131361957;
			
			// aapt resource value: 0x7f0b00a9
			public const int LoginCurrency = 2131361961;
			
			// aapt resource value: 0x7f0b00aa
			public const int LoginCustomer = 2131361962;
			
			// aapt resource value: 0x7f0b00ab
			public const int LoginDiscount = 2131361963;
			
			// aapt resource value: 0x7f0b00b5
			public const int LoginExtendedVariantValue = 2131361973;
			
			// aapt resource value: 0x7f0b00b8
			public const int LoginItem = 2131361976;
			
			// aapt resource value: 0x7f0b00ac
			public const int LoginItemCategory = 2131361964;
			
			// aapt resource value: 0x7f0b00b6
			public const int LoginItemVariantRegistration = 2131361974;
			
			// aapt resource value: 0x7f0b00a4
			public const int LoginLicenceInvalid = 2131361956;
			
			// aapt resource value: 0x7f0b00a3
			public const int LoginLicenceOnAnotherDevice = 2131361955;
			
			// aapt resource value: 0x7f0b00a1
			public const int LoginLicenceValidFor = 2131361953;
			
			// aapt resource value: 0x7f0b009f
			public const int LoginLogin = 2131361951;
			
			// aapt resource value: 0x7f0b009e
			public const int LoginPassword = 2131361950;
			
			// aapt resource value: 0x7f0b00b4
			public const int LoginPlu = 2131361972;
			
			// aapt resource value: 0x7f0b00b9
			public const int LoginPrice = 2131361977;
			
			// aapt resource value: 0x7f0b00ad
			public const int LoginProductGroup = 2131361965;
			
			// aapt resource value: 0x7f0b00a7
			public const int LoginReplicationError = 2131361959;
			
			// aapt resource value: 0x7f0b00ae
			public const int LoginStaff = 2131361966;
			
			// aapt resource value: 0x7f0b00af
			public const int LoginStore = 2131361967;
			
			// aapt resource value: 0x7f0b00b0
			public const int LoginStoreTenderType = 2131361968;
			
			// aapt resource value: 0x7f0b00a6
			public const int LoginStoreTerminalMismatch = 2131361958;
			
			// aapt resource value: 0x7f0b00a8
			public const int LoginSynchronizing = 2131361960;
			
			// aapt resource value: 0x7f0b00ba
			public const int LoginSystemSettings = 2131361978;
			
			// aapt resource value: 0x7f0b00b1
			public const int LoginTaxSetup = 2131361969;
			
			// aapt resource value: 0x7f0b00b2
			public const int LoginTenderType = 2131361970;
			
			// aapt resource value: 0x7f0b00bb
			public const int LoginTerminal = 2131361979;
			
			// aapt resource value: 0x7f0b00a2
			public const int LoginTrialLicenceExpired = 2131361954;
			
			// aapt resource value: 0x7f0b00b3
			public const int LoginUnitOfMeasure = 2131361971;
			
			// aapt resource value: 0x7f0b009d
			public const int LoginUsername = 2131361949;
			
			// aapt resource value: 0x7f0b00a0
			public const int LoginVerifyingLicense = 2131361952;
			
			// aapt resource value: 0x7f0b0133
			public const int LoyaltyContactAddToTransaction = 2131362099;
			
			// aapt resource value: 0x7f0b012f
			public const int LoyaltyContactClubOffers = 2131362095;
			
			// aapt resource value: 0x7f0b012a
			public const int LoyaltyContactContact = 2131362090;
			
			// aapt resource value: 0x7f0b012d
			public const int LoyaltyContactCoupons = 2131362093;
			
			// aapt resource value: 0x7f0b013a
			public const int LoyaltyContactCreateConfirmPassword = 2131362106;
			
			// aapt resource value: 0x7f0b013d
			public const int LoyaltyContactCreateCreatingContact = 2131362109;
			
			// aapt resource value: 0x7f0b0138
			public const int LoyaltyContactCreateEmail = 2131362104;
			
			// aapt resource value: 0x7f0b013f
			public const int LoyaltyContactCreateEmailEmpty = 2131362111;
			
			// aapt resource value: 0x7f0b013c
			public const int LoyaltyContactCreateFirstName = 2131362108;
			
			// aapt resource value: 0x7f0b0142
			public const int LoyaltyContactCreateFirstNameEmpty = 2131362114;
			
			// aapt resource value: 0x7f0b0139
			public const int LoyaltyContactCreatePassword = 2131362105;
			
			// aapt resource value: 0x7f0b0140
			public const int LoyaltyContactCreatePasswordEmpty = 2131362112;
			
			// aapt resource value: 0x7f0b0141
			public const int LoyaltyContactCreatePasswordMustMatch = 2131362113;
			
			// aapt resource value: 0x7f0b013b
			public const int LoyaltyContactCreatePasswordPolicy = 2131362107;
			
			// aapt resource value: 0x7f0b0136
			public const int LoyaltyContactCreateTitle = 2131362102;
			
			// aapt resource value: 0x7f0b0137
			public const int LoyaltyContactCreateUsername = 2131362103;
			
			// aapt resource value: 0x7f0b013e
			public const int LoyaltyContactCreateUsernameEmpty = 2131362110;
			
			// aapt resource value: 0x7f0b0131
			public const int LoyaltyContactGeneralOffers = 2131362097;
			
			// aapt resource value: 0x7f0b0132
			public const int LoyaltyContactGeneralPoints = 2131362098;
			
			// aapt resource value: 0x7f0b0135
			public const int LoyaltyContactLoadingTransaction = 2131362101;
			
			// aapt resource value: 0x7f0b0130
			public const int LoyaltyContactMemberOffers = 2131362096;
			
			// aapt resource value: 0x7f0b01bc
			public const int LoyaltyContactModelLoadingLoyaltyContact = 2131362236;
			
			// aapt resource value: 0x7f0b01be
			public const int LoyaltyContactModelLoyaltyContactInQRCodeNotFound = 2131362238;
			
			// aapt resource value: 0x7f0b01bd
			public const int LoyaltyContactModelSearchingLoyaltyContacts = 2131362237;
			
			// aapt resource value: 0x7f0b012b
			public const int LoyaltyContactOffersAndCoupons = 2131362091;
			
			// aapt resource value: 0x7f0b012e
			public const int LoyaltyContactPointOffers = 2131362094;
			
			// aapt resource value: 0x7f0b0134
			public const int LoyaltyContactRemoveFromTransaction = 2131362100;
			
			// aapt resource value: 0x7f0b0147
			public const int LoyaltyContactSearchCardId = 2131362119;
			
			// aapt resource value: 0x7f0b0145
			public const int LoyaltyContactSearchEmail = 2131362117;
			
			// aapt resource value: 0x7f0b0146
			public const int LoyaltyContactSearchName = 2131362118;
			
			// aapt resource value: 0x7f0b0144
			public const int LoyaltyContactSearchPhone = 2131362116;
			
			// aapt resource value: 0x7f0b0143
			public const int LoyaltyContactSearchTitle = 2131362115;
			
			// aapt resource value: 0x7f0b0129
			public const int LoyaltyContactTitle = 2131362089;
			
			// aapt resource value: 0x7f0b012c
			public const int LoyaltyContactTransactions = 2131362092;
			
			// aapt resource value: 0x7f0b0121
			public const int LoyaltyOrCustomerFindCustomer = 2131362081;
			
			// aapt resource value: 0x7f0b0120
			public const int LoyaltyOrCustomerFindLoyaltyContact = 2131362080;
			
			// aapt resource value: 0x7f0b014b
			public const int LoyaltyTransactionDetailItemDiscount = 2131362123;
			
			// aapt resource value: 0x7f0b0149
			public const int LoyaltyTransactionDetailItemQty = 2131362121;
			
			// aapt resource value: 0x7f0b0148
			public const int LoyaltyTransactionDetailItemTitle = 2131362120;
			
			// aapt resource value: 0x7f0b014a
			public const int LoyaltyTransactionDetailItemTotal = 2131362122;
			
			// aapt resource value: 0x7f0b014f
			public const int LoyaltyTransactionDetailTotalItemDiscount = 2131362127;
			
			// aapt resource value: 0x7f0b014e
			public const int LoyaltyTransactionDetailTotalItemTotal = 2131362126;
			
			// aapt resource value: 0x7f0b014c
			public const int LoyaltyTransactionDetailTotalItemTotalWithoughVat = 2131362124;
			
			// aapt resource value: 0x7f0b0150
			public const int LoyaltyTransactionDetailTotalItemUnknownTenderType = 2131362128;
			
			// aapt resource value: 0x7f0b014d
			public const int LoyaltyTransactionDetailTotalItemVat = 2131362125;
			
			// aapt resource value: 0x7f0b0181
			public const int MenuCreateLoyaltyContact = 2131362177;
			
			// aapt resource value: 0x7f0b017f
			public const int MenuCustomer = 2131362175;
			
			// aapt resource value: 0x7f0b017d
			public const int MenuErrorLog = 2131362173;
			
			// aapt resource value: 0x7f0b0180
			public const int MenuPluMenu = 2131362176;
			
			// aapt resource value: 0x7f0b017c
			public const int MenuScan = 2131362172;
			
			// aapt resource value: 0x7f0b017e
			public const int MenuSearch = 2131362174;
			
			// aapt resource value: 0x7f0b0183
			public const int MenuSendDatabase = 2131362179;
			
			// aapt resource value: 0x7f0b0182
			public const int MenuSendLog = 2131362178;
			
			// aapt resource value: 0x7f0b0085
			public const int No = 2131361925;
			
			// aapt resource value: 0x7f0b0080
			public const int Ok = 2131361920;
			
			// aapt resource value: 0x7f0b008c
			public const int OpenInventory = 2131361932;
			
			// aapt resource value: 0x7f0b007f
			public const int Payment = 2131361919;
			
			// aapt resource value: 0x7f0b0164
			public const int PaymentApproved = 2131362148;
			
			// aapt resource value: 0x7f0b0167
			public const int PaymentAuthenticatingPayment = 2131362151;
			
			// aapt resource value: 0x7f0b0155
			public const int PaymentBalance = 2131362133;
			
			// aapt resource value: 0x7f0b0165
			public const int PaymentCancelled = 2131362149;
			
			// aapt resource value: 0x7f0b0170
			public const int PaymentCouldNotConnectToPed = 2131362160;
			
			// aapt resource value: 0x7f0b0166
			public const int PaymentDeclined = 2131362150;
			
			// aapt resource value: 0x7f0b0152
			public const int PaymentDiscount = 2131362130;
			
			// aapt resource value: 0x7f0b0160
			public const int PaymentDontSent = 2131362144;
			
			// aapt resource value: 0x7f0b0162
			public const int PaymentEmailReceiptPromptMessage = 2131362146;
			
			// aapt resource value: 0x7f0b0161
			public const int PaymentEmailReceiptPromptTitle = 2131362145;
			
			// aapt resource value: 0x7f0b0163
			public const int PaymentEmailReceiptTryAgain = 2131362147;
			
			// aapt resource value: 0x7f0b0156
			public const int PaymentEnterAmount = 2131362134;
			
			// aapt resource value: 0x7f0b016f
			public const int PaymentGetTransactionFailed = 2131362159;
			
			// aapt resource value: 0x7f0b0169
			public const int PaymentGettingTransaction = 2131362153;
			
			// aapt resource value: 0x7f0b0171
			public const int PaymentLostConnectionToPedMidPayment = 2131362161;
			
			// aapt resource value: 0x7f0b0172
			public const int PaymentLostConnectionToPedMidVoid = 2131362162;
			
			// aapt resource value: 0x7f0b015b
			public const int PaymentLowestAcceptedDenominator = 2131362139;
			
			// aapt resource value: 0x7f0b015c
			public const int PaymentLowestAcceptedOvertenderingDenominator = 2131362140;
			
			// aapt resource value: 0x7f0b0159
			public const int PaymentPayCard = 2131362137;
			
			// aapt resource value: 0x7f0b0157
			public const int PaymentPayCash = 2131362135;
			
			// aapt resource value: 0x7f0b0158
			public const int PaymentPayPoints = 2131362136;
			
			// aapt resource value: 0x7f0b0154
			public const int PaymentPayment = 2131362132;
			
			// aapt resource value: 0x7f0b016a
			public const int PaymentPaymentFailed = 2131362154;
			
			// aapt resource value: 0x7f0b016c
			public const int PaymentPrintCustomerReceipt = 2131362156;
			
			// aapt resource value: 0x7f0b015e
			public const int PaymentPrintReceiptPromptMessage = 2131362142;
			
			// aapt resource value: 0x7f0b015d
			public const int PaymentPrintReceiptPromptTitle = 2131362141;
			
			// aapt resource value: 0x7f0b015f
			public const int PaymentPrintReceiptTryAgain = 2131362143;
			
			// aapt resource value: 0x7f0b016d
			public const int PaymentPrintingPaymentReceipts = 2131362157;
			
			// aapt resource value: 0x7f0b016e
			public const int PaymentPrintingReceiptRetry = 2131362158;
			
			// aapt resource value: 0x7f0b0173
			public const int PaymentProblemWithLastPedTransaction = 2131362163;
			
			// aapt resource value: 0x7f0b015a
			public const int PaymentSendToRefister = 2131362138;
			
			// aapt resource value: 0x7f0b0151
			public const int PaymentSubtotal = 2131362129;
			
			// aapt resource value: 0x7f0b0153
			public const int PaymentTax = 2131362131;
			
			// aapt resource value: 0x7f0b016b
			public const int PaymentVoidPaymentFailed = 2131362155;
			
			// aapt resource value: 0x7f0b0168
			public const int PaymentVoidingPayment = 2131362152;
			
			// aapt resource value: 0x7f0b00fc
			public const int PluMenuTitle = 2131362044;
			
			// aapt resource value: 0x7f0b0111
			public const int PosTotalAllVoided = 2131362065;
			
			// aapt resource value: 0x7f0b0110
			public const int PosTotalApprox = 2131362064;
			
			// aapt resource value: 0x7f0b010e
			public const int PosTotalDiscount = 2131362062;
			
			// aapt resource value: 0x7f0b010d
			public const int PosTotalItems = 2131362061;
			
			// aapt resource value: 0x7f0b010f
			public const int PosTotalTax = 2131362063;
			
			// aapt resource value: 0x7f0b0088
			public const int Print = 2131361928;
			
			// aapt resource value: 0x7f0b0083
			public const int QtyN = 2131361923;
			
			// aapt resource value: 0x7f0b008a
			public const int Remove = 2131361930;
			
			// aapt resource value: 0x7f0b00f1
			public const int RetailHomeFunctions = 2131362033;
			
			// aapt resource value: 0x7f0b00f6
			public const int RetailHomeFunctionsFloatEntry = 2131362038;
			
			// aapt resource value: 0x7f0b00f3
			public const int RetailHomeFunctionsReturnItems = 2131362035;
			
			// aapt resource value: 0x7f0b00f7
			public const int RetailHomeFunctionsTenderDeclaration = 2131362039;
			
			// aapt resource value: 0x7f0b00f4
			public const int RetailHomeFunctionsXReport = 2131362036;
			
			// aapt resource value: 0x7f0b00f5
			public const int RetailHomeFunctionsZReport = 2131362037;
			
			// aapt resource value: 0x7f0b008f
			public const int RetailHomeLogoff = 2131361935;
			
			// aapt resource value: 0x7f0b00f0
			public const int RetailHomeRecallTransaction = 2131362032;
			
			// aapt resource value: 0x7f0b00f2
			public const int RetailHomeRecoveringTransaction = 2131362034;
			
			// aapt resource value: 0x7f0b00ee
			public const int RetailHomeSale = 2131362030;
			
			// aapt resource value: 0x7f0b00ef
			public const int RetailHomeScanLookup = 2131362031;
			
			// aapt resource value: 0x7f0b0114
			public const int RetailItemDetailDiscount = 2131362068;
			
			// aapt resource value: 0x7f0b011f
			public const int RetailItemDetailEnterDiscountAmount = 2131362079;
			
			// aapt resource value: 0x7f0b011e
			public const int RetailItemDetailEnterDiscountPercentige = 2131362078;
			
			// aapt resource value: 0x7f0b011b
			public const int RetailItemDetailEnterNewPrice = 2131362075;
			
			// aapt resource value: 0x7f0b0119
			public const int RetailItemDetailEnterNewQty = 2131362073;
			
			// aapt resource value: 0x7f0b011d
			public const int RetailItemDetailLineDiscountAmount = 2131362077;
			
			// aapt resource value: 0x7f0b011c
			public const int RetailItemDetailLineDiscountPercentige = 2131362076;
			
			// aapt resource value: 0x7f0b0117
			public const int RetailItemDetailOutOfStock = 2131362071;
			
			// aapt resource value: 0x7f0b011a
			public const int RetailItemDetailOverridePrice = 2131362074;
			
			// aapt resource value: 0x7f0b0118
			public const int RetailItemDetailOverrideQty = 2131362072;
			
			// aapt resource value: 0x7f0b0115
			public const int RetailItemDetailPricePerUnit = 2131362069;
			
			// aapt resource value: 0x7f0b0116
			public const int RetailItemDetailStock = 2131362070;
			
			// aapt resource value: 0x7f0b0113
			public const int RetailItemDetailUnvoid = 2131362067;
			
			// aapt resource value: 0x7f0b0112
			public const int RetailItemDetailVoid = 2131362066;
			
			// aapt resource value: 0x7f0b00fb
			public const int RetailItemLookupAddItemToTransaction = 2131362043;
			
			// aapt resource value: 0x7f0b009a
			public const int RetailItemLookupTitle = 2131361946;
			
			// aapt resource value: 0x7f0b0099
			public const int RetailItemSearchTitle = 2131361945;
			
			// aapt resource value: 0x7f0b00ff
			public const int RetailPosCalculating = 2131362047;
			
			// aapt resource value: 0x7f0b010a
			public const int RetailPosClickToRefreshContact = 2131362058;
			
			// aapt resource value: 0x7f0b010b
			public const int RetailPosClickToRefreshCustomer = 2131362059;
			
			// aapt resource value: 0x7f0b010c
			public const int RetailPosCouponCount = 2131362060;
			
			// aapt resource value: 0x7f0b0103
			public const int RetailPosCurrentDiscountAmount = 2131362051;
			
			// aapt resource value: 0x7f0b0104
			public const int RetailPosCurrentDiscountPercent = 2131362052;
			
			// aapt resource value: 0x7f0b00fd
			public const int RetailPosDiscount = 2131362045;
			
			// aapt resource value: 0x7f0b0108
			public const int RetailPosEnterDiscountAmount = 2131362056;
			
			// aapt resource value: 0x7f0b0109
			public const int RetailPosEnterDiscountPercent = 2131362057;
			
			// aapt resource value: 0x7f0b0106
			public const int RetailPosItemLookup = 2131362054;
			
			// aapt resource value: 0x7f0b0107
			public const int RetailPosReturnItem = 2131362055;
			
			// aapt resource value: 0x7f0b0105
			public const int RetailPosSuspendTransaction = 2131362053;
			
			// aapt resource value: 0x7f0b0102
			public const int RetailPosTotalDiscountAmount = 2131362050;
			
			// aapt resource value: 0x7f0b0101
			public const int RetailPosTotalDiscountPercent = 2131362049;
			
			// aapt resource value: 0x7f0b0100
			public const int RetailPosVoidTransaction = 2131362048;
			
			// aapt resource value: 0x7f0b00fe
			public const int RetailPosVoided = 2131362046;
			
			// aapt resource value: 0x7f0b00f9
			public const int RetailScanLookupFindLoyaltyContact = 2131362041;
			
			// aapt resource value: 0x7f0b00fa
			public const int RetailScanLookupItemLookup = 2131362042;
			
			// aapt resource value: 0x7f0b00f8
			public const int RetailScanLookupTitle = 2131362040;
			
			// aapt resource value: 0x7f0b007c
			public const int Settings = 2131361916;
			
			// aapt resource value: 0x7f0b00d7
			public const int SettingsAppDecimalFormat = 2131362007;
			
			// aapt resource value: 0x7f0b00d6
			public const int SettingsAppLanguage = 2131362006;
			
			// aapt resource value: 0x7f0b00cb
			public const int SettingsBatchSize = 2131361995;
			
			// aapt resource value: 0x7f0b00ed
			public const int SettingsBuild = 2131362029;
			
			// aapt resource value: 0x7f0b00d2
			public const int SettingsClearDB = 2131362002;
			
			// aapt resource value: 0x7f0b00d3
			public const int SettingsClearingDB = 2131362003;
			
			// aapt resource value: 0x7f0b00c6
			public const int SettingsContinuousScanning = 2131361990;
			
			// aapt resource value: 0x7f0b00db
			public const int SettingsDemo = 2131362011;
			
			// aapt resource value: 0x7f0b00e3
			public const int SettingsEnterPin = 2131362019;
			
			// aapt resource value: 0x7f0b00c2
			public const int SettingsExternalAccessory = 2131361986;
			
			// aapt resource value: 0x7f0b00da
			public const int SettingsExternalAccessoryDevice = 2131362010;
			
			// aapt resource value: 0x7f0b00d9
			public const int SettingsExternalAccessorySettings = 2131362009;
			
			// aapt resource value: 0x7f0b00cc
			public const int SettingsFullReplication = 2131361996;
			
			// aapt resource value: 0x7f0b00c1
			public const int SettingsGeneralSettings = 2131361985;
			
			// aapt resource value: 0x7f0b00de
			public const int SettingsIPAddress = 2131362014;
			
			// aapt resource value: 0x7f0b00d5
			public const int SettingsLocaleSettings = 2131362005;
			
			// aapt resource value: 0x7f0b00d0
			public const int SettingsPing = 2131362000;
			
			// aapt resource value: 0x7f0b00d1
			public const int SettingsPingingServer = 2131362001;
			
			// aapt resource value: 0x7f0b00df
			public const int SettingsPort = 2131362015;
			
			// aapt resource value: 0x7f0b00e1
			public const int SettingsRegister = 2131362017;
			
			// aapt resource value: 0x7f0b00e4
			public const int SettingsRegisterSuccess = 2131362020;
			
			// aapt resource value: 0x7f0b00e5
			public const int SettingsRegisterUnsuccessful = 2131362021;
			
			// aapt resource value: 0x7f0b00c7
			public const int SettingsReplicationsSettings = 2131361991;
			
			// aapt resource value: 0x7f0b00d8
			public const int SettingsRestartAppForChanges = 2131362008;
			
			// aapt resource value: 0x7f0b00c5
			public const int SettingsScanning = 2131361989;
			
			// aapt resource value: 0x7f0b00e0
			public const int SettingsSecondaryPort = 2131362016;
			
			// aapt resource value: 0x7f0b00cd
			public const int SettingsServerSettings = 2131361997;
			
			// aapt resource value: 0x7f0b00c8
			public const int SettingsStoreId = 2131361992;
			
			// aapt resource value: 0x7f0b00c9
			public const int SettingsTerminalId = 2131361993;
			
			// aapt resource value: 0x7f0b00e9
			public const int SettingsTestConnection = 2131362025;
			
			// aapt resource value: 0x7f0b00eb
			public const int SettingsTestConnectionFailure = 2131362027;
			
			// aapt resource value: 0x7f0b00ea
			public const int SettingsTestConnectionSuccessful = 2131362026;
			
			// aapt resource value: 0x7f0b00cf
			public const int SettingsTimeout = 2131361999;
			
			// aapt resource value: 0x7f0b00c3
			public const int SettingsTraining = 2131361987;
			
			// aapt resource value: 0x7f0b00c4
			public const int SettingsTrainingMode = 2131361988;
			
			// aapt resource value: 0x7f0b00dc
			public const int SettingsUnintegrated = 2131362012;
			
			// aapt resource value: 0x7f0b00e2
			public const int SettingsUnregister = 2131362018;
			
			// aapt resource value: 0x7f0b00e7
			public const int SettingsUnregisterSuccess = 2131362023;
			
			// aapt resource value: 0x7f0b00e8
			public const int SettingsUnregisterUnsuccessful = 2131362024;
			
			// aapt resource value: 0x7f0b00e6
			public const int SettingsUnregisteringDevice = 2131362022;
			
			// aapt resource value: 0x7f0b00ca
			public const int SettingsUpdateFrequency = 2131361994;
			
			// aapt resource value: 0x7f0b00ce
			public const int SettingsUrl = 2131361998;
			
			// aapt resource value: 0x7f0b00d4
			public const int SettingsUrlChanged = 2131362004;
			
			// aapt resource value: 0x7f0b00dd
			public const int SettingsVerifonePoint = 2131362013;
			
			// aapt resource value: 0x7f0b00ec
			public const int SettingsVersion = 2131362028;
			
			// aapt resource value: 0x7f0b0174
			public const int SignatureAccept = 2131362164;
			
			// aapt resource value: 0x7f0b0175
			public const int SignatureAuthorizationSignature = 2131362165;
			
			// aapt resource value: 0x7f0b009b
			public const int SplashAppCanotRunWithoutPermissions = 2131361947;
			
			// aapt resource value: 0x7f0b009c
			public const int SplashPleaseEnablePermissions = 2131361948;
			
			// aapt resource value: 0x7f0b008e
			public const int StartingBarcodeScanner = 2131361934;
			
			// aapt resource value: 0x7f0b0177
			public const int SuspendedTransactionsTitle = 2131362167;
			
			// aapt resource value: 0x7f0b008b
			public const int TenderLines = 2131361931;
			
			// aapt resource value: 0x7f0b0178
			public const int TenderLinesNoTenderLines = 2131362168;
			
			// aapt resource value: 0x7f0b017b
			public const int TenderPrintReversalReceipt = 2131362171;
			
			// aapt resource value: 0x7f0b017a
			public const int TenderPrintTenderLine = 2131362170;
			
			// aapt resource value: 0x7f0b0179
			public const int TenderVoidTenderLine = 2131362169;
			
			// aapt resource value: 0x7f0b007d
			public const int Transaction = 2131361917;
			
			// aapt resource value: 0x7f0b01b0
			public const int TransactionModel = 2131362224;
			
			// aapt resource value: 0x7f0b01b4
			public const int TransactionModelCalculatingTransaction = 2131362228;
			
			// aapt resource value: 0x7f0b01a9
			public const int TransactionModelDiscountExceedsTransactionBalance = 2131362217;
			
			// aapt resource value: 0x7f0b01ba
			public const int TransactionModelEmailingReceipt = 2131362234;
			
			// aapt resource value: 0x7f0b01b8
			public const int TransactionModelEmptyIdentifier = 2131362232;
			
			// aapt resource value: 0x7f0b01b7
			public const int TransactionModelEnterIdentifier = 2131362231;
			
			// aapt resource value: 0x7f0b01a4
			public const int TransactionModelItemBlocked = 2131362212;
			
			// aapt resource value: 0x7f0b01a2
			public const int TransactionModelItemNotFound = 2131362210;
			
			// aapt resource value: 0x7f0b01a3
			public const int TransactionModelItemWithBarcodeNotFound = 2131362211;
			
			// aapt resource value: 0x7f0b01a1
			public const int TransactionModelItemsInQRCodeNotFound = 2131362209;
			
			// aapt resource value: 0x7f0b01a6
			public const int TransactionModelLineDiscountExceedsSaleLineAmount = 2131362214;
			
			// aapt resource value: 0x7f0b01a5
			public const int TransactionModelLineDiscountToHigh = 2131362213;
			
			// aapt resource value: 0x7f0b01a8
			public const int TransactionModelNoItemsToDiscount = 2131362216;
			
			// aapt resource value: 0x7f0b01b3
			public const int TransactionModelPostingTransaction = 2131362227;
			
			// aapt resource value: 0x7f0b01b9
			public const int TransactionModelPrintingReceipt = 2131362233;
			
			// aapt resource value: 0x7f0b01b6
			public const int TransactionModelRetrievingTransaction = 2131362230;
			
			// aapt resource value: 0x7f0b01ae
			public const int TransactionModelSuspendEmptyTransactionMessage = 2131362222;
			
			// aapt resource value: 0x7f0b01ad
			public const int TransactionModelSuspendNullTransactionMessage = 2131362221;
			
			// aapt resource value: 0x7f0b01ac
			public const int TransactionModelSuspendedTransactionNotFound = 2131362220;
			
			// aapt resource value: 0x7f0b01b5
			public const int TransactionModelSuspendingTransaction = 2131362229;
			
			// aapt resource value: 0x7f0b01a7
			public const int TransactionModelTotalDiscountToHigh = 2131362215;
			
			// aapt resource value: 0x7f0b01af
			public const int TransactionModelTransactionCannotBePosted = 2131362223;
			
			// aapt resource value: 0x7f0b01b2
			public const int TransactionModelVoidConfirmation = 2131362226;
			
			// aapt resource value: 0x7f0b01ab
			public const int TransactionModelVoidTransactionErrorActiveTenderlines = 2131362219;
			
			// aapt resource value: 0x7f0b01aa
			public const int TransactionModelVoidTransactionFailed = 2131362218;
			
			// aapt resource value: 0x7f0b01b1
			public const int TransactionModelVoidingTransaction = 2131362225;
			
			// aapt resource value: 0x7f0b0094
			public const int UserHintCheckoutMessage = 2131361940;
			
			// aapt resource value: 0x7f0b0093
			public const int UserHintCheckoutTitle = 2131361939;
			
			// aapt resource value: 0x7f0b0091
			public const int UserHintClear = 2131361937;
			
			// aapt resource value: 0x7f0b0090
			public const int UserHintGotIt = 2131361936;
			
			// aapt resource value: 0x7f0b0096
			public const int UserHintOtherStoreStockMessage = 2131361942;
			
			// aapt resource value: 0x7f0b0095
			public const int UserHintOtherStoreStockTitle = 2131361941;
			
			// aapt resource value: 0x7f0b0098
			public const int UserHintQtyMessage = 2131361944;
			
			// aapt resource value: 0x7f0b0097
			public const int UserHintQtyTitle = 2131361943;
			
			// aapt resource value: 0x7f0b0092
			public const int UserHintReset = 2131361938;
			
			// aapt resource value: 0x7f0b01bb
			public const int UserModelUsernamePasswordInvalid = 2131362235;
			
			// aapt resource value: 0x7f0b0089
			public const int Void = 2131361929;
			
			// aapt resource value: 0x7f0b008d
			public const int WantToLogOut = 2131361933;
			
			// aapt resource value: 0x7f0b0084
			public const int Yes = 2131361924;
			
			// aapt resource value: 0x7f0b0000
			public const int abc_action_bar_home_description = 2131361792;
			
			// aapt resource value: 0x7f0b0001
			public const int abc_action_bar_home_description_format = 2131361793;
			
			// aapt resource value: 0x7f0b0002
			public const int abc_action_bar_home_subtitle_description_format = 2131361794;
			
			// aapt resource value: 0x7f0b0003
			public const int abc_action_bar_up_description = 2131361795;
			
			// aapt resource value: 0x7f0b0004
			public const int abc_action_menu_overflow_description = 2131361796;
			
			// aapt resource value: 0x7f0b0005
			public const int abc_action_mode_done = 2131361797;
			
			// aapt resource value: 0x7f0b0006
			public const int abc_activity_chooser_view_see_all = 2131361798;
			
			// aapt resource value: 0x7f0b0007
			public const int abc_activitychooserview_choose_application = 2131361799;
			
			// aapt resource value: 0x7f0b0008
			public const int abc_capital_off = 2131361800;
			
			// aapt resource value: 0x7f0b0009
			public const int abc_capital_on = 2131361801;
			
			// aapt resource value: 0x7f0b0015
			public const int abc_font_family_body_1_material = 2131361813;
			
			// aapt resource value: 0x7f0b0016
			public const int abc_font_family_body_2_material = 2131361814;
			
			// aapt resource value: 0x7f0b0017
			public const int abc_font_family_button_material = 2131361815;
			
			// aapt resource value: 0x7f0b0018
			public const int abc_font_family_caption_material = 2131361816;
			
			// aapt resource value: 0x7f0b0019
			public const int abc_font_family_display_1_material = 2131361817;
			
			// aapt resource value: 0x7f0b001a
			public const int abc_font_family_display_2_material = 2131361818;
			
			// aapt resource value: 0x7f0b001b
			public const int abc_font_family_display_3_material = 2131361819;
			
			// aapt resource value: 0x7f0b001c
			public const int abc_font_family_display_4_material = 2131361820;
			
			// aapt resource value: 0x7f0b001d
			public const int abc_font_family_headline_material = 2131361821;
			
			// aapt resource value: 0x7f0b001e
			public const int abc_font_family_menu_material = 2131361822;
			
			// aapt resource value: 0x7f0b001f
			public const int abc_font_family_subhead_material = 2131361823;
			
			// aapt resource value: 0x7f0b0020
			public const int abc_font_family_title_material = 2131361824;
			
			// aapt resource value: 0x7f0b000a
			public const int abc_search_hint = 2131361802;
			
			// aapt resource value: 0x7f0b000b
			public const int abc_searchview_description_clear = 2131361803;
			
			// aapt resource value: 0x7f0b000c
			public const int abc_searchview_description_query = 2131361804;
			
			// aapt resource value: 0x7f0b000d
			public const int abc_searchview_description_search = 2131361805;
			
			// aapt resource value: 0x7f0b000e
			public const int abc_searchview_description_submit = 2131361806;
			
			// aapt resource value: 0x7f0b000f
			public const int abc_searchview_description_voice = 2131361807;
			
			// aapt resource value: 0x7f0b0010
			public const int abc_shareactionprovider_share_with = 2131361808;
			
			// aapt resource value: 0x7f0b0011
			public const int abc_shareactionprovider_share_with_application = 2131361809;
			
			// aapt resource value: 0x7f0b0012
			public const int abc_toolbar_collapse_description = 2131361810;
			
			// aapt resource value: 0x7f0b0021
			public const int appbar_scrolling_view_behavior = 2131361825;
			
			// aapt resource value: 0x7f0b0022
			public const int bottom_sheet_behavior = 2131361826;
			
			// aapt resource value: 0x7f0b0023
			public const int character_counter_pattern = 2131361827;
			
			// aapt resource value: 0x7f0b002b
			public const int hockeyapp_crash_dialog_app_name_fallback = 2131361835;
			
			// aapt resource value: 0x7f0b002c
			public const int hockeyapp_crash_dialog_message = 2131361836;
			
			// aapt resource value: 0x7f0b002d
			public const int hockeyapp_crash_dialog_negative_button = 2131361837;
			
			// aapt resource value: 0x7f0b002e
			public const int hockeyapp_crash_dialog_neutral_button = 2131361838;
			
			// aapt resource value: 0x7f0b002f
			public const int hockeyapp_crash_dialog_positive_button = 2131361839;
			
			// aapt resource value: 0x7f0b0030
			public const int hockeyapp_crash_dialog_title = 2131361840;
			
			// aapt resource value: 0x7f0b0031
			public const int hockeyapp_dialog_error_message = 2131361841;
			
			// aapt resource value: 0x7f0b0032
			public const int hockeyapp_dialog_error_title = 2131361842;
			
			// aapt resource value: 0x7f0b0033
			public const int hockeyapp_dialog_negative_button = 2131361843;
			
			// aapt resource value: 0x7f0b0034
			public const int hockeyapp_dialog_positive_button = 2131361844;
			
			// aapt resource value: 0x7f0b0035
			public const int hockeyapp_download_failed_dialog_message = 2131361845;
			
			// aapt resource value: 0x7f0b0036
			public const int hockeyapp_download_failed_dialog_negative_button = 2131361846;
			
			// aapt resource value: 0x7f0b0037
			public const int hockeyapp_download_failed_dialog_positive_button = 2131361847;
			
			// aapt resource value: 0x7f0b0038
			public const int hockeyapp_download_failed_dialog_title = 2131361848;
			
			// aapt resource value: 0x7f0b0039
			public const int hockeyapp_error_no_network_message = 2131361849;
			
			// aapt resource value: 0x7f0b003a
			public const int hockeyapp_expiry_info_text = 2131361850;
			
			// aapt resource value: 0x7f0b003b
			public const int hockeyapp_expiry_info_title = 2131361851;
			
			// aapt resource value: 0x7f0b003c
			public const int hockeyapp_feedback_attach_file = 2131361852;
			
			// aapt resource value: 0x7f0b003d
			public const int hockeyapp_feedback_attach_picture = 2131361853;
			
			// aapt resource value: 0x7f0b003e
			public const int hockeyapp_feedback_attachment_button_text = 2131361854;
			
			// aapt resource value: 0x7f0b003f
			public const int hockeyapp_feedback_attachment_error = 2131361855;
			
			// aapt resource value: 0x7f0b0040
			public const int hockeyapp_feedback_attachment_loading = 2131361856;
			
			// aapt resource value: 0x7f0b0041
			public const int hockeyapp_feedback_email_hint = 2131361857;
			
			// aapt resource value: 0x7f0b0042
			public const int hockeyapp_feedback_email_hint_required = 2131361858;
			
			// aapt resource value: 0x7f0b0043
			public const int hockeyapp_feedback_failed_text = 2131361859;
			
			// aapt resource value: 0x7f0b0044
			public const int hockeyapp_feedback_failed_title = 2131361860;
			
			// aapt resource value: 0x7f0b0045
			public const int hockeyapp_feedback_fetching_feedback_text = 2131361861;
			
			// aapt resource value: 0x7f0b0046
			public const int hockeyapp_feedback_generic_error = 2131361862;
			
			// aapt resource value: 0x7f0b0047
			public const int hockeyapp_feedback_last_updated_text = 2131361863;
			
			// aapt resource value: 0x7f0b0048
			public const int hockeyapp_feedback_max_attachments_allowed = 2131361864;
			
			// aapt resource value: 0x7f0b0049
			public const int hockeyapp_feedback_message_hint = 2131361865;
			
			// aapt resource value: 0x7f0b004a
			public const int hockeyapp_feedback_message_hint_required = 2131361866;
			
			// aapt resource value: 0x7f0b004b
			public const int hockeyapp_feedback_name_hint = 2131361867;
			
			// aapt resource value: 0x7f0b004c
			public const int hockeyapp_feedback_name_hint_required = 2131361868;
			
			// aapt resource value: 0x7f0b004d
			public const int hockeyapp_feedback_refresh_button_text = 2131361869;
			
			// aapt resource value: 0x7f0b004e
			public const int hockeyapp_feedback_response_button_text = 2131361870;
			
			// aapt resource value: 0x7f0b004f
			public const int hockeyapp_feedback_select_file = 2131361871;
			
			// aapt resource value: 0x7f0b0050
			public const int hockeyapp_feedback_select_picture = 2131361872;
			
			// aapt resource value: 0x7f0b0051
			public const int hockeyapp_feedback_send_button_text = 2131361873;
			
			// aapt resource value: 0x7f0b0052
			public const int hockeyapp_feedback_send_generic_error = 2131361874;
			
			// aapt resource value: 0x7f0b0053
			public const int hockeyapp_feedback_send_network_error = 2131361875;
			
			// aapt resource value: 0x7f0b0054
			public const int hockeyapp_feedback_sending_feedback_text = 2131361876;
			
			// aapt resource value: 0x7f0b0055
			public const int hockeyapp_feedback_subject_hint = 2131361877;
			
			// aapt resource value: 0x7f0b0056
			public const int hockeyapp_feedback_subject_hint_required = 2131361878;
			
			// aapt resource value: 0x7f0b0057
			public const int hockeyapp_feedback_title = 2131361879;
			
			// aapt resource value: 0x7f0b0058
			public const int hockeyapp_feedback_validate_email_empty = 2131361880;
			
			// aapt resource value: 0x7f0b0059
			public const int hockeyapp_feedback_validate_email_error = 2131361881;
			
			// aapt resource value: 0x7f0b005a
			public const int hockeyapp_feedback_validate_name_error = 2131361882;
			
			// aapt resource value: 0x7f0b005b
			public const int hockeyapp_feedback_validate_subject_error = 2131361883;
			
			// aapt resource value: 0x7f0b005c
			public const int hockeyapp_feedback_validate_text_error = 2131361884;
			
			// aapt resource value: 0x7f0b005d
			public const int hockeyapp_login_email_hint = 2131361885;
			
			// aapt resource value: 0x7f0b005e
			public const int hockeyapp_login_email_hint_required = 2131361886;
			
			// aapt resource value: 0x7f0b005f
			public const int hockeyapp_login_headline_text = 2131361887;
			
			// aapt resource value: 0x7f0b0060
			public const int hockeyapp_login_headline_text_email_only = 2131361888;
			
			// aapt resource value: 0x7f0b0061
			public const int hockeyapp_login_login_button_text = 2131361889;
			
			// aapt resource value: 0x7f0b0062
			public const int hockeyapp_login_missing_credentials_toast = 2131361890;
			
			// aapt resource value: 0x7f0b0063
			public const int hockeyapp_login_password_hint = 2131361891;
			
			// aapt resource value: 0x7f0b0064
			public const int hockeyapp_login_password_hint_required = 2131361892;
			
			// aapt resource value: 0x7f0b0065
			public const int hockeyapp_paint_dialog_message = 2131361893;
			
			// aapt resource value: 0x7f0b0066
			public const int hockeyapp_paint_dialog_negative_button = 2131361894;
			
			// aapt resource value: 0x7f0b0067
			public const int hockeyapp_paint_dialog_neutral_button = 2131361895;
			
			// aapt resource value: 0x7f0b0068
			public const int hockeyapp_paint_dialog_positive_button = 2131361896;
			
			// aapt resource value: 0x7f0b0069
			public const int hockeyapp_paint_indicator_toast = 2131361897;
			
			// aapt resource value: 0x7f0b006a
			public const int hockeyapp_paint_menu_clear = 2131361898;
			
			// aapt resource value: 0x7f0b006b
			public const int hockeyapp_paint_menu_save = 2131361899;
			
			// aapt resource value: 0x7f0b006c
			public const int hockeyapp_paint_menu_undo = 2131361900;
			
			// aapt resource value: 0x7f0b006d
			public const int hockeyapp_permission_dialog_negative_button = 2131361901;
			
			// aapt resource value: 0x7f0b006e
			public const int hockeyapp_permission_dialog_positive_button = 2131361902;
			
			// aapt resource value: 0x7f0b006f
			public const int hockeyapp_permission_update_message = 2131361903;
			
			// aapt resource value: 0x7f0b0070
			public const int hockeyapp_permission_update_title = 2131361904;
			
			// aapt resource value: 0x7f0b0071
			public const int hockeyapp_update_button = 2131361905;
			
			// aapt resource value: 0x7f0b0072
			public const int hockeyapp_update_dialog_message = 2131361906;
			
			// aapt resource value: 0x7f0b0073
			public const int hockeyapp_update_dialog_negative_button = 2131361907;
			
			// aapt resource value: 0x7f0b0074
			public const int hockeyapp_update_dialog_positive_button = 2131361908;
			
			// aapt resource value: 0x7f0b0075
			public const int hockeyapp_update_dialog_title = 2131361909;
			
			// aapt resource value: 0x7f0b0076
			public const int hockeyapp_update_mandatory_toast = 2131361910;
			
			// aapt resource value: 0x7f0b0077
			public const int hockeyapp_update_version_details_label = 2131361911;
			
			// aapt resource value: 0x7f0b002a
			public const int library_name = 2131361834;
			
			// aapt resource value: 0x7f0b0029
			public const int ok = 2131361833;
			
			// aapt resource value: 0x7f0b0024
			public const int password_toggle_content_description = 2131361828;
			
			// aapt resource value: 0x7f0b0025
			public const int path_password_eye = 2131361829;
			
			// aapt resource value: 0x7f0b0026
			public const int path_password_eye_mask_strike_through = 2131361830;
			
			// aapt resource value: 0x7f0b0027
			public const int path_password_eye_mask_visible = 2131361831;
			
			// aapt resource value: 0x7f0b0028
			public const int path_password_strike_through = 2131361832;
			
			// aapt resource value: 0x7f0b0013
			public const int search_menu_title = 2131361811;
			
			// aapt resource value: 0x7f0b0014
			public const int status_bar_notification_info_overflow = 2131361812;
			
			static String() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
