/*
 * Integer button identifiers grouped by screen. Each is stored in BaseButton.m_iSign when a screen
 * creates a button, and the screen's handlers switch on it. Every value in the class is distinct.
 * C# rejects duplicate case labels, so a handler that mixes groups, as UiCenter's click handler
 * does with CREDIT_UI_CANCEL, still compiles. New ids must avoid all existing values.
 */
using UnityEngine;

public class UI_Sign
{
    #region ui标记
    //界面ID
    public const int PLAY_GAME_UI_PUSH = 1;
    /// <summary>
    /// Gameplay screen buttons occupy 1 to 9, plus 16 below.
    /// </summary>
    public const int PLAY_GAME_UI_EASY = 2;
    public const int PLAY_GAME_UI_SKILL = 3;
    public const int PLAY_GAME_UI_PAUSE = 4;

    public const int PLAY_GAME_UI_LEFT = 5;
    public const int PLAY_GAME_UI_RIGHT = 6;
    public const int PLAY_GAME_UI_ADDSPEED = 7;
    public const int PLAY_GAME_UI_AUTOJUMP = 8;
    public const int PLAY_GAME_UI_SHIELD = 9;
    /// <summary>
    /// Placed after the pause block's 10 to 15, so the gameplay group is not one contiguous range.
    /// </summary>
    public const int PLAY_GAME_UI_STORE = 16;

    /// <summary>
    /// Pause menu buttons, 10 to 15.
    /// </summary>
    public const int PAUSE_UI_RESTART = 10;
    public const int PAUSE_UI_RESUME = 11;
    public const int PAUSE_UI_QUIT = 12;
    public const int PAUSE_UI_MANUAL = 13;
    public const int PAUSE_UI_GRAVITY = 14;
    public const int PAUSE_UI_SENSITIVE = 15;


    /// <summary>
    /// Level selection: navigation and store, then the numbered level slots 25 to 30 and the step
    /// buttons 31 to 33.
    /// </summary>
    public const int LEVEL_UI_BACK = 20;
    public const int LEVEL_UI_PREPAGE = 22;
    public const int LEVEL_UI_NEXTPAGE = 23;
    public const int LEVEL_UI_STORE = 24;

    /// <summary>
    /// Six level slots, ids 25 through 30 in order.
    /// </summary>
    public const int LEVEL_UI_NUMONE = 25;
    public const int LEVEL_UI_NUMTWO = 26;
    public const int LEVEL_UI_NUMTHREE = 27;
    public const int LEVEL_UI_NUMFOUR = 28;
    public const int LEVEL_UI_NUMFIVE = 29;
    public const int LEVEL_UI_NUMSIX = 30;

    /// <summary>
    /// Step buttons, 31 to 33.
    /// </summary>
    public const int LEVEL_UI_STEPONE = 31;
    public const int LEVEL_UI_STEPTWO = 32;
    public const int LEVEL_UI_STEPTHREE = 33;

    /// <summary>
    /// Main screen buttons, 40 to 48.
    /// </summary>
    public const int MAIN_UI_SHOP = 40;
    public const int MAIN_UI_MYHORSE = 41;
    public const int MAIN_UI_SINGLEPLAYER = 42;
    public const int MAIN_UI_LEFT = 43;
    public const int MAIN_UI_RIGHT = 44;
    public const int MAIN_UI_STORE = 45;
    public const int MAIN_UI_BACK = 46;
    public const int MAIN_UI_DAILYTASK = 47;
    public const int MAIN_UI_OFFERTIME = 48;

    /// <summary>
    /// End-of-level screen buttons, 50 to 53.
    /// </summary>
    public const int END_UI_RESTART = 50;
    public const int END_UI_NEXT = 51;
    public const int END_UI_QUIT = 52;
    public const int END_UI_GO = 53;

