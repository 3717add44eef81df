using UnityEngine;

/// <summary>
/// Sits beside Menus on the menu object, which takes it in Start.
/// </summary>
public class FadeIn : MonoBehaviour {
}
