using UnityEngine;

/// <summary>
/// Added to the context view's GameObject; its coroutines run there.
/// </summary>
public class RoutineRunner : MonoBehaviour, IRoutineRunner
{
}
