using UnityEngine;

/// <summary>
/// The show animation of a panel.
/// </summary>
public class GEAnim : MonoBehaviour {
	public float duration = 0.3f;
	private float endTime;

	public void Play() {
		endTime = Time.time + duration;
	}

	public bool IsAnimating() {
		return Time.time < endTime;
	}
}
