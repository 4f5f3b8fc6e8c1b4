// The engine's part: a button where the player sees it, wired to a handler on a script as a Unity
// Button's On Click is wired in the editor. `tap` presses one that is active in the hierarchy.
using UnityEngine;

public class Button : MonoBehaviour
{
    public MonoBehaviour script;
    public string handler;
}
