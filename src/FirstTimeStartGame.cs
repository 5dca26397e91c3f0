using UnityEngine;

/// <summary>
/// Sits beside AndroidID (or AndroidIDKB) and is disabled in the scene; they enable it once, after
/// the first download of the progress in the free version (the full version gets its bonus instead).
/// Nothing in the scripts reads a value it could set or calls a member of it, so enabling it is the
/// whole of its part in the first start.
/// </summary>
public class FirstTimeStartGame : MonoBehaviour {
}
