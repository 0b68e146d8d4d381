// Resource ids that the code and the files under Resources name and the designers lack.
namespace Presentation
{
    public partial class Resource
    {
        public partial class Attribute
        {
            /// <summary>
            /// Each nested class here is partial, so its constants join any other partial
            /// declaration of the same nested class of Resource. A name declared in two parts fails
            /// the build, so each name lives in exactly one place. Because these are const, every
            /// use has the number written into it at build time, and code built earlier keeps the
            /// old number if one here changes. actionBarSize is an attribute id, not a size. Its
            /// size depends on the theme and is read by resolving the attribute through the current
            /// theme, then converting the resulting dimension.
            /// </summary>
            public const int actionBarSize = 2130772211;
        }

        public partial class Boolean
        {
            /// <summary>
            /// This is the id of a boolean resource, not the boolean itself, and the int is
            /// nonzero. The flag's value has to be read with
            /// Resources.GetBoolean(Resource.Boolean.tablet), which returns whatever value resolves
            /// for the current device configuration.
            /// </summary>
            public const int tablet = 2131427333;
        }

        public partial class Color
        {
            /// <summary>
            /// These are color ids, not color values. Passing one where a packed ARGB int is
            /// expected, such as SetBackgroundColor, draws with the id's bits instead of the color,
            /// so the value is fetched first, for example with ContextCompat.GetColor(context,
            /// Resource.Color.primary). The seventeen names take consecutive values, one per name
            /// in the listed order, from 2131296406 for android_accent to 2131296422 for
            /// withe_full.
            /// </summary>
            public const int android_accent = 2131296406;
            public const int background = 2131296407;
            public const int colorPrimary = 2131296408;
            public const int colorPrimaryAlpha = 2131296409;
            public const int green = 2131296410;
            public const int logger_primary_level = 2131296411;
            public const int logger_second_level = 2131296412;
            public const int logger_third_level = 2131296413;
            public const int neutral_colored_background = 2131296414;
            public const int pos_background = 2131296415;
            public const int pos_button_operations = 2131296416;
            public const int primary = 2131296417;
            public const int red = 2131296418;
            public const int sell_reg = 2131296419;
            /// <summary>
            /// Names are looked up exactly as spelled, so withe_alpha and withe_full are referenced
            /// with that spelling. white is a different name with its own value, 2131296420.
            /// </summary>
            public const int white = 2131296420;
            public const int withe_alpha = 2131296421;
            public const int withe_full = 2131296422;
        }

        public partial class Dimension
        {
            /// <summary>
            /// These are dimension ids. Resources.GetDimensionPixelSize turns one into a whole
            /// number of pixels for the current screen density, and GetDimension gives the
            /// unrounded float. The nine values run consecutively from 2131099752 for SpacingNormal
            /// to 2131099760 for splash_image_margin.
            /// </summary>
            public const int SpacingNormal = 2131099752;
            /// <summary>
            /// SuspendedTransactionsActivity reads this through GetDimensionPixelSize and hands the
            /// pixel count to DefaultItemDecoration, which sets it as the bottom offset of every
            /// row. Changing this dimension resource therefore changes the gap between suspended
            /// sales in that list.
            /// </summary>
            public const int default_divider_height = 2131099753;
            public const int default_item_offset = 2131099754;
            public const int lookup_item_image_size = 2131099755;
            public const int max_drawer_width = 2131099756;
            public const int min_drawer_margin = 2131099757;
            public const int recyclerview_padding = 2131099758;
            public const int retail_main_image_width = 2131099759;
            public const int splash_image_margin = 2131099760;
        }

