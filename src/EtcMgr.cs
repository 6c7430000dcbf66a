/*
 * Adds nothing of its own; its loading and lookup behavior all comes from ResourceManager<EtcMgr>.
 */
using UnityEngine;

public class EtcMgr : ResourceManager<EtcMgr>
{
};
