/*
 * Runs a coroutine from code that has no MonoBehaviour of its own. Each call makes a new
 * GameObject with a CoroutinerInstance that survives scene loads, runs the work, and destroys
 * itself when the work ends.
 */
using UnityEngine;
using System.Collections;

public class Coroutiner {
	
	public static Coroutine StartCoroutine(IEnumerator iterationResult)
	{
		GameObject go = new GameObject("Coroutiner");        
		CoroutinerInstance coroutiner = go.AddComponent<CoroutinerInstance>();
		return coroutiner.ProcessWork(iterationResult);
	}
}

public class CoroutinerInstance : MonoBehaviour
{
	void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
	}
	
	public Coroutine ProcessWork(IEnumerator iterationResult)
	{
		return StartCoroutine(DestroyWhenComplete(iterationResult));
	}
	
	public IEnumerator DestroyWhenComplete(IEnumerator iterationResult)
	{
		// Yielding the nested coroutine waits until it finishes, so the GameObject is destroyed
		// only after the work completes.
		yield return StartCoroutine(iterationResult);
		Destroy(gameObject);
	}
}