        public partial class Drawable
        {
            /// <summary>
            /// These are drawable ids for images and icons. They are loaded with
            /// ContextCompat.GetDrawable or passed to views that take a resource id, such as
            /// ImageView.SetImageResource. The eleven names run consecutively from 2130837645 for
            /// header to 2130837655 for ic_total_discount_42dp.
            /// </summary>
            public const int header = 2130837645;
            public const int ic_discount_42dp = 2130837646;
            public const int ic_discount_label_42dp = 2130837647;
            public const int ic_menu_logoff_material = 2130837648;
            public const int ic_menu_lookup = 2130837649;
            public const int ic_menu_return = 2130837650;
            public const int ic_payment_18dp = 2130837651;
            public const int ic_person_outline_24dp = 2130837652;
            public const int ic_person_white_24dp = 2130837653;
            public const int ic_suspend_18dp = 2130837654;
            public const int ic_total_discount_42dp = 2130837655;
        }

        public partial class Id
        {
            /// <summary>
            /// These are view ids, passed to FindViewById, which searches the view it is called on
            /// and its children. It returns null when no view carries the id, so a layout that
            /// drops an id shows up as a null reference where the result is used. The 145 names
            /// take consecutive values from 2131165630 to 2131165774.
            /// </summary>
            public const int FragmentPOSTotal = 2131165630;
            /// <summary>
            /// ImgContainer1 to ImgContainer9 are nine consecutive values, so the suffix and the
            /// value rise together. ImgContainer1 is 2131165631 and ImgContainer9 is 2131165639, a
            /// difference of 8 for suffixes 1 and 9.
            /// </summary>
            public const int ImgContainer1 = 2131165631;
            public const int ImgContainer2 = 2131165632;
            public const int ImgContainer3 = 2131165633;
            public const int ImgContainer4 = 2131165634;
            public const int ImgContainer5 = 2131165635;
            public const int ImgContainer6 = 2131165636;
            public const int ImgContainer7 = 2131165637;
            public const int ImgContainer8 = 2131165638;
            public const int ImgContainer9 = 2131165639;
            public const int Log = 2131165640;
            public const int LoginButton = 2131165641;
            public const int MenuInventoryId = 2131165642;
            public const int Password = 2131165643;
            public const int Settings = 2131165644;
            public const int UserName = 2131165645;
            /// <summary>
            /// The names are listed in ordinal order: every name starting with a capital letter,
            /// FragmentPOSTotal through UserName, comes before the lowercase names. The values
            /// follow that order, so action_tender_line_menu at 2131165646 comes right after
            /// UserName at 2131165645.
            /// </summary>
            public const int action_tender_line_menu = 2131165646;
            public const int address = 2131165647;
            public const int amountTextView = 2131165648;
            public const int balance = 2131165649;
            public const int batchSize = 2131165650;
            public const int boutonShareApp = 2131165651;
            public const int btnChangeServer = 2131165652;
            public const int btnCountry = 2131165653;
            public const int btnHardwareManager = 2131165654;
            public const int btnPosMenu = 2131165655;
            public const int btnReturnSale = 2131165656;
            public const int btnScanLookup = 2131165657;
            public const int btnSuspendedTransactions = 2131165658;
            public const int btnsale = 2131165659;
            public const int clearDb = 2131165660;
            public const int content_holder = 2131165661;
            public const int crossselling = 2131165662;
            public const int decrease = 2131165663;
            public const int detail_content_holder = 2131165664;
            public const int discount = 2131165665;
            public const int drawer = 2131165666;
            public const int drawer_layout = 2131165667;
            public const int email = 2131165668;
            public const int externalAccessoryTypeSpinner = 2131165669;
            public const int fragmentTotal = 2131165670;
            public const int fragment_retail_pos_recyclerview = 2131165671;
            public const int fragment_retail_pos_retail_pos_total_fragment = 2131165672;
            public const int fragment_retail_pos_return_mode_on = 2131165673;
            public const int fragment_retail_pos_swipe_refresh_layout = 2131165674;
            /// <summary>
            /// img1 to img9, and further down txt1 to txt9, follow the same pattern as
            /// ImgContainer. img1 is 2131165675 and img9 is 2131165683; txt1 is 2131165756 and txt9
            /// is 2131165764.
            /// </summary>
            public const int img1 = 2131165675;
            public const int img2 = 2131165676;
            public const int img3 = 2131165677;
            public const int img4 = 2131165678;
            public const int img5 = 2131165679;
            public const int img6 = 2131165680;
            public const int img7 = 2131165681;
            public const int img8 = 2131165682;
            public const int img9 = 2131165683;
            public const int imgHelp = 2131165684;
            public const int increase = 2131165685;
            public const int ipAddress = 2131165686;
            public const int ipAddressTitle = 2131165687;
            public const int item_desc = 2131165688;
            public const int item_discount = 2131165689;
            public const int item_image = 2131165690;
            public const int item_stock = 2131165691;
            public const int item_uom = 2131165692;
            public const int items = 2131165693;
            public const int licence = 2131165694;
            public const int line_discount_amount = 2131165695;
            public const int line_discount_percentage = 2131165696;
            public const int list = 2131165697;
            public const int log_item_log_level = 2131165698;
            public const int log_item_message = 2131165699;
            public const int log_item_title = 2131165700;
            public const int log_save_file = 2131165701;
            public const int log_save_file_and_database = 2131165702;
            public const int log_tabs = 2131165703;
            public const int logoffMenuItem = 2131165704;
            public const int logoutCustomerButton = 2131165705;
            public const int loyaltyContact = 2131165706;
            public const int loyaltycontactcreate_button = 2131165707;
            public const int loyaltycontactcreate_confirm_password = 2131165708;
            public const int loyaltycontactcreate_email = 2131165709;
            public const int loyaltycontactcreate_first_name = 2131165710;
            public const int loyaltycontactcreate_password = 2131165711;
            public const int loyaltycontactcreate_username = 2131165712;
            public const int menuResetHints = 2131165713;
            public const int menuShowHints = 2131165714;
            public const int menu_pos_loyaltycontact_or_customer = 2131165715;
            public const int menu_pos_plu = 2131165716;
            public const int menu_pos_search = 2131165717;
            public const int menu_scan_barcode = 2131165718;
            public const int name = 2131165719;
            public const int okButton = 2131165720;
            public const int pager = 2131165721;
            public const int payCardButton = 2131165722;
            public const int payCashButton = 2131165723;
            public const int payPointsButton = 2131165724;
            public const int payment = 2131165725;
            public const int phone = 2131165726;
            public const int port = 2131165727;
            public const int portTitle = 2131165728;
            public const int pricePerUnit = 2131165729;
            /// <summary>
            /// pricePerUnit and price_per_unit are two separate ids, 2131165729 and 2131165730. A
            /// view found by one is not found by the other, so each lookup must use the exact id
            /// the view carries.
            /// </summary>
            public const int price_per_unit = 2131165730;
            public const int qty = 2131165731;
            public const int recyclerview = 2131165732;
            public const int register = 2131165733;
            public const int retail_item_detail = 2131165734;
            public const int retail_item_name = 2131165735;
            public const int retail_item_variant = 2131165736;
            public const int scan = 2131165737;
            public const int search_key = 2131165738;
            public const int secondaryPort = 2131165739;
            public const int secondaryPortTitle = 2131165740;
            public const int sendToRegisterButton = 2131165741;
            public const int settingsDecimalFormatSpinner = 2131165742;
            public const int settingsLanguageSpinner = 2131165743;
            public const int settingsPingServerButton = 2131165744;
            public const int shadow = 2131165745;
            public const int shadowBottom = 2131165746;
            public const int spinner = 2131165747;
            public const int storeId = 2131165748;
            public const int subTotal = 2131165749;
            public const int tax = 2131165750;
            public const int terminalId = 2131165751;
            public const int test = 2131165752;
            public const int textToSearch = 2131165753;
            public const int timeout = 2131165754;
            public const int total = 2131165755;
            public const int txt1 = 2131165756;
            public const int txt2 = 2131165757;
            public const int txt3 = 2131165758;
            public const int txt4 = 2131165759;
            public const int txt5 = 2131165760;
            public const int txt6 = 2131165761;
            public const int txt7 = 2131165762;
            public const int txt8 = 2131165763;
            public const int txt9 = 2131165764;
            public const int unregister = 2131165765;
            public const int updateFrequency = 2131165766;
            public const int url = 2131165767;
            public const int variant_desc = 2131165768;
            public const int version = 2131165769;
            public const int viewPagerIndicator = 2131165770;
            public const int viewpager_log = 2131165771;
            public const int voidline = 2131165772;
            /// <summary>
            /// TenderLineNoTenderLines and RetailPosReturnPay sit after voidline, out of
            /// alphabetical order, and continue the count. voidline is 2131165772, and these two
            /// take 2131165773 and 2131165774. Giving each new name the value one past the last
            /// keeps every value unique and leaves the numbers of all earlier names unchanged.
            /// </summary>
            public const int TenderLineNoTenderLines = 2131165773;
            public const int RetailPosReturnPay = 2131165774;
        }

