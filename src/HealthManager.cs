using UnityEngine;

/// <summary>
/// Sits on the robot object. Level 10 overrides its total health.
/// </summary>
public class HealthManager : MonoBehaviour
{
	public float totalHealth;
}
