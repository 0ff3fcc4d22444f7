/*
 * Wooden wall that falls when a horse hits it and stands back up later. A hit plays the fall
 * animation once, hides the AvoidFlag child and schedules ResetData after 5 s. ResetData restores
 * the saved pose and is also called when the wall leaves view. A repeating check resets the wall
 * and deactivates it once its parent is inactive.
 */
using UnityEngine;

public class CWoodWall : BaseEquipment {

    private GameObject oAvoidFlag;
    private Vector3 vtEulerAngleWall;
    private Vector3 vtLocalPosWall;
    private string strWoodWallDownAnimName = "WoodFallDown";
    private bool bPlayAnim = true;

    private void Awake()
    {
        // Requires a child named AvoidFlag. The local pose saved here is what every reset
        // restores.
        oAvoidFlag = transform.FindChild("AvoidFlag").gameObject;
        vtEulerAngleWall = transform.localEulerAngles;
        vtLocalPosWall = transform.localPosition;
        // The check first runs after 5 seconds and then every 2 seconds.
        InvokeRepeating("CheckParentState", 5.0f, 2.0f);
    }

    private void CheckParentState()
    {
        if (transform.parent != null && transform.parent.gameObject.active == false)
        {
            animation.Stop();
            bPlayAnim = true;
            this.transform.localEulerAngles = vtEulerAngleWall;
            this.transform.localPosition = vtLocalPosWall;
            gameObject.SetActiveRecursively(false);
        }
    }

    //为什么我这么写的原因是，道具触发的需要用碰撞，马跑动的需要用trigger。因为会让自己的马5倍加速，导致穿过道具的两面，所以这么写。
    private void OnCollisionEnter(Collision other)
    {
        // A layer 26 hit needs an AiHorse component and a player. The sound plays only when the
        // two horses' total run lengths differ by less than 20.
        if (other.gameObject.layer == 26)
        {
            AiHorse ai = other.gameObject.GetComponent<AiHorse>();
            if (ai != null && CPlayer.m_oInstance != null)
            {
                if (Mathf.Abs(ai.m_objHorse.m_fTotalRunLength - CPlayer.m_oInstance.m_objHorse.m_fTotalRunLength) < 20)
                {
                    DealCollision(true);
                }
                else
                    DealCollision(false);
            }
        }
        else if (other.gameObject.layer == 21)
        {
            // Any layer 21 hit makes the wall fall with sound.
            DealCollision(true);
        }
    }

    private void DealCollision(bool bPlaySound)
    {
        // bPlayAnim is false while the wall is down, so further hits do nothing until ResetData
        // runs.
        if (bPlayAnim)
        {
            oAvoidFlag.active = false;
            animation.Play(strWoodWallDownAnimName);
            bPlayAnim = false;
            if (bPlaySound)
                CGameScenceAudio.m_oInstance.PlaySound(EuAudioType.enum_type_wall_fall);
            Invoke("ResetData", 5.0f);
        }
    }

    private void ResetData()
    {
        if (bPlayAnim == false)
        {
            animation.Stop();
            bPlayAnim = true;
            if (oAvoidFlag != null)
                oAvoidFlag.active = true;
            this.transform.localEulerAngles = vtEulerAngleWall;
            this.transform.localPosition = vtLocalPosWall;
        }
    }

    private void OnBecameInvisible()
    {
        ResetData();
    }

    private void OnBecameVisible()
    {
    }
}
