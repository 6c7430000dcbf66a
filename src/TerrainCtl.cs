using UnityEngine;

/// <summary>
/// Marks a mission's terrain; GameMgr keeps it in TagMgr.TerrainCtl.
/// </summary>
public class TerrainCtl : MonoBehaviour
{
}
