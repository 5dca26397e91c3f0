using UnityEngine;

/// <summary>
/// Sits beside AndroidID (or AndroidIDKB) and is disabled in the scene; they enable it after the
/// first download of the progress in the free version (the full version gets its bonus instead), and
/// in either version when the first start's registration or download fails.
/// Nothing in the scripts reads a value it could set or calls a member of it, so enabling it is the
/// whole of its part in the first start.
/// </summary>
public class FirstTimeStartGame : MonoBehaviour {
}