        public partial class Layout
        {
            /// <summary>
            /// These are layout ids for inflating screens and rows, as with LayoutInflater.Inflate
            /// or an activity's SetContentView. The 25 names run consecutively from 2130903173 for
            /// RetailItemCrossSell to 2130903197 for settings. payment also appears in Id. The same
            /// name in two nested classes is allowed and gives two distinct values: payment is
            /// 2130903195 here and 2131165725 there.
            /// </summary>
            public const int RetailItemCrossSell = 2130903173;
            public const int RetailItemLookupDetail = 2130903174;
            public const int RetailItemSearch = 2130903175;
            /// <summary>
            /// Retail_Item_Detail here and retail_item_detail in Id differ in case and in kind, one
            /// a layout and the other a view. Names are case-sensitive, so neither can stand in for
            /// the other.
            /// </summary>
            public const int Retail_Item_Detail = 2130903176;
            public const int activity_log = 2130903177;
            public const int app_bar_content = 2130903178;
            public const int app_bar_content_master_detail = 2130903179;
            public const int cash_back_fragment = 2130903180;
            public const int customersearchview = 2130903181;
            public const int customerview = 2130903182;
            public const int drawer_content = 2130903183;
            public const int drawer_content_indicator = 2130903184;
            public const int drawer_content_indicator_master_detail = 2130903185;
            public const int externalAccessory = 2130903186;
            public const int fragment_log = 2130903187;
            public const int fragment_loyaltycontactcreate = 2130903188;
            public const int fragment_plu_menu = 2130903189;
            public const int fragment_plu_menu_item = 2130903190;
            public const int fragment_retail_home = 2130903191;
            public const int fragment_retail_home_functions = 2130903192;
            public const int fragment_retail_pos = 2130903193;
            public const int loginlayout = 2130903194;
            public const int payment = 2130903195;
            public const int rowitem_log = 2130903196;
            public const int settings = 2130903197;
        }

