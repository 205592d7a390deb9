/*
 * Adds two queue-based flood fills to Texture2D that edit a copy of the pixel array and write it
 * back with SetPixels. Each dequeued point fills its row rightward, then leftward, until a pixel
 * fails the test, and queues the pixels above and below that still need filling. FloodFillArea
 * replaces the start pixel's colour; FloodFillBorder fills everything up to a border colour and
 * tracks visited pixels. Neither calls Apply, so the caller must do so for the change to show.
 */
using System.Collections.Generic;
using UnityEngine;

public static class TextureExtension
{
	// Fills the connected area that has the same colour as the start pixel
	public static void FloodFillArea(this Texture2D aTex, int aX, int aY, Color aFillColor)
	{
		int width = aTex.width;
		int height = aTex.height;
		Color[] colors = aTex.GetPixels();
		// Pixels are indexed row by row as x + y * width; if the start colour already equals the
		// fill colour nothing changes, since the first pixel test fails.
		Color refColor = colors[aX + aY * width];
		Queue<Point> nodes = new Queue<Point>();
		nodes.Enqueue(new Point(aX, aY));
		while (nodes.Count > 0)
		{
			Point current = nodes.Dequeue();
			for (int x = current.x; x < width; x++)
			{
				if (!FillAreaPixel(colors, width, height, x, current.y, refColor, aFillColor, nodes))
					break;
			}
			for (int x = current.x - 1; x >= 0; x--)
			{
				if (!FillAreaPixel(colors, width, height, x, current.y, refColor, aFillColor, nodes))
					break;
			}
		}
		aTex.SetPixels(colors);
	}

	// Fills everything reachable from the start pixel up to the border colour
	public static void FloodFillBorder(this Texture2D aTex, int aX, int aY, Color aFillColor, Color aBorderColor)
	{
		int width = aTex.width;
		int height = aTex.height;
		Color[] colors = aTex.GetPixels();
		// The visited array prevents refilling when the fill colour matches colours already in the
		// region, which the colour tests alone could not tell apart.
		byte[] visited = new byte[colors.Length];
		Queue<Point> nodes = new Queue<Point>();
		nodes.Enqueue(new Point(aX, aY));
		while (nodes.Count > 0)
		{
			Point current = nodes.Dequeue();
			for (int x = current.x; x < width; x++)
			{
				if (!FillBorderPixel(colors, visited, width, height, x, current.y, aFillColor, aBorderColor, nodes))
					break;
			}
			for (int x = current.x - 1; x >= 0; x--)
			{
				if (!FillBorderPixel(colors, visited, width, height, x, current.y, aFillColor, aBorderColor, nodes))
					break;
			}
		}
		aTex.SetPixels(colors);
	}

	private static bool FillAreaPixel(Color[] colors, int width, int height, int x, int y, Color refColor, Color fillColor, Queue<Point> nodes)
	{
		int index = x + y * width;
		Color color = colors[index];
		// Duplicate queue entries are harmless: a pixel already filled fails this test.
		if (color != refColor || color == fillColor)
			return false;
		colors[index] = fillColor;
		if (y + 1 < height)
		{
			color = colors[index + width];
			if (color == refColor && color != fillColor)
				nodes.Enqueue(new Point(x, y + 1));
		}
		if (y - 1 >= 0)
		{
			color = colors[index - width];
			if (color == refColor && color != fillColor)
				nodes.Enqueue(new Point(x, y - 1));
		}
		return true;
	}

	private static bool FillBorderPixel(Color[] colors, byte[] visited, int width, int height, int x, int y, Color fillColor, Color borderColor, Queue<Point> nodes)
	{
		int index = x + y * width;
		if (visited[index] > 0 || colors[index] == borderColor)
			return false;
		colors[index] = fillColor;
		visited[index] = 1;
		if (y + 1 < height && visited[index + width] == 0 && colors[index + width] != borderColor)
			nodes.Enqueue(new Point(x, y + 1));
		if (y - 1 >= 0 && visited[index - width] == 0 && colors[index - width] != borderColor)
			nodes.Enqueue(new Point(x, y - 1));
		return true;
	}

	public struct Point
	{
		public short x;
		public short y;

		/// <summary>
		/// Coordinates are held as short, so the int constructor's cast limits them to 32767.
		/// </summary>
		public Point(short aX, short aY)
		{
			x = aX;
			y = aY;
		}

		public Point(int aX, int aY) : this((short)aX, (short)aY)
		{
		}
	}
}
