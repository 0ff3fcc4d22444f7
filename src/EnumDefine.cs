/// <summary>
/// Equipment slots of a horse, in the column order of CFileData.arrEuipLevelHorse.
/// </summary>
public enum EQUIP_NAME
{
	enum_equip_rein = 0,
	enum_equip_saddle,
	enum_equip_shoe,
	enum_equip_whip,
}

/// <summary>
/// Results of a purchase or upgrade request.
/// </summary>
public enum RES_MSG
{
	enum_success = 0,
	enum_coin_not_enough,
	enum_level_not_enough,
	enum_man_level,
	enum_have_deal,
}

/// <summary>
/// The menu scene's screens, as recorded for going back.
/// </summary>
public enum EuEnableUI
{
	enum_ui_firstpage = 0,
	enum_ui_main,
	enum_ui_update_horse,
	enum_ui_shop_dollar,
	enum_ui_shop_tool,
	enum_ui_level,
	enum_ui_level_info,
	enum_ui_horse_select,
	enum_ui_dailytask,
	enum_ui_offtime,
}

/// <summary>
/// Daily task types, numbered from 1 in the order of CDailyTask's arrays.
/// </summary>
public enum EmTaskType
{
	em_type_online_time = 1,
	em_type_update_equip_times = 2,
	em_type_collect_card = 3,
	em_type_gain_shield = 4,
	em_type_win_arrow = 5,
}

/// <summary>
/// Steering hint for a rider: right is outward, away from the track's centre line.
/// </summary>
public enum EuOperateDir
{
	enum_none = 0,
	enum_left,
	enum_right,
}

public enum EuHorseState
{
	enum_Run = 0,
	enum_Jump,
}

public enum EuRaceState
{
	raceBefore = 0,
	racing,
	racePause,
}

public enum EuAudioType
{
	enum_type_background_ui = 0,
	enum_type_background_game,
	enum_type_btn_stone,
	enum_type_btn_wood,
	enum_type_turn_page,
	enum_type_gain_coin,
	enum_type_update_equip_success,
	enum_type_wall_fall,
}

public enum EuPlaySoundInStable
{
	enum_horse_play_sound_no = 0,
	enum_horse_play_sound_yes,
}

public enum EuSiteType
{
	enum_site_nMiddleAutum = 0,
	enum_site_wuling_0,
	enum_site_shaolin_0,
}

public enum EuShiftNextScence
{
	enum_next_scence_game_ring = 0,
	enum_next_scence_game_linear,
}

public enum EuScence
{
	enum_scence_ui = 0,
	enum_scence_game,
}

public enum EuPhoneConfiguration
{
	enum_config_normal = 0,
	enum_config_smallphone,
}
