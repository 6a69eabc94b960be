/*
 * Makes a splash where an object enters the sea trigger, placed at the object's x and z and at the
 * sea surface height. Fired bubbles carrying BBScriptFire are also counted and removed. Objects
 * whose tag or name is in the shared SplashItemList are told to react.
 */
using UnityEngine;

public class SeaCollider : MonoBehaviour {

	public GameObject sea;
	public GameObject splash;

	public GameObject deathSplashEnemie;
	public GameObject deathSplashBubbleBlast;

    public GameObject FXParent;

    private void OnTriggerEnter(Collider collider)
    {
        // Untagged objects and trigger colliders are ignored unless they carry BBScriptFire.
        if (collider.tag == "Untagged" || collider.isTrigger)
        {
            if (collider.GetComponent<BBScriptFire>() == null)
                return;
        }
		GameObject tmpSplash = Instantiate(splash);    
		tmpSplash.transform.position = new Vector3(collider.transform.position.x,sea.transform.position.y,collider.transform.position.z);
        if (FXParent != null)
        {
            tmpSplash.transform.SetParent(FXParent.transform);
        }

        if ( collider.GetComponent<BBScriptFire>() && BBAchievments.Instance != null )
        {
            BBAchievments.Instance.bbonwater.val += 1;
			// Removes the whole bubble object after half a second. This happens only when the
			// achievements object exists.
			Destroy(collider.transform.parent.gameObject, 0.5f);
        }
		
		if (collider != null && collider.transform != null)
			if (GlobalVariable.Instance.SplashItemList.Contains(collider.transform.tag)||GlobalVariable.Instance.SplashItemList.Contains(collider.transform.name))
				collider.transform.SendMessage("SplashMeImFamous");
	}
}
