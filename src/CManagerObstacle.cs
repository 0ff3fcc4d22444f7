/*
 * Holds five obstacle counts (water, sand, horizontal, vertical and cross), copied from the
 * constructor into public fields with no further logic.
 */
using UnityEngine;

public class CManagerObstacle  {
	public int m_iObWaterCount = 0;
	public int m_iObSandCount = 0;
	public int m_iObHoriCount = 0;
	public int m_iObVertiCount = 0;
	public int m_iObCrossCount = 0;

	public CManagerObstacle(int waterCount, int sandCount, int horiCount, int vertiCount, int crossCount)
	{
		m_iObWaterCount = waterCount;
		m_iObSandCount = sandCount;
		m_iObHoriCount = horiCount;
		m_iObVertiCount = vertiCount;
		m_iObCrossCount = crossCount;
	
	}
	
}
