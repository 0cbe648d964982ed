/*
 * Places a pooled arrow at a fixed offset from its target every frame and returns it once the
 * target is destroyed or inactive. FollowTarget runs Update at once, so the arrow is placed before
 * the next frame.
 */
using PathologicalGames;
using UnityEngine;

public class ArrowEffect : MonoBehaviour
{
    private Transform target;
    private Vector3 offset;

    public void FollowTarget(Transform target, Vector3 offset)
    {
        this.target = target;
        this.offset = offset;
        Update();
    }

    void Update()
    {
        // 目标销毁或隐藏后回收: 任务箭头清掉所在路的标记, 危险箭头不占路, 直接回池
        if (target == null || !target.gameObject.activeInHierarchy)
        {
            target = null;
            if (name.StartsWith("DangerArrow"))
            {
                PoolManager.Pools["ItemPool"].Despawn(transform);
            }
            else
            {
                MissionPromptCheckManager.Instace.Recycle(transform);
            }
            return;
        }
        transform.position = target.position + offset;
    }
}
