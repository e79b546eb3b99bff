using UnityEngine;

/// <summary>
/// Marks an object that onfps may pick up and carry.
/// </summary>
public class Pickupable : MonoBehaviour {
}
