/*
 * Translates short achievement keys used by game code into longer identifier names through a
 * dictionary built once in the static constructor. Each value is "ACHIEVEMENT_ID_" followed by the
 * key in upper case; for example, "vs_pass_hard_250" becomes "ACHIEVEMENT_ID_VS_PASS_HARD_250".
 * The table is filled before GetMappedId first runs, and nothing in this class changes it
 * afterwards, so callers only read it. Lookups are exact and case-sensitive, and a key that is not
 * listed makes GetMappedId throw rather than return a fallback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public static class GooglePlayAchievementsIds
{
  /// <summary>
  /// Key-to-identifier table; because it is private, no code outside this class can add or remove
  /// entries.
  /// </summary>
  private static Dictionary<string, string> _mapId;

  /// <summary>
  /// Runs once, before the class is first used; indexer assignment means a repeated key would
  /// overwrite its earlier value instead of throwing as Add would.
  /// </summary>
  static GooglePlayAchievementsIds ()
  {
    _mapId = new Dictionary<string, string>();
		// Pass counts per difficulty use the thresholds 10, 100, 250, 500, 1000 and 5000.
		_mapId["vs_pass_easy_10"] = "ACHIEVEMENT_ID_VS_PASS_EASY_10";
		_mapId["vs_pass_easy_100"] = "ACHIEVEMENT_ID_VS_PASS_EASY_100";
		_mapId["vs_pass_easy_250"] = "ACHIEVEMENT_ID_VS_PASS_EASY_250";
		_mapId["vs_pass_easy_500"] = "ACHIEVEMENT_ID_VS_PASS_EASY_500";
		_mapId["vs_pass_easy_1000"] = "ACHIEVEMENT_ID_VS_PASS_EASY_1000";
		_mapId["vs_pass_easy_5000"] = "ACHIEVEMENT_ID_VS_PASS_EASY_5000";

		// The middle tier uses the spelling "meduim" in both keys and values, so a lookup of
		// "vs_pass_medium_10" would throw.
		_mapId["vs_pass_meduim_10"] = "ACHIEVEMENT_ID_VS_PASS_MEDUIM_10";
		_mapId["vs_pass_meduim_100"] = "ACHIEVEMENT_ID_VS_PASS_MEDUIM_100";
		_mapId["vs_pass_meduim_250"] = "ACHIEVEMENT_ID_VS_PASS_MEDUIM_250";
		_mapId["vs_pass_meduim_500"] = "ACHIEVEMENT_ID_VS_PASS_MEDUIM_500";
		_mapId["vs_pass_meduim_1000"] = "ACHIEVEMENT_ID_VS_PASS_MEDUIM_1000";
		_mapId["vs_pass_meduim_5000"] = "ACHIEVEMENT_ID_VS_PASS_MEDUIM_5000";

		_mapId["vs_pass_hard_10"] = "ACHIEVEMENT_ID_VS_PASS_HARD_10";
		_mapId["vs_pass_hard_100"] = "ACHIEVEMENT_ID_VS_PASS_HARD_100";
		_mapId["vs_pass_hard_250"] = "ACHIEVEMENT_ID_VS_PASS_HARD_250";
		_mapId["vs_pass_hard_500"] = "ACHIEVEMENT_ID_VS_PASS_HARD_500";
		_mapId["vs_pass_hard_1000"] = "ACHIEVEMENT_ID_VS_PASS_HARD_1000";
		_mapId["vs_pass_hard_5000"] = "ACHIEVEMENT_ID_VS_PASS_HARD_5000";

		// Five pass groups, lb, lf, rb, rf and cb, share the same six thresholds and are listed
		// threshold by threshold.
		_mapId["vs_pass_lb_10"] = "ACHIEVEMENT_ID_VS_PASS_LB_10";
		_mapId["vs_pass_lf_10"] = "ACHIEVEMENT_ID_VS_PASS_LF_10";
		_mapId["vs_pass_rb_10"] = "ACHIEVEMENT_ID_VS_PASS_RB_10";
		_mapId["vs_pass_rf_10"] = "ACHIEVEMENT_ID_VS_PASS_RF_10";
		_mapId["vs_pass_cb_10"] = "ACHIEVEMENT_ID_VS_PASS_CB_10";

		_mapId["vs_pass_lb_100"] = "ACHIEVEMENT_ID_VS_PASS_LB_100";
		_mapId["vs_pass_lf_100"] = "ACHIEVEMENT_ID_VS_PASS_LF_100";
		_mapId["vs_pass_rb_100"] = "ACHIEVEMENT_ID_VS_PASS_RB_100";
		_mapId["vs_pass_rf_100"] = "ACHIEVEMENT_ID_VS_PASS_RF_100";
		_mapId["vs_pass_cb_100"] = "ACHIEVEMENT_ID_VS_PASS_CB_100";
			
		_mapId["vs_pass_lb_250"] = "ACHIEVEMENT_ID_VS_PASS_LB_250";
		_mapId["vs_pass_lf_250"] = "ACHIEVEMENT_ID_VS_PASS_LF_250";
		_mapId["vs_pass_rb_250"] = "ACHIEVEMENT_ID_VS_PASS_RB_250";
		_mapId["vs_pass_rf_250"] = "ACHIEVEMENT_ID_VS_PASS_RF_250";
		_mapId["vs_pass_cb_250"] = "ACHIEVEMENT_ID_VS_PASS_CB_250";

		_mapId["vs_pass_lb_500"] = "ACHIEVEMENT_ID_VS_PASS_LB_500";
		_mapId["vs_pass_lf_500"] = "ACHIEVEMENT_ID_VS_PASS_LF_500";
		_mapId["vs_pass_rb_500"] = "ACHIEVEMENT_ID_VS_PASS_RB_500";
		_mapId["vs_pass_rf_500"] = "ACHIEVEMENT_ID_VS_PASS_RF_500";
		_mapId["vs_pass_cb_500"] = "ACHIEVEMENT_ID_VS_PASS_CB_500";
			
		_mapId["vs_pass_lb_1000"] = "ACHIEVEMENT_ID_VS_PASS_LB_1000";
		_mapId["vs_pass_lf_1000"] = "ACHIEVEMENT_ID_VS_PASS_LF_1000";
		_mapId["vs_pass_rb_1000"] = "ACHIEVEMENT_ID_VS_PASS_RB_1000";
		_mapId["vs_pass_rf_1000"] = "ACHIEVEMENT_ID_VS_PASS_RF_1000";
		_mapId["vs_pass_cb_1000"] = "ACHIEVEMENT_ID_VS_PASS_CB_1000";

		_mapId["vs_pass_lb_5000"] = "ACHIEVEMENT_ID_VS_PASS_LB_5000";
		_mapId["vs_pass_lf_5000"] = "ACHIEVEMENT_ID_VS_PASS_LF_5000";
		_mapId["vs_pass_rb_5000"] = "ACHIEVEMENT_ID_VS_PASS_RB_5000";
		_mapId["vs_pass_rf_5000"] = "ACHIEVEMENT_ID_VS_PASS_RF_5000";
		_mapId["vs_pass_cb_5000"] = "ACHIEVEMENT_ID_VS_PASS_CB_5000";

		// Streak achievements start at 5 and end at 100, unlike the other count groups.
		_mapId["vs_pass_in_row_5"] = "ACHIEVEMENT_ID_VS_PASS_IN_ROW_5";
		_mapId["vs_pass_in_row_10"] = "ACHIEVEMENT_ID_VS_PASS_IN_ROW_10";
		_mapId["vs_pass_in_row_15"] = "ACHIEVEMENT_ID_VS_PASS_IN_ROW_15";
		_mapId["vs_pass_in_row_20"] = "ACHIEVEMENT_ID_VS_PASS_IN_ROW_20";
		_mapId["vs_pass_in_row_50"] = "ACHIEVEMENT_ID_VS_PASS_IN_ROW_50";
		_mapId["vs_pass_in_row_100"] = "ACHIEVEMENT_ID_VS_PASS_IN_ROW_100";

		// Tips, hits and rolls each use the shorter scale 10, 25, 50 and 100.
		_mapId["vs_pass_tips_10"] = "ACHIEVEMENT_ID_VS_PASS_TIPS_10";
		_mapId["vs_pass_tips_25"] = "ACHIEVEMENT_ID_VS_PASS_TIPS_25";
		_mapId["vs_pass_tips_50"] = "ACHIEVEMENT_ID_VS_PASS_TIPS_50";
		_mapId["vs_pass_tips_100"] = "ACHIEVEMENT_ID_VS_PASS_TIPS_100";

		_mapId["vs_pass_hits_10"] = "ACHIEVEMENT_ID_VS_PASS_HITS_10";
		_mapId["vs_pass_hits_25"] = "ACHIEVEMENT_ID_VS_PASS_HITS_25";
		_mapId["vs_pass_hits_50"] = "ACHIEVEMENT_ID_VS_PASS_HITS_50";
		_mapId["vs_pass_hits_100"] = "ACHIEVEMENT_ID_VS_PASS_HITS_100";

		_mapId["vs_pass_rolls_10"] = "ACHIEVEMENT_ID_VS_PASS_ROLLS_10";
		_mapId["vs_pass_rolls_25"] = "ACHIEVEMENT_ID_VS_PASS_ROLLS_25";
		_mapId["vs_pass_rolls_50"] = "ACHIEVEMENT_ID_VS_PASS_ROLLS_50";
		_mapId["vs_pass_rolls_100"] = "ACHIEVEMENT_ID_VS_PASS_ROLLS_100";

		// One-off achievements with no count suffix.
		_mapId["vs_avatar_changed"] = "ACHIEVEMENT_ID_VS_AVATAR_CHANGED";
		_mapId["vs_team_color_changed"] = "ACHIEVEMENT_ID_VS_TEAM_COLOR_CHANGED";

		// Answer totals and successful answers share the six-step scale from 10 to 5000.
		_mapId["vs_answer_10"] = "ACHIEVEMENT_ID_VS_ANSWER_10";
		_mapId["vs_answer_100"] = "ACHIEVEMENT_ID_VS_ANSWER_100";
		_mapId["vs_answer_250"] = "ACHIEVEMENT_ID_VS_ANSWER_250";
		_mapId["vs_answer_500"] = "ACHIEVEMENT_ID_VS_ANSWER_500";
		_mapId["vs_answer_1000"] = "ACHIEVEMENT_ID_VS_ANSWER_1000";
		_mapId["vs_answer_5000"] = "ACHIEVEMENT_ID_VS_ANSWER_5000";

		_mapId["vs_answer_success_10"] = "ACHIEVEMENT_ID_VS_ANSWER_SUCCESS_10";
		_mapId["vs_answer_success_100"] = "ACHIEVEMENT_ID_VS_ANSWER_SUCCESS_100";
		_mapId["vs_answer_success_250"] = "ACHIEVEMENT_ID_VS_ANSWER_SUCCESS_250";
		_mapId["vs_answer_success_500"] = "ACHIEVEMENT_ID_VS_ANSWER_SUCCESS_500";
		_mapId["vs_answer_success_1000"] = "ACHIEVEMENT_ID_VS_ANSWER_SUCCESS_1000";
		_mapId["vs_answer_success_5000"] = "ACHIEVEMENT_ID_VS_ANSWER_SUCCESS_5000";

		// Text entry starts at 100, so there is no "vs_enter_text_10" key.
		_mapId["vs_enter_text_100"] = "ACHIEVEMENT_ID_VS_ENTER_TEXT_100";
		_mapId["vs_enter_text_250"] = "ACHIEVEMENT_ID_VS_ENTER_TEXT_250";
		_mapId["vs_enter_text_500"] = "ACHIEVEMENT_ID_VS_ENTER_TEXT_500";
		_mapId["vs_enter_text_1000"] = "ACHIEVEMENT_ID_VS_ENTER_TEXT_1000";
		_mapId["vs_enter_text_5000"] = "ACHIEVEMENT_ID_VS_ENTER_TEXT_5000";
  }

  /// <summary>
  /// Returns the identifier for an exact key; the Dictionary indexer throws KeyNotFoundException
  /// for an unknown key and ArgumentNullException for a null key.
  /// </summary>
  public static string GetMappedId(string id)
  {
    return _mapId[id];
  }
}
