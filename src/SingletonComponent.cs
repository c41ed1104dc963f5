using UnityEngine;

/// <summary>
/// Base of the managers: Instance is the live T among the loaded objects, kept until it is
/// destroyed.
/// </summary>
public class SingletonComponent<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    // PlayFabLogin sets it once the login has succeeded.
    protected bool isReady;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }

    public static bool IsManagerActive()
    {
        return instance != null;
    }
}
