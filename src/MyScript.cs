using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// Caches the first-person controller but never reads the two input fields.
/// </summary>
public class MyScript : MonoBehaviour
{
    public FixedTouchField TouchField;

    public FixedJoystick MoveJoystick;

    private FirstPersonController FPS;

    // Start is called before the first frame update
    private void Start()
    {
        // Null if no FirstPersonController sits on this same GameObject.
        FPS = GetComponent<FirstPersonController>();
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
