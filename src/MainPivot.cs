using UnityEngine;

/// <summary>
/// The lobby's fighter view; selectIdx is the chosen fighter and type the view shown.
/// </summary>
public class MainPivot : MonoBehaviour
{
	public enum eTYPE
	{
		LOBBY,
		LAB
	}

	public static int	selectIdx	= 0;
	public static eTYPE	type		= eTYPE.LOBBY;
}
