using UnityEngine;

/// <summary>
/// Follow a target. Will automatically connect to main character if a target isn't set
/// </summary>
public abstract class FollowTarget : MonoBehaviour 
{
    /// <summary>
    /// A target which to follow
    /// </summary>
    [SerializeField]
    public Transform target = null;

    /// <summary>
    /// Follow the target
    /// </summary>
    /// <param name="deltaTime">Time since last frame in seconds</param>
    protected abstract void Follow(float deltaTime);

    /// <summary>
    /// Indicate that the component should automatically search for the target(ship)
    /// </summary>
    [SerializeField]
    private bool autoTargetPlayer = true;

    /// <summary>
    /// When play starts use target if exist else search for the hero object.
    /// </summary>
    protected virtual void Start()
    {
        if (autoTargetPlayer)
        {
            FindTargetPlayer();
        }
    }

    /// <summary>
    /// Follow target
    /// </summary>
    private void FixedUpdate()
    {
        if (autoTargetPlayer)
        {
            // FindTargetPlayer only assigns when target is null, so an inactive target that is
            // still set stays in place.
            if (target == null || !target.gameObject.activeSelf)
            {
                FindTargetPlayer();
            }
        }
        // Follow runs only for targets with a non-kinematic Rigidbody. Inside FixedUpdate,
        // Time.deltaTime returns the fixed step.
        if (target != null && target.GetComponent<Rigidbody>() != null && !target.GetComponent<Rigidbody>().isKinematic)
        {
            Follow(Time.deltaTime);
        }
    }

    /// <summary>
    /// Automatically search and connect to the player(main character)
    /// </summary>
    public void FindTargetPlayer()
    {
        if (target == null)
        {

            GameObject searchResult = GameObject.FindGameObjectWithTag("Player");
            // When no "Player" is found, target stays null and the next FixedUpdate searches
            // again.
            if (searchResult)
            {
                SetTarget(searchResult.transform);
            }
        }
    }

    /// <summary>
    /// Set target of the script
    /// </summary>
    /// <param name="newTransform">Transform which to follow</param>
    public virtual void SetTarget(Transform newTransform)
    {
        target = newTransform;
    }

    /// <summary>
    /// Return target
    /// </summary>
    /// <returns>Transform of the target</returns>
    public Transform Target
    {
        get { return target; }
    }
}
