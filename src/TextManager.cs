/*
 * Holds fixed English strings looked up by key through the static translate dictionary. Indexing
 * it with an absent key throws KeyNotFoundException, so callers that are unsure of a key need
 * TryGetValue or ContainsKey. Scenes reads inApp_UnlockLevels_title from it, and the %1s in
 * res_ask4rate is left for the caller to fill.
 */
using System.Collections.Generic;

public class TextManager {
	public static Dictionary<string, string> translate = new Dictionary<string, string> {
		{ "res_BBR2_play", "Play" },
		{ "res_BBR2_shopname", "Shop" },
		{ "res_BBR2_bank", "Bank" },
		{ "res_BBR2_artillery", "Artillery" },
		{ "res_BBR2_buy", "Buy" },
		{ "res_quit", "Do you want to quit?" },
		{ "res_quit_yes", "Yes" },
		{ "res_quit_no", "No" },
		{ "res_settings", "Settings" },
		{ "res_privacy_policy", "Privacy policy" },
		{ "inApp_UnlockLevels_title", "Unlock all levels" },
		{ "res_notenoughcoins", "Not enough coins" },
		{ "res_pause", "Pause" },
		{ "res_good_job", "Good job!" },
		{ "res_gameover", "Game over" },
		{ "res_other_games", "Other games" },
		{ "res_ask4rate", "Do you like %1s? Please rate it!" },
		{ "app_name", "this game" },
		{ "inappNotReady", "The store is not ready. Please try again later." },
		{ "purchaseRestored", "Your purchase has been restored." }
	};
}
