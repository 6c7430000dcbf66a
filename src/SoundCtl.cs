using UnityEngine;

/// <summary>
/// Marks a sound prefab, whose AudioSource SoundMgr plays.
/// </summary>
public class SoundCtl : MonoBehaviour
{
}
