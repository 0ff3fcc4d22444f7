using UnityEngine;

/// <summary>
/// A point on the ground: the world's x and z as x and y.
/// </summary>
public class Point
{
	public float x;
	public float y;

	public Point(float x, float y)
	{
		this.x = x;
		this.y = y;
	}
}

/// <summary>
/// A quadrilateral on the ground, its corners taken round in the order Left, Down, Right, Top.
/// </summary>
public class CRect
{
	public float xLeft, yLeft;
	public float xDown, yDown;
	public float xRight, yRight;
	public float xTop, yTop;
}

/// <summary>
/// Geometry of the oval track: straights along z while |z| is at most 130, bends beyond, around
/// the points (0, 130) and (0, -130).
/// </summary>
public class Quar
{
	public const float BEND_Z = 130;

	/// <summary>
	/// Distance from the track's centre line, the segment x = 0 from z -130 to z 130: |x| on the
	/// straights, the distance to the bend's centre on the bends.
	/// </summary>
	public static float GetDisToCenter(float x, float z)
	{
		float fOffZ = Mathf.Abs(z) > BEND_Z ? Mathf.Abs(z) - BEND_Z : 0;
		return Mathf.Sqrt(x * x + fOffZ * fOffZ);
	}

	/// <summary>
	/// The bend's angle at a point, in degrees round the bend's centre from the x axis: 0 where the
	/// straight at x > 0 meets a bend, 90 halfway round the bend at z > 130, -90 halfway round the
	/// one at z &lt; -130. Turning an object by minus this angle turns its right axis outward.
	/// </summary>
	public static float CalculateAngle(float x, float z)
	{
		float fCenterZ = z > 0 ? BEND_Z : -BEND_Z;
		return Mathf.Atan2(z - fCenterZ, x) * 180 / Mathf.PI;
	}

	/// <summary>
	/// The rectangle ahead of ts: fHalfWidth to either side of its forward axis, from its position
	/// to fLength ahead.
	/// </summary>
	public static void Construct(Transform ts, CRect rect, float fHalfWidth, float fLength)
	{
		Vector3 vtLeft = ts.position - ts.right * fHalfWidth;
		Vector3 vtRight = ts.position + ts.right * fHalfWidth;
		Vector3 vtAhead = ts.forward * fLength;
		rect.xLeft = vtLeft.x + vtAhead.x;
		rect.yLeft = vtLeft.z + vtAhead.z;
		rect.xDown = vtLeft.x;
		rect.yDown = vtLeft.z;
		rect.xRight = vtRight.x;
		rect.yRight = vtRight.z;
		rect.xTop = vtRight.x + vtAhead.x;
		rect.yTop = vtRight.z + vtAhead.z;
	}

	/// <summary>
	/// The corners of the rectangle centred on ts that reaches fHalfRight along its right axis and
	/// fHalfForward along its forward axis: 0 left front, 1 left back, 2 right front, 3 right back,
	/// so that 0, 1, 3, 2 go round it.
	/// </summary>
	public static void ConstructRect(Transform ts, float fHalfRight, float fHalfForward,
		ref float x0, ref float y0, ref float x1, ref float y1, ref float x2, ref float y2, ref float x3, ref float y3)
	{
		Vector3 vtRight = ts.right * fHalfRight;
		Vector3 vtForward = ts.forward * fHalfForward;
		Vector3 vt0 = ts.position - vtRight + vtForward;
		Vector3 vt1 = ts.position - vtRight - vtForward;
		Vector3 vt2 = ts.position + vtRight + vtForward;
		Vector3 vt3 = ts.position + vtRight - vtForward;
		x0 = vt0.x; y0 = vt0.z;
		x1 = vt1.x; y1 = vt1.z;
		x2 = vt2.x; y2 = vt2.z;
		x3 = vt3.x; y3 = vt3.z;
	}

	public static bool IsInside(CRect rect, Point pt)
	{
		return IsInside(new Point(rect.xLeft, rect.yLeft), new Point(rect.xDown, rect.yDown),
			new Point(rect.xRight, rect.yRight), new Point(rect.xTop, rect.yTop), pt);
	}

	/// <summary>
	/// Whether pt lies in the convex quadrilateral a, b, c, d, taken round in either direction. A
	/// point on an edge is inside.
	/// </summary>
	public static bool IsInside(Point a, Point b, Point c, Point d, Point pt)
	{
		float c1 = Cross(a, b, pt);
		float c2 = Cross(b, c, pt);
		float c3 = Cross(c, d, pt);
		float c4 = Cross(d, a, pt);
		return (c1 >= 0 && c2 >= 0 && c3 >= 0 && c4 >= 0) || (c1 <= 0 && c2 <= 0 && c3 <= 0 && c4 <= 0);
	}

	static float Cross(Point from, Point to, Point pt)
	{
		return (to.x - from.x) * (pt.y - from.y) - (to.y - from.y) * (pt.x - from.x);
	}

	/// <summary>
	/// Steering for a rider ts whose rectangle ahead, rect, holds the obstacle: right (outward)
	/// while the rider is more than fHalfWidth inside the obstacle's distance fDis from the centre
	/// line, left (inward) while more than fHalfWidth outside it, else none.
	/// </summary>
	public static EuOperateDir GetOperateDir(Transform obstacle, Transform ts, float fHalfWidth, float fDis, CRect rect)
	{
		if (!IsInside(rect, new Point(obstacle.position.x, obstacle.position.z)))
		{
			return EuOperateDir.enum_none;
		}
		float fRiderDis = GetDisToCenter(ts.position.x, ts.position.z);
		if (fRiderDis < fDis - fHalfWidth)
		{
			return EuOperateDir.enum_right;
		}
		if (fRiderDis > fDis + fHalfWidth)
		{
			return EuOperateDir.enum_left;
		}
		return EuOperateDir.enum_none;
	}
}
