using UnityEngine;

/// <summary>
/// A class to control the camera when running. Will be attached to the player
/// </summary>
[ExecuteInEditMode]
public class Pivot : FollowTarget
{
    protected Transform cam;
    protected Transform pivot;
    protected Vector3 lastTargetPosition = Vector3.zero;

    /// <summary>
    /// Store component references
    /// </summary>
    protected virtual void Awake()
    {
        // A child Camera is required, and its parent becomes the pivot.
        cam = GetComponentInChildren<Camera>().transform;
        pivot = cam.parent;
    }

    protected override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// Update camera at editor time
    /// </summary>
    protected virtual void Update()
    {
        // With ExecuteInEditMode this branch runs only in the editor, not during play.
        if (!Application.isPlaying) // update in editor mode
        {
            if (target != null)
            {
                // 999 stands in for a very large time step so any follow snaps at once. The Follow
                // below has no body.
                Follow(999f); // Spring follow with velocity back into initialized position. Ignoring time
                lastTargetPosition = target.position;
            }

            if (Mathf.Abs(cam.localPosition.x) > 0.5f || Mathf.Abs(cam.localPosition.y) > 0.5f)
            {
                cam.localPosition = Vector3.Scale(cam.localPosition, Vector3.forward);
            }
            // Keeps only the local z, so the camera sits on the pivot's forward axis: (0.3, 1, -5)
            // becomes (0, 0, -5).
            cam.localPosition = Vector3.Scale(cam.localPosition, Vector3.forward);
        }
    }

    /// <summary>
    /// Do nothing (implementation not needed)
    /// </summary>
    /// <param name="deltaTime">Time since last frame in seconds</param>
    protected override void Follow(float deltaTime)
    {
    }
}
