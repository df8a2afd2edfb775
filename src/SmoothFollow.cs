/*
 * Derives from follow_new and adds only the public isGolfCart flag.
 */
using UnityEngine;

public class SmoothFollow : follow_new
{
	public bool isGolfCart;
}
