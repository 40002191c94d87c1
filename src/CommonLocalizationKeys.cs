/*
 * Gathers the string keys that interface screens use to look up translated text, so every screen
 * refers to one shared field instead of repeating raw key text. Each value is a const, which C#
 * copies into every place that reads it, so changing a value only reaches code that is rebuilt
 * afterwards.
 */
namespace Zalvevex
{
    /// <summary>
    /// The class is static and holds only constants, so it keeps no state and needs no setup or
    /// call order. Each value is a case-sensitive lookup string, and the values follow no single
    /// spelling style: some are upper case, some lower case, some use underscores and one uses a
    /// dot. A key must therefore match its translation entry exactly as it is written here.
    /// </summary>
    public static class CommonLocalizationKeys
    {
        /// <summary>
        /// No two fields here share a value. Near pairs differ in text, such as "Confirm_Buy" and
        /// "confirm_header", or "Ok" and "YES", so each field points at its own entry.
        /// </summary>
        public const string add = "Add";
        public const string bestScore = "Result_Best_Score";
        public const string cancel = "Cancel";
        public const string syncDevice = "SyncDevice";
        /// <summary>
        /// The dot belongs to the key text itself. Nothing in this class splits keys or nests them.
        /// </summary>
        public const string isSynced = "sync.isSynced";
        public const string cloudSyncBtn = "CloudSync_btn_cloud";
        public const string localSyncBtn = "CloudSync_btn_local";
        public const string cloudSycnWarning = "CloudSync_cloud_warning";
        public const string localSycnWarning = "CloudSync_local_warning";
        public const string syncWarningHeader = "CloudSync_warning_hdr";
        public const string syncHeader = "CloudSync_header";
        public const string syncMessage = "CloudSync_msg";
        public const string coinReward = "COIN_REW_TEXT";
        public const string coinAward = "CoinsAward";
        public const string coinAwardDsc = "CoinsAward_description";
        public const string commercialBreak = "commercial_break";
        public const string confirmBuy = "Confirm_Buy";
        public const string credits = "Credits";
        public const string getNow = "get_now";
        public const string inappErrorHeader = "Ios_Iap_Err_Header";
        public const string inappErrorMsg = "Ios_Iap_Err_Msg";
        public const string levelUp = "level_up";
        public const string levelUpAward = "LevelUpAward";
        /// <summary>
        /// Answer labels are spread out: no, ok and yes sit together here, while cancel appears
        /// further up, so they are not grouped for lookup.
        /// </summary>
        public const string no = "NO";
        public const string ok = "Ok";
        public const string yes = "YES";
        public const string nextQuestIn = "Quest_next_in";
        public const string questResetContent = "Quest_reset_content";
        public const string questResetHeader = "Quest_reset_header";
        public const string settings = "Settings";
        public const string shop = "Shop";
        public const string coinsStoreHeader = "store_coins_header";
        public const string noCoins = "store_no_coins";
        public const string tapToContinue = "tap_to_continue";
        public const string tapToStart = "TapToStart";
        public const string version = "Version";
        public const string pleaseWait = "please_wait";
        public const string privacyPolicy = "Privacy_policy";
        public const string options = "Options";
        public const string achivements = "Achievements";
        public const string confirmExitHeader = "Confirm_Exit_header";
        public const string confirmExitContent = "Confirm_Exit_content";
        /// <summary>
        /// The @ prefix makes or an ordinary identifier rather than the pattern keyword of newer
        /// C#. The key value is unaffected.
        /// </summary>
        public const string @or = "Or_Label";
        public const string newQuest = "new_quest";
        public const string confirm = "confirm_header";
        public const string music = "Music";
        public const string playerId = "player_id";
        public const string notifications = "Notifications";
        public const string attentionHdr = "attention_header";
        public const string doubleText = "Double";
        public const string operationCanceled = "operation_canceled";
        public const string level = "level";
        public const string score = "score_header";
        public const string total = "total_label";
        public const string highscore = "highscore_label";
        public const string sfx = "sound_effects";
        public const string rateContent = "Rate_Content";
        public const string rateHdr = "Rate_Header";

        public const string claim = "TEXT_CLAIM";
        public const string disableAds = "disable_ads_description";
        public const string continueText = "CONTINUE";
        public const string buyOfferContent = "buy_offer_content";
        public const string play = "play";
        public const string nextIn = "next_in";
        /// <summary>
        /// Hour, minute and second labels are three separate keys. Nothing in this class joins them
        /// with numbers or formats a duration.
        /// </summary>
        public const string timeH = "H";
        public const string timeMin = "MIN";
        public const string timeSec = "SEC";
        public const string reviveAdInfo = "revive_ad_info";
        public const string maxLevel = "max_level";
        public const string xpTooltip = "xp_tooltip_descr";
        public const string initialOfferHdr = "INITIAL_OFFER_HEADER";
        public const string getIt = "GET_IT";
        public const string switchToShop = "switch_to_shop";
        public const string sponsor = "sponsor";
        public const string removeAdsContent = "remove_ads_content";
        public const string popupRate = "RATE_US_POPUP_RATE";
        public const string popupLater = "RATE_US_POPUP_LATER";
        public const string popupDecline = "RATE_US_POPUP_DECLINE";
        public const string payCurrency = "coin_revive_button_text";
        public const string gameOverCoins = "GAMEOVER_COINS_COLLECTED";
    }
}
