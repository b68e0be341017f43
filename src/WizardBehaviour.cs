using UnityEngine;

/// <summary>
/// The base of the game's scripts; it adds nothing to MonoBehaviour.
/// </summary>
public class WizardBehaviour : MonoBehaviour
{
}
