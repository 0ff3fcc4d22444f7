/*
 * Cross-bar obstacle that checks every frame for horses inside a zone around it, moves qualifying
 * horses into the jump state and caps their speed at 5. On a bend (|z| beyond Quar.BEND_Z) the
 * zone is a rotated rectangle built by Quar. On the straight it is an axis-aligned box.
 * GetOperateDir hands off to Quar and uses the wider 2.5 distance when bJump is set.
 */
using UnityEngine;

public class CCrossBar : CObstacle {
	public CCrossBar()
	{
	}	
	
	void Start () {

		m_fInnerJumpDis = 1.5f;
		// m_fDis is the bar's distance to the centre as Quar computes it, and GetOperateDir reuses
		// it.
		m_fDis = Quar.GetDisToCenter(transform.position.x, transform.position.z);
		m_fBeginJumpDis = 7f;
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

			// The eight floats receive four corner coordinates in the x–z plane. The corners go to
			// IsInside in the order 0, 1, 3, 2.
			Quar.ConstructRect(transform, 2.5f, 7f, ref x0, ref y0, ref x1, ref y1, ref x2, ref y2, ref x3, ref y3);
            
            for (int i = 0; i < CommonData.m_iHorseCount; ++i)
            {
				if (Quar.IsInside(new Point(x0, y0), new Point(x1, y1), new Point(x3, y3), new Point(x2, y2), new Point(GameLogic.instance.m_InstanHorse.m_arrHorsePos[i].position.x, GameLogic.instance.m_InstanHorse.m_arrHorsePos[i].position.z)))
						{
							// A horse already jumping at speed 8 or more is left alone. For
							// example, speed 9 in the jump state is skipped, while speed 9 in any
							// other state is cut to 5. A speed of 3 stays 3, because the cap only
							// lowers.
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
            // This branch checks indices 0 through m_AiCount inclusive. The zone is |dx| < 2.5 by
            // |dz| < 0.8.
            for (int i = 0; i <= CommonData.m_AiCount; ++i)
            {
                if (Mathf.Abs(GameLogic.instance.m_InstanHorse.m_arrHorsePos[i].position.x - transform.position.x) < 2.5f)//只判断前面2.5个单位
                {
                    if (Mathf.Abs(GameLogic.instance.m_InstanHorse.m_arrHorsePos[i].position.z - transform.position.z) < 0.8f)
                    {
						{
							if (GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_fCurSpeed < 8f || GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_euState != EuHorseState.enum_Jump)
							{
				                GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_fCurSpeed = GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_fCurSpeed > 5f ? 5f : GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_fCurSpeed;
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
