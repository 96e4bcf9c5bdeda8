/*
 * Plain value type grouping a colour, an image index and a text.
 */
using UnityEngine;

public struct shelf
{
	public Color colour;
	public int imageIndex;
	public string text;
}
