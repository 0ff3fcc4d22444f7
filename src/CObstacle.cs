/*
 * Base component for track obstacles. By default none is jumpable and GetOperateDir returns
 * enum_none. Subclasses override both and fill the distance fields.
 */
using UnityEngine;


public class CObstacle : MonoBehaviour {
	public float m_fInnerJumpDis;
	public float m_fDis = 0;
	public float m_fBeginJumpDis = 0;

	protected bool m_bAnimation;
	protected string m_strAnimateName;

	public virtual bool IsJump()
	{
		return false;
	}

	public virtual EuOperateDir GetOperateDir(Transform ts, CRect rect, bool bJump)
	{
		return EuOperateDir.enum_none;
	}
}
