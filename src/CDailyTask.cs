/*
 * Holds the fixed table of five daily tasks as parallel static arrays: type, target value, coin
 * reward and display text. The static constructor fills them, and the daily task screen reads them
 * by index. CheckDailyTaskState moves tasks into the claimable state and reports whether any task
 * is claimable.
 */
using UnityEngine;

public class CDailyTask
{
    static public EmTaskType[] arrTaskType;
    static public int[] arrTaskParams;
    static public int[] arrTaskReward;
    static public string[] arrTaskDesc;

    static CDailyTask()
    {
        arrTaskType = new EmTaskType[CFileData.TASK_COUNT];
        arrTaskParams = new int[CFileData.TASK_COUNT] {5,1,1,100,50};
        arrTaskReward = new int[CFileData.TASK_COUNT] {200,200,200,200,200};
        arrTaskDesc = new string[CFileData.TASK_COUNT] {"今日在线时长达到5小时","今日更新装备次数为1次","今日获取勇士图鉴1张","今日获得100护盾","今日赢得50个不浪费箭"};
        for (int i = 0; i < CFileData.TASK_COUNT; i++)
        {
            // Task i gets the enum value i + 1, so index 0 maps to enum value 1.
            arrTaskType[i] = (EmTaskType)(i + 1);
        }
    }

    /// <summary>
    /// A task in state 0 whose progress has reached its target moves to state 1. It never moves
    /// back. Example: progress 120 against target 100 gives state 1, so the method returns true.
    /// </summary>
    public static bool CheckDailyTaskState()
    {
        bool bState = false;

        for (int i = 0; i < CFileData.TASK_COUNT; i++)
        {
            int iValue = CFileData.GetValueOfTaskType(arrTaskType[i]);
            if (iValue >= arrTaskParams[i] && CFileData.arrResultClaimTask[i] == 0)
            {
                CFileData.arrResultClaimTask[i] = 1;
            }
            //检测状态数据，有可领取的任务
            if (CFileData.arrResultClaimTask[i] == 1)
            {
                bState = true;
            }
        }

        return bState;
    }
}
