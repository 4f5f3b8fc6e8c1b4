/*
 * Gives a component's RectTransform, or null for a plain Transform, and linearly maps a float
 * between ranges.
 */
using UnityEngine;

public static class ComponentExtensions {
    public static RectTransform rectTransform(this Component cp){
        return cp.transform as RectTransform; // as long as we check for null afterwards we can return null
    }


    // gives us the new value of 'value' in the range between 'from2' and 'to2'
	public static float Remap(this float value, float from1, float to1, float from2, float to2){
		// Example: Remap(5, 0, 10, 0, 100) gives 50.
		return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
	}
}
