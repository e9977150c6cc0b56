using UnityEngine;

/// <summary>
/// Base of every manager. Instance returns the current instance, else the scene's object of type T,
/// else a new GameObject holding a T.
/// </summary>
public class VALVONIXSingletonClass<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T instance;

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

    public virtual void Awake()
    {
        instance = this as T;
    }
}
