/*
 * Component with an empty per-frame Update; it adds no behaviour.
 */
using UnityEngine;

public class PathSprite : MonoBehaviour
{
	void Update ()
	{
	}
}
