/*
 * An empty component with no fields or methods beyond MonoBehaviour's.
 */
using UnityEngine;

[System.Serializable]
public class Sound : MonoBehaviour {
}
