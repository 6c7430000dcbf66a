/*
 * Adds nothing to ResourceManager, and TagMgr.EffectMgr reads its inherited Instance.
 */
using UnityEngine;

public class EffectMgr : ResourceManager<EffectMgr>
{
}
