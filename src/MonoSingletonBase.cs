using UnityEngine;

//场景单例: the scene's object, else a new GameObject with T added
public class MonoSingletonBase<T> : MonoBehaviour where T : MonoSingletonBase<T>
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return instance;
        }
    }

    public virtual void Init()
    {
    }
}
