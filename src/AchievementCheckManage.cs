/*
 * Tracks progress toward the daily challenges. Init builds a group-by-step table of target numbers
 * from the AchievementData rows, marking empty cells with -1, loads the claimed ids into a set and
 * caches the current daily ids. Check takes an event type and a value, finds the first data row of
 * that group, walks its steps and writes progress for each step whose id is among the daily ids.
 * UpdateMeiriState caps that progress at the target and never changes it once the target is
 * reached. CreatRandomMeiRiAchieve picks three new daily ids and resets progress; the ids cached
 * here change only when Init runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementCheckManage : MonoSingletonBase<AchievementCheckManage>
{
    /// <summary>
    /// GetGroup must stay below 12 and GetStep below 4, or the table write in Init goes out of
    /// range.
    /// </summary>
    const int achiecementGroupMax = 12;    //成就组里别数
    const int achiecementGroupStepMax = 4; //一组中成就达成目标的级数

    public delegate void AchievementChangeHandler(int count);
    public static AchievementChangeHandler AchievementChange;

    private int[,] achiecementArray = new int[achiecementGroupMax, achiecementGroupStepMax];
    /// <summary>
    /// Ids already claimed; Check skips them.
    /// </summary>
    private HashSet<int> achievementAlreadyDone = new HashSet<int>();
    public string[] AchievementNames = new string[] {"每日任务", "新手任务", "进阶任务", "高手任务", "挑战任务", "达人任务" };

    private static GameObject AchievementCheckManageObj = null;

    /// <summary>
    /// Data rows are numbered from 1 to DataCount.
    /// </summary>
    private int DataCount; //成就配置表的数据行数
    private int[] meiriAchieveIds; //现在的每日成就的id
    private int[] totalAchieveIds;

    void Start()
    {
        ///程序开始时创建，不销毁GameObject对象
        DontDestroyOnLoad(transform.gameObject);
    }
    /// <summary>
    /// 初始化该类
    /// </summary>
    public override void Init()
    {
        // -1 marks a group and step that has no data row.
        for (int i = 0; i < achiecementGroupMax; i++)
        {
            for (int j = 0; j < achiecementGroupStepMax; j++)
            {
                achiecementArray[i, j] = -1;
            }
        }
        DataCount = AchievementData.Instance.GetDataRow();
        for (int i = 1; i <= DataCount; i++)
        {
            // Row i stores its target number at [group, step].
            achiecementArray[AchievementData.Instance.GetGroup(i), AchievementData.Instance.GetStep(i)] = AchievementData.Instance.GetTargetNum(i);
        }
        InitPlayerData();
        // Cached here and refreshed only when Init or InitData runs again.
        meiriAchieveIds = PlayerData.Instance.GetMeiRiAchievementIds();
    }

    public void InitData()
    {
        Init();
    }

    private void InitPlayerData()
    {
        achievementAlreadyDone.Clear();

        int[] tempIds = PlayerData.Instance.GetMeiRiAlreadyGet();
        if (tempIds != null)
        {
            for (int i = 0; i < tempIds.Length; i++)
            {
                achievementAlreadyDone.Add(tempIds[i]);
            }
        }
    }

    /// <summary>
    /// The listed types report an absolute value that replaces progress; other types add to it, so
    /// stored 3 plus num 2 gives 5.
    /// </summary>
    private bool IsAddNum(AchievementType type)
    {
        switch (type)
        {
            case AchievementType.Meiri_SingleboardScore:
            case AchievementType.Meiri_SingleboardGetCoin:
            case AchievementType.Meiri_SingleboardDistabce:
            case AchievementType.Meiri_SingleboardGetJewel:
            case AchievementType.Meiri_UpgradePlayerCount:
            case AchievementType.Meiri_UpgradeSkillCount:
            case AchievementType.Meiri_UpgradeScoreount:
                return false;
            default:
                return true;
        }
    }

    /// <summary>
    /// 检测成就
    /// </summary>
    /// <param name="type">成就数据类型</param>
    /// <param name="num">对比值</param>
    public void Check(AchievementType type, int num)
    {
#region 检查替换成就
        // Linear scan for the first row whose group equals the type's value.
        for (int i = 1; i <= DataCount; i++)
        {
            if (AchievementData.Instance.GetGroup(i) == (int)type)
            {
                // The group's rows are taken as consecutive from row i, so id = i + j - 1; with i
                // = 10, j = 1..3 gives ids 10, 11 and 12. The walk stops at the first -1 cell.
                for (int j = 1; j < achiecementGroupStepMax; j++)
                {
                    if (achiecementArray[(int)type, j] == -1)
                    {
                        break;
                    }
                    int id = i + j - 1;
                    if (achievementAlreadyDone.Contains(id))
                    {
                        continue;
                    }
                    // Only check type 1 (daily) updates anything; types 2 to 6 fall through
                    // unchanged.
                    int inId = AchievementData.Instance.GetCheckType(id);
                    float curNum = 0;
                    switch (inId)
                    {
                        case 1: //每日
                            #region 每日挑战
                            if (meiriAchieveIds != null)
                            {
                                for (int k = 0; k < meiriAchieveIds.Length; k++)
                                {
                                    // k is the slot index shared with PlayerData's progress array.
                                    if (meiriAchieveIds[k] == id)
                                    {
                                        curNum = PlayerData.Instance.GetMeiRiState(k);
                                        if (IsAddNum(type))
                                        {
                                            curNum += num;
                                            UpdateMeiriState(id, k, curNum);
                                        }
                                        else
                                        {
                                            UpdateMeiriState(id, k, num);
                                        }
                                    }
                                }
                            }
                            #endregion
                            break;
                        case 2: //新手
                        case 3: //进阶
                        case 4: //高手
                        case 5: //挑战
                        case 6: //达人
                            break;
                        default:
                            break;
                    }
                }
                // Stops after the first matching row, so a group is processed only once.
                break;
            }
        }
#endregion
    }

    /// <summary>
    /// 更新成就状态
    /// </summary>
    /// <param name="id">成就配置表的id</param>
    /// <param name="num">当前进度值</param>
    public void UpdateMeiriState(int id, int index, float num)
    {
        float targetNum = AchievementData.Instance.GetTargetNum(id);
        float curState = PlayerData.Instance.GetMeiRiState(index);
        // Progress is written only while below the target, and is capped there: with target 5,
        // current 3 and num 8, the stored value becomes 5.
        if(curState < targetNum)
        {
            if(num >= targetNum)
            {
                PlayerData.Instance.SetMeiRiState(index,targetNum);
            }
            else
            {
                PlayerData.Instance.SetMeiRiState(index,num);
            }
        }
    }

    /// <summary>
    /// 产生随机每日挑战
    /// </summary>
    /// <param name="isFirst"></param>
    public void CreatRandomMeiRiAchieve(bool isFirst = false)
    {
        // Three id pools; one daily id is drawn from each.
        List<int> firstList = new List<int>()
        { 1, 4, 7, 10, 13, 16, 19 };
        List<int> secondList = new List<int>()
        { 2, 5, 8, 11, 14, 17, 20 };
        List<int> thirdList = new List<int>()
        { 3, 6, 9, 12, 15, 18, 21 ,25,26,27};

        List<List<int>> inventList = new List<List<int>>()
        {
            firstList,secondList,thirdList
        };

        int[] index = new int[3];
        // Five zeros, used to clear all progress values.
        float[] zero = new float[5];
        int[] integralInitValue = new int[]{1000, 1500, 2000, 2500, 3000 };

        int randRes = 0;
        int removeValue = 0;

        // The first run uses fixed ids 4, 13 and 27.
        if (isFirst)
        {
            index[0] = 4;
            index[1] = 13;
            index[2] = 27;
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                // The same random position is removed from every later pool before picking, so
                // randRes 2 picks 7 from the first pool and removes 8 and 9 from the other two.
                randRes = UnityEngine.Random.Range(0, inventList[i].Count);
                for (int j = 1; j + i < 3; j++)
                {
                    inventList[i + j].RemoveAt(randRes);
                }
                index[i] = inventList[i][randRes];
            }
        }

        // Saves the new ids, clears progress and sets the claimed list to null.
        PlayerData.Instance.SetMeiRiAchievementIds(index);
        PlayerData.Instance.SetMeiRiState(zero);
        PlayerData.Instance.SetMeiRiAlreadyGet(null);
    }

}
