using UnityEngine;

/// <summary>
/// Base of the scene managers: instance is the live component of type T, set when it wakes.
/// </summary>
public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T instance;

	void Awake()
	{
		instance = this as T;
	}
}
