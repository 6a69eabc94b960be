/*
 * An empty behaviour that Scenes.Canvas puts on every panel.
 */
using UnityEngine;

public class CPanelNix : MonoBehaviour {
}
