/*
 * Vertical-bar obstacle that is not jumpable and instead tells a horse which way to steer. Init
 * must run before GetOperateDir, because Init creates the rectangle that GetOperateDir reuses.
 */
using UnityEngine;

public class CVerticalBar : CObstacle {

	private CRect m_oRect;

	public CVerticalBar()
	{

	}	

	public void Init()
	{
		m_oRect = new CRect();

		
		m_fDis = Quar.GetDisToCenter(transform.position.x, transform.position.z);
		m_fBeginJumpDis = 8.4f;

		// On a bend, the bar is turned by the angle Quar computes for its position.
		if (Mathf.Abs(transform.position.z) > Quar.BEND_Z)
		{
			float fRotY = Quar.CalculateAngle(transform.position.x, transform.position.z);
			transform.rotation = Quaternion.Euler(transform.eulerAngles.x,
													transform.eulerAngles.y - fRotY,
													transform.eulerAngles.z);
		}
	}

    private void Update()
    {
    }

	public override bool IsJump()
	{
		return false;
	}

	public override EuOperateDir GetOperateDir(Transform ts, CRect rect, bool bJump)
	{
		// The rectangle is built around the querying transform ts and then tested for whether it
		// contains the bar.
		Quar.Construct(ts, m_oRect, 1.2f, 2.5f);
        if (Quar.IsInside(m_oRect, new Point(transform.position.x, transform.position.z)))
        {
            if (Mathf.Abs(transform.position.z) > Quar.BEND_Z)
            {
                float fEstimateDis = Quar.GetDisToCenter(ts.position.x, ts.position.z);

                if (fEstimateDis > m_fDis)
                {
                    return EuOperateDir.enum_right;
                }
                return EuOperateDir.enum_left;
            }
            else
            {
                // On the straight, ts.x = -4 against a bar at x = 3 gives 4 > 3, so the result is
                // right.
                if (Mathf.Abs(ts.position.x) > transform.position.x)
                {
                    return EuOperateDir.enum_right;
                }
                return EuOperateDir.enum_left;
            }
        }
		
		return EuOperateDir.enum_none;

	}
}
