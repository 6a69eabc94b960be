/*
 * Holds one shared, lazily created store of game-wide settings, scene and level selection,
 * per-world limits and two lists of tag and name strings, and turns sound requests into messages
 * sent to the main camera. The first read of Instance builds the object: the constructor fills
 * both string lists, then WorldList is filled from GlobalSceneBuilder. Other scripts read and
 * write the public fields directly, so any change made by one caller is seen by all. For example,
 * the sea colliders test a touched object's tag or name against SplashItemList. The fixed world,
 * level and star limits are reached only through small getter methods.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GlobalVariable 
{
	/// <summary>
	/// Stays null until the first read of Instance, and every later read returns this same object.
	/// </summary>
	private static GlobalVariable instance;
	
    public enum enumSceneToLoad
    {
        Home,
        LevelSelector,
        Game,
        Cinematic001
    }

    public enumSceneToLoad SceneToLoad;
    public bool AnimationIsRunning;

	public bool SaveLevelsInRessources;
	public int InternCurrentLevelSceneIndex = 5;
	public bool AutoScreenShot;
	public bool SoundIsOn = true;
	public float LastDeltaTime = 0.02f;
	
	/// <summary>
	/// Each member has a case in playSound that sends "Play" plus the member's exact name. A new
	/// member with no matching case makes no sound and raises no error, because the switch has no
	/// default.
	/// </summary>
	public enum enumSounds
	{
		beastSound,
        boingSound,
        bottlebreakSound,
        cannonSound,
        crateSound,
        cryingSound,
        fallingSound,
        giftboxSound,
        metalbongSound,
        ouchSound,
        seaSound,
        slapSound,
		splashSound,
		splashminiSound,
        stoneSound,
		surpriseSound,
        swingSound,
		woodblonkSound,
        woohooSound,
        woohoo2Sound,
        youpiSound,
		star1Sound,
		star2Sound,
		star3Sound,
		ambiance,
		goodjob,
		gameover,
		levelIntro
	}
	
	/// <summary>
	/// Only the constructor fills this list, with seven tag or name strings.
	/// </summary>
	public ArrayList BBBombExplosionItemList;
	/// <summary>
	/// The sea colliders test a touched object's tag and its name against this list, so either one
	/// matching an entry counts.
	/// </summary>
	public ArrayList SplashItemList;

	public int LevelToLoad = -1;
	public bool tutoIsRunning;
	
	/// <summary>
	/// Fills only the two string lists. WorldList stays null here and is set only by the Instance
	/// getter, so an object made with new directly has no world list.
	/// </summary>
	public GlobalVariable()
	{
		BBBombExplosionItemList = new ArrayList();
		BBBombExplosionItemList.Add ("BBEnemyBody");
		BBBombExplosionItemList.Add ("BBEnemyHat");
		BBBombExplosionItemList.Add ("BBBodyBomb");
		BBBombExplosionItemList.Add ("BBBomb");
		BBBombExplosionItemList.Add ("BubbleBlastInCage");
		BBBombExplosionItemList.Add ("BBObj");
		BBBombExplosionItemList.Add ("CubeBreaked");		
		
		SplashItemList = new ArrayList();
		SplashItemList.Add ("CageCollider");
		SplashItemList.Add ("BBEnemyBody");
		SplashItemList.Add ("BBBody");
		SplashItemList.Add ("BBEnemyHat");
		SplashItemList.Add ("BBObj");
		SplashItemList.Add ("BubbleBlastShoot");
		SplashItemList.Add ("BubbleBlastInCage");
	}
	
	private int FullWorldCountMax = 6;
	
	public int WorldCountMax(){
        return FullWorldCountMax;
	}
	
	private int FullLevelPerWorld = 50;
	
	public int LevelPerWorld(){
		return FullLevelPerWorld;
	}
	
	/// <summary>
	/// Matches 50 levels per world times three stars each, which gives 150.
	/// </summary>
	private int FullStarsCountMaxPerWorld = 150;
	public int StarsCountMaxPerWorld(){
		return FullStarsCountMaxPerWorld;
	}

	/// <summary>
	/// Only 10 stars below the 150 maximum, so nearly every level of a world must be completed well
	/// to open the next one.
	/// </summary>
	private int FullStarsToUnlockNextWorld = 140;
	public int StarsToUnlockNextWorld(){

		return FullStarsToUnlockNextWorld;
	}

	public List<SceneStructure.SceneItems> WorldList;
	
	public static GlobalVariable Instance {
		get {
            if (instance == null)
            {
                instance = new GlobalVariable();
                // The new object is stored in instance before getWorldList runs. If that call
                // reads GlobalVariable.Instance again, it gets this same object instead of
                // building a second one.
                instance.WorldList = GlobalSceneBuilder.Instance.getWorldList();
            }
	
			return instance;
		}
	}
	
	/// <summary>
	/// Sends to whatever is on Camera.main, so a method named after the message must exist there
	/// for anything to play. DontRequireReceiver keeps a missing method silent. If no camera is
	/// tagged as main, Camera.main is null and the call throws.
	/// </summary>
	public static void playSound(enumSounds soundName) {
		switch (soundName){
		case enumSounds.beastSound :
			Camera.main.SendMessage("PlaybeastSound",  SendMessageOptions.DontRequireReceiver);
			break;

		case enumSounds.boingSound :
			Camera.main.SendMessage("PlayboingSound",  SendMessageOptions.DontRequireReceiver);
			break;

        case enumSounds.bottlebreakSound:
            Camera.main.SendMessage("PlaybottlebreakSound", SendMessageOptions.DontRequireReceiver);
            break;

        case enumSounds.cannonSound:
            Camera.main.SendMessage("PlaycannonSound", SendMessageOptions.DontRequireReceiver);
            break;

		case enumSounds.crateSound :
			Camera.main.SendMessage("PlaycrateSound",  SendMessageOptions.DontRequireReceiver);
			break;

		case enumSounds.cryingSound :
			Camera.main.SendMessage("PlaycryingSound",  SendMessageOptions.DontRequireReceiver);
			break;

		case enumSounds.fallingSound :
			Camera.main.SendMessage("PlayfallingSound",  SendMessageOptions.DontRequireReceiver);
			break;

		case enumSounds.giftboxSound :
			Camera.main.SendMessage("PlaygiftboxSound",  SendMessageOptions.DontRequireReceiver);
			break;

        case enumSounds.metalbongSound:
            Camera.main.SendMessage("PlaymetalbongSound", SendMessageOptions.DontRequireReceiver);
            break;

		case enumSounds.ouchSound :
			Camera.main.SendMessage("PlayouchSound",  SendMessageOptions.DontRequireReceiver);
			break;

        case enumSounds.seaSound:
            Camera.main.SendMessage("PlayseaSound", SendMessageOptions.DontRequireReceiver);
            break;

		case enumSounds.slapSound :
			Camera.main.SendMessage("PlayslapSound",  SendMessageOptions.DontRequireReceiver);
			break;

        case enumSounds.splashSound:
            Camera.main.SendMessage("PlaysplashSound", SendMessageOptions.DontRequireReceiver);
            break;

		case enumSounds.splashminiSound :
			Camera.main.SendMessage("PlaysplashminiSound",  SendMessageOptions.DontRequireReceiver);
			break;

        case enumSounds.stoneSound:
            Camera.main.SendMessage("PlaystoneSound", SendMessageOptions.DontRequireReceiver);
            break;

        case enumSounds.surpriseSound:
            Camera.main.SendMessage("PlaysurpriseSound", SendMessageOptions.DontRequireReceiver);
            break;

		case enumSounds.swingSound :
			Camera.main.SendMessage("PlayswingSound",  SendMessageOptions.DontRequireReceiver);
			break;

		case enumSounds.woodblonkSound :
			Camera.main.SendMessage("PlaywoodblonkSound",  SendMessageOptions.DontRequireReceiver);
			break;

        case enumSounds.woohooSound:
            Camera.main.SendMessage("PlaywoohooSound", SendMessageOptions.DontRequireReceiver);
            break;

        case enumSounds.woohoo2Sound:
            Camera.main.SendMessage("Playwoohoo2Sound", SendMessageOptions.DontRequireReceiver);
            break;

        case enumSounds.youpiSound:
            Camera.main.SendMessage("PlayyoupiSound", SendMessageOptions.DontRequireReceiver);
            break;

		case enumSounds.star1Sound :
			Camera.main.SendMessage("Playstar1Sound",  SendMessageOptions.DontRequireReceiver);
			break;

		case enumSounds.star2Sound :
			Camera.main.SendMessage("Playstar2Sound",  SendMessageOptions.DontRequireReceiver);
			break;


		case enumSounds.star3Sound :
			Camera.main.SendMessage("Playstar3Sound",  SendMessageOptions.DontRequireReceiver);
			break;


		case enumSounds.ambiance :
			Camera.main.SendMessage("Playambiance",  SendMessageOptions.DontRequireReceiver);
			break;

		case enumSounds.goodjob :
			Camera.main.SendMessage("Playgoodjob",  SendMessageOptions.DontRequireReceiver);
			break;

		case enumSounds.gameover :
			Camera.main.SendMessage("Playgameover",  SendMessageOptions.DontRequireReceiver);
			break;

		case enumSounds.levelIntro :
			Camera.main.SendMessage("PlaylevelIntro",  SendMessageOptions.DontRequireReceiver);
			break;
		}
	}
}