        public partial class Menu
        {
            /// <summary>
            /// These are menu ids, inflated into an options menu or popup menu with
            /// MenuInflater.Inflate. The items the user picks come back through
            /// OnOptionsItemSelected with their own item ids, not these menu ids. The eight names
            /// run consecutively from 2131558412 to 2131558419.
            /// </summary>
            public const int LoginMenuAlternative = 2131558412;
            public const int camera_scanner = 2131558413;
            public const int line_discount_menu = 2131558414;
            public const int menu_ean128 = 2131558415;
            public const int menu_hints = 2131558416;
            public const int menu_log = 2131558417;
            public const int menu_retail_pos = 2131558418;
            public const int payment_options = 2131558419;
        }

        public partial class String
        {
            /// <summary>
            /// These are string ids. Context.GetString returns the text for the current locale, the
            /// same call SettingsFragment and SuspendedTransactionsActivity use for tab titles and
            /// the screen title. The 153 names run consecutively from 2131362241 for Amount to
            /// 2131362393 for LoyaltyContactOfferSelected.
            /// </summary>
            public const int Amount = 2131362241;
            /// <summary>
            /// ButtonNo, ButtonOk, ButtonYes, dialog_ok, okBrackets, no and yes are each a separate
            /// id with its own value. Code that uses one of them never picks up another.
            /// </summary>
            public const int ButtonNo = 2131362242;
            public const int ButtonOk = 2131362243;
            public const int ButtonYes = 2131362244;
            public const int CalculatingTransactionTotals = 2131362245;
            public const int CardAmount = 2131362246;
            public const int CashAmount = 2131362247;
            public const int CashAmountMustBeInMultiplesOf = 2131362248;
            public const int ChangeInCashMustBeInMultiplesOf = 2131362249;
            public const int ChangeServer = 2131362250;
            public const int Commerce_Hints_SalesQtyOver_Key = 2131362251;
            public const int Commerce_Hints_SalesQtyOver_ParentItemId = 2131362252;
            public const int Commerce_Hints_SalesStock_Key = 2131362253;
            public const int Commerce_Hints_SalesStock_ParentItemId = 2131362254;
            public const int CouldNotEmailReceiptOfTransaction = 2131362255;
            public const int CouldNotPrintReceiptOfTransaction = 2131362256;
            public const int Country = 2131362257;
            public const int EmailReceipt = 2131362258;
            public const int EmailReceiptConfirmation = 2131362259;
            public const int EmailReceiptPrompt = 2131362260;
            public const int EnterAmount = 2131362261;
            public const int HardwareManager = 2131362262;
            public const int HasPoints = 2131362263;
            public const int Item_Discount = 2131362264;
            public const int Item_Not_Available = 2131362265;
            public const int Item_Per_UOM = 2131362266;
            public const int Item_Qty = 2131362267;
            public const int Item_Stock_Short = 2131362268;
            public const int LicenceAccountNumberInvalid = 2131362269;
            public const int LicenceModuleInvalid = 2131362270;
            public const int LicenceNotValid = 2131362271;
            public const int LicenceTrial = 2131362272;
            public const int LicenceValidationStarted = 2131362273;
            public const int LoadingTransaction = 2131362274;
            public const int LogoffAndEndShift = 2131362275;
            public const int LookupItemScreenTitle = 2131362276;
            public const int MasterDetail_Home = 2131362277;
            public const int OneOrMorePaymentsToBeRecoveredFromFailedOrInterruptedTransaction = 2131362278;
            public const int PleaseCheckSettings = 2131362279;
            public const int PluMenu = 2131362280;
            public const int Progress_Updating = 2131362281;
            public const int ReplicationFailed = 2131362282;
            public const int ReplicationNotCompleteSoLoginNotPossible = 2131362283;
            public const int ReplicationStarted = 2131362284;
            public const int RetailPosMenu_PaymentHeading = 2131362285;
            public const int RetailPos_CheckAvailability_Heading = 2131362286;
            public const int RetailPos_ItemOptions_Return = 2131362287;
            public const int RetailPos_Menu_Discount_Label = 2131362288;
            public const int RetailPos_Menu_Discount_Prompt = 2131362289;
            public const int RetailPos_Menu_Discount_Subtitle = 2131362290;
            public const int RetailPos_Menu_ItemLookup_Label = 2131362291;
            public const int RetailPos_Menu_TotalDiscount_Label = 2131362292;
            public const int RetailPos_Menu_TotalDiscount_Prompt = 2131362293;
            public const int RetailPos_Menu_TotalDiscount_Subtitle = 2131362294;
            public const int RetailPos_Sale_Suspend_Label = 2131362295;
            public const int RetailPos_Sale_TenderLines_Label = 2131362296;
            public const int RetailPos_Sale_Void_Label = 2131362297;
            public const int SearchContactByAll = 2131362298;
            public const int SearchContactByEmail = 2131362299;
            public const int SearchContactByName = 2131362300;
            public const int SearchContactByPhone = 2131362301;
            public const int SearchItemScreenTitle = 2131362302;
            public const int ShareApp = 2131362303;
            public const int Stock_at_this_store = 2131362304;
            public const int Stock_at_this_store_none = 2131362305;
            public const int TransactionSigningText = 2131362306;
            public const int attended = 2131362307;
            public const int barcode_scanner_power_on = 2131362308;
            public const int blocking_screen_message = 2131362309;
            public const int build = 2131362310;
            public const int cancel = 2131362311;
            public const int changesAppliedAfterRestart = 2131362312;
            public const int clearDb = 2131362313;
            public const int clearingDb = 2131362314;
            public const int dialog_line_discount_amt = 2131362315;
            public const int dialog_line_discount_perc = 2131362316;
            public const int dialog_ok = 2131362317;
            public const int disable = 2131362318;
            public const int eft_get_last_transaction_error = 2131362319;
            public const int eft_payment_request_error = 2131362320;
            public const int eft_payment_request_je_error = 2131362321;
            public const int eft_payment_request_timeout_error = 2131362322;
            public const int eft_void_request_error = 2131362323;
            public const int eft_void_request_timeout_error = 2131362324;
            public const int integration = 2131362325;
            public const int item_new_price = 2131362326;
            public const int item_new_qty = 2131362327;
            public const int item_price_override = 2131362328;
            public const int item_qty_override = 2131362329;
            public const int logger_error = 2131362330;
            public const int logger_save_log_error = 2131362331;
            public const int no = 2131362332;
            public const int okBrackets = 2131362333;
            public const int pinCode = 2131362334;
            public const int pingServer = 2131362335;
            public const int pingingServer = 2131362336;
            public const int pre_menu_header = 2131362337;
            public const int price_unit = 2131362338;
            public const int prompt_enter_line_discount_amt = 2131362339;
            public const int prompt_enter_line_discount_perc = 2131362340;
            public const int registerDeviceFailed = 2131362341;
            public const int registerDeviceSuccess = 2131362342;
            public const int request_permission = 2131362343;
            public const int request_permission_fix = 2131362344;
            public const int required_email = 2131362345;
            public const int required_firstname = 2131362346;
            public const int required_password = 2131362347;
            public const int required_password_confirm = 2131362348;
            public const int required_username = 2131362349;
            public const int testConnectionFailed = 2131362350;
            public const int testConnectionSuccess = 2131362351;
            public const int txt_calculating = 2131362352;
            public const int txt_eft_printvoidreceipt_ask = 2131362353;
            public const int txt_eftfailed_error = 2131362354;
            public const int txt_email_Receipt = 2131362355;
            public const int txt_linediscount_amount_high = 2131362356;
            public const int txt_linediscount_percent_high = 2131362357;
            public const int txt_offlineReceipt = 2131362358;
            public const int txt_paymentReceipt = 2131362359;
            public const int txt_posting = 2131362360;
            public const int txt_posttransaction_notpaid = 2131362361;
            public const int txt_printasktitle = 2131362362;
            public const int txt_printing = 2131362363;
            public const int txt_printing_issue = 2131362364;
            public const int txt_retreive_transaction = 2131362365;
            public const int txt_retrievetransaction_error = 2131362366;
            public const int txt_supendcurrtrans_name = 2131362367;
            public const int txt_suspendtransaction = 2131362368;
            public const int txt_suspendtransaction_nosales = 2131362369;
            public const int txt_suspendtransaction_null = 2131362370;
            public const int txt_totaldiscount_amount_high = 2131362371;
            public const int txt_totaldiscount_percent_high = 2131362372;
            public const int txt_totaldiscount_zero = 2131362373;
            public const int txt_txt_transactionReceipt = 2131362374;
            public const int txt_voidReceipt = 2131362375;
            public const int txt_void_confirm = 2131362376;
            public const int txt_void_success = 2131362377;
            public const int txt_void_transaction_closure_error = 2131362378;
            public const int unattended = 2131362379;
            public const int unregisterDeviceFailed = 2131362380;
            public const int unregisterDeviceSuccess = 2131362381;
            public const int urlChanged = 2131362382;
            public const int version = 2131362383;
            public const int void_display = 2131362384;
            public const int void_line = 2131362385;
            public const int void_reinstate = 2131362386;
            public const int voiding_payment_message = 2131362387;
            public const int wait_retrieving_data = 2131362388;
            public const int waitingForTestConnection = 2131362389;
            public const int waitingForUnregister = 2131362390;
            public const int yes = 2131362391;
            /// <summary>
            /// Currency and LoyaltyContactOfferSelected follow yes, out of alphabetical order, and
            /// continue the count at 2131362392 and 2131362393. This is the same one-past-the-last
            /// rule as the final two view ids.
            /// </summary>
            public const int Currency = 2131362392;
            public const int LoyaltyContactOfferSelected = 2131362393;
        }

