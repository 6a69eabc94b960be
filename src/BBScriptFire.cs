/*
 * An empty behaviour put on every bubble body in Scenes.Game.
 */
using UnityEngine;

public class BBScriptFire : MonoBehaviour {
}
