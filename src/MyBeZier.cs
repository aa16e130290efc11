/*
 * Holds inspector references to a Bezier and a GameObject and defines no behavior of its own.
 */
using UnityEngine;

public class MyBeZier : MonoBehaviour
{
	public Bezier myBezier;
	public GameObject yellowLine;
	private LineRenderer yellolineRenderer;
}
