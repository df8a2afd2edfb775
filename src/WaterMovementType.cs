/*
 * Lists the four ways the water surface can move.
 */
using UnityEngine;
	
public enum WaterMovementType {directional, island, flowmap, still}
