public class SceneStructure {
	/// <summary>
	/// One world.
	/// </summary>
	public class SceneItems {
	}
}
