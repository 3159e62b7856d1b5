using UnityEngine;

/// <summary>
/// Values are implicit from zero and match GameManager.DifficultyIndex (0, 1, 2).
/// </summary>
public enum DIFFICULT_LEVELS{
							SEMI_PRO,
							PRO,
							HALL_OF_FAME
						}
