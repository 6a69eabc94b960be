/*
 * Handles objects that fall into the deadly part of the sea. An enemy body gets a death splash,
 * one of seven random sounds, achievement counts and a kill report to GameManager. A cage with a
 * green inside is counted and reported as killed. Afterwards, anything whose tag or name is in
 * SplashItemList is sent CollideMeImFamous.
 */
using UnityEngine;

public class SeaColliderDeath : MonoBehaviour {

	public GameObject sea;
	public GameObject deathSplashEnemie;
	public int randsound;
	
	void OnTriggerEnter (Collider collider) {
		if (GameManager.Instance == null)
			return;

		switch(collider.transform.tag){

		case "BBEnemyBody"://square1 green
			GameObject tmpDeathSplashEnemie = Instantiate(deathSplashEnemie);    
			tmpDeathSplashEnemie.transform.position = new Vector3(collider.transform.position.x,sea.transform.position.y,collider.transform.position.z);
			
			// The integer overload leaves out the upper bound, so it gives 0 to 6, one value for
			// each of the seven square clips.
			randsound = Random.Range (0, 7);
			switch (randsound)
			{
			case 0 :
				if (BBPlayerPref.Instance.Sound.val)
                    SoundEventManager.I.PlayMulti(GameManager.Instance.square1, 0);
				break;
				
			case 1 :
				if (BBPlayerPref.Instance.Sound.val)
                    SoundEventManager.I.PlayMulti(GameManager.Instance.square2, 0);
				break;
				
			case 2 :
				if (BBPlayerPref.Instance.Sound.val)
                    SoundEventManager.I.PlayMulti(GameManager.Instance.square3, 0);
				break;
				
			case 3 :
				if (BBPlayerPref.Instance.Sound.val)
                    SoundEventManager.I.PlayMulti(GameManager.Instance.square4, 0);
				break;
				
			case 4 :
				if (BBPlayerPref.Instance.Sound.val)
                    SoundEventManager.I.PlayMulti(GameManager.Instance.square5, 0);
				break;
				
			case 5 :
				if (BBPlayerPref.Instance.Sound.val)
                    SoundEventManager.I.PlayMulti(GameManager.Instance.square6, 0);
				break;
				
			case 6 :
				if (BBPlayerPref.Instance.Sound.val)
                    SoundEventManager.I.PlayMulti(GameManager.Instance.square7, 0);
				break;
			}
			
		    // The enemy's type is read from its parent's name. The tests are separate, so a name
		    // that holds two of these words is counted twice.
		    string name = collider.transform.parent.name;
		    if (name.Contains("Baril")) {
				// Sets the count to 1 rather than adding to it.
				GameManager.Instance.NbMonsterKilled = 1;
			    BBAchievments.Instance.baril.val += 1;
			    BBAchievments.Instance.enemies.val += 1;
			    BBAchievments.Instance.eliminated.val += 1;
			    Debug.Log("break +1!");
		    }
		    if (name.Contains("Rectangle")) {
				GameManager.Instance.NbMonsterKilled = 1;
			    BBAchievments.Instance.rectangle.val += 1;
			    BBAchievments.Instance.enemies.val += 1;
			    BBAchievments.Instance.eliminated.val += 1;
			    Debug.Log("break +1!");
		    }
		    if (name.Contains("Triangle")) {
				GameManager.Instance.NbMonsterKilled = 1;
			    BBAchievments.Instance.triangle.val += 1;
			    BBAchievments.Instance.enemies.val += 1;
			    BBAchievments.Instance.eliminated.val += 1;
			    Debug.Log("break +1!");
		    }
		    if (name.Contains("Cube")) {
				GameManager.Instance.NbMonsterKilled = 1;
			    BBAchievments.Instance.cube.val += 1;
			    BBAchievments.Instance.enemies.val += 1;
			    BBAchievments.Instance.eliminated.val += 1;
			    Debug.Log("break +1!");
		    }
			
			// Removes only the Collider component after 3 seconds, not the GameObject.
			Destroy(collider, 3);
			
			if (GameManager.Instance != null)
				GameManager.Instance.BBMonsterKilled(collider.transform.parent.GetComponent<BBMonster>().GetInstanceID ());
            break;

		case "BubbleBlastInCage"://cage with green inside
			Destroy(collider, 3);
			
			BBAchievments.Instance.cageonwater.val += 1;
			// The kill is reported only when the cage object itself carries BBGreenInCage.
			if (GameManager.Instance != null && collider.transform.GetComponent<BBGreenInCage>() != null)
				GameManager.Instance.BBCageKilled(collider.transform.GetComponent<BBGreenInCage>().GetInstanceID ());
			break;
		}
		
		if (collider != null && collider.transform != null)
			if (GlobalVariable.Instance.SplashItemList.Contains(collider.transform.tag)||GlobalVariable.Instance.SplashItemList.Contains(collider.transform.name))
				collider.transform.SendMessage("CollideMeImFamous");
	}
}
