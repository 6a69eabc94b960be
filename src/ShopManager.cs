/// <summary>
/// A lazily made single instance holding shop state shared across scenes.
/// </summary>
public class ShopManager {
	private static ShopManager instance;

	public static ShopManager Instance {
		get {
			if (instance == null)
				instance = new ShopManager();
			return instance;
		}
	}

	public string from;
	public bool AnPopupIsOpen;
}
