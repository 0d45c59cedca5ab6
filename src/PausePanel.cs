/*
 * Declares an empty MonoBehaviour with no members.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour
{
}
