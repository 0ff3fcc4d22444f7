/*
 * Sand obstacle that caps at 5 the speed of any horse within 2.5 units of it each frame, without
 * making it jump. GetOperateDir always uses the inner jump distance.
 */
using UnityEngine;

public class CSand : CObstacle {
	public CSand()
	{
	}	
	
	void Start () {

		m_fInnerJumpDis = 1.5f;
		m_fDis = Quar.GetDisToCenter(transform.position.x, transform.position.z);
		m_fBeginJumpDis = 7f;
	}

    private void Update()
    {
        for (int i = 0; i <= CommonData.m_AiCount; ++i)
        {
			// Planar distance over x and z. The y coordinate is ignored.
			float fDis = Mathf.Sqrt((transform.position.x - GameLogic.instance.m_InstanHorse.m_arrHorsePos[i].position.x) 
				* (transform.position.x - GameLogic.instance.m_InstanHorse.m_arrHorsePos[i].position.x) 
				+ (transform.position.z - GameLogic.instance.m_InstanHorse.m_arrHorsePos[i].position.z)
				* (transform.position.z - GameLogic.instance.m_InstanHorse.m_arrHorsePos[i].position.z));
            if (fDis < (2.5f))
						{
				// The test reads m_arrHorse[i], but the cap is written to its m_oHorseEntity. The
				// state is left unchanged.
				if (GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_fCurSpeed < 8 || GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_euState != EuHorseState.enum_Jump)
				{
					GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_oHorseEntity.m_fCurSpeed
								= GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_oHorseEntity.m_fCurSpeed > 5 ? 5 : GameLogic.instance.m_InstanHorse.m_arrHorse[i].m_oHorseEntity.m_fCurSpeed;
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
		// Both branches make the same call, so bJump has no effect here.
		if (bJump)
		{
			return Quar.GetOperateDir(transform, ts, m_fInnerJumpDis, m_fDis, rect);
		}
		else
		{
			return Quar.GetOperateDir(transform, ts, m_fInnerJumpDis, m_fDis, rect);
		}
	}
}
