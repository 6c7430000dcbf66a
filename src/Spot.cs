/*
 * Spawns NPCs on a timer. When spawnTime is set, each unpaused LateUpdate counts it down; for type
 * 1 with a movePosition, it creates NPC index through NPCMgr every spawnTime seconds until
 * spawnMax is reached and sends each NPC toward movePosition. With _FindGround set, Awake first
 * drops the spot onto the terrain below it.
 */
using UnityEngine;

public class Spot : MonoBehaviour
{
	public int type = -1;
	public int index = -1;
	public bool _FindGround = false;

	// 난이도
	public bool normal = false;
	public bool hard = false;
	public bool extreme = false;

	public float spawnTime = -1;
	/// <summary>
	/// -2000 marks a timer that has not started, so the first spawn comes one full spawnTime after
	/// start.
	/// </summary>
	float spawnTimeCur = -2000;

	int spawnCur = 0;
	public int spawnMax = 5;

	public MovePosition movePosition = null;

	// Use this for initialization
	void Awake()
	{
		if(_FindGround) {
			transform.position = GetHeigth();
		}
	}

	Vector3 GetHeigth() {
		RaycastHit[] info = Physics.RaycastAll(transform.position + new Vector3(0, 2000, 0), Vector3.down);
		for (int i=0; i < info.Length; i++) {
			if (TagMgr.isTerrain(info[i].transform.gameObject.tag)) {
				return info[i].point;			
			}
		}
		return transform.position;
	}
	
	void LateUpdate()
	{
		if (TagMgr.GameMgr.isPause) return;
		
		// -1 disables spawning, and it is also set once spawnMax is reached.
		if (spawnTime != -1) {
			if (spawnTimeCur == -2000) {
				spawnTimeCur = spawnTime;
			}
			spawnTimeCur -= Time.deltaTime;
			if (spawnTimeCur < 0 && spawnCur < spawnMax)
			{
				// Other types never spawn; their timer just stays below zero.
				if (type == 1 && null != movePosition)//NPC
				{
					spawnTimeCur = spawnTime;
					++spawnCur;
					
					GameObject npcObj = TagMgr.NPCMgr.Create(index, transform.position, transform.rotation);
					if (npcObj != null)
					{
						NPCCtl npcCtl = npcObj.GetComponent<NPCCtl>();
						if (npcCtl != null)
						{
							npcCtl.nextMovePos = movePosition;
							npcCtl.SetState(NPCCtl.STATE.MOVE);
						}
					}
					
					if (spawnCur >= spawnMax) {
						spawnTime = -1;
					}
				}
			}
		}
	}
}
