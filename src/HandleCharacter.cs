/*
 * An empty MonoBehaviour that adds nothing to the object it sits on.
 */
using UnityEngine;

public class HandleCharacter : MonoBehaviour {
}
