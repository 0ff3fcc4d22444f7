/*
 * Horizontal-bar obstacle with the same per-frame jump trigger as the cross bar, but its zone
 * width comes from m_fCollisionRange. On the straight it only switches horses to the jump state
 * and leaves their speed alone. InitCollisionRange can write the bar's footprint into a CRect.
 */
using UnityEngine;

public class CHorizonBar : CObstacle {
    /// <summary>
    /// Half-length of the bar along its right axis. It is also the |dz| limit on the straight.
    /// </summary>
    private float m_fCollisionRange = 3;
	public CHorizonBar()
	{
	}	
	
	void Start () {

		m_fInnerJumpDis = 1.5f;
		m_fDis = Quar.GetDisToCenter(transform.position.x, transform.position.z);
		m_fBeginJumpDis = 7f;

	}

    /// <summary>
    /// Each end point lies m_fCollisionRange along ±transform.right and is then moved 1.4 along
    /// ±forward. At the origin with no rotation and range 3 the result is Left (-3, 1.4), Down (-3,
    /// -1.4), Top (3, 1.4) and Right (3, -1.4), stored as x and z.
    /// </summary>
    private void InitCollisionRange(CRect rect)
    {
        Vector3 vtLeftDown = transform.position + (-transform.right) * (m_fCollisionRange);
        Vector3 vtRightDown = transform.position + (transform.right) * m_fCollisionRange;

        Vector3 vt0 = vtLeftDown + transform.forward * 1.4f;
        rect.xLeft = vt0.x;
        rect.yLeft = vt0.z;

        Vector3 vt1 = vtLeftDown + (-transform.forward) * 1.4f;
        rect.xDown = vt1.x;
        rect.yDown = vt1.z;

        Vector3 vt2 = vtRightDown + (transform.forward) * 1.4f;
        rect.xTop = vt2.x;
        rect.yTop = vt2.z;

        Vector3 vt3 = vtRightDown + (-transform.forward) * 1.4f;
        rect.xRight = vt3.x;
        rect.yRight = vt3.z;
    }

    private void Update()
    {
        if (Mathf.Abs(transform.position.z) > Quar.BEND_Z)
        {
            float x0 = 0;
            float y0 = 0;
            float x1 = 0;
            float y1 = 0;
            float x2 = 0;
            float y2 = 0;
            float x3 = 0;
            float y3 = 0;
            // Here the rectangle's second size is m_fCollisionRange (3) rather than the cross
            // bar's 7.
            Quar.ConstructRect(transform, 2.5f, m_fCollisionRange, ref x0, ref y0, ref x1, ref y1, ref x2, ref y2, ref x3, ref y3);
            
            for (int i = 0; i < CommonData.m_iHorseCount; ++i)
            {
				if (Quar.IsInside(new Point(x0, y0), new Point(x1, y1), new Point(x3, y3), new Point(x2, y2), new Point(GameLogic.instance.m_InstanHorse.m_arrHorsePos[i].position.x, GameLogic.instance.m_InstanHorse.m_arrHorsePos[i].position.z)))
					{
						if (GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_fCurSpeed < 8f || GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_euState != EuHorseState.enum_Jump)
						{
							GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_fCurSpeed = GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_fCurSpeed > 5f ? 5f : GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_fCurSpeed;
							GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_euState = EuHorseState.enum_Jump;
						}
					}
            }            
        }
        else
        {
            for (int i = 0; i <= CommonData.m_AiCount; ++i)
            {
                if (Mathf.Abs(GameLogic.instance.m_InstanHorse.m_arrHorsePos[i].position.x - transform.position.x) < 2.5f)//只判断前面2.5个单位
                {

                    // With range 3, a horse 2 units off in z and 1 unit off in x is caught.
                    if (Mathf.Abs(GameLogic.instance.m_InstanHorse.m_arrHorsePos[i].position.z - transform.position.z) < m_fCollisionRange)
                    {
						{
							// Unlike the bend branch, this branch does not cap speed and only
							// changes the state.
							if (GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_euState != EuHorseState.enum_Jump)
							{
	                            GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_euState = EuHorseState.enum_Jump;
							}
						}
                    }
                }
            }
        }
    }

	public override bool IsJump()
	{
		return true;
	}

	public override EuOperateDir GetOperateDir(Transform ts, CRect rect, bool bJump)
	{
		if (bJump)
		{
			return Quar.GetOperateDir(transform, ts, 2.5f, m_fDis, rect);
		}
		else
		{
			return Quar.GetOperateDir(transform, ts, m_fInnerJumpDis, m_fDis, rect);
		}
	}
}
