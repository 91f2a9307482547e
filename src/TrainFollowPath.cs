/*
 * Moves a train along the children of Path. The front and back wheels each follow a DOTween path
 * through the child positions, offset by one child, and each frame both tweens are set to the same
 * time, wrapping at Duration. The body is placed one unit above the midpoint of the wheels and
 * turned toward the front wheel. Start loads waypoints before Reset and DefinePath, which read
 * them.
 */
using UnityEngine;

using DG.Tweening;
using UnityEngine.Events;

public class TrainFollowPath : MonoBehaviour
{
    public Transform Path;

    public Vector3[] WaypointsFront;
    public Vector3[] WaypointsBack;

    public int StartWaypoint = 1;
    public float Duration;
    public float CurrentTime = 0;

    public bool IsClosedPath = true;
    public bool IsPlaying = true;

    public Transform _body;
    public Transform _frontWheel;
    public Transform _backWheel;

    // DOTween values
    public PathType pathType = PathType.Linear;
    public PathMode pathMode = PathMode.Full3D;
    public int resolution = 10; // Samples per segment
    public float _lookAhead = 0.5f;
    public Ease easeMode = Ease.Linear;

    private Vector3 _lookAtPos;

    void Start()
    {
        LoadWaypoints();
        Reset();
        DefinePath();
        _lookAtPos = Vector3.zero;
    }

    void Update()
    {
        if (IsPlaying)
        {
            UpdatePath();
        }

    }

    private void LoadWaypoints()
    {
        Debug.Log("Load Waypoints");
        int count = Path.childCount;

        // Each array holds count - (1 + StartWaypoint) points. With 10 children and StartWaypoint
        // 1 that is 8: front uses children 1 to 8, back uses 0 to 7, and the last child is left
        // out.
        WaypointsFront = new Vector3[count - (1 +StartWaypoint)];
        for (int i = 0; i < (count - (1 +StartWaypoint)); i++)
        {
            WaypointsFront[i] = Path.GetChild(i + StartWaypoint).transform.position;
        }

        WaypointsBack = new Vector3[count - (1 + StartWaypoint)];
        for (int i = 0; i < ( count - (1 + StartWaypoint)); i++)
        {
            // The back wheel reads one child behind the front wheel, so StartWaypoint starts at 1.
            WaypointsBack[i] = Path.GetChild(i + (StartWaypoint - 1)).transform.position;
        }
    }

    public void Reset()
    {
        _frontWheel.position = WaypointsFront[0];
        _backWheel.position = WaypointsBack[0];
        CurrentTime = 0;
        _frontWheel.DOGoto(CurrentTime);
        _backWheel.DOGoto(CurrentTime);
    }

    private void DefinePath()
    {
        // SetOptions(IsClosedPath) joins each path's last point back to its first, so the wrap to
        // time 0 continues the loop.
        _frontWheel.DOPath(WaypointsFront, Duration, pathType, pathMode,resolution).SetEase(easeMode).SetOptions(IsClosedPath);
        _backWheel.DOPath(WaypointsBack, Duration, pathType, pathMode,resolution).SetEase(easeMode).SetOptions(IsClosedPath);
    }

    private void UpdatePath()
    {
        // Once CurrentTime reaches Duration, it snaps to 0 that frame instead of adding deltaTime.
        if (CurrentTime >= Duration)
        {
            CurrentTime = 0;
        }
        else
        {
            CurrentTime += Time.deltaTime;
        }

        _frontWheel.DOGoto(CurrentTime);
        _backWheel.DOGoto(CurrentTime);

        // The body sits at back + (front - back) / 2, raised by Vector3.up. The look target is
        // raised by the same amount, so the body's pitch follows the wheels.
        _body.position = (((_frontWheel.position - _backWheel.position) * 0.5f) + Vector3.up + _backWheel.position);
        _body.LookAt(_frontWheel.position + Vector3.up);
    }
}
