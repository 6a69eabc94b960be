/*
 * An empty behaviour; Scenes.Game puts it on the tagged cage.
 */
using UnityEngine;

public class BBGreenInCage : MonoBehaviour {
}
