/*
 * A lazily made single instance whose getWorldList builds a new list of empty SceneItems on each
 * call. The list holds one item per world, with the count taken from
 * GlobalVariable.Instance.WorldCountMax().
 */
using System.Collections.Generic;

public class GlobalSceneBuilder {
	private static GlobalSceneBuilder instance;

	public static GlobalSceneBuilder Instance {
		get {
			if (instance == null)
				instance = new GlobalSceneBuilder();
			return instance;
		}
	}

	public List<SceneStructure.SceneItems> getWorldList() {
		List<SceneStructure.SceneItems> worlds = new List<SceneStructure.SceneItems>();
		for (int i = 0; i < GlobalVariable.Instance.WorldCountMax(); i++)
			worlds.Add(new SceneStructure.SceneItems());
		return worlds;
	}
}
