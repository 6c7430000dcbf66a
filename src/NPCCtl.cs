using UnityEngine;

/// <summary>
/// An NPC. In MOVE it follows its chain of MovePosition points at speed, and stops (IDLE) after the
/// last one.
/// </summary>
public class NPCCtl : MonoBehaviour
{
	public enum STATE
	{
		IDLE,
		MOVE
	}

	public float			speed			= 10.0f;
	public MovePosition		nextMovePos;

	STATE					state			= STATE.IDLE;

	public void SetState(STATE state)
	{
		this.state = state;
	}

	void Update()
	{
		if(state != STATE.MOVE)
		{
			return;
		}

		Vector3 target		= nextMovePos.transform.position;
		transform.position	= Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);

		if(transform.position.Equals(target))
		{
			nextMovePos = nextMovePos.next;

			if(nextMovePos == null)
			{
				SetState(STATE.IDLE);
			}
		}
	}
}
