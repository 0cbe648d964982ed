/*
 * Singleton that spawns follow-arrows from the "ItemPool" SpawnPool and allows one mission arrow
 * per lane. ShowMissionPrompt reserves a lane flag from the target's x before it spawns an arrow.
 * Recycle clears the flag for the transform it is given and returns that transform to the pool.
 * Danger arrows bypass the lane flags.
 */
using PathologicalGames;
using UnityEngine;

public class MissionPromptCheckManager : MonoBehaviour
{
    public static MissionPromptCheckManager Instace;

    private SpawnPool itemPool;

    /// <summary>
    /// One flag per lane: index 0 for x &lt; -1, 1 for -1 &lt;= x &lt; 1, and 2 for x &gt;= 1.
    /// </summary>
    private bool[] isExistArrow = new bool[3];

    private Transform[] arrowTranArray = new Transform[3];

    void Start()
    {
        Instace = this;
        itemPool = PoolManager.Pools["ItemPool"];
    }

    /// <summary>
    /// 实例化任务箭头
    /// </summary>
    public void ShowMissionPrompt(Vector3 offset, Transform target)
    {
        // Testing and reserving happen in one call. A false result has already set the flag, so an
        // item at x = 0.5 after one at x = -0.3 is skipped until Recycle clears lane 1.
        if (CheckRoadisExistArrow(target.position + offset))
        {
            return;
        }

        Transform arrow = itemPool.Spawn("TargetArrow");

        arrow.GetComponent<ArrowEffect>().FollowTarget(target, offset);
    }

    /// <summary>
    /// 实例化危险箭头
    /// </summary>
    public void ShowDangerPrompt( Vector3 offset, Transform target)
    {
       
        Transform arrow = itemPool.Spawn("DangerArrow");

        arrow.GetComponent<ArrowEffect>().FollowTarget(target, offset);
    }

    private bool CheckRoadisExistArrow(Vector3 pos)
    {
        if (pos.x < -1f)
        {
            if (isExistArrow[0])
            {
                return true;
            }

            isExistArrow[0] = true;

            return false;
        }
        else if (pos.x >= -1f && pos.x < 1f)
        {
            if (isExistArrow[1])
            {
                return true;
            }

            isExistArrow[1] = true;

            return false;
        }
        else if (pos.x >= 1f)
        {
            if (isExistArrow[2])
            {
                return true;
            }

            isExistArrow[2] = true;

            return false;
        }

        // Reached only when x is NaN, because every comparison above then fails; no flag is set.
        return false;
    }

    private void DeleteArrowFlag(Transform target)
    {
        if (target.position.x < -1f)
        {
            isExistArrow[0] = false;
        }
        else if (target.position.x >= -1f && target.position.x < 1f)
        {
            isExistArrow[1] = false;
        }
        else if (target.position.x >= 1f)
        {
            isExistArrow[2] = false;
        }
    }

    public void Recycle(Transform tran)
    {
        DeleteArrowFlag(tran);
        itemPool.Despawn(tran);
    }
}
