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
        // 目标销毁或隐藏后回收, 回收时清掉所在路的标记
        if (target == null || !target.gameObject.activeInHierarchy)
        {
            target = null;
            MissionPromptCheckManager.Instace.Recycle(transform);
            return;
        }
        transform.position = target.position + offset;
    }
}
