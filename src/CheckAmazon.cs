/// <summary>
/// Passes on the Android plugin's IsAmazon answer unchanged.
/// </summary>
public class CheckAmazon {
	public static bool isAmazon() {
		return AndroidPlugin.Core.IsAmazon();
	}
}
