// Stand-in for NGUI's UIPanel: draws the widgets below it while enabled (Behaviour.enabled).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}
