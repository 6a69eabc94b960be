/*
 * An empty marker behaviour, counted by GameManager to detect a won level.
 */
using UnityEngine;

public class BBMonster : MonoBehaviour {
}