    /// <summary>
    /// Level info screen, 60 to 63.
    /// </summary>
    public const int LEVEL_INFO_UI_BACK = 60;
    public const int LEVEL_INFO_UI_DAILYTASK = 61;
    public const int LEVEL_INFO_UI_STORE = 62;
    public const int LEVEL_INFO_UI_NEXT = 63;

    /// <summary>
    /// Horse selection screen, 70 to 79, including the four equipment slots 73 to 76.
    /// </summary>
    public const int HORSE_SELECT_UI_BACK = 70;
    public const int HORSE_SELECT_UI_PAY = 71;
    public const int HORSE_SELECT_UI_STORE = 72;
    public const int HORSE_SELECT_UI_REIN = 73;
    public const int HORSE_SELECT_UI_SHOE = 74;
    public const int HORSE_SELECT_UI_SADDLE = 75;
    public const int HORSE_SELECT_UI_WHIP = 76;
    public const int HORSE_SELECT_UI_START = 77;
    public const int HORSE_SELECT_UI_LEFT = 78;
    public const int HORSE_SELECT_UI_RIGHT = 79;

    /// <summary>
    /// Transition end screen has a single touch area.
    /// </summary>
    public const int TRANSITION_END_UI_TOUCH = 85;

    /// <summary>
    /// Horse upgrade screen, 91 to 100, mirroring the selection screen's equipment buttons.
    /// </summary>
    public const int UPDATE_HORSE_UI_BACK = 91;
    public const int UPDATE_HORSE_UI_STORE = 92;
    public const int UPDATE_HORSE_UI_DAILYTASK = 93;
    public const int UPDATE_HORSE_UI_LEFT = 94;
    public const int UPDATE_HORSE_UI_RIGHT = 95;
    public const int UPDATE_HORSE_UI_REIN = 96;
    public const int UPDATE_HORSE_UI_SHOE = 97;
    public const int UPDATE_HORSE_UI_SADDLE = 98;
    public const int UPDATE_HORSE_UI_WHIP = 99;
    public const int UPDATE_HORSE_UI_PAY = 100;

    /// <summary>
    /// Shop page with horses, 110 to 118.
    /// </summary>
    public const int SHOP_WITH_HORSE_UI_BACK = 110;
    public const int SHOP_WITH_HORSE_UI_STORE = 111;
    public const int SHOP_WITH_HORSE_UI_DAILYTASK = 112;
    public const int SHOP_WITH_HORSE_UI_LEFT = 113;
    public const int SHOP_WITH_HORSE_UI_RIGHT = 114;
    public const int SHOP_WITH_HORSE_UI_PAY = 115;
    public const int SHOP_WITH_HORSE_UI_COIN = 116;
    public const int SHOP_WITH_HORSE_UI_HORSE = 117;
    public const int SHOP_WITH_HORSE_UI_OFFERTIME = 118;

    /// <summary>
    /// Shop page with paid items, 120 to 131; the six wealth tiers run 126 to 131.
    /// </summary>
    public const int SHOP_WITH_DOLLAR_UI_BACK = 120;
    public const int SHOP_WITH_DOLLAR_UI_STORE = 121;
    public const int SHOP_WITH_DOLLAR_UI_DAILYTASK = 122;
    public const int SHOP_WITH_DOLLAR_UI_COIN = 123;
    public const int SHOP_WITH_DOLLAR_UI_TOOL = 124;
    public const int SHOP_WITH_DOLLAR_UI_OFFERTIME = 125;
    public const int SHOP_WITH_DOLLAR_UI_WEALTH_ONE = 126;
    public const int SHOP_WITH_DOLLAR_UI_WEALTH_TWO = 127;
    public const int SHOP_WITH_DOLLAR_UI_WEALTH_THREE = 128;
    public const int SHOP_WITH_DOLLAR_UI_WEALTH_FOUR = 129;
    public const int SHOP_WITH_DOLLAR_UI_WEALTH_FIVE = 130;
    public const int SHOP_WITH_DOLLAR_UI_WEALTH_SIX = 131;

