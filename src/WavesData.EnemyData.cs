/*
 * Immutable wave entry pairing an enemy unit type with its show time and spawn path index.
 */
using UnityEngine;

public static partial class WavesData {
	public struct EnemyData {
		public readonly UnitValues.UnitType UnitType;
		public readonly float ShowTime;
		public readonly int PathIndex;
		/// <summary>
		/// Path index defaults to 0 when the caller omits it.
		/// </summary>
		public EnemyData(UnitValues.UnitType type, float time, int pathIndex = 0) {
			UnitType = type;
			ShowTime = time;
			PathIndex = pathIndex;
		}
	}
}