        public partial class Style
        {
            /// <summary>
            /// These are style ids, used where a theme or style resource is expected. Examples are
            /// SetTheme on an activity, called before its content view is set, or a TextView's text
            /// appearance. The two values are consecutive.
            /// </summary>
            public const int ApplicationThemeNoActionBar = 2131231117;
            public const int PosTextView = 2131231118;
        }

        public partial class Styleable
        {
            /// <summary>
            /// Unlike the classes above, these are static int arrays rather than consts. Each is
            /// created once per process, before first use, with the stated length and every element
            /// 0, and the same array object is shared by every reader. A read must use an index
            /// below the length: ActionBar, with 29 slots, takes 0 through 28, and index 29 throws
            /// IndexOutOfRangeException.
            /// </summary>
            public static int[] ActionBar = new int[29];
            public static int[] ActionBarLayout = new int[1];
            public static int[] ActionMenuItemView = new int[1];
            /// <summary>
            /// ActionMenuView has length 0, so any index at all throws IndexOutOfRangeException,
            /// and a loop over it runs zero times.
            /// </summary>
            public static int[] ActionMenuView = new int[0];
            public static int[] ActionMode = new int[6];
            public static int[] ActivityChooserView = new int[2];
            public static int[] AlertDialog = new int[7];
            public static int[] AppCompatImageView = new int[2];
            public static int[] AppCompatSeekBar = new int[4];
            public static int[] AppCompatTextHelper = new int[7];
            public static int[] AppCompatTextView = new int[2];
            /// <summary>
            /// AppCompatTheme is the longest array here, with 115 slots and valid indexes 0 through
            /// 114.
            /// </summary>
            public static int[] AppCompatTheme = new int[115];
            public static int[] ButtonBarLayout = new int[1];
            public static int[] ColorStateListItem = new int[3];
            public static int[] CompoundButton = new int[3];
            public static int[] DrawerArrowToggle = new int[8];
            public static int[] LinearLayoutCompat = new int[9];
            public static int[] LinearLayoutCompat_Layout = new int[4];
            public static int[] ListPopupWindow = new int[2];
            public static int[] MenuGroup = new int[6];
            public static int[] MenuItem = new int[17];
            public static int[] MenuView = new int[9];
            public static int[] PopupWindow = new int[3];
            public static int[] PopupWindowBackgroundState = new int[1];
            public static int[] RecycleListView = new int[2];
            /// <summary>
            /// This array shares its name with the support library's RecyclerView type. Inside
            /// Resource.Styleable the bare name means this int[6], so code written here that needs
            /// the widget type has to qualify it.
            /// </summary>
            public static int[] RecyclerView = new int[6];
            public static int[] SearchView = new int[17];
            public static int[] Spinner = new int[5];
            public static int[] SwitchCompat = new int[14];
            public static int[] TextAppearance = new int[10];
            public static int[] Toolbar = new int[29];
            /// <summary>
            /// View is likewise an int[5] within this class, and it hides Android.Views.View for
            /// code written inside Resource.Styleable.
            /// </summary>
            public static int[] View = new int[5];
            public static int[] ViewBackgroundHelper = new int[3];
            /// <summary>
            /// ViewStubCompat, last in the list, has 3 slots, indexes 0 to 2. An array cannot be
            /// resized, so each array keeps its length, though the field itself can be pointed at a
            /// new array.
            /// </summary>
            public static int[] ViewStubCompat = new int[3];
        }
    }
}