    /// <summary>
    /// Tool shop popup, 132 to 135, continuing right after the paid-item page.
    /// </summary>
    public const int SHOP_WITH_TOOL_UI_ADDSPEED = 132;
    public const int SHOP_WITH_TOOL_UI_SHIELD = 133;
    public const int SHOP_WITH_TOOL_UI_AUTOJUMP = 134;
    public const int SHOP_WITH_TOOL_UI_CANCEL = 135;

    /// <summary>
    /// Settings screen buttons handled by UiCenter, 140 to 149.
    /// </summary>
    public const int CENTER_UI_CANCEL = 140;
    public const int CENTER_UI_GRAVITY = 141;
    public const int CENTER_UI_MANUAL = 142;
    public const int CENTER_UI_MUSIC = 143;
    public const int CENTER_UI_SOUND = 144;
    public const int CENTER_UI_SENSITIVE = 145;
    public const int CENTER_UI_CREDIT = 146;
    /// <summary>
    /// Used by CreditUI; it sits inside the settings range because the credits view opens from that
    /// screen.
    /// </summary>
    public const int CREDIT_UI_CANCEL = 147;
    public const int CENTER_UI_NOTIFY = 148;
    public const int CENTER_UI_USERNAME = 149;

    /// <summary>
    /// Time-limited offer popup, 150 and 151.
    /// </summary>
    public const int OFFERTIME_UI_CANCEL = 150;
    public const int OFFERTIME_UI_PAY = 151;

    /// <summary>
    /// Presentation screen top and bottom areas.
    /// </summary>
    public const int GAME_PRESENTATION_UI_TOP = 152;
    public const int GAME_PRESENTATION_UI_DOWN = 153;

    /// <summary>
    /// Single id, 160; the first-page buttons follow at 170 to 174.
    /// </summary>
    public const int JUMP_OTHER_UI = 160;
    public const int FIRST_UI_MOREGAMES = 170;
    public const int FIRST_UI_DAILYLOGIN = 171;
    public const int FIRST_UI_START = 172;
    public const int FIRST_UI_GAMESET = 173;
    public const int FIRST_UI_GRADE = 174;

    /// <summary>
    /// Control mode selection, 180 to 182.
    /// </summary>
    public const int CONTROL_SELECT_UI_GRAVITY = 180;
    public const int CONTROL_SELECT_UI_MANUAL = 181;
    public const int CONTROL_SELECT_UI_OK = 182;

    /// <summary>
    /// Daily login popup.
    /// </summary>
    public const int DAILY_LOGIN_UI_CLAIM = 200;
    public const int DAILY_LOGIN_UI_CANCEL = 201;

    /// <summary>
    /// Daily task popup; one id is shared by every task item.
    /// </summary>
    public const int DAILY_TASK_UI_CANCEL = 210;
    public const int DAILY_TASK_UI_TASK_ITEM = 211;

    /// <summary>
    /// Reward confirmation popup.
    /// </summary>
    public const int REWARD_CONFIRM_UI_OK = 220;
    public const int REWARD_CONFIRM_UI_CANCEL = 221;

    /// <summary>
    /// Exit confirmation popup, 230 to 232; the rating popup follows at 240 and 241.
    /// </summary>
    public const int EXIT_UI_MOREGAMES = 230;
    public const int EXIT_UI_YES = 231;
    public const int EXIT_UI_NO = 232;
    public const int RATE_UI_GO = 240;
    public const int RATE_UI_CANCEL = 241;

    /// <summary>
    /// First win reward popup.
    /// </summary>
    public const int FIRST_WON_REWARD_UI_CLAIM = 250;

    //视频广告按键
    public const int VIDEO_AD = 1000;
    /// <summary>
    /// VideoRewardUI uses this for its OK button.
    /// </summary>
    public const int VIDEO_AD_UI_OK = 1001;
	#endregion
}
