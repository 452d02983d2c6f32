using UnityEngine;

/// <summary>
/// Sits on the robot object. Gameplay_Script_Handler sets its health when the level starts.
/// </summary>
public class RobotController : MonoBehaviour
{
	public float currentHealth;
}
