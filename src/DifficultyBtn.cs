using UnityEngine;

/// <summary>
/// Difficulty button; DifficultyLevel is 0 (normal), 1 (hard) or 2 (extreme).
/// </summary>
public class DifficultyBtn : MonoBehaviour
{
	public static int	DifficultyLevel	= 0;
}
