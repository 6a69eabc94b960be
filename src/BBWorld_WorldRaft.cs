/*
 * An empty MonoBehaviour with no fields, messages or methods.
 */
using UnityEngine;

public class BBWorld_WorldRaft : MonoBehaviour {
}
