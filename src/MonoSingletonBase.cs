using UnityEngine;

/// <summary>
/// Scene singleton: Instance is the one in the scene, else a new object named after T is made.
/// </summary>
public class MonoSingletonBase<T> : MonoBehaviour where T : MonoSingletonBase<T>
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        instance = (T)this;
        Init();
    }

    public virtual void Init()
    {
    }
}
