using UnityEngine;

/// <summary>
/// A place where a bonus or a tool can appear; pointActivated is true while one stands on it.
/// </summary>
public class BonusPoint : MonoBehaviour
{
    public bool pointActivated;
}
