using System.Collections;
using UnityEngine;

/// <summary>
/// Lets commands, which are not MonoBehaviours, run coroutines.
/// </summary>
public interface IRoutineRunner
{
    Coroutine StartCoroutine(IEnumerator routine);
}
