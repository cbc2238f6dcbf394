using UnityEngine;

/// <summary>
/// Placeholder for handing out jobs; nothing uses it yet.
/// </summary>
public class JobController : MonoBehaviour {

}
